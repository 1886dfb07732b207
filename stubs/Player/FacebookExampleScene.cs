/*
 * Host scene builder (stand-in for the scene file FacebookExample.unity): the Facebook SDK's example
 * menus AccessTokenMenu, AppLinks and Pay, each a component on its own object. They draw with
 * OnGUI: `gui LABEL` presses a button, `type Product TEXT` fills Pay's product field.
 */
using Facebook.Unity.Example;
using UnityEngine;

public static class FacebookExampleScene
{
    public static void Build()
    {
        Host.Make("AccessTokenMenu", (Transform)null, typeof(AccessTokenMenu));
        Host.Make("AppLinks", (Transform)null, typeof(AppLinks));
        Host.Make("Pay", (Transform)null, typeof(Pay));
    }
}
