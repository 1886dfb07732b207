/*
 * Host scene builder (stand-in for the scene file FacebookExample.unity).
 */
using UnityEngine;

public static class FacebookExampleScene
{
    public static void Build()
    {
    }
}
