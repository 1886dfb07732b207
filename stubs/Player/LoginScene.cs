/*
 * Host scene builder (stand-in for the scene file Login.unity).
 */
using UnityEngine;

public static class LoginScene
{
    public static void Build()
    {
    }
}
