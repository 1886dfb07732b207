/*
 * Lets a hand card be dragged, and on release either plays it to the table or slides it back.
 * BeginDrage, onDrage and endDrage are meant to be called in that order by drag events, and the
 * card moves only while isRedy is set. A played card is reparented to the floor slot returned by
 * OfflineGameManager and animated into place with DOTween. It is then removed from PlayerManager's
 * hand and destroyed a second later.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragCards : MonoBehaviour
{
    /// <summary>
    /// Raised only in online mode, with the played card and the local player's global ID, for
    /// subscribers elsewhere.
    /// </summary>
    public delegate void D_SendplayerIDAndcardID(string cardID, int playerID);
    public static event D_SendplayerIDAndcardID e_SendplayerIDAndcardID;

    public PlayerManager playerManager;
    OfflineGameManager gameManager;

    public string cardID;
    public Sprite cardImage;

    [SerializeField] Vector3 intialPosition;
    [SerializeField] RectTransform rect;
    [SerializeField] HorizontalLayoutGroup HLG;
    Vector3 offset;

    public bool isRedy;

    void Start()
    {
        gameManager = OfflineGameManager.inastance;
        rect = GetComponent<RectTransform>();
        HLG = GetComponentInParent<HorizontalLayoutGroup>();
    }

  

    public void BeginDrage()
    {
        // Keeping the grab offset stops the card from jumping so that its pivot sits under the
        // pointer.
        offset = transform.position - Input.mousePosition;
        intialPosition = rect.anchoredPosition;
    }

    public void onDrage()
    {
        if (isRedy)
        {
            transform.position = Input.mousePosition + offset;
        }
    }
    public void endDrage() { StartCoroutine(iEndDrage()); }
    IEnumerator iEndDrage()
    {


        if (isRedy)
        {
            // A release above 120 on the y axis of the card's world position plays it; anything
            // lower sends it back to the hand.
            if (rect.position.y > 120)
            {

                if (PlayerPrefs.GetString("Mode") == "Online")
                {
                    if(e_SendplayerIDAndcardID != null)
                    {
                        e_SendplayerIDAndcardID(cardID, gameManager.PlayerGlobalID);
                    }
                 
                    GameObject g_floorCardParent = gameManager.setFloorCards(gameManager.PlayerGlobalID, cardID);
                    transform.SetParent(g_floorCardParent.transform);
                    rect.DOAnchorPos3D(Vector3.zero, 0.5f);
                    rect.DOSizeDelta(new Vector2(193.2f, 260.3f), 0.5f);
                    rect.DOAnchorMin(g_floorCardParent.GetComponent<RectTransform>().anchorMin, 0.5f);
                    rect.DOAnchorMax(g_floorCardParent.GetComponent<RectTransform>().anchorMax, 0.5f);
                    rect.DORotate(g_floorCardParent.GetComponent<RectTransform>().eulerAngles, 0.5f);
                    gameManager.resetTimer();

                }
                else
                {
                    GameObject g_floorCardParent = gameManager.setFloorCards(gameManager.currentPlayer, cardID);
                    transform.SetParent(g_floorCardParent.transform);
                    rect.DOAnchorPos3D(Vector3.zero, 0.5f);
                    rect.DOSizeDelta(new Vector2(193.2f, 260.3f), 0.5f);
                    rect.DORotate(g_floorCardParent.GetComponent<RectTransform>().eulerAngles, 0.5f);
                }
             
                playerManager.deleteCard(cardID, gameObject);
              
                StartCoroutine(playerManager.setPaperIsRady(false, string.Empty, 100, 100));
                // Every tween lasts 0.5 s, so the one-second wait in dGameObject lets them finish
                // before the object is destroyed.
                StartCoroutine(dGameObject());
            }
            else
            {
                rect.DOAnchorPos(intialPosition, 0.5f);

                // Waits for the return tween to finish before the hand layout is redone.
                yield return new WaitForSeconds(0.5f);

                if (PlayerPrefs.GetString("RN") == "SR")
                {
                    gameManager.PlayerManager[0].cardsParent.GetComponent<RestCards>().restCards(15f);
                }
                else if (PlayerPrefs.GetString("RN") == "NR")
                {
                    // Turning the layout group off and on again makes it re-arrange the remaining
                    // cards.
                    HLG.enabled = !HLG.enabled;
                    HLG.enabled = !HLG.enabled;
                }
            }
        }
        yield return new WaitForSeconds(0);

    }
    IEnumerator dGameObject()
    {
        yield return new WaitForSeconds(1f);
        Destroy(gameObject);
    }
}
