/*
 * Runs the game's ads through the Google Mobile Ads plugin. Start initializes the SDK, hooks the
 * rewarded video events and begins loading a rewarded video and an interstitial; each ad's closed
 * handler then starts loading the next one. Update reads PlayerPrefs every frame. Once "muertes"
 * reaches 2 with "noads" at 0, it shows the interstitial. On first entering the Menu scene, it
 * requests a banner. A reward either revives "ball1" or, if that object is absent, notifies
 * "botonpelota" and adds 10 Points.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds ;
using UnityEngine.SceneManagement;
using System;

 public class GoogleAdsIni: MonoBehaviour
{
 	 private BannerView bannerView;
	 private RewardBasedVideoAd rewardBasedVideo;
	 private InterstitialAd interstitial ;

	 /// <summary>
	 /// Set after the banner is first requested in Menu and never reset. Because the object
	 /// outlives scene loads, returning to Menu does not request another banner.
	 /// </summary>
	 bool menu ;
	 
     void Start ()
     {

		// Runs on every Start and writes 1 to road1 and Cancion1 whatever they held before.
		PlayerPrefs.SetInt("road1", 1);
		PlayerPrefs.SetInt("Cancion1", 1);

        // Keeps this object across scene loads, so the ad instances and their event subscriptions
        // stay alive.
        DontDestroyOnLoad(this.gameObject);
	
      	string appId;

        appId = "YOUR_ADMOB_APP_ID";
        
		 MobileAds.Initialize(appId);

        rewardBasedVideo = RewardBasedVideoAd.Instance;

        // Handlers are attached only here, once. Subscribing again to the shared instance would
        // run each handler twice per event.
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        RequestRewardBasedVideo ();
        RequestInterstitial ();
     }

    /// <summary>
    /// A shown video can't be replayed, so the next one starts loading as soon as this one closes.
    /// </summary>
    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        RequestRewardBasedVideo();

    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        RequestInterstitial();
    }

    /// <summary>
    /// The revive call tolerates a missing revivir method. The botonpelota call uses the default
    /// options, so a receiver without visto logs an error. Points rise by 10, e.g. 120 becomes 130.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {

        if (GameObject.Find("ball1"))
        {
            GameObject.Find("ball1").SendMessage("revivir", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            if (GameObject.Find("botonpelota"))
            {
                GameObject.Find("botonpelota").SendMessage("visto");
            }
            PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") + 10);
        }

    }

    public void showBanner()
    {
        RequestBanner();
    }

	void Update(){
		// Two or more deaths trigger one show attempt, and the count resets either way. If the ad
		// isn't loaded, it is only re-requested, and that trigger is used up.
		if(PlayerPrefs.GetInt("muertes") >= 2 && PlayerPrefs.GetInt("noads") ==0){
            PlayerPrefs.SetInt("muertes", 0);
			if(interstitial.IsLoaded()){
			 interstitial.Show();
		 }
			else{
			 RequestInterstitial();
		 }
			
		 }
        // The menu flag limits this to the first frame in which Menu is the active scene.
        if(UnityEngine.SceneManagement.SceneManager.GetActiveScene().name=="Menu"&& !menu){
            showBanner();
            menu = true;
        }


	}

        private void RequestInterstitial()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";


        // Release the previous InterstitialAd, closed or never loaded, and initialize a new one.
        if (interstitial != null)
        {
            interstitial.Destroy();
        }
         // The handler goes on each new instance, because the previous instance was destroyed
         // above.
         interstitial = new InterstitialAd(adUnitId);
         interstitial.OnAdClosed += HandleInterstitialClosed;
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the interstitial with the request.
        interstitial.LoadAd(request);
    }
    
        private void RequestRewardBasedVideo()
    {
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the rewarded video ad with the request.
        string adUnitId = "YOUR_REWARDED_AD_UNIT_ID";
        this.rewardBasedVideo.LoadAd(request, adUnitId);
    }
    
    public void boton(){
        ShowRewardBasedVideo();
    }
    private void ShowRewardBasedVideo()
    {
        if (this.rewardBasedVideo.IsLoaded())
        {
            this.rewardBasedVideo.Show();
            // Removes the VerVideo button once the video is showing.
            Destroy(GameObject.Find("VerVideo"));
        }
        else
        {
            MonoBehaviour.print("Reward based video ad is not ready yet");
            // A miss only starts another load. The player must press again after it finishes.
            RequestRewardBasedVideo();
        }
    }

     private void RequestBanner()
    {
        {
        print("Se crea el banner");
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
        // Players with noads set get no banner at all.
        if(PlayerPrefs.GetInt("noads")==0){
        // Create a smart banner at the bottom of the screen.
        bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder().Build();
        // Load the banner with the request.
        bannerView.LoadAd(request);
        }
        }
    }
}
