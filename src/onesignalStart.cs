using UnityEngine;



public class onesignalStart : MonoBehaviour
{
    void Start()
    {
        // The first ball is given as owned the first time this runs.
        if (PlayerPrefs.GetInt("Bola1") == 0)
        {
            PlayerPrefs.SetInt("Bola1", 1);

        }




        // Connect notifications with the HandleNotificationOpened method.
        OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID")
          .HandleNotificationOpened(HandleNotificationOpened)
          .EndInit();


        // Show a system notification also while the app is open.
        OneSignal.inFocusDisplayType = OneSignal.OSInFocusDisplayOption.Notification;
    }

     /// <summary>
     /// Empty, so tapping a notification only opens the app.
     /// </summary>
     static void HandleNotificationOpened(OSNotificationOpenedResult result)
    {
        
    }
}
