/*
 * Drives one computer-controlled seat in an offline card game: it picks a trump suit and a bid at
 * random and plays a card onto the floor through the shared OfflineGameManager. To play,
 * detrminWhoPaperAvalable collects candidate cards into myCardsAvalebleAsFloorPeper, and setPaper
 * then plays the one ranked first in the manager's list for that suit. myCards and myCardsUI are
 * treated as parallel lists, so a random index is used on both. Start must assign gameManager
 * before any other method runs. The small serializable classes at the end hold card, bid and floor
 * data.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AIManager : MonoBehaviour
{
    [Header("ID")]
    public int id;
    public Image avatareImage;
    [Space(20)]
    public int points;
    public int lma;
    /// <summary>
    /// Bid chosen by calculateNumberOfAkle and shown in expectedOfTheLmatUI.
    /// </summary>
    public int expectedOfTheLmat;
    public List<card> myCards;
    /// <summary>
    /// Scratch list of playable candidates for the current turn; setPaper clears it after it plays
    /// a card.
    /// </summary>
    public List<card> myCardsAvalebleAsFloorPeper;
    public List<GameObject> myCardsUI;
    public Transform myCardsParent;
    public GameObject myCardsTemplet;
    public Transform myCardsMoveParent;
    public GameObject myCardsMoveTemplet;
    public GameObject timer;
    public GameObject notification;
    [SerializeField] OfflineGameManager gameManager;
    [SerializeField] GameObject positions;
    [SerializeField] GameObject[] positionsD;
    [SerializeField] Text expectedOfTheLmatUI;
    /// <summary>
    /// Coroutine, so it must be started with StartCoroutine. The range is inclusive: start 0 and
    /// end 7 runs 8 times with 0.05 s between them, about 0.4 s. Only the hand clone is stored in
    /// myCardsUI.
    /// </summary>
    public IEnumerator setMyCardsUI(int start, int end)
    {
        for (int i = start; i <= end; i++)
        {
            GameObject clon = Instantiate(myCardsTemplet, myCardsParent);
            myCardsUI.Add(clon);
            GameObject clon2 = Instantiate(myCardsMoveTemplet, myCardsMoveParent);
            yield return new WaitForSeconds(0.05f);
        }
    }

    public void activeNotification(string note)
    {
            // The four suit names also write the same label into the manager's hokmUI and set
            // "Out" on the Animator of hokmUI's parent. Any other text only changes the
            // notification.
            if (note == "Shreua")
            {
                notification.GetComponent<HUDNotifications>().NotifiactionText.text = "شرية";
                gameManager.hokmUI.text = "شرية";
                gameManager.hokmUI.gameObject.transform.parent.gameObject.GetComponent<Animator>().SetBool("Out", true);
            }
            else if (note == "Has")
            {
                notification.GetComponent<HUDNotifications>().NotifiactionText.text = "هاص";
                gameManager.hokmUI.text = "هاص";
                gameManager.hokmUI.gameObject.transform.parent.gameObject.GetComponent<Animator>().SetBool("Out", true);

            }
            else if (note == "Speet")
            {
                notification.GetComponent<HUDNotifications>().NotifiactionText.text = "سبيت";
                gameManager.hokmUI.text = "سبيت";
                gameManager.hokmUI.gameObject.transform.parent.gameObject.GetComponent<Animator>().SetBool("Out", true);
            }
            else if (note == "Demon")
            {
                notification.GetComponent<HUDNotifications>().NotifiactionText.text = "ديمن";
                gameManager.hokmUI.text = "ديمن";
                gameManager.hokmUI.gameObject.transform.parent.gameObject.GetComponent<Animator>().SetBool("Out", true);
            }
            else
            {
                notification.GetComponent<HUDNotifications>().NotifiactionText.text = note;
            }  
        // Runs on every branch, so each call shows the notification.
        notification.SetActive(true);
    }
    public string calculateHokm()
    {
        string[] paperType = { "Has", "Speet", "Demon", "Shreua" };
        // The integer Random.Range excludes its maximum, so this gives 0 to 3 and each of the four
        // suits can be picked.
        int rand = UnityEngine.Random.Range(0, paperType.Length);
        activeNotification(paperType[rand]);
        return paperType[rand];
    }
    public void  calculateNumberOfAkle(bool f)
    {
        // The integer Random.Range excludes its maximum, so the bid is 2, 3 or 4.
        expectedOfTheLmat = UnityEngine.Random.Range(2, 5);
        expectedOfTheLmatUI.text = expectedOfTheLmat.ToString();
        // A bid of 2 shows a fixed label. A bid of 3 or 4 shows the number itself.
        if (expectedOfTheLmat != 10 && expectedOfTheLmat != 2)
        {
            activeNotification(expectedOfTheLmat.ToString());
        }
       else if(expectedOfTheLmat==10)
        {
            activeNotification("كبوت");
        }
       else if (expectedOfTheLmat == 2)
        {         
            activeNotification("باس");
        }        
    }
    /// <summary>
    /// Plays one card. With an empty floor it plays a random card. Otherwise it looks for cards in
    /// the suit of the first floor card, then in the trump suit (Hokm), and plays a random card
    /// only if both searches find nothing.
    /// </summary>
    public void detrminWhoPaperAvalable()
    {
        if (gameManager.floorContanueCardData.Count == 0)
        {
            // The index is drawn from myCardsUI.Count but also used on myCards, so the two lists
            // must have the same length. The hand must not be empty.
            int rand = UnityEngine.Random.Range(0, myCardsUI.Count);
            gameManager.setFloorCards(id, myCards[rand].cardID);
            Destroy(myCardsUI[rand]);
            myCardsUI.Remove(myCardsUI[rand]);
            myCards.RemoveAt(rand);

        }
        else
        {
            // The suit is the second dash-separated part of a card ID. An ID whose second part is
            // "Has" matches any hand card whose second part is also "Has".
            string[] floorCardParts = gameManager.floorContanueCardData[0].cardID.Split('-');
            for (int i = 0; i < myCards.Count; i++)
            {
                string[] cardContinue = myCards[i].cardID.Split('-');
                if (cardContinue[1] == floorCardParts[1] )
                {
                    myCardsAvalebleAsFloorPeper.Add(myCards[i]);

                }
            }
            // The trump search runs only when no card follows the floor suit.
            if (myCardsAvalebleAsFloorPeper.Count == 0)
            {
                for (int i = 0; i < myCards.Count; i++)
                {
                    string[] cardContinue = myCards[i].cardID.Split('-');
                    if (cardContinue[1] == gameManager.Hokm)
                    {
                        myCardsAvalebleAsFloorPeper.Add(myCards[i]);

                    }
                }
                if (myCardsAvalebleAsFloorPeper.Count == 0)  
                {
                    int rand = UnityEngine.Random.Range(0, myCardsUI.Count);
                    gameManager.setFloorCards(id, myCards[rand].cardID);
                    Destroy(myCardsUI[rand]);
                    myCardsUI.Remove(myCardsUI[rand]);
                    myCards.RemoveAt(rand);
                    
                }
                else
                {
                    setPaper(gameManager.Hokm);
                }
            }
            else
            {
                setPaper(floorCardParts[1]);
            }
        }
        // Runs after every branch, so each play adds one clone under myCardsMoveParent.
        moveCard();

    }
    public void moveCard()
    {
        GameObject clon =Instantiate(myCardsMoveTemplet, myCardsMoveParent);
        
    }
    /// <summary>
    /// The outer loop goes through the manager's list for this suit in order, and the inner loop
    /// checks each candidate against it. The candidate that appears earliest in that list is
    /// played. If the list ranks A before B and both are candidates, A is played even if B comes
    /// first in the hand.
    /// </summary>
    void setPaper(string action)
    {
        if (action == "Shreua") 
        {
            for (int j = 0; j < gameManager.Shreua.Count; j++)
            {
                for (int i = 0; i < myCardsAvalebleAsFloorPeper.Count; i++)
                {
                    if (myCardsAvalebleAsFloorPeper[i].cardID == gameManager.Shreua[j])
                    {
                        gameManager.setFloorCards(id, myCardsAvalebleAsFloorPeper[i].cardID);
                        // The first UI object is destroyed, not the one at the played card's
                        // index. The hand then shrinks by one card and one UI object.
                        Destroy(myCardsUI[0]);
                        myCardsUI.Remove(myCardsUI[0]);
                        myCards.Remove(myCardsAvalebleAsFloorPeper[i]);
                        // Clearing before returning gives the next turn an empty candidate list.
                        myCardsAvalebleAsFloorPeper.Clear();
                        return;
                    }                        

                }
            }
        }
        else if (action == "Has")
        {
            for (int j = 0; j < gameManager.Has.Count; j++)
            {
                for (int i = 0; i < myCardsAvalebleAsFloorPeper.Count; i++)
                {
                    if (myCardsAvalebleAsFloorPeper[i].cardID == gameManager.Has[j])
                    {
                        gameManager.setFloorCards(id, myCardsAvalebleAsFloorPeper[i].cardID);
                        Destroy(myCardsUI[0]);
                        myCardsUI.Remove(myCardsUI[0]);
                        myCards.Remove(myCardsAvalebleAsFloorPeper[i]);
                        myCardsAvalebleAsFloorPeper.Clear();
                        return;
                    }

                }
            }
        }
        else if (action == "Speet")
        {
            for (int j = 0; j < gameManager.Speet.Count; j++)
            {
                for (int i = 0; i < myCardsAvalebleAsFloorPeper.Count; i++)
                {
                    if (myCardsAvalebleAsFloorPeper[i].cardID == gameManager.Speet[j])
                    {
                        gameManager.setFloorCards(id, myCardsAvalebleAsFloorPeper[i].cardID);
                        Destroy(myCardsUI[0]);
                        myCardsUI.Remove(myCardsUI[0]);
                        myCards.Remove(myCardsAvalebleAsFloorPeper[i]);
                        myCardsAvalebleAsFloorPeper.Clear();
                        return;
                    }

                }
            }
        }
        else if (action == "Demon")
        {
            for (int j = 0; j < gameManager.Demon.Count; j++)
            {
                for (int i = 0; i < myCardsAvalebleAsFloorPeper.Count; i++)
                {
                    if (myCardsAvalebleAsFloorPeper[i].cardID == gameManager.Demon[j])
                    {
                        gameManager.setFloorCards(id, myCardsAvalebleAsFloorPeper[i].cardID);
                        Destroy(myCardsUI[0]);
                        myCardsUI.Remove(myCardsUI[0]);
                        myCards.Remove(myCardsAvalebleAsFloorPeper[i]);
                        myCardsAvalebleAsFloorPeper.Clear();
                        return;
                    }

                }
            }
        }
    }
    void Start()
    {  
        // Uses the manager's static instance, so the manager must exist before this Start runs.
        gameManager = OfflineGameManager.inastance;
        lma = 0;
    }
}
/// <summary>
/// Serializable so that lists of cards show in the Unity inspector. cardID holds the dash-separated
/// ID that the suit checks split.
/// </summary>
[Serializable]
public class card
{

    public string cardID;
    public Sprite cardImage;
    public int playerId;
    public bool isRedy;
}
[Serializable]
public class CardID
{
    public int iD;
    public string name;
}
[Serializable]
public class NumberOfAkl
{
    public int id;
    public int number;
}

/// <summary>
/// Records which player put which card ID on the floor.
/// </summary>
[Serializable]
public class FloorContanueCard
{
    public int playerID;
    public string cardID;
}

/// <summary>
/// Holds card ID strings as an array.
/// </summary>
[Serializable]
public class CardsContener
{
    public string[] cardID;
}
