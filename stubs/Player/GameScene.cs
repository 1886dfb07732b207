/*
 * Host scene builder (stand-in for the scene file Game.unity).
 */
using UnityEngine;

public static class GameScene
{
    public static void Build()
    {
    }
}
