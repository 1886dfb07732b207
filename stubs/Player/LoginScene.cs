/*
 * Host scene builder (stand-in for the scene file Login.unity): the logo, the register and log-in
 * forms, Facebook log-in, the notification, waiting and loading panels, and the persistent
 * GameSparks and InternetManager objects.
 */
using UnityEngine;
using UnityEngine.UI;

public static class LoginScene
{
    public static void Build()
    {
        Host.Make("GameSparks", (Transform)null, typeof(GameSparksManager), typeof(GameSparksUnity));

        GameObject logoCanvas = Host.Make("Logo canvas", (Transform)null, typeof(Canvas));
        logoCanvas.GetComponent<Canvas>().sortingOrder = 2;
        GameObject logo = Host.Make("Logo", logoCanvas, typeof(Image), typeof(Animator));
        logo.GetComponent<Image>().sprite = new Sprite("logo");

        GameObject internet = Host.Make("InternetManager", (Transform)null, typeof(Canvas));
        GameObject noInternet = Host.Make("No internet panel", internet, typeof(Image));
        Host.Label("No internet text", noInternet, "لا يوجد اتصال بالانترنت");
        noInternet.SetActive(false);
        InternetManager internetManager = internet.AddComponent<InternetManager>();
        Host.Set(internetManager, "logoAinmator", logo.GetComponent<Animator>());
        Host.Set(internetManager, "noInternetPanel", noInternet.transform);

        GameObject login = Host.Make("Login canvas", (Transform)null, typeof(Canvas));
        Host.Set(Host.Make("LogoManager", logoCanvas).AddComponent<LogoManager>(), "loginCanvas", login.GetComponent<Canvas>());

        GameObject manager = Host.Make("Login manager", (Transform)null);
        facebookLogin facebook = manager.AddComponent<facebookLogin>();
        RegistrationPlayer registration = manager.AddComponent<RegistrationPlayer>();
        NotificationPanelManager notification = manager.AddComponent<NotificationPanelManager>();
        Host.Loader(manager, "Loading canvas");

        GameObject register = Host.Make("Register panel", login, typeof(Image));
        Field("Display name", register, registration, "SetRDisplayName");
        Field("Register user name", register, registration, "SetRUserName");
        Field("Register password", register, registration, "SetRPassowrd");
        Field("Register password again", register, registration, "SetRRePassowrd");
        Host.Button("Register", register, registration, "RegisterPlayerData");

        GameObject logIn = Host.Make("Log in panel", login, typeof(Image));
        Field("User name", logIn, registration, "SetLUserName");
        Field("Password", logIn, registration, "SetLPassowrd");
        Host.Button("Log in", logIn, registration, "AuthorizePlayer");
        Host.Button("Facebook log in", logIn, facebook, "FacebookConnect_bttn");

        GameObject waiting = Host.Make("Waiting panel", login, typeof(Image));
        Host.Label("Waiting text", waiting, "...");
        waiting.SetActive(false);
        Host.Set(registration, "waitingPanel", waiting);
        Host.Set(facebook, "watingPanle", waiting);

        GameObject notificationPanel = Host.Make("Notification panel", login, typeof(Image));
        Host.Set(notification, "notificationText", Host.Label("Notification text", notificationPanel));
        notificationPanel.SetActive(false);
        Host.Set(notification, "notificationPanel", notificationPanel);
    }

    /// <summary>An InputField whose onEndEdit passes its text to target.method (dynamic).</summary>
    static void Field(string name, GameObject parent, Object target, string method)
    {
        Host.Make(name, parent, typeof(Image), typeof(InputField)).GetComponent<InputField>().onEndEdit.AddPersistentListener(target, method, null, dynamic: true);
    }
}
