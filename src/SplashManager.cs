/*
 * Waits expectedTime seconds, limited to 0–30 in the inspector, then loads sceneName. With
 * resetGame set, it instead clears two saved flags to 0 and stays on this scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashManager : MonoBehaviour
{
    [Range(0, 30)]
    [SerializeField]
    private float expectedTime;

    [SerializeField]
    private string sceneName;

    [SerializeField]
    private bool resetGame;


    private void Start()
    {
        if (resetGame)
        {
            PlayerPrefs.SetInt("FacebookLogin", 0);
            PlayerPrefs.SetInt("isIintialise", 0);
        }
        else
            StartCoroutine(LoadScene(sceneName, expectedTime));
    }

    IEnumerator LoadScene(string sceneName, float expectedTime)
    {
        yield return new WaitForSeconds(expectedTime);

        SceneManager.LoadScene(sceneName);
    }

}
