/*
 * Example menu page with one button that logs an achievement-unlocked app event carrying a
 * description parameter, then updates the status text and adds a line to the log view.
 */
namespace Facebook.Unity.Example
{
    using System.Collections.Generic;
    using UnityEngine;

    internal class AppEvents : MenuBase
    {
        protected override void GetGui()
        {
            if (Button("Log FB App Event"))
            {
                this.Status = "Logged FB.AppEvent";
                FB.LogAppEvent(
                    "fb_mobile_achievement_unlocked",
                    parameters: new Dictionary<string, object>() { { "fb_description", "Clicked 'Log AppEvent' button" } });

                // The log line ends with the configured app id.
                LogView.AddLog("You may see results showing up at https://www.facebook.com/analytics/" + FB.AppId);
            }
        }
    }
}
