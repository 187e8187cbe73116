/*
 * Draws a button that refreshes the current mobile access token and passes the outcome to
 * HandleResult.
 */
namespace Facebook.Unity.Example
{
    using UnityEngine;

    internal class AccessTokenMenu : MenuBase
    {
        protected override void GetGui()
        {
            if (this.Button("Refresh Access Token"))
            {
                FB.Mobile.RefreshCurrentAccessToken(this.HandleResult);
            }
        }
    }
}
