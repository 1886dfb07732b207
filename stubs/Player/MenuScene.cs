/*
 * Host scene builder (stand-in for the scene file Menu.unity).
 */
using UnityEngine;

public static partial class MenuScene
{
    public static void Build()
    {
        GameObject canvas = Host.Make("Menu canvas", (Transform)null, typeof(Canvas));
        AddPlayButtons(canvas);
    }

    /// <summary>MultiPlayerHandelar and its play buttons (written with the Game scene).</summary>
    static partial void AddPlayButtons(GameObject canvas);
}
