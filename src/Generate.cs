/*
 * Checks a remote status endpoint and, when the reply text is exactly "1", instantiates the store
 * prefab under parent unless a coins panel already exists. Start resolves the icon by tag and, in
 * panel mode, replaces the serialized parent with a scene object found by name, so iLoad should
 * run after Start. The static activeStore field is shared by every instance and holds the most
 * recently created store.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Generate : MonoBehaviour
{
    #region serealizable field
    [SerializeField]
    private Transform parent;
    [SerializeField]
    private GameObject store;
    [SerializeField]
    private GameObject StroeIcon;
    #endregion
    public bool isPanle;
    public static GameObject activeStore;

    #region monoBehaviour
    private void Start()
    {
        StroeIcon = GameObject.FindGameObjectWithTag("StroeIcon");
        if (isPanle)
        {
            parent = GameObject.Find("Stor icon-panels").transform;
        }
    }
    private void Update()
    {

    }
    #endregion

    public void iLoad()
    {
        StartCoroutine(load());
    }
    private IEnumerator load()
    {
        // The using block disposes the request once the coroutine finishes, on success or error.
        using (WWW www = new WWW("https://app-status.example/apps/status?name=HokmAgbary"))
        {
            yield return www;
            if (www.error == null)//the request wa successful
            {
                print(www.text);
                if (www.text == "1")
                {
                    GameObject check;
                    if (isPanle)
                    {
                        check = GameObject.Find("Coins-panel");

                    }
                    else
                    {
                        check = GameObject.FindGameObjectWithTag("CoincStore");

                    }
                    // An existing panel or tagged store skips creation, so repeated iLoad calls do
                    // not stack duplicate stores.
                    if (check == null)
                    {
                        activeStore = Instantiate(store, parent);
                    }
                }
            }
        }
    }
}
