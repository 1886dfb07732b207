/*
 * Keeps one instance alive across scene loads; any later copy, such as one created when a scene
 * reloads, destroys itself in Awake.
 */
using UnityEngine;

public class GameSparksManager : MonoBehaviour
{
    private static GameSparksManager instance = null;
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);

        }
        else
        {
            Destroy(gameObject);
        }

    }

}
