/*
 * Host scene builder, part of the stand-in for the scene file Menu.unity: the MultiPlayerHandelar
 * object and the buttons that start a game, with the loading canvas that follows e_LoadScene.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class MenuScene
{
    static partial void AddPlayButtons(GameObject canvas)
    {
        MultiPlayerHandelar handelar = Host.Make("MultiPlayerHandelar", (Transform)null).AddComponent<MultiPlayerHandelar>();
        Host.Button("Offline NR", canvas, handelar, "playOffline", "NR");
        Host.Button("Offline SR", canvas, handelar, "playOffline", "SR");
        Host.Button("Online NR", canvas, handelar, "playOnline", "NR");
        Host.Button("Online SR", canvas, handelar, "playOnline", "SR");
        Host.Loader(Host.Make("Play loader", canvas), "Play loading");
    }
}
