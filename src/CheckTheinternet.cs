/*
 * Drives a match screen that shows two distinct random avatars and names, and checks connectivity
 * every frame. While the device is unreachable an overlay is shown and a timer runs; reconnecting
 * hides the overlay and resets the timer. After 30 seconds without a connection a notice is shown,
 * and the component disables itself so the check stops. The Menu scene is loaded three seconds
 * later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CheckTheinternet : MonoBehaviour
{

    [SerializeField] private UnityEngine.UI.Image p1Avatar;
    [SerializeField] private UnityEngine.UI.Image p2Avatar;
    [SerializeField] private Text p1Text;
    [SerializeField] private Text p2Text;
    [SerializeField] private Text Notf;
    [SerializeField] private string[] mages;
    [SerializeField] private string[] names;
    [SerializeField] private GameObject wint;
    [SerializeField] private _PlayerData playerData;

    private float timer;

    private bool isTimer;

    private void Start()
    {
        playerData = _PlayerData.instance;
        timer = 0.0f;
        isTimer = false;
        // The same index picks from mages and names, so the two arrays must line up and names must
        // be at least as long as mages.
        int p1Index = Random.Range(0, mages.Length);
        StartCoroutine(GetPicture(mages[p1Index], p1Avatar));
        p1Text.text = names[p1Index];

        int p2Index = Random.Range(0, mages.Length);

        // Redraws until the second index differs, so mages needs at least two entries for this
        // loop to finish.
        while (p2Index == p1Index)
        {
            p2Index = Random.Range(0, mages.Length);
        }
        StartCoroutine(GetPicture(mages[p2Index], p2Avatar));
        p2Text.text = names[p2Index];
    }

    private IEnumerator GetPicture(string imageId, UnityEngine.UI.Image playerImage)
    {


        // A null id skips the download and leaves the image unchanged.
        if (imageId != null)
        {
            WWW www = new WWW("http://graph.facebook.com/" + imageId + "/picture?width=210&height=210");
            yield return www;
            Texture2D tempPic = new Texture2D(200, 200);
            www.LoadImageIntoTexture(tempPic);
            www.Dispose();
            playerImage.sprite = Sprite.Create(tempPic, new Rect(0, 0, tempPic.width, tempPic.height), new Vector2(0, 0));
        }
    }


    private void Update()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            wint.SetActive(true);
            print("Puss");
            isTimer = true;
        }
        else
        {
            wint.SetActive(false);
            print("cont");
            isTimer = false;
            // Any frame with a connection resets the count, so the 30 seconds must pass without a
            // break.
            timer = 0f;
        }
        if (isTimer)
        {
            timer += Time.deltaTime;
            
            if(timer >= 30f)
            {
                Notf.text = "خطأ في الاتصال بالشبكة";
                StartCoroutine(loadMenu());
                // Disabling stops Update, so loadMenu starts only once; the running coroutine
                // continues because only the component is disabled, not the GameObject.
                enabled = false;
            }
        }
    }
    private IEnumerator loadMenu()
    {
        yield return new WaitForSeconds(3);
        SceneManager.LoadScene("Menu");
    }

}
