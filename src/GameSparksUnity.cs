/*
 * Unity component that attaches a DefaultPlatform to its own GameObject on Start. While
 * GameSparksSettings.PreviewBuild is true, it draws a preview-mode label on every GUI pass.
 */
using GameSparks.Core;
using GameSparks.Platforms;
using UnityEngine;

public class GameSparksUnity : MonoBehaviour
{
    public GameSparksSettings settings;

    private void Start()
    {
        gameObject.AddComponent<DefaultPlatform>();
    }

    void OnGUI()
    {
        if (GameSparksSettings.PreviewBuild)
        {
            GUILayout.BeginArea(new Rect(0f, 0f, Screen.width, Screen.height));
            GUILayout.BeginVertical();
            // The flexible space pushes the label to the screen's bottom edge, and the 10-pixel
            // space offsets it from the left.
            GUILayout.FlexibleSpace();
            GUILayout.BeginHorizontal();
            GUILayout.Space(10f);
            GUILayout.Label("GameSparks Preview mode", GUILayout.Width(200f), GUILayout.Height(25f));
            GUILayout.EndHorizontal();
            GUILayout.EndVertical();
            GUILayout.EndArea();
        }
    }
}
