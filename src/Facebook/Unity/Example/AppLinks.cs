/*
 * Draws buttons that fetch app link data through the Facebook SDK and send each response to
 * HandleResult.
 */
namespace Facebook.Unity.Example
{
    using Facebook.Unity;

    internal class AppLinks : MenuBase
    {
		protected override void GetGui()
        {
            if (this.Button("Get App Link"))
            {
                FB.GetAppLink(this.HandleResult);
            }

            // IsMobile is tested first, so the deferred link button is drawn only on mobile.
            if (Constants.IsMobile && this.Button("Fetch Deferred App Link"))
            {
                FB.Mobile.FetchDeferredAppLinkData(this.HandleResult);
            }
        }
    }
}
