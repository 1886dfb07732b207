/*
 * Loads a scene asynchronously behind a loading canvas and moves a slider with the operation's
 * progress. Requests come from direct loadScene calls or from the MultiPlayerHandelar.e_LoadScene
 * event, which is subscribed in Start and released in OnDestroy.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoaderSceneManager : MonoBehaviour
{
    [SerializeField] private Slider loadingSlider;
    [SerializeField] private GameObject loadingCanvce;

    private void Start()
    {
        MultiPlayerHandelar.e_LoadScene += loadScene;
    }
    public void loadScene(string sceneName)
    {
        StartCoroutine(iloadScene(sceneName));
       
    }

    private IEnumerator iloadScene(string sceneName)
    {
        loadingCanvce.SetActive(true);

        yield return StartCoroutine(iLoadAsynchronously(sceneName));
    }
    private IEnumerator iLoadAsynchronously(string sceneName)
    {
        AsyncOperation operatio = SceneManager.LoadSceneAsync(sceneName);

        while (!operatio.isDone)
        {

            // Progress is clamped to 0 to 1 before it is given to the slider.
            float prograss = Mathf.Clamp01(operatio.progress);
            loadingSlider.value = prograss;
            
            yield return null;
        }

    }

    private void OnDestroy()
    {
        // Unsubscribing stops the static event from calling into this component after it is
        // destroyed.
        MultiPlayerHandelar.e_LoadScene -= loadScene;
    }

}
