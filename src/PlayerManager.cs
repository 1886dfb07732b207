/*
 * Drives one seat at a card table: it finds that seat's HUD objects, deals and animates its hand,
 * asks for Hokm and for the expected number, and picks and places cards on the floor. playerMode
 * chooses the branch: Manual and ManualAI use the on-screen buttons, AI picks by follow rules and
 * chance, and Lisener replays cards reported for another seat. Cards flow from myCards and the
 * parallel myCardsUI list to gameManager's floor, directly offline or through MultiPlayerHandelar
 * and two static events online. isReady, toggled by switchIsReady, blocks repeated presses for
 * three seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Linq;
public class PlayerManager : MonoBehaviour
{
    /// <summary>
    /// Selects the branch every turn method takes. Manual and ManualAI seats get button listeners
    /// in Start, and every other mode swaps myCardsTemplet for setHUDPlayerData.youCardsBGTemplet.
    /// </summary>
    public PlayerMode playerMode;
    [Header("ID")]
    public int playerLocalID;
    /// <summary>
    /// Seat ID sent with cards and expected numbers when this instance acts on behalf of another
    /// seat; the local player's own sends use gameManager.PlayerGlobalID instead.
    /// </summary>
    public int playerGlobalID;
    public Image avatareImage;
    [Space(20)]
    public int points;
    public int lma;
    /// <summary>
    /// Number chosen for the round: the buttons set 10 down to 2, and the random paths draw 2 to 4.
    /// </summary>
    public int expectedOfTheLmat;
    /// <summary>
    /// Cards in hand. Several methods assume myCards[i] and myCardsUI[i] describe the same card, so
    /// both lists must gain and lose entries at the same index.
    /// </summary>
    public List<card> myCards;
    /// <summary>
    /// Scratch list that detrminWhoPaperAvalable fills with the UI cards that may be played and
    /// empties at its end.
    /// </summary>
    public List<GameObject> myCardsAvalebleAsFloorPeper;
    /// <summary>
    /// Scratch list of candidate cards for the automatic picks in setPaperIsRady; setPaper empties
    /// it once it places a card.
    /// </summary>
    public List<card> myCardsAvalebleAsFloorPeperAI;
    /// <summary>
    /// UI objects for the hand, kept in the same order as myCards.
    /// </summary>
    public List<GameObject> myCardsUI;
    public Transform cardsParent;
    /// <summary>
    /// Prefab cloned for each dealt card; Start replaces it for non-manual modes.
    /// </summary>
    public GameObject myCardsTemplet;
    public Transform animatedCardsParent;
    /// <summary>
    /// Prefab for the flying card, used both when dealing and when playing.
    /// </summary>
    public GameObject myCardsMoveTemplet;
    /// <summary>
    /// Hidden in Start and again at the start of each ManualAI turn.
    /// </summary>
    public GameObject playerTimer;
    public GameObject notification;
    /// <summary>
    /// Shared panel holding the nine number buttons, the four Hokm buttons and reSetNu; Manual and
    /// ManualAI seats attach listeners to it.
    /// </summary>
    public ActionsContenar actionsContenar;
    /// <summary>
    /// Moved by changPanelPosition when PlayerPrefs "RN" is "NR".
    /// </summary>
    [SerializeField] FlowPosition flowPosition;
    [SerializeField] Transform playerCardPosition;
    /// <summary>
    /// Four anchor transforms looked up by index 0 to 3; dealing starts from the entry that
    /// gameManager.getLocation picks, and moveCard flies to entry 3.
    /// </summary>
    [SerializeField] List<Transform> playerDCardPosition;
    public GameObject firstLable;
    [SerializeField] OfflineGameManager gameManager;
    [SerializeField] SetHUDPlayerData setHUDPlayerData;
    /// <summary>
    /// Gate for button choices. It is false until Start finishes and is held false for three
    /// seconds by switchIsReady after each accepted press.
    /// </summary>
    [SerializeField] bool isReady;
    // Start is called before the first frame update
    void Start()
    {
        // Each lookup below needs a scene object whose name carries this seat's playerLocalID, for
        // example "player (2)Timer" when playerLocalID is 2. If the name is missing,
        // GameObject.Find returns null and the chained GetComponent throws.
        setHUDPlayerData = GetComponent<SetHUDPlayerData>();
        firstLable = GameObject.Find("player (" + playerLocalID + ")TheFirst");
        avatareImage = GameObject.Find("player (" + playerLocalID + ")Image").GetComponent<Image>();
        cardsParent = GameObject.Find("player (" + playerLocalID + ")CardesParent").GetComponent<Transform>();
        animatedCardsParent = GameObject.Find("AnimatedCardsParent").GetComponent<Transform>();
        playerCardPosition = GameObject.Find("player (" + playerLocalID + ")CardPosition").GetComponent<Transform>();
        playerTimer = GameObject.Find("player (" + playerLocalID + ")Timer");
        notification = GameObject.Find("player (" + playerLocalID + ")Notefication");
        actionsContenar = GameObject.Find("playerActions").GetComponent<ActionsContenar>();
        // All four anchors are fetched whatever this seat's ID is, because the flying cards start
        // and end at other seats' anchors.
        playerDCardPosition = new List<Transform>();
        for (int i = 0; i < 4; i++)
        {
            playerDCardPosition.Add(GameObject.Find("player (" + i + ")DCardposition").GetComponent<Transform>());
        }
        playerTimer.SetActive(false);
        firstLable.SetActive(false);
        lma = 0;
        // Only button-driven seats attach listeners, so AI and Lisener seats add nothing to the
        // shared playerActions panel.
        if (playerMode == PlayerMode.Manual || playerMode == PlayerMode.ManualAI)
        {
            setOnClickOnButtons();
        }
        else
        {
            myCardsTemplet = setHUDPlayerData.youCardsBGTemplet;
        }
        myCardsMoveTemplet = setHUDPlayerData.moveCardsBGTemplet;
        // isReady becomes true only here, so a button handler called before Start has run returns
        // at once.
        isReady = true;
    }
    void Update()
    {

    }
    private void setOnClickOnButtons()
    {

        // Button index maps to number in descending order: button 0 gives 10 and button 8 gives 2.
        // Each delegate captures a literal, so every button keeps its own value.
        actionsContenar.actionButtons[0].gameObject.GetComponent<Button>().onClick.AddListener(delegate { setExpectedOfTheLmat(10); });
        actionsContenar.actionButtons[1].gameObject.GetComponent<Button>().onClick.AddListener(delegate { setExpectedOfTheLmat(9); });
        actionsContenar.actionButtons[2].gameObject.GetComponent<Button>().onClick.AddListener(delegate { setExpectedOfTheLmat(8); });
        actionsContenar.actionButtons[3].gameObject.GetComponent<Button>().onClick.AddListener(delegate { setExpectedOfTheLmat(7); });
        actionsContenar.actionButtons[4].gameObject.GetComponent<Button>().onClick.AddListener(delegate { setExpectedOfTheLmat(6); });
        actionsContenar.actionButtons[5].gameObject.GetComponent<Button>().onClick.AddListener(delegate { setExpectedOfTheLmat(5); });
        actionsContenar.actionButtons[6].gameObject.GetComponent<Button>().onClick.AddListener(delegate { setExpectedOfTheLmat(4); });
        actionsContenar.actionButtons[7].gameObject.GetComponent<Button>().onClick.AddListener(delegate { setExpectedOfTheLmat(3); });
        actionsContenar.actionButtons[8].gameObject.GetComponent<Button>().onClick.AddListener(delegate { setExpectedOfTheLmat(2); });

        // Each Hokm button passes one of the four names that card IDs carry in their second
        // dash-separated part.
        actionsContenar.HokmsButtons[0].gameObject.GetComponent<Button>().onClick.AddListener(delegate { takeHokmeFromPlayer("Shreua"); });
        actionsContenar.HokmsButtons[1].gameObject.GetComponent<Button>().onClick.AddListener(delegate { takeHokmeFromPlayer("Has"); });
        actionsContenar.HokmsButtons[2].gameObject.GetComponent<Button>().onClick.AddListener(delegate { takeHokmeFromPlayer("Speet"); });
        actionsContenar.HokmsButtons[3].gameObject.GetComponent<Button>().onClick.AddListener(delegate { takeHokmeFromPlayer("Demon"); });

        // reSetNu reopens the menu by showing the nine number buttons again.
        actionsContenar.reSetNu.gameObject.GetComponent<Button>().onClick.AddListener(delegate { activeActionMenu(true); });
    }
    /// <summary>
    /// Deals myCards[start] through myCards[end], both ends included, one card every 0.05 seconds:
    /// start 0 and end 4 makes five UI cards in about a quarter second. Each card gets a UI clone
    /// under cardsParent and a flying clone that moves over 0.2 seconds from the anchor
    /// gameManager.getLocation picks to this seat's card position. Only manual modes copy the
    /// sprite and cardID into DragCards; other modes show the template as it is.
    /// </summary>
    public IEnumerator setMyCardsUI(int start, int end)
    {
        for (int i = start; i <= end; i++)
        {
            GameObject clon = Instantiate(myCardsTemplet, cardsParent);
            if (playerMode == PlayerMode.Manual || playerMode == PlayerMode.ManualAI)
            {
                clon.GetComponent<Image>().sprite = myCards[i].cardImage;
                clon.GetComponent<DragCards>().cardID = myCards[i].cardID;
                // Dealt cards cannot be dragged until setPaperIsRady or detrminWhoPaperAvalable
                // turns them on.
                clon.GetComponent<DragCards>().isRedy = false;
                clon.GetComponent<DragCards>().cardImage = myCards[i].cardImage;
            }
            // Appended in dealing order so that myCardsUI stays index-aligned with myCards.
            myCardsUI.Add(clon);
            GameObject clon2 = Instantiate(myCardsMoveTemplet, animatedCardsParent);
            StartCoroutine(clon2.GetComponent<MovePaper>().MovementPaper(playerDCardPosition[gameManager.getLocation(gameManager.PlayerGlobalID, gameManager.distributionPlayer)], playerCardPosition, 0.2f, 0));
            yield return new WaitForSeconds(0.05f);
            // restCards runs after each card so the layout follows the growing hand.
            if (PlayerPrefs.GetString("RN") == "SR")
            {
                cardsParent.GetComponent<RestCards>().restCards(15);
            }
        }
    }
    /// <summary>
    /// Sorts the hand on screen in four passes, each pushing matching cards to sibling index 0, so
    /// the last pass ends leftmost: Demon, then Shreua, then Has, then Speet, then any others.
    /// Within a group the myCardsUI order comes out reversed, because each later match is pushed in
    /// front of the earlier one. Only transforms move; myCards and myCardsUI keep their order.
    /// Every cardID needs a dash, because part 1 is read.
    /// </summary>
    public void resetUICards()
    {
        foreach (GameObject item in myCardsUI)
        {
            string[] cardParts = item.GetComponent<DragCards>().cardID.Split('-');
            if (cardParts[1] == "Speet") item.transform.SetSiblingIndex(0);
        }
        foreach (GameObject item in myCardsUI)
        {
            string[] cardParts = item.GetComponent<DragCards>().cardID.Split('-');
            if (cardParts[1] == "Has") item.transform.SetSiblingIndex(0);
        }
        foreach (GameObject item in myCardsUI)
        {
            string[] cardParts = item.GetComponent<DragCards>().cardID.Split('-');
            if (cardParts[1] == "Shreua") item.transform.SetSiblingIndex(0);
        }
        foreach (GameObject item in myCardsUI)
        {
            string[] cardParts = item.GetComponent<DragCards>().cardID.Split('-');
            if (cardParts[1] == "Demon") item.transform.SetSiblingIndex(0);
        }
    }
    /// <summary>
    /// Settles Hokm after a one-second wait. A seat acting for another player waits
    /// gameManager.W_afterAISetHokm more and raises e_SendHokm with a random name; otherwise manual
    /// seats get the Hokm buttons, and AI seats wait the same time, set gameManager.Hokm and call
    /// reOrderTheCards.
    /// </summary>
    public IEnumerator calculateHokm(bool isActive, bool ifAnotherPlayerIsPlayingMe)
    {
        yield return new WaitForSeconds(1f);
        if (ifAnotherPlayerIsPlayingMe)
        {
            yield return new WaitForSeconds(gameManager.W_afterAISetHokm);
            // takeHokmFromAI, which also shows the notification, runs only when e_SendHokm has a
            // subscriber.
            if (e_SendHokm != null)
            {
                e_SendHokm(takeHokmFromAI());

            }
        }
        else
        {
            if (playerMode == PlayerMode.Manual || playerMode == PlayerMode.ManualAI)
            {
                StartCoroutine(activeButtons(actionsContenar.HokmsButtons, isActive));
            }
            else if (playerMode == PlayerMode.AI)
            {
                yield return new WaitForSeconds(gameManager.W_afterAISetHokm);
                // Hokm must be set before reOrderTheCards runs, since the reorder follows the new
                // value.
                gameManager.Hokm = takeHokmFromAI();
                gameManager.reOrderTheCards();
            }
        }
    }
    /// <summary>
    /// Picks one of the four names with equal odds; the int overload of Random.Range excludes its
    /// upper bound, so i is 0 to 3. The choice is shown as a notification before it is returned.
    /// </summary>
    public string takeHokmFromAI()
    {
        string[] Hokm = new string[] { "Has", "Speet", "Demon", "Shreua" };
        int i = Random.Range(0, Hokm.Length);
        activeNotification(Hokm[i]);
        return Hokm[i];
    }
    /// <summary>
    /// Hokm button handler. The isReady check together with switchIsReady drops further presses for
    /// three seconds. Online, the choice leaves through e_SendHokm; offline it is written to
    /// gameManager and reOrderTheCards runs. With any other Mode value, only the menu is hidden.
    /// </summary>
    public void takeHokmeFromPlayer(string hokm)
    {
        if (!isReady) return;
        StartCoroutine(switchIsReady());
        activeHokmMenu(false);
        if (PlayerPrefs.GetString("Mode") == "Online")
        {
            if (e_SendHokm != null)
            {
                e_SendHokm(hokm);
            }
        }
        else if (PlayerPrefs.GetString("Mode") == "Offline")
        {
            gameManager.Hokm = hokm;
            gameManager.reOrderTheCards();
        }

    }

    public void activeActionMenu(bool action)
    {
        StartCoroutine(activeButtons(actionsContenar.actionButtons, action));
    }
    public void activeHokmMenu(bool action)
    {
        StartCoroutine(activeButtons(actionsContenar.HokmsButtons, action));
    }

    /// <summary>
    /// Shows or hides the buttons one at a time, waiting 0.05 seconds after each shown button and
    /// 0.01 after each hidden one: nine buttons take about 0.45 seconds to show and 0.09 to hide.
    /// </summary>
    public IEnumerator activeButtons(List<Transform> buttons, bool iaActive)
    {
        if (iaActive)
        {
            foreach (Transform item in buttons)
            {
                item.gameObject.SetActive(iaActive);
                yield return new WaitForSeconds(0.05f);
            }
        }
        else
        {
            foreach (Transform item in buttons)
            {
                item.gameObject.SetActive(iaActive);
                yield return new WaitForSeconds(0.01f);
            }
        }

    }
    /// <summary>
    /// The four Hokm names get an Arabic label in both the seat notification and
    /// gameManager.hokmUI, and set the "Out" bool on the Animator of hokmUI's parent. Any other
    /// note, such as a number or a word label, goes to the notification only. The sound effect is
    /// chosen by the note string passed in, not by the label shown.
    /// </summary>
    public void activeNotification(string note)
    {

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
        notification.GetComponent<HUDNotifications>().active();
        setHUDPlayerData.playeSoundEffect(note);
    }
    /// <summary>
    /// Routes the expected-number request. A seat acting for another player picks at random and
    /// sends the pick; manual seats open the number buttons after one second; AI seats pick and
    /// report locally; Lisener seats do nothing here.
    /// </summary>
    public void calculateNumberOfAkle(bool isActive, bool ifAnotherPlayerIsPlayingMe)
    {
        print("calculateNumberOfAkle(bool isActive)");
        if (ifAnotherPlayerIsPlayingMe)
        {
            StartCoroutine(tikeNumberOfAkleFromAnotherPlayerAI());
        }
        else
        {
            if (playerMode == PlayerMode.Manual || playerMode == PlayerMode.ManualAI)
            {
                StartCoroutine(tikeNumberOfAkleFromPlayer(isActive));
            }
            else if (playerMode == PlayerMode.AI)
            {
                StartCoroutine(tikeNumberOfAkleFromAI());
            }
            else if (playerMode == PlayerMode.Lisener)
            {

            }
        }

    }
    /// <summary>
    /// The isActive flag passes straight to activeButtons, so false hides the number buttons
    /// instead of showing them.
    /// </summary>
    IEnumerator tikeNumberOfAkleFromPlayer(bool isActive)
    {
        yield return new WaitForSeconds(1f);
        StartCoroutine(activeButtons(actionsContenar.actionButtons, isActive));

    }
    /// <summary>
    /// Waits a whole number of seconds from 2 to 5, then picks 2, 3 or 4, because Random.Range(int,
    /// int) excludes its upper bound. The pick goes into gameManager.ExpectedNumberOfLmat tagged
    /// with playerLocalID, and the played counter advances.
    /// </summary>
    IEnumerator tikeNumberOfAkleFromAI()
    {
        int ranNumber = Random.Range(2, 6);
        yield return new WaitForSeconds(ranNumber);
        expectedOfTheLmat = Random.Range(2, 5);
        NumberOfAkl NOA = new NumberOfAkl();
        NOA.id = playerLocalID;
        NOA.number = expectedOfTheLmat;
        gameManager.ExpectedNumberOfLmat.Add(NOA);
        gameManager.increaseNumberOfPlayersPlayed(false);
        // If NumberOfPlayersPlayed reads 3 after the increment, it is incremented again with true
        // and determinThefirstPlayer runs; otherwise the next seat is made current through
        // increaseCurrentPlayer and startRound.
        if (gameManager.NumberOfPlayersPlayed == 3)
        {
            gameManager.increaseNumberOfPlayersPlayed(true);
            gameManager.determinThefirstPlayer();
        }
        else
        {
            gameManager.increaseCurrentPlayer();
            gameManager.startRound();
        }
        // The label and notification update only after gameManager has been told to move on.
        gameManager.ExpectedOfTheLmatUI[playerLocalID].text = expectedOfTheLmat.ToString();
        // 10 and 2 get Arabic word labels; every other value is shown as digits.
        if (expectedOfTheLmat != 10 && expectedOfTheLmat != 2)
            activeNotification(expectedOfTheLmat.ToString());
        else
        if (expectedOfTheLmat == 10)
            activeNotification("كبوت");
        else if (expectedOfTheLmat == 2)
            activeNotification("باس");
    }
    /// <summary>
    /// Uses the same random wait and pick as tikeNumberOfAkleFromAI, but the number is only sent
    /// through e_SendExpectedOfTheLmat under this seat's playerGlobalID; nothing is recorded
    /// locally.
    /// </summary>
    IEnumerator tikeNumberOfAkleFromAnotherPlayerAI()
    {
        int ranNumber = Random.Range(2, 6);
        yield return new WaitForSeconds(ranNumber);
        expectedOfTheLmat = Random.Range(2, 5);
        if (e_SendExpectedOfTheLmat != null)
        {
            e_SendExpectedOfTheLmat(expectedOfTheLmat.ToString(), playerGlobalID);
        }
    }
    /// <summary>
    /// Static, so one subscriber list serves every PlayerManager instance. The payload is the
    /// number as text and the sender's global ID.
    /// </summary>
    public static event D_SendExpectedOfTheLmat e_SendExpectedOfTheLmat;
    public delegate void D_SendExpectedOfTheLmat(string expectedNumber, int playerSendID);
    /// <summary>
    /// Number button handler, guarded by isReady like the Hokm handler. Online, only the event
    /// fires, under gameManager.PlayerGlobalID. Offline, gameManager.getExpectedNumberOfTheLmate
    /// receives playerLocalID and the number, and the notification shows it. Both paths then hide
    /// the number menu.
    /// </summary>
    public void setExpectedOfTheLmat(int expectedNumber)
    {
        if (!isReady) return;
        StartCoroutine(switchIsReady());
        expectedOfTheLmat = expectedNumber;
        if (PlayerPrefs.GetString("Mode") == "Online")
        {

            if (e_SendExpectedOfTheLmat != null)
            {
                e_SendExpectedOfTheLmat(expectedOfTheLmat.ToString(), gameManager.PlayerGlobalID);
            }
        }
        else if (PlayerPrefs.GetString("Mode") == "Offline")
        {
            gameManager.getExpectedNumberOfTheLmate(playerLocalID, expectedOfTheLmat);
            if (expectedOfTheLmat != 10 && expectedOfTheLmat != 2)
                activeNotification(expectedOfTheLmat.ToString());
            else
            if (expectedOfTheLmat == 10)
                activeNotification("كبوت");
            else if (expectedOfTheLmat == 2)
                activeNotification("باس");
        }

        activeActionMenu(false);
    }
    /// <summary>
    /// Handles this seat's part in a trick. Any otherplayerID other than 100 means the seat plays
    /// on behalf of another player, and that path is taken before playerMode is checked; otherwise
    /// the mode picks the branch. For manual seats, action true sets up the playable cards and
    /// false disables the whole hand. listenerCardID and sendPlayerID are used only by Lisener.
    /// </summary>
    public IEnumerator setPaperIsRady(bool action, string listenerCardID, int sendPlayerID, int otherplayerID)
    {
        if (otherplayerID != 100)
        {
            yield return new WaitForSeconds(gameManager.W_beforPlayerPlay);
            // Pick order shared by the automatic branches: with an empty floor, a random card;
            // otherwise a card matching the first floor card's second ID part; failing that, a
            // card of the current Hokm; failing that, a random card. Example: the floor opens with
            // a Has card, the hand holds no Has card, and Hokm is Speet with two Speet cards held,
            // so setPaper("Speet") chooses between those two.
            if (gameManager.floorContanueCardData.Count == 0)
            {

                // On this path the card is only sent under playerGlobalID; myCards and myCardsUI
                // stay as they are.
                int ranCardID = Random.Range(0, myCards.Count);
                gameManager.MultiPlayerHandelar.sendPlayerIDAndCardID(myCards[ranCardID].cardID, playerGlobalID);
            }
            else
            {

                // Only the first floor card decides what must be followed; its cardID must contain
                // a dash.
                string[] floorCardParts = gameManager.floorContanueCardData[0].cardID.Split('-');
                for (int i = 0; i < myCards.Count; i++)
                {
                    string[] cardParts = myCards[i].cardID.Split('-');
                    if (cardParts[1] == floorCardParts[1])
                    {
                        myCardsAvalebleAsFloorPeperAI.Add(myCards[i]);
                    }

                }
                if (myCardsAvalebleAsFloorPeperAI.Count == 0)
                {
                    print("send without first paper");
                    for (int i = 0; i < myCards.Count; i++)
                    {
                        string[] cardParts = myCards[i].cardID.Split('-');
                        if (cardParts[1] == gameManager.Hokm)
                        {
                            myCardsAvalebleAsFloorPeperAI.Add(myCards[i]);
                        }
                    }
                    if (myCardsAvalebleAsFloorPeperAI.Count == 0)
                    {
                        print("send random paper");
                        int ranCardID = Random.Range(0, myCards.Count);
                        gameManager.MultiPlayerHandelar.sendPlayerIDAndCardID(myCards[ranCardID].cardID, playerGlobalID);
                    }
                    else
                    {
                        print("send withme hokm paper");
                        // isOtherPlayer true makes setPaper send under playerGlobalID and skip
                        // removing the card locally.
                        setPaper(gameManager.Hokm, true);
                    }
                }
                else
                {
                    print("send withme first paper");
                    setPaper(floorCardParts[1], true);

                }
            }
        }
        else
        if (playerMode == PlayerMode.Manual)
        {
            print("I played");
            if (action)
            {
                // The hand is first laid out (panel moved or restCards(15)), then every card is
                // disabled and linked back to this manager, so that detrminWhoPaperAvalable(true)
                // re-enables only the playable ones with dragging on.
                if (PlayerPrefs.GetString("RN") == "NR")
                {
                    flowPosition.changPanelPosition(false);
                }
                if (PlayerPrefs.GetString("RN") == "SR")
                {
                    cardsParent.GetComponent<RestCards>().restCards(15);
                }
                foreach (GameObject item in myCardsUI)
                {
                    item.GetComponent<Button>().interactable = false;
                    item.GetComponent<DragCards>().isRedy = false;
                    item.GetComponent<DragCards>().playerManager = this;
                }
                detrminWhoPaperAvalable(true);
                // With one card left, it is played for the player after one second: sent, placed
                // on the local floor, removed from both lists at index 0, animated, and the timer
                // reset.
                if (myCardsUI.Count == 1)
                {
                    yield return new WaitForSeconds(1f);
                    gameManager.MultiPlayerHandelar.sendPlayerIDAndCardID(myCards[0].cardID, gameManager.PlayerGlobalID);
                    gameManager.setFloorCards(gameManager.PlayerGlobalID, myCards[0].cardID);
                    Destroy(myCardsUI[0]);
                    // Both lists drop index 0 together, which keeps them aligned.
                    myCardsUI.Remove(myCardsUI[0]);
                    myCards.RemoveAt(0);
                    moveCard();
                    gameManager.resetTimer();
                }
            }
            else
            {
                if (PlayerPrefs.GetString("RN") == "NR")
                {
                    print("No");
                    flowPosition.changPanelPosition(true);
                }
                if (PlayerPrefs.GetString("RN") == "SR")
                {
                    cardsParent.GetComponent<RestCards>().restCards(7);
                }
                foreach (GameObject item in myCardsUI)
                {
                    // action is false on this branch, so every card ends non-interactive and not
                    // draggable.
                    item.GetComponent<Button>().interactable = action;
                    item.GetComponent<DragCards>().isRedy = action;
                }
            }
        }
        else
        if (playerMode == PlayerMode.AI)
        {
            yield return new WaitForSeconds(gameManager.W_beforPlayerPlay);

            if (gameManager.floorContanueCardData.Count == 0)
            {

                // The index is drawn over myCardsUI.Count but also used on myCards, which relies
                // on the two lists having the same length.
                int ranCardID = Random.Range(0, myCardsUI.Count);

                // Offline AI plays straight onto the local floor under playerLocalID; nothing is
                // sent over the network.
                gameManager.setFloorCards(playerLocalID, myCards[ranCardID].cardID);
                Destroy(myCardsUI[ranCardID]);
                myCardsUI.Remove(myCardsUI[ranCardID]);
                myCards.RemoveAt(ranCardID);
            }
            else
            {

                string[] floorCardParts = gameManager.floorContanueCardData[0].cardID.Split('-');
                for (int i = 0; i < myCards.Count; i++)
                {
                    string[] cardParts = myCards[i].cardID.Split('-');
                    if (cardParts[1] == floorCardParts[1])
                    {
                        myCardsAvalebleAsFloorPeperAI.Add(myCards[i]);
                    }

                }
                if (myCardsAvalebleAsFloorPeperAI.Count == 0)
                {
                    for (int i = 0; i < myCards.Count; i++)
                    {
                        string[] cardParts = myCards[i].cardID.Split('-');
                        if (cardParts[1] == gameManager.Hokm)
                        {
                            myCardsAvalebleAsFloorPeperAI.Add(myCards[i]);
                        }
                    }
                    if (myCardsAvalebleAsFloorPeperAI.Count == 0)
                    {
                        int ranCardID = Random.Range(0, myCardsUI.Count);
                        gameManager.setFloorCards(playerLocalID, myCards[ranCardID].cardID);
                        Destroy(myCardsUI[ranCardID]);
                        myCardsUI.Remove(myCardsUI[ranCardID]);
                        myCards.RemoveAt(ranCardID);
                    }
                    else
                    {
                        setPaper(gameManager.Hokm, false);
                    }
                }
                else
                {
                    setPaper(floorCardParts[1], false);
                }
            }

            // The flying animation runs whatever card was chosen, including ones placed through
            // setPaper.
            moveCard();
            if (PlayerPrefs.GetString("RN") == "SR")
            {
                cardsParent.GetComponent<RestCards>().restCards(10);
            }
        }
        else
        if (playerMode == PlayerMode.Lisener)
        {
            // A random UI object is removed, while myCards is searched by listenerCardID; the
            // reported card goes on the floor under sendPlayerID. If listenerCardID is not in
            // myCards, removingIndex stays -1 and only the log line runs.
            int ranCardID = Random.Range(0, myCardsUI.Count);
            gameManager.setFloorCards(sendPlayerID, listenerCardID);
            Destroy(myCardsUI[ranCardID]);
            myCardsUI.Remove(myCardsUI[ranCardID]);
            int removingIndex = -1;
            for (int i = 0; i < myCards.Count; i++)
            {
                if (myCards[i].cardID == listenerCardID)
                {
                    removingIndex = i; break;
                }
            }
            if (removingIndex != -1)
            {
                myCards.RemoveAt(removingIndex);
                print("remove index :" + removingIndex);
            }
            else
            {
                print("not remove ine think :" + removingIndex);
            }
            moveCard();
            if (PlayerPrefs.GetString("RN") == "SR")
            {
                cardsParent.GetComponent<RestCards>().restCards(7);
            }
        }
        else
        if (playerMode == PlayerMode.ManualAI)
        {
            // Hides the timer, then for action true lays out and filters the hand as Manual does
            // but with dragging off. After one second it makes the automatic pick, sends it under
            // gameManager.PlayerGlobalID, places it on the local floor, animates it and resets the
            // timer. action false disables the hand as in Manual.
            playerTimer.SetActive(false);
            if (action)
            {
                if (PlayerPrefs.GetString("RN") == "NR")
                {
                    flowPosition.changPanelPosition(false);
                }
                if (PlayerPrefs.GetString("RN") == "SR")
                {
                    cardsParent.GetComponent<RestCards>().restCards(15);
                }
                foreach (GameObject item in myCardsUI)
                {
                    item.GetComponent<Button>().interactable = false;
                    item.GetComponent<DragCards>().isRedy = false;
                    item.GetComponent<DragCards>().playerManager = this;
                }
                // false leaves playable cards interactable but not draggable while the automatic
                // pick is pending.
                detrminWhoPaperAvalable(false);
                print("ManualAI 0");
                yield return new WaitForSeconds(1f);
                if (gameManager.floorContanueCardData.Count == 0)
                {
                    print("ManualAI 1");
                    int ranCardID = Random.Range(0, myCardsUI.Count);
                    // The card is sent first and then placed on the local floor under the same
                    // global ID.
                    gameManager.MultiPlayerHandelar.sendPlayerIDAndCardID(myCards[ranCardID].cardID, gameManager.PlayerGlobalID);
                    gameManager.setFloorCards(gameManager.PlayerGlobalID, myCards[ranCardID].cardID);
                    Destroy(myCardsUI[ranCardID]);
                    myCardsUI.Remove(myCardsUI[ranCardID]);
                    myCards.RemoveAt(ranCardID);
                }
                else
                {
                    print("ManualAI 1");
                    string[] floorCardParts = gameManager.floorContanueCardData[0].cardID.Split('-');
                    for (int i = 0; i < myCards.Count; i++)
                    {
                        string[] cardParts = myCards[i].cardID.Split('-');
                        if (cardParts[1] == floorCardParts[1])
                        {
                            myCardsAvalebleAsFloorPeperAI.Add(myCards[i]);
                        }

                    }
                    if (myCardsAvalebleAsFloorPeperAI.Count == 0)
                    {
                        for (int i = 0; i < myCards.Count; i++)
                        {
                            string[] cardParts = myCards[i].cardID.Split('-');
                            if (cardParts[1] == gameManager.Hokm)
                            {
                                myCardsAvalebleAsFloorPeperAI.Add(myCards[i]);
                            }
                        }
                        if (myCardsAvalebleAsFloorPeperAI.Count == 0)
                        {
                            int ranCardID = Random.Range(0, myCardsUI.Count);
                            gameManager.MultiPlayerHandelar.sendPlayerIDAndCardID(myCards[ranCardID].cardID, gameManager.PlayerGlobalID);
                            gameManager.setFloorCards(gameManager.PlayerGlobalID, myCards[ranCardID].cardID);
                            Destroy(myCardsUI[ranCardID]);
                            myCardsUI.Remove(myCardsUI[ranCardID]);
                            myCards.RemoveAt(ranCardID);
                        }
                        else
                        {
                            setPaper(gameManager.Hokm, false);
                        }
                    }
                    else
                    {
                        setPaper(floorCardParts[1], false);
                    }
                }

                moveCard();
                gameManager.resetTimer();
                if (PlayerPrefs.GetString("RN") == "SR")
                {
                    cardsParent.GetComponent<RestCards>().restCards(7);
                }
            }
            else
            {
                if (PlayerPrefs.GetString("RN") == "NR")
                {
                    print("No");
                    flowPosition.changPanelPosition(true);
                }
                if (PlayerPrefs.GetString("RN") == "SR")
                {
                    cardsParent.GetComponent<RestCards>().restCards(7);
                }
                foreach (GameObject item in myCardsUI)
                {
                    item.GetComponent<Button>().interactable = action;
                    item.GetComponent<DragCards>().isRedy = action;
                }
            }
        }
    }
    /// <summary>
    /// Animates one flying card over 0.5 seconds from this seat's card position to anchor 3. Each
    /// call makes a new clone and leaves the hand lists alone.
    /// </summary>
    public void moveCard()
    {
        GameObject clon = Instantiate(myCardsMoveTemplet, animatedCardsParent);
        StartCoroutine(clon.GetComponent<MovePaper>().MovementPaper(playerCardPosition, playerDCardPosition[3], 0.5f, 0));
    }
    /// <summary>
    /// Plays the candidate from myCardsAvalebleAsFloorPeperAI that comes first in gameManager's
    /// list for the named group. The outer loop walks that list, so the earliest-listed match wins
    /// whatever its place among the candidates: if gameManager.Has lists card A before card B and
    /// both are candidates, A is played. After one card is placed the candidates are cleared and
    /// the method returns. A name other than the four does nothing.
    /// </summary>
    void setPaper(string action, bool isOtherPlayer)
    {
        print("setPaper(" + action + "," + isOtherPlayer + ")");
        if (action == "Shreua")
        {
            for (int i = 0; i < gameManager.Shreua.Count; i++)
            {
                for (int j = 0; j < myCardsAvalebleAsFloorPeperAI.Count; j++)
                {
                    if (myCardsAvalebleAsFloorPeperAI[j].cardID == gameManager.Shreua[i])
                    {
                        // Online with isOtherPlayer, the card is only sent under playerGlobalID.
                        // Otherwise it is placed on the local floor under
                        // gameManager.PlayerGlobalID, sent, and the UI object whose
                        // DragCards.cardID matches is removed.
                        if (PlayerPrefs.GetString("Mode") == "Online")
                        {
                            if (isOtherPlayer)
                            {
                                gameManager.MultiPlayerHandelar.sendPlayerIDAndCardID(myCardsAvalebleAsFloorPeperAI[j].cardID, playerGlobalID);
                            }
                            else
                            {
                                gameManager.setFloorCards(gameManager.PlayerGlobalID, myCardsAvalebleAsFloorPeperAI[j].cardID);
                                gameManager.MultiPlayerHandelar.sendPlayerIDAndCardID(myCardsAvalebleAsFloorPeperAI[j].cardID, gameManager.PlayerGlobalID);
                                for (int s = 0; s < myCardsUI.Count; s++)
                                {
                                    if (myCardsUI[s].GetComponent<DragCards>().cardID == myCardsAvalebleAsFloorPeperAI[j].cardID)
                                    {
                                        Destroy(myCardsUI[s]);
                                        myCardsUI.Remove(myCardsUI[s]);
                                        break;
                                    }
                                }
                            }

                        }
                        else
                        {
                            // Offline, the UI object is found by the card's index in myCards,
                            // which holds only while myCards and myCardsUI are aligned. This must
                            // run before myCards.Remove below, or IndexOf would no longer find the
                            // card.
                            gameManager.setFloorCards(playerLocalID, myCardsAvalebleAsFloorPeperAI[j].cardID);
                            Destroy(myCardsUI[myCards.IndexOf(myCardsAvalebleAsFloorPeperAI[j])]);
                            myCardsUI.RemoveAt(myCards.IndexOf(myCardsAvalebleAsFloorPeperAI[j]));
                        }
                        // A seat playing for another player keeps the card in myCards.
                        if (!isOtherPlayer)
                        {
                            myCards.Remove(myCardsAvalebleAsFloorPeperAI[j]);
                        }
                        // Emptied here because the callers only add to this list, so the next turn
                        // starts without stale candidates.
                        myCardsAvalebleAsFloorPeperAI.Clear();
                        return;
                    }
                }
            }
        }
        else if (action == "Has")
        {
            // Same steps as the Shreua branch, checked against gameManager.Has.
            for (int i = 0; i < gameManager.Has.Count; i++)
            {
                for (int j = 0; j < myCardsAvalebleAsFloorPeperAI.Count; j++)
                {
                    if (myCardsAvalebleAsFloorPeperAI[j].cardID == gameManager.Has[i])
                    {

                        if (PlayerPrefs.GetString("Mode") == "Online")
                        {
                            if (isOtherPlayer)
                            {
                                gameManager.MultiPlayerHandelar.sendPlayerIDAndCardID(myCardsAvalebleAsFloorPeperAI[j].cardID, playerGlobalID);
                            }
                            else
                            {
                                gameManager.setFloorCards(gameManager.PlayerGlobalID, myCardsAvalebleAsFloorPeperAI[j].cardID);
                                gameManager.MultiPlayerHandelar.sendPlayerIDAndCardID(myCardsAvalebleAsFloorPeperAI[j].cardID, gameManager.PlayerGlobalID);
                                for (int s = 0; s < myCardsUI.Count; s++)
                                {
                                    if (myCardsUI[s].GetComponent<DragCards>().cardID == myCardsAvalebleAsFloorPeperAI[j].cardID)
                                    {
                                        Destroy(myCardsUI[s]);
                                        myCardsUI.Remove(myCardsUI[s]);
                                        break;
                                    }
                                }
                            }

                        }
                        else
                        {
                            gameManager.setFloorCards(playerLocalID, myCardsAvalebleAsFloorPeperAI[j].cardID);
                            Destroy(myCardsUI[myCards.IndexOf(myCardsAvalebleAsFloorPeperAI[j])]);
                            myCardsUI.RemoveAt(myCards.IndexOf(myCardsAvalebleAsFloorPeperAI[j]));
                        }
                        if (!isOtherPlayer)
                        {
                            myCards.Remove(myCardsAvalebleAsFloorPeperAI[j]);
                        }
                        myCardsAvalebleAsFloorPeperAI.Clear();
                        return;
                    }
                }
            }
        }
        else if (action == "Speet")
        {
            // Same steps, checked against gameManager.Speet, with each comparison logged.
            for (int i = 0; i < gameManager.Speet.Count; i++)
            {
                for (int j = 0; j < myCardsAvalebleAsFloorPeperAI.Count; j++)
                {
                    print("setPaper: " + myCardsAvalebleAsFloorPeperAI[j].cardID + " " + gameManager.Speet[i]);
                    if (myCardsAvalebleAsFloorPeperAI[j].cardID == gameManager.Speet[i])
                    {
                        print("Done setPaper: " + myCardsAvalebleAsFloorPeperAI[j].cardID + " " + gameManager.Speet[i]);
                        if (PlayerPrefs.GetString("Mode") == "Online")
                        {
                            print("Done setPaper: in online");
                            print("Done setPaper: isOtherPlayer = " + isOtherPlayer);
                            if (isOtherPlayer)
                            {
                                gameManager.MultiPlayerHandelar.sendPlayerIDAndCardID(myCardsAvalebleAsFloorPeperAI[j].cardID, playerGlobalID);
                            }
                            else
                            {
                                gameManager.setFloorCards(gameManager.PlayerGlobalID, myCardsAvalebleAsFloorPeperAI[j].cardID);
                                gameManager.MultiPlayerHandelar.sendPlayerIDAndCardID(myCardsAvalebleAsFloorPeperAI[j].cardID, gameManager.PlayerGlobalID);
                                for (int s = 0; s < myCardsUI.Count; s++)
                                {
                                    if (myCardsUI[s].GetComponent<DragCards>().cardID == myCardsAvalebleAsFloorPeperAI[j].cardID)
                                    {
                                        Destroy(myCardsUI[s]);
                                        myCardsUI.Remove(myCardsUI[s]);
                                        break;
                                    }
                                }
                            }

                        }
                        else
                        {
                            print("Done setPaper: in offline");
                            gameManager.setFloorCards(playerLocalID, myCardsAvalebleAsFloorPeperAI[j].cardID);
                            Destroy(myCardsUI[myCards.IndexOf(myCardsAvalebleAsFloorPeperAI[j])]);
                            myCardsUI.RemoveAt(myCards.IndexOf(myCardsAvalebleAsFloorPeperAI[j]));
                        }
                        if (!isOtherPlayer)
                        {
                            myCards.Remove(myCardsAvalebleAsFloorPeperAI[j]);
                        }
                        myCardsAvalebleAsFloorPeperAI.Clear();
                        return;
                    }
                    print("Finesh if");
                }
            }
        }
        else if (action == "Demon")
        {
            // Same steps, checked against gameManager.Demon.
            for (int i = 0; i < gameManager.Demon.Count; i++)
            {
                for (int j = 0; j < myCardsAvalebleAsFloorPeperAI.Count; j++)
                {
                    if (myCardsAvalebleAsFloorPeperAI[j].cardID == gameManager.Demon[i])
                    {
                        if (PlayerPrefs.GetString("Mode") == "Online")
                        {
                            if (isOtherPlayer)
                            {
                                gameManager.MultiPlayerHandelar.sendPlayerIDAndCardID(myCardsAvalebleAsFloorPeperAI[j].cardID, playerGlobalID);
                            }
                            else
                            {
                                gameManager.setFloorCards(gameManager.PlayerGlobalID, myCardsAvalebleAsFloorPeperAI[j].cardID);
                                gameManager.MultiPlayerHandelar.sendPlayerIDAndCardID(myCardsAvalebleAsFloorPeperAI[j].cardID, gameManager.PlayerGlobalID);
                                for (int s = 0; s < myCardsUI.Count; s++)
                                {
                                    if (myCardsUI[s].GetComponent<DragCards>().cardID == myCardsAvalebleAsFloorPeperAI[j].cardID)
                                    {
                                        Destroy(myCardsUI[s]);
                                        myCardsUI.Remove(myCardsUI[s]);
                                        break;
                                    }
                                }
                            }

                        }
                        else
                        {
                            gameManager.setFloorCards(playerLocalID, myCardsAvalebleAsFloorPeperAI[j].cardID);
                            Destroy(myCardsUI[myCards.IndexOf(myCardsAvalebleAsFloorPeperAI[j])]);
                            myCardsUI.RemoveAt(myCards.IndexOf(myCardsAvalebleAsFloorPeperAI[j]));
                        }
                        if (!isOtherPlayer)
                        {
                            myCards.Remove(myCardsAvalebleAsFloorPeperAI[j]);
                        }
                        myCardsAvalebleAsFloorPeperAI.Clear();
                        return;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Enables the cards the player may play, assuming the caller has already disabled the whole
    /// hand. With an empty floor, every card is enabled; otherwise the cards matching the first
    /// floor card's group, or if none the current Hokm's cards, or if none all cards. Enabled cards
    /// become interactable, and action decides whether they can be dragged. Example: the floor
    /// opens with a Demon card and the hand holds two Demon cards, so only those two enable, even
    /// with Hokm cards in hand.
    /// </summary>
    public void detrminWhoPaperAvalable(bool action)
    {
        if (gameManager.floorContanueCardData.Count == 0)
        {
            foreach (GameObject item in myCardsUI)
            {
                item.GetComponent<Button>().interactable = true;
                item.GetComponent<DragCards>().isRedy = action;
            }
        }
        else
        {
            string[] floorCardParts = gameManager.floorContanueCardData[0].cardID.Split('-');
            for (int i = 0; i < myCards.Count; i++)
            {
                string[] cardParts = myCards[i].cardID.Split('-');
                if (cardParts[1] == floorCardParts[1])
                {
                    // myCardsUI[i] stands for myCards[i], so the two lists must share their order.
                    myCardsAvalebleAsFloorPeper.Add(myCardsUI[i]);
                }

            }
            if (myCardsAvalebleAsFloorPeper.Count == 0)
            {
                for (int i = 0; i < myCards.Count; i++)
                {
                    string[] cardParts = myCards[i].cardID.Split('-');
                    if (cardParts[1] == gameManager.Hokm)
                    {
                        myCardsAvalebleAsFloorPeper.Add(myCardsUI[i]);
                    }
                }
                // With neither a matching nor a Hokm card, the whole hand is playable.
                if (myCardsAvalebleAsFloorPeper.Count == 0)
                {
                    foreach (GameObject item in myCardsUI)
                    {
                        item.GetComponent<Button>().interactable = true;
                        item.GetComponent<DragCards>().isRedy = action;
                    }
                }
                else
                {
                    foreach (GameObject item in myCardsAvalebleAsFloorPeper)
                    {
                        item.GetComponent<Button>().interactable = true;
                        item.GetComponent<DragCards>().isRedy = action;
                    }
                }
            }
            else
            {
                foreach (GameObject item in myCardsAvalebleAsFloorPeper)
                {
                    item.GetComponent<Button>().interactable = true;
                    item.GetComponent<DragCards>().isRedy = action;
                }
            }
            // Emptied so the next call starts fresh.
            myCardsAvalebleAsFloorPeper.Clear();
        }
    }

    /// <summary>
    /// Static event carrying a Hokm name. Because it is static, a subscriber hears choices raised
    /// by any seat.
    /// </summary>
    public delegate void D_SendHokm(string hokm);
    public static event D_SendHokm e_SendHokm;

    /// <summary>
    /// Removes the card with a matching cardID from myCards and the given object from myCardsUI;
    /// here the two lists are matched by value, not by index.
    /// </summary>
    public void deleteCard(string cardID, GameObject my)
    {
        for (int i = 0; i < myCards.Count; i++)
        {
            if (myCards[i].cardID == cardID)
            {
                myCards.Remove(myCards[i]);
                myCardsUI.Remove(my);
            }
        }
    }

    /// <summary>
    /// Flips isReady off, waits three seconds and flips it back. Callers check isReady first, so
    /// presses in that window are ignored. Because it toggles rather than assigns, it restores true
    /// only when isReady was true at the start, which the callers' checks ensure.
    /// </summary>
    IEnumerator switchIsReady()
    {
        isReady = !isReady;
        yield return new WaitForSeconds(3);
        isReady = !isReady;
    }
}
