/*
 * Host scene builder (stand-in for the scene file Splash.unity): the splash screen that loads Login.
 */
using UnityEngine;

public static class SplashScene
{
    public static void Build()
    {
        GameObject canvas = Host.Make("Splash canvas", (Transform)null, typeof(Canvas));
        Host.Label("Logo", canvas, "Hokm Agbary");
        SplashManager splash = Host.Make("SplashManager", canvas).AddComponent<SplashManager>();
        Host.Set(splash, "expectedTime", 3f);
        Host.Set(splash, "sceneName", "Login");
        Host.Set(splash, "resetGame", Host.ResetGame);
    }
}
