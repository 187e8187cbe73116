/*
 * Draws a button that logs an achievement-unlocked app event with one description parameter, sets
 * the status at once without waiting for any result, then writes a log line naming where this
 * app's analytics appear.
 */
namespace Facebook.Unity.Example
{
    using System.Collections.Generic;
    using UnityEngine;

    internal class AppEvents : MenuBase
    {
        protected override void GetGui()
        {
            if (this.Button("Log FB App Event"))
            {
                this.Status = "Logged FB.AppEvent";
                string achievementUnlocked = "fb_mobile_achievement_unlocked";
                // Null means the event carries no numeric value to sum.
                float? optionalValueToSum = null;
                Dictionary<string, object> parameters = new Dictionary<string, object>()
                {
                    { "fb_description", "Clicked 'Log AppEvent' button" }
                };

                FB.LogAppEvent(
                    achievementUnlocked,
                    optionalValueToSum,
                    parameters);

                LogView.AddLog("You may see results showing up at https://www.facebook.com/analytics/" + FB.AppId);
            }
        }
    }
}
