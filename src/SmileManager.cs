/*
 * Shows emoji and text bubbles above the three seats and closes animated panels. In offline mode
 * activeSmile and activeSlam animate seat 0 locally; in online mode they raise the static
 * e_SendNotification event instead of showing anything, with state 0 carrying a smile ID and state
 * 1 carrying slam text. Start must run first, because it fills both parent arrays by tag.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SmileManager : MonoBehaviour
{
    [SerializeField]
    private Sprite[] smiles;
    [SerializeField]
    private GameObject[] smileParent;
    [SerializeField]
    private GameObject[] slamParent;


    private void Start()
    {
        // The inspector arrays are rebuilt from tags, and each bubble starts hidden at scale zero.
        smileParent = new GameObject[3];
        slamParent = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            smileParent[i] = GameObject.FindGameObjectWithTag("Smile parent (" + i + ")");
            slamParent[i] = GameObject.FindGameObjectWithTag("Slam parent (" + i + ")");

            smileParent[i].transform.localScale = Vector3.zero;
            slamParent[i].transform.localScale = Vector3.zero;

        }
    }

    private void Update()
    {

    }

    #region interface

    /// <summary>
    /// Arguments are a state (0 smile, 1 slam), a smile ID and a message, as passed by activeSmile
    /// and activeSlam.
    /// </summary>
    public delegate void D_SendNotificationID(int state, int smilID, string message);
    public static event D_SendNotificationID e_SendNotification;

    public void activeSmile(int smileID)
    {
        if (PlayerPrefs.GetString("Mode") == "Offline")
            StartCoroutine(iActiveSmile(smileID, 0));

        else if (PlayerPrefs.GetString("Mode") == "Online")
            e_SendNotification(0, smileID, string.Empty);
    }
    public void activeSlam(string slamText)
    {
        if (PlayerPrefs.GetString("Mode") == "Offline")
            StartCoroutine(iActiveSlam(slamText, 0));

        else if (PlayerPrefs.GetString("Mode") == "Online")
            e_SendNotification(1, 0, slamText);

    }
    #endregion

    /// <summary>
    /// Pops the sprite in by scaling to 1.2 over 0.3 s, settles it to 1 over 0.2 s, then shrinks it
    /// to 0 over 0.5 s; the 3 s wait starts with the settle tween, so the bubble shows for about
    /// 3.3 s.
    /// </summary>
    public IEnumerator iActiveSmile(int smileID, int smileParentID)
    {
        smileParent[smileParentID].GetComponent<Image>().sprite = smiles[smileID];

        smileParent[smileParentID].transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.3f);
        yield return new WaitForSeconds(0.3f);

        smileParent[smileParentID].transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
        yield return new WaitForSeconds(3f);

        smileParent[smileParentID].transform.DOScale(new Vector3(0f, 0f, 0f), 0.5f);
    }

    /// <summary>
    /// Uses the same timing as iActiveSmile, writing the text into the first Text found under the
    /// slam parent.
    /// </summary>
    public IEnumerator iActiveSlam(string text, int smileParentID)
    {
        slamParent[smileParentID].transform.GetComponentInChildren<Text>().text = text;

        slamParent[smileParentID].transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.3f);
        yield return new WaitForSeconds(0.3f);

        slamParent[smileParentID].transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f);
        yield return new WaitForSeconds(3f);

        slamParent[smileParentID].transform.DOScale(new Vector3(0f, 0f, 0f), 0.5f);
    }

    public void activePanel(Animator an)
    {
        StartCoroutine(iActivePanel(an));
    }
    /// <summary>
    /// The 0.5 s delay lets the "out" animation play before the GameObject is deactivated.
    /// </summary>
    public IEnumerator iActivePanel(Animator an)
    {
        an.SetBool("out", true);
        yield return new WaitForSeconds(.5f);
        an.gameObject.SetActive(false);
    }

}
