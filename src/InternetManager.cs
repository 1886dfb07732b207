/*
 * Keeps a single instance that survives scene loads, checks reachability once a second and shows
 * or hides a no-connection panel.
 */
using System.Collections;
using UnityEngine;

public class InternetManager : MonoBehaviour
{
    public static InternetManager instance;
    [SerializeField] private Animator logoAinmator;
    [SerializeField] private Transform noInternetPanel;

    private void Start()
    {
        // This runs in Start, so a duplicate exists until its own Start; it then destroys itself
        // and returns before starting a second polling loop.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);

        }
        else if (instance != this)
        {
            Destroy(gameObject);
            return;
        }

        StartCoroutine(chackInternet());
    }

    private IEnumerator chackInternet()
    {
       

        // Loops for the object's lifetime, so the panel reflects a change in reachability within
        // about one second.
        while (true)
        {
            if (Application.internetReachability == NetworkReachability.NotReachable)
            {
                noInternetPanel.gameObject.SetActive(true);
            }
            else
            {
                noInternetPanel.gameObject.SetActive(false);
            }
            yield return new WaitForSeconds(1f);
        }
    }
}
