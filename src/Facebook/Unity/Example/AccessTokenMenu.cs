/*
 * Draws a button that refreshes the mobile Facebook access token and hands the response to
 * HandleResult.
 */
using Facebook.Unity;

namespace Facebook.Unity.Example
{
    internal class AccessTokenMenu : MenuBase
    {
        protected override void GetGui()
        {
            if (Button("Refresh Access Token"))
            {
                FB.Mobile.RefreshCurrentAccessToken(this.HandleResult);
            }
        }
    }
}
