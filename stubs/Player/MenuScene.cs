/*
 * Host scene builder (stand-in for the scene file Menu.unity).
 */
using UnityEngine;

public static class MenuScene
{
    public static void Build()
    {
    }
}
