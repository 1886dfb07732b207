/*
 * Runs a three-player trick-taking card game, either offline against two AI seats or online with
 * MultiPlayerHandelar relaying deals, bids, plays, timers and results between devices.
 * startGameInBigen finds the scene UI and resets state. determinPlayersCards shuffles thirty cards
 * and deals ten to each player, and the bids collected by getExpectedNumberOfTheLmate decide who
 * names the trump suit (hokm). startGame then gives each turn to a PlayerManager seat, and every
 * third card placed by setFloorCards makes calculateFloorPaper pick a trick winner, who leads
 * next. When the hands are empty the round is scored against the bids and dealt again with a
 * rotated dealer, until someone reaches maxPointToWin.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Holds all round state for one scene and is reached by other components through the static
/// inastance field. Player IDs are global seat numbers 0-2 shared by every device, and getLocation
/// turns them into local seat indices, where seat 0 is always the player on this device.
/// </summary>
public class OfflineGameManager : MonoBehaviour
{
    /// <summary>
    /// Each Awake overwrites this with the instance that woke, so a scene should hold only one
    /// manager or the last one to wake wins.
    /// </summary>
    public static OfflineGameManager inastance;

    //*********************************** Data

    [Space(10)]
    public Sprite[] cardSprite;
    /// <summary>
    /// The deck for the current round. generateAndRandom or getSharedCards rebuilds it, and
    /// setCardsForEverOnePlayer deals it purely by position: offline in packets of three and two,
    /// online in blocks of ten per global ID.
    /// </summary>
    public List<card> cards;
    /// <summary>
    /// The four suit lists hold card IDs of the form "rank-suit" in strength order, with index 0
    /// strongest, so whenever two cards of one suit are compared the lower IndexOf wins. Shreua and
    /// Speet hold eight cards and Has and Demon seven, thirty in all, which matches the thirty
    /// sprites the deck is built from. reOrderTheCards rewrites the list of the trump suit.
    /// </summary>
    [Space(10)]
    public List<string> Shreua;
    public List<string> Speet;
    public List<string> Has;
    public List<string> Demon;

    /// <summary>
    /// distributionPlayer is the global ID of the dealer. Its hand marker is the one shown, and the
    /// first bidder is the next player after it in the countdown turn order.
    /// </summary>
    [Space(10)]

    public int distributionPlayer;
    /// <summary>
    /// Global ID of the player who must act now, whether bidding, naming trump or playing. Turn
    /// order counts down with wrap, 0 then 2 then 1 then 0, and incrementPlayerLmat sets it to each
    /// trick winner.
    /// </summary>
    public int currentPlayer;

    /// <summary>
    /// hokmUI is looked up by name in getUIData. Its parent's Animator is reset to not "Out" at the
    /// end of every round.
    /// </summary>
    [Header("Floor Data")]

    [Space(10)]
    [SerializeField]
    public Text hokmUI;

    /// <summary>
    /// Cards on the table in the order they were played, so entry 0 is always the led card.
    /// calculateFloorPaper depends on this order and clears the list after each trick.
    /// </summary>
    public List<FloorContanueCard> floorContanueCardData;


    //**************************************** Variables
    MultiPlayerHandelar multiPlayerHandelar;
    /// <summary>
    /// getLocation and the online ten-card blocks both read this, so it must be set before
    /// getGlobalPlayersID runs and before cards are dealt online. While it is 0, getLocation maps
    /// every ID to itself.
    /// </summary>
    int playerGlobalID;                                 //globalID = (0-2) who have play the round.

    /// <summary>
    /// reOrderTheCards and calculateFloorPaper compare this against the suit part of card IDs. Any
    /// value that matches no suit name leaves every list in default order and means no trump.
    /// </summary>
    public string Hokm
    {
        get
        {
            return hokm;
        }
        set
        {
            hokm = value;
        }
    }

    [SerializeField]
    GameObject normalR;

    [SerializeField]
    GameObject spatialR;

    /// <summary>
    /// Backing field for Hokm. It holds a suit name such as "Speet", not a full card ID.
    /// </summary>
    string hokm;

    /// <summary>
    /// Template cloned by setFloorCards for each card placed on the table.
    /// </summary>
    [SerializeField]
    GameObject floorCarsTemplet;

    /// <summary>
    /// The three table slots, rebuilt by name in getUIData. setFloorCards fills the first free
    /// slot, and setEndPaper animates from slot i to end slot i.
    /// </summary>
    [SerializeField]
    List<Transform> floorCardPositions;

    /// <summary>
    /// The card objects currently shown on the table, kept parallel to floorContanueCardData.
    /// setEndPaper copies their sprites, so they are destroyed only after it has run.
    /// </summary>
    [SerializeField]
    List<GameObject> floorContanueCardTemblet;

    //*************************************** End cardes on the end screen.
    [Space(10)]

    [Header("End cardes Data")]

    [SerializeField]
    List<card> EndCards;

    /// <summary>
    /// Prototype that setEndPaper copies three times per trick to show the collected cards.
    /// </summary>
    [SerializeField]
    GameObject EndCarsTemplet;

    /// <summary>
    /// Anchor of the collected-cards display. Each trick moves it to the winner's paper position,
    /// and endWindow hides it.
    /// </summary>
    [SerializeField]
    Transform endCardsPosition;

    /// <summary>
    /// Target slots, indexed like the floor slots, for the collected-card animation.
    /// </summary>
    [SerializeField]
    List<Transform> endCardPositions;

    /// <summary>
    /// One paper position per local seat, chosen by the trick winner's seat.
    /// </summary>
    [SerializeField]
    List<Transform> endPaperPositions;

    /// <summary>
    /// playerManager holds the three seats in local order. Offline each index also serves as the
    /// player ID, and online getLocation converts global IDs to these indices.
    /// </summary>
    [Space(10)]
    [Header("Players Data")]

    [SerializeField]
    List<PlayerManager> playerManager;

    [SerializeField]
    List<Animator> playersAnimation;

    [SerializeField]
    LoaderSceneManager loaderSceneManager;

    //*************************************** The mamber of the load from each player.
    [Space(10)]

    [SerializeField]
    List<NumberOfAkl> expectedNumberOfLmat;

    /// <summary>
    /// Tricks taken per player, filled only when a round ends. Scoring walks it by the length of
    /// the bid list, so the two lists must each hold three entries at that point.
    /// </summary>
    [SerializeField]
    List<NumberOfAkl> currentNumberoflmat;

    /// <summary>
    /// Clearing this ends every running sendingTimerData loop after its current five-second wait.
    /// </summary>
    public bool ActiveTimer
    {
        get
        {
            return activeTimer;
        }
        set
        {
            activeTimer = value;
        }
    }

    public int PlayerGlobalID
    {
        get
        {
            return playerGlobalID;
        }
        set
        {
            playerGlobalID = value;
        }
    }

    public List<PlayerManager> PlayerManager
    {
        get
        {
            return playerManager;
        }
        set
        {
            playerManager = value;
        }
    }

    /// <summary>
    /// orderHokm is an eight-slot scratch array used while rewriting the trump list. Its slots are
    /// nulled again after each copy.
    /// </summary>
    [Space(10)]

    [SerializeField]
    string[] orderHokm;

    /// <summary>
    /// timer is advanced by setHUDTimer, wraps to 0 at timerWait, and is drawn by FixedUpdate as
    /// the fill of the current player's ring. resetTimerData zeroes it at the start of each turn.
    /// </summary>
    [Space(10)]


    [SerializeField]
    float timer;
    /// <summary>
    /// Turn length on the same scale as timer. It sets the fill ratio, the point where timer wraps,
    /// and the point where the broadcast step resets, and it is used as a divisor in FixedUpdate.
    /// </summary>
    public float timerWait;

    /// <summary>
    /// Backing field for ActiveTimer. intializeData sets it true through the property.
    /// </summary>
    [SerializeField]
    bool activeTimer;

    public float Timer
    {
        get
        {
            return timer;
        }
        set
        {
            timer = value;
        }
    }

    public float W_afterAISetHokm
    {
        get
        {
            return w_afterAISetHokm;
        }
        set
        {
            w_afterAISetHokm = value;
        }
    }

    //*************************************** Check that all players Played or not
    [Space(10)]

    [SerializeField]
    int numberOfPlayersPlayed;

    /// <summary>
    /// Count of bids received in the current bidding pass. The third bid resets it to 0 and
    /// triggers determinThefirstPlayer.
    /// </summary>
    public int NumberOfPlayersPlayed
    {
        get
        {
            return numberOfPlayersPlayed;
        }
        set
        {
            numberOfPlayersPlayed = value;
        }
    }

    /// <summary>
    /// hands holds one dealer marker per local seat, each carrying a DestroyGOAfterTime component
    /// whose paper object is shown with it.
    /// </summary>
    [Space(10)]
    [Header("UI")]

    [SerializeField]
    List<Transform> hands;

    /// <summary>
    /// Bid labels per local seat. They are reset to "00" after each round.
    /// </summary>
    [SerializeField]
    List<Text> expectedOfTheLmatUI;
    /// <summary>
    /// One bid per player, in the order the bids arrive. Each entry's id is the bidder's player ID
    /// and its number is the bid. It is cleared after scoring, so each new round appends three
    /// fresh entries.
    /// </summary>
    public List<NumberOfAkl> ExpectedNumberOfLmat
    {
        get
        {
            return expectedNumberOfLmat;
        }
        set
        {
            expectedNumberOfLmat = value;
        }
    }


    public List<Text> ExpectedOfTheLmatUI
    {
        get
        {
            return expectedOfTheLmatUI;
        }
        set
        {
            expectedOfTheLmatUI = value;
        }
    }

    /// <summary>
    /// Trick-count labels per local seat, updated on every trick and reset to "00" after scoring.
    /// </summary>
    [SerializeField]
    List<Text> currentOfTheLmatUI;

    /// <summary>
    /// Score labels: offline indexed by seat, online by the seat that getLocation gives.
    /// </summary>
    [SerializeField]
    List<Text> playerPointUI;

    /// <summary>
    /// The win and loss panels are hidden and shown by scale rather than by active state, so
    /// GameObject.Find can still locate them at startup.
    /// </summary>
    [SerializeField]
    GameObject WinPanel;

    [SerializeField]
    GameObject LossPanel;

    [SerializeField]
    Image WinImage;

    [SerializeField]
    Image lossimage;

    [SerializeField]
    Animator uISetting;


    //*************Sound *********
    [Space(10)]
    [Header("Sound ")]
    [SerializeField]
    AudioSource[] soundManager;

    //*************End Sound*******




    //*************************************** Set time
    [Space(10)]
    [Header("Set time")]

    //after Ai set hokm
    [SerializeField]
    float w_afterAISetHokm;

    /// <summary>
    /// Pause after the third card of a trick is placed, before the trick is resolved and the table
    /// cleared.
    /// </summary>
    [SerializeField]
    float w_afterClearFromFloor;

    public float W_beforPlayerPlay
    {
        get
        {
            return w_beforPlayerPlay;
        }
        set
        {
            w_beforPlayerPlay = value;
        }
    }
    
    [SerializeField]
    float w_beforPlayerPlay;

    /// <summary>
    /// Delay between showing the win or loss panel and loading the "Menu" scene.
    /// </summary>
    [SerializeField]
    float w_LoadMainScene;


    /// <summary>
    /// Online tricks taken this round, indexed by global ID and reallocated after scoring.
    /// </summary>
    [SerializeField]
    int[] onlineLma;

    /// <summary>
    /// Cumulative online scores by global ID. isNextRound compares them with maxPointToWin.
    /// </summary>
    [SerializeField]
    int[] onlinePoint;
        

    /// <summary>
    /// Found while still active in getUIData and deactivated in intializeData, then shown again by
    /// endWindow.
    /// </summary>
    [SerializeField]
    GameObject endPWindow;

    /// <summary>
    /// Found by the "MAI" tag. It is interactable only while seat 0 is in ManualAI mode.
    /// </summary>
    [SerializeField]
    Button manualAIControler;

    /// <summary>
    /// Score at or above which the game ends. It is checked after every round, in both modes.
    /// </summary>
    [SerializeField]
    int maxPointToWin;


    /// <summary>
    /// Seconds value broadcast by sendingTimerData. It steps by 5 and is zeroed by resetTimerData.
    /// </summary>
    int state;


    public MultiPlayerHandelar MultiPlayerHandelar
    {
        get
        {
            return multiPlayerHandelar;
        }
        set
        {
            multiPlayerHandelar = value;
        }
    }





    //**************************************

    private void Awake()
    {
        // The handler reference is cached once here, so MultiPlayerHandelar.instance must already
        // be assigned when this Awake runs; the pause and quit handlers use this cached copy.
        inastance = this;
        multiPlayerHandelar = MultiPlayerHandelar.instance;
        // Keeps the device screen on for the whole game.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }


    

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {        
    }

    /// <summary>
    /// Runs from the first physics step, so playerManager must already hold three seats and
    /// timerWait must be nonzero.
    /// </summary>
    private void FixedUpdate()
    {
        // The fill works out to timer / timerWait, because (timer * (100 / timerWait)) / 100
        // reduces to that. For example, timerWait 10 and timer 2.5 give 0.25. The ring belongs to
        // the seat of the player to act.
        playerManager[getLocation(playerGlobalID, currentPlayer)].playerTimer.GetComponent<Image>().fillAmount = ((timer * (100 / timerWait)) / 100);
    }

    public void OnDisable()
    {
    }

    void OnApplicationPause(bool pause)
    {
        // Only the switch into the background sends a leave message. Resuming, with pause false,
        // sends nothing.
        if (pause)
            multiPlayerHandelar.sendLeavePlayerFromChalenge();
    }

    void OnApplicationQuit()
    {
        // Quitting always announces the leave, in both offline and online mode, because it does
        // not check the mode.
        multiPlayerHandelar.sendLeavePlayerFromChalenge();
    }



    //***************************** Reset step data
    void resetShreuaOrder()
    {
        // The default strength order is 1, 10, K, Q, J, 9, 8, 7. A new list is built so that the
        // previous round's trump order is discarded.
        Shreua = new List<string>();

        Shreua.Add("1-Shreua");
        Shreua.Add("10-Shreua");
        Shreua.Add("K-Shreua");
        Shreua.Add("Q-Shreua");
        Shreua.Add("J-Shreua");
        Shreua.Add("9-Shreua");
        Shreua.Add("8-Shreua");
        Shreua.Add("7-Shreua");
    }

    void resetHasOrder()
    {
        Has = new List<string>();

        // Has stops at 8 and has seven ranks, as Demon does.
        Has.Add("1-Has");
        Has.Add("10-Has");
        Has.Add("K-Has");
        Has.Add("Q-Has");
        Has.Add("J-Has");
        Has.Add("9-Has");
        Has.Add("8-Has");
    }

    void resetSpeetOrder()
    {
        Speet = new List<string>();

        Speet.Add("1-Speet");
        Speet.Add("10-Speet");
        Speet.Add("K-Speet");
        Speet.Add("Q-Speet");
        Speet.Add("J-Speet");
        Speet.Add("9-Speet");
        Speet.Add("8-Speet");
        Speet.Add("7-Speet");
    }

    void resetDemonOrder()
    {
        Demon = new List<string>();

        Demon.Add("1-Demon");
        Demon.Add("10-Demon");
        Demon.Add("K-Demon");
        Demon.Add("Q-Demon");
        Demon.Add("J-Demon");
        Demon.Add("9-Demon");
        Demon.Add("8-Demon");

    }


    //***************************** reset Matching 
    void resetExpectedNumberOfTheLmat()
    {

        // Zeroes the entries already in the list in place. An empty list is left unchanged.
        for (int i = 0; i < expectedNumberOfLmat.Count; i++)
        {
            expectedNumberOfLmat[i].id = 0;
            expectedNumberOfLmat[i].number = 0;
        }
    }

    //********************************************//

    /* distrbation player number will be varay danamic with intrupt function let there are 0 or 1 0r 2 it will increas one by one. 
     * we need to know in title scene the player parset number 0 or 1 or 2 ther fore after title scene we well call this function
     * with parameter true with initial num.
     * the player who have the distrapution he has to play in the secound round, to do that just decrece the parset number 
     * by one  */

    void increaseDistributionPlayer(bool isIntialize, int intialPlayer)
    {
        // On initialize, the dealer is set to intialPlayer. Otherwise the dealer moves one step in
        // countdown order, so 2 goes to 1, 1 to 0 and 0 to 2. Either way the first player to act
        // is the one after the dealer: dealer 1 gives current 0, and dealer 0 gives current 2.
        if (isIntialize)
        {
            distributionPlayer = intialPlayer;

            if (distributionPlayer == 0)
            {

                currentPlayer = 2;
            }
            else
            {
                currentPlayer = distributionPlayer - 1;
            }
        }
        else
        {

            // Same wrap as increaseCurrentPlayer, so dealing rotates in the same direction as
            // turns.
            if (distributionPlayer == 0)
            {
                distributionPlayer = 2;
            }
            else
            {
                distributionPlayer -= 1;
            }

            if (distributionPlayer == 0)
            {

                currentPlayer = 2;
            }
            else
            {
                currentPlayer = distributionPlayer - 1;
            }
        }

        // Hides every dealer marker and then shows only the marker at the dealer's local seat,
        // together with its paper object.
        for (int i = 0; i < 3; i++)
        {
            hands[i].gameObject.SetActive(false);
        }

       
        hands[(getLocation(playerGlobalID, distributionPlayer))].gameObject.SetActive(true);
        hands[(getLocation(playerGlobalID, distributionPlayer))].GetComponent<DestroyGOAfterTime>().paper.SetActive(true);


    }


    public void increaseCurrentPlayer()
    {
        // The turn passes by counting down with wrap, 0 then 2 then 1 then 0. Every hand-off in
        // this class uses this direction, which also decides who acts on behalf of a player who
        // has left.
        if (currentPlayer == 0)
        {

            currentPlayer = 2;
        }
        else
        {
            currentPlayer -= 1;
        }
    }


    //************************************************** Check that Every players Played or not

    public void increaseNumberOfPlayersPlayed(bool isIntialize)
    {
        // True resets the count, which happens at setup and after the third bid. False counts one
        // more bid.
        if (isIntialize)
        {
            numberOfPlayersPlayed = 0;
        }
        else
        {
            numberOfPlayersPlayed++;
        }
    }


    /// <summary>
    /// Runs forever once intializeData starts it. Each resume adds a fixed 0.016 instead of the
    /// real elapsed time, and since WaitForSeconds resumes on a frame, the counting speed follows
    /// the frame rate.
    /// </summary>
    private IEnumerator setHUDTimer()
    {
        while (true)
        {
            // The wrap is checked before the wait and the add, so timer can briefly read up to
            // 0.016 past timerWait.
            if (timer >= timerWait)
            {
               timer = 0;
            }
            
            yield return new WaitForSeconds(0.01f);
            timer += 0.016f;
        }
    }

    public void resetTimerData()
    {
        // Restarts both the local ring and the broadcast step. startGame calls this at the start
        // of every turn.
        timer = 0;
        state = 0; 
    }
    

    /// <summary>
    /// Every call starts an additional broadcast loop. All of them stop only when activeTimer goes
    /// false.
    /// </summary>
    void startSendingTimerData()
    {
        StartCoroutine(sendingTimerData());
    }

    public IEnumerator sendingTimerData()
    {
        // Every five seconds it sends the current step. state runs 0, 5, 10 and so on, and returns
        // to 0 only when it equals timerWait exactly: timerWait 15 gives 0, 5, 10, 15, 0.
        while (activeTimer) 
        {
            multiPlayerHandelar.startTimer(state);
            yield return new WaitForSeconds(5);
            if (state == timerWait)
            {
                state = 0;
            }
            else
            {
                state += 5;
            }
           
        }
    }


    
    public void resetTimer()
    {

        multiPlayerHandelar.resetTimer();
    }


    public void stopTimer()
    {
        multiPlayerHandelar.stopTimer();
    }
    //************************************************** Start Game

    //---------------------
    public IEnumerator startGameInBigen()
    {
        // A PlayerPrefs "RN" value of "SR" activates spatialR, and any other value, including
        // none, activates normalR. The same setting later triggers restCards(15) on seat 0.
        if (PlayerPrefs.GetString("RN") == "SR")
        {
            spatialR.SetActive(true);
        }
        else
        {
            normalR.SetActive(true);
        }

        // The order matters, because intializeData uses WinPanel, LossPanel and endPWindow, which
        // getUIData looks up.
        yield return StartCoroutine(getUIData());
        yield return StartCoroutine(intializeData());
    }

    IEnumerator getUIData()
    {
        // The per-seat lists are rebuilt fresh, so repeated setup does not stack entries.
        floorCardPositions = new List<Transform>();
        endCardPositions = new List<Transform>();
        endPaperPositions = new List<Transform>();
        hands = new List<Transform>();
        expectedOfTheLmatUI = new List<Text>();
        currentOfTheLmatUI = new List<Text>();
        playerPointUI = new List<Text>();

        // Objects are found by exact names ending in " (0)", " (1)" and " (2)", which fills each
        // list in local seat order. A missing object makes the following GetComponent call throw.
        for (int i = 0; i < 3; i++)
        {
            floorCardPositions.Add(GameObject.Find("Floor cars position (" + i + ")").GetComponent<Transform>());
            endCardPositions.Add(GameObject.Find("EndCardPosition (" + i + ")").GetComponent<Transform>());
            endPaperPositions.Add(GameObject.Find("EndPaperPosition (" + i + ")").GetComponent<Transform>());
            hands.Add(GameObject.Find("Hand (" + i + ")").GetComponent<Transform>());
            expectedOfTheLmatUI.Add(GameObject.Find("Expected (" + i + ")").GetComponent<Text>());
            currentOfTheLmatUI.Add(GameObject.Find("Current (" + i + ")").GetComponent<Text>());
            playerPointUI.Add(GameObject.Find("Point (" + i + ")").GetComponent<Text>());
            // playersAnimation is appended to rather than recreated, so it also keeps any entries
            // already assigned to it.
            playersAnimation.Add(GameObject.FindGameObjectWithTag("player (" + i + ")").GetComponent<Animator>());

         
        }


        // GameObject.Find and FindGameObjectWithTag return only active objects, so these panels
        // must be active in the scene until intializeData hides them.
        manualAIControler = GameObject.FindGameObjectWithTag("MAI").GetComponent<Button>();
        endCardsPosition = GameObject.Find("EndCardsPosition").GetComponent<Transform>();
        hokmUI = GameObject.Find("HokmUI").GetComponent<Text>();
        endPWindow = GameObject.Find("endPWindow");
        WinPanel = GameObject.FindGameObjectWithTag("WinPanel");
        LossPanel = GameObject.Find("LossPanel");
        WinImage = GameObject.Find("Win image").GetComponent<Image>();
        lossimage = GameObject.Find("loss image").GetComponent<Image>();


        uISetting = GameObject.Find("UIButton").GetComponent<Animator>();
        yield return null;
    }

    IEnumerator intializeData()
    {

        // The LoaderSceneManager must sit on the same GameObject as this manager. endWindow and
        // leaveChalenge use it to load the menu.
        loaderSceneManager = this.gameObject.GetComponent<LoaderSceneManager>();
        // Hidden by scale, and endWindow reveals them later by setting the scale back to one.
        WinPanel.transform.localScale = Vector3.zero;
        LossPanel.transform.localScale = Vector3.zero;
        endPWindow.SetActive(false);


        expectedNumberOfLmat = new List<NumberOfAkl>();
        currentNumberoflmat = new List<NumberOfAkl>();

        // Online trick counts and points are arrays of three indexed by global ID, and both start
        // at zero.
        onlineLma = new int[3];
        onlinePoint = new int[3];

        orderHokm = new string[8];

        // --------------- Step 2

        resetShreuaOrder();
        resetHasOrder();
        resetSpeetOrder();
        resetDemonOrder();

        // --------------- Step 3

        resetExpectedNumberOfTheLmat();

        // --------------- Step 4

        increaseDistributionPlayer(true, 1);
        // The call just above makes global 1 the dealer, so global 0 bids first in the opening
        // round, and the bid count starts from zero.
        increaseNumberOfPlayersPlayed(true);

        // --------------- Step 5

        timer = 0;
        state = 0;
        // Starts the endless HUD counter. Running intializeData again would start a second
        // counter.
        StartCoroutine(setHUDTimer());
        ActiveTimer = true;

        cards = new List<card>();

        //-------

        if (PlayerPrefs.GetString("Mode") == "Online")
        {
            // Online only seat 0 is played from this device, and the other two seats are Lisener;
            // plays from other devices reach them through listenToPlayerCards. Offline those two
            // seats are AI.
            playerManager[0].playerMode = PlayerMode.Manual;
            playerManager[1].playerMode = PlayerMode.Lisener;
            playerManager[2].playerMode = PlayerMode.Lisener;
        }
        else
        {
            playerManager[0].playerMode = PlayerMode.Manual;
            playerManager[1].playerMode = PlayerMode.AI;
            playerManager[2].playerMode = PlayerMode.AI;
        }

        // All turn rings start hidden, and startGame shows the right one when a turn begins.
        for (int i = 0; i < 3; i++)
        {
            playerManager[i].playerTimer.SetActive(false);
        }

        yield return null;
    }

    public void getGlobalPlayersID()
    {
        // For each global ID i, the seat that getLocation gives stores i. For example, with
        // playerGlobalID 2, seat 0 gets 2, seat 1 gets 0 and seat 2 gets 1. The absent-player
        // handling finds seats by this stored value.
        for (int i = 0; i < 3; i++)
        {
            print("i= " + getLocation(PlayerGlobalID, i));
            print("PlayerGlobalID =" + PlayerGlobalID);
            playerManager[getLocation(PlayerGlobalID, i)].playerGlobalID = i;

        }
    }


    public void activeAIControl()
    {
        // Switches seat 0 to ManualAI and asks it to play at once, instead of waiting for the next
        // turn hand-off.
        playerManager[0].playerMode = PlayerMode.ManualAI;
        StartCoroutine(PlayerManager[0].setPaperIsRady(true, string.Empty, 100, 100));
        // activeManualControl undoes both the mode change and this button state.
        manualAIControler.interactable = true;
    }

    public void activeManualControl()
    {
        playerManager[0].playerMode = PlayerMode.Manual;
        manualAIControler.interactable = false;

    }

    //---------------------

    public IEnumerator determinPlayersCards()
    {
        print("determinPlayersCards");
        // The list is cleared first because generateAndRandom appends to it.
        cards.Clear();
        yield return StartCoroutine(generateAndRandom());
        

        // Offline the deal happens here. Online this device only sends the shuffled IDs, and the
        // deal is left to getSharedCards, which rebuilds the deck from JSON of this shape.
        if (PlayerPrefs.GetString("Mode") == "Offline")
        {
            StartCoroutine(setCardsForEverOnePlayer());
        }

        else if(PlayerPrefs.GetString("Mode") == "Online")
        {
            // The array has a fixed size of 30, matching the thirty cards that generateAndRandom
            // builds.
            string[] allCard = new string[30];
            for (int i = 0; i < cards.Count; i++)
            {
                allCard[i] = cards[i].cardID;

            }

            CardsContener cardsContener = new CardsContener
            {
                cardID = allCard
            };

            multiPlayerHandelar.sendDistributionTheCardsToPlayers(JsonUtility.ToJson(cardsContener));
        }


        yield return null;
    }

    IEnumerator generateAndRandom()
    {
        // Takes the first thirty sprites, and each sprite's name becomes the card ID. Names must
        // therefore follow the "rank-suit" pattern that calculateFloorPaper splits on "-".
        for (int i = 0; i < 30; i++)
        {
            card card = new card()
            {
                cardImage = cardSprite[i],
                cardID = cardSprite[i].name
            };
            cards.Add(card);
        }


        // Every position i swaps with a random index in [0, Count), since Random.Range with int
        // arguments excludes its upper bound.
        for (int i = 0; i < cards.Count; i++)
        {
            int rand = UnityEngine.Random.Range(0, cards.Count);
            card tempCard = cards[i];
            cards[i] = cards[rand];
            cards[rand] = tempCard;
        }


        yield return null;
    }

    // for online mode

    public void getSharedCards(string cardsJson)
    {
        // Rebuilds the deck in the received order, so every device holding the same JSON deals
        // identical hands.
        CardsContener cardIDs = JsonUtility.FromJson<CardsContener>(cardsJson);

        cards.Clear();

        // Each ID is matched to a sprite by a linear search. An ID with no matching sprite is
        // skipped, which shortens the deck.
        for (int i = 0; i < cardIDs.cardID.Length; i++)
        {
            for (int j = 0; j < cardSprite.Length; j++)
            {
                if (cardSprite[j].name == cardIDs.cardID[i])
                {
                    card card = new card()
                    {
                        cardImage = cardSprite[j],
                        cardID = cardIDs.cardID[i]
                    };
                    cards.Add(card);
                }
            }
        }

        StartCoroutine(setCardsForEverOnePlayer());
    }


    public IEnumerator setCardsForEverOnePlayer()
    {
        if (PlayerPrefs.GetString("Mode") == "Offline")
        {
            // Deals by deck position in packets that match the UI reveal in setCardsInHUD. Seat 0
            // gets 0-2, 9-10, 15-17 and 24-25; seat 1 gets 3-5, 11-12, 18-20 and 26-27; seat 2
            // gets 6-8, 13-14, 21-23 and 28-29, ten cards each. The tests run from the top down,
            // so each index lands in the first range it exceeds.
            for (int i = 0; i < cards.Count; i++)
            {
                if (i > 27)
                {
                    playerManager[2].myCards.Add(cards[i]);
                }

                else if (i > 25)
                {
                    playerManager[1].myCards.Add(cards[i]);
                }
                else if (i > 23)
                {
                    playerManager[0].myCards.Add(cards[i]);
                }

                else if (i > 20)
                {
                    playerManager[2].myCards.Add(cards[i]);
                }
                else if (i > 17)
                {
                    playerManager[1].myCards.Add(cards[i]);
                }
                else if (i > 14)
                {
                    playerManager[0].myCards.Add(cards[i]);
                }

                else if (i > 12)
                {
                    playerManager[2].myCards.Add(cards[i]);
                }
                else if (i > 10)
                {
                    playerManager[1].myCards.Add(cards[i]);
                }
                else if (i > 8)
                {
                    playerManager[0].myCards.Add(cards[i]);
                }

                else if (i > 5)
                {
                    playerManager[2].myCards.Add(cards[i]);
                }
                else if (i > 2)
                {
                    playerManager[1].myCards.Add(cards[i]);
                }
                else if (i >= 0)
                {
                    playerManager[0].myCards.Add(cards[i]);
                }
            }
        }

        else if (PlayerPrefs.GetString("Mode") == "Online")
        {

            // Global player g gets the block from 10g to 10g + 9, placed at that player's local
            // seat. The three branches spell out getLocation: with playerGlobalID 1, block 0 goes
            // to seat 2, block 1 to seat 0 and block 2 to seat 1.
            for (int i = 0; i < cards.Count; i++)
            {
                if (playerGlobalID == 0)
                {
                    if (i < 10)
                    {
                        playerManager[0].myCards.Add(cards[i]);
                    }
                    else if (i < 20)
                    {
                        playerManager[1].myCards.Add(cards[i]);
                    }
                    else if (i < 30)
                    {
                        playerManager[2].myCards.Add(cards[i]);
                    }
                }
                else if (playerGlobalID == 1)
                {
                    if (i < 10)
                    {
                        playerManager[2].myCards.Add(cards[i]);
                    }
                    else if (i < 20)
                    {
                        playerManager[0].myCards.Add(cards[i]);
                    }
                    else if (i < 30)
                    {
                        playerManager[1].myCards.Add(cards[i]);
                    }
                }
                else if (playerGlobalID == 2)
                {
                    if (i < 10)
                    {
                        playerManager[1].myCards.Add(cards[i]);
                    }
                    else if (i < 20)
                    {
                        playerManager[2].myCards.Add(cards[i]);
                    }
                    else if (i < 30)
                    {
                        playerManager[0].myCards.Add(cards[i]);
                    }
                }
            }


        }

        // Short pause after dealing before the reveal animation starts.
        yield return new WaitForSeconds(1.25f);

        StartCoroutine(setCardsInHUD());
    }

    IEnumerator setCardsInHUD()
    {
        
        // Reveals the hands in four rounds of packets, slots 0-2, 3-4, 5-7 and 8-9, half a second
        // apart, starting with the first player to act and following turn order. Dealer 0 gives
        // seats 2, 1, 0; dealer 1 gives 0, 2, 1; dealer 2 gives 1, 0, 2. The indices are used as
        // seats directly, without getLocation.
        if (distributionPlayer == 0)
        {
            StartCoroutine(playerManager[2].setMyCardsUI(0, 2));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(playerManager[1].setMyCardsUI(0, 2));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(playerManager[0].setMyCardsUI(0, 2));
            yield return new WaitForSeconds(0.5f);

            StartCoroutine(playerManager[2].setMyCardsUI(3, 4));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(playerManager[1].setMyCardsUI(3, 4));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(playerManager[0].setMyCardsUI(3, 4));
            yield return new WaitForSeconds(0.5f);

            StartCoroutine(playerManager[2].setMyCardsUI(5, 7));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(playerManager[1].setMyCardsUI(5, 7));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(playerManager[0].setMyCardsUI(5, 7));
            yield return new WaitForSeconds(0.5f);

            StartCoroutine(playerManager[2].setMyCardsUI(8, 9));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(playerManager[1].setMyCardsUI(8, 9));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(playerManager[0].setMyCardsUI(8, 9));
        }
        else if (distributionPlayer == 1)
        {
            StartCoroutine(playerManager[0].setMyCardsUI(0, 2));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(playerManager[2].setMyCardsUI(0, 2));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(playerManager[1].setMyCardsUI(0, 2));
            yield return new WaitForSeconds(0.5f);

            StartCoroutine(playerManager[0].setMyCardsUI(3, 4));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(playerManager[2].setMyCardsUI(3, 4));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(playerManager[1].setMyCardsUI(3, 4));
            yield return new WaitForSeconds(0.5f);

            StartCoroutine(playerManager[0].setMyCardsUI(5, 7));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(playerManager[2].setMyCardsUI(5, 7));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(playerManager[1].setMyCardsUI(5, 7));
            yield return new WaitForSeconds(0.5f);

            StartCoroutine(playerManager[0].setMyCardsUI(8, 9));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(playerManager[2].setMyCardsUI(8, 9));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(playerManager[1].setMyCardsUI(8, 9));
        }
        else if (distributionPlayer == 2)
        {
            StartCoroutine(playerManager[1].setMyCardsUI(0, 2));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(playerManager[0].setMyCardsUI(0, 2));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(playerManager[2].setMyCardsUI(0, 2));
            yield return new WaitForSeconds(0.5f);

            StartCoroutine(playerManager[1].setMyCardsUI(3, 4));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(playerManager[0].setMyCardsUI(3, 4));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(playerManager[2].setMyCardsUI(3, 4));
            yield return new WaitForSeconds(0.5f);

            StartCoroutine(playerManager[1].setMyCardsUI(5, 7));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(playerManager[0].setMyCardsUI(5, 7));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(playerManager[2].setMyCardsUI(5, 7));
            yield return new WaitForSeconds(0.5f);

            StartCoroutine(playerManager[1].setMyCardsUI(8, 9));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(playerManager[0].setMyCardsUI(8, 9));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(playerManager[2].setMyCardsUI(8, 9));
        }
        // Runs right after the last packet is started, without waiting for that packet's animation
        // to finish.
        playerManager[0].resetUICards();

        // With the "SR" setting, the RestCards component on seat 0's cards parent is run with 15.
        if(PlayerPrefs.GetString("RN") == "SR")
        {
            playerManager[0].cardsParent.GetComponent<RestCards>().restCards(15); 
        }
        
        



        if (PlayerPrefs.GetString("Mode") == "Online")
        {

            // playersLocalOutIDs[0] is the global ID of a player who has left. When that player
            // must act, the device whose turn follows it in countdown order acts for it. That
            // device has ID (out + 2) mod 3: out 0 gives 2, out 1 gives 0, and out 2 gives 1. It
            // finds the absent player's seat by matching playerGlobalID. Each online step below
            // repeats this test.
            if (multiPlayerHandelar.playersLocalOutIDs.Count != 0)
            {
                print("There is a player out challenge");
                if (multiPlayerHandelar.playersLocalOutIDs[0] == currentPlayer)
                {
                    print("The out player of the challenge is who has to play");
                    if ((multiPlayerHandelar.playersLocalOutIDs[0] == 0 && playerGlobalID == 2) || (multiPlayerHandelar.playersLocalOutIDs[0] == 1 && playerGlobalID == 0)
                        || (multiPlayerHandelar.playersLocalOutIDs[0] == 2 && playerGlobalID == 1))
                    {
                        print("I am secoend player");
                        for (int i = 0; i < playerManager.Count; i++)
                        {
                            if (playerManager[i].playerGlobalID == multiPlayerHandelar.playersLocalOutIDs[0])
                            {
                                startRound();
                                break;
                            }
                        }

                    }
                }
            }
            

           //***************** My role

                if (playerGlobalID == currentPlayer)
                {
                    // Separately from the absent-player case, the device whose own player bids
                    // first opens the bidding, and the other devices wait.
                    startRound();
                }
        }

        else if (PlayerPrefs.GetString("Mode") == "Offline")
        {
            startRound();
        }
    }


    public void startRound()
    {
        // Starts the bidding turn of currentPlayer. Online, this method does not check whose turn
        // it is, so each caller checks first.
        print("startRound()");
        if (PlayerPrefs.GetString("Mode") == "Online")
        {
            if (multiPlayerHandelar.playersLocalOutIDs.Count != 0)
            {
                print("There is a player out challenge");
                if (multiPlayerHandelar.playersLocalOutIDs[0] == currentPlayer)
                {
                    print("The out player of the challenge is who has to play");
                    if ((multiPlayerHandelar.playersLocalOutIDs[0] == 0 && playerGlobalID == 2) || (multiPlayerHandelar.playersLocalOutIDs[0] == 1 && playerGlobalID == 0)
                || (multiPlayerHandelar.playersLocalOutIDs[0] == 2 && playerGlobalID == 1) )
                    {
                        print("I am secoend player");
                        for (int i = 0; i < playerManager.Count; i++)
                        {
                            if (playerManager[i].playerGlobalID == multiPlayerHandelar.playersLocalOutIDs[0])
                            {
                                // The successor device bids for the absent player on that player's
                                // seat, with the second flag set.
                                playerManager[i].calculateNumberOfAkle(true, true);
                                break;
                            }
                        }


                    }
                }
                else
                {
                    // The absent player is not the one to act, so on this device's turn the local
                    // seat bids.
                    playerManager[0].calculateNumberOfAkle(true, false);
                }
            }
            else
            {
                playerManager[0].calculateNumberOfAkle(true, false);
            }

        }

        else if (PlayerPrefs.GetString("Mode") == "Offline")
        {
            // Offline, the seat index equals the player ID.
            playerManager[currentPlayer].calculateNumberOfAkle(true, false);
        }
    }





    public void determinThefirstPlayer()
    {

        // Picks the highest bid. Ties go to the earlier entry because the comparisons use >=. For
        // example, bids 5, 7, 7 in list order: 5 >= 7 fails, then 7 >= 7 holds, so entry 1's id
        // becomes currentPlayer.
        if (expectedNumberOfLmat[0].number >= expectedNumberOfLmat[1].number)
        {
            if (expectedNumberOfLmat[0].number >= expectedNumberOfLmat[2].number)
            {
                currentPlayer = expectedNumberOfLmat[0].id;
            }
            else
            {
                currentPlayer = expectedNumberOfLmat[2].id;
            }
        }
        else
        {
            if (expectedNumberOfLmat[1].number >= expectedNumberOfLmat[2].number)
            {
                currentPlayer = expectedNumberOfLmat[1].id;
            }
            else
            {
                currentPlayer = expectedNumberOfLmat[2].id;
            }
        }






        // The bid winner names the trump next, and stays currentPlayer so that it also leads the
        // first trick.
        takeHokmFromPlayer();


    }


    //


    public void takeHokmFromPlayer()
    {
        if (PlayerPrefs.GetString("Mode") == "Online")
        {
            // Every device marks the bid winner's seat, but only the winner's device, or the
            // successor of an absent winner, starts choosing trump.
            playerManager[getLocation(playerGlobalID, currentPlayer)].firstLable.SetActive(true);


            if (multiPlayerHandelar.playersLocalOutIDs.Count != 0)
            {
                print("There is a player out challenge");
                 
                if (multiPlayerHandelar.playersLocalOutIDs[0] == currentPlayer)
                {
                    print("The out player of the challenge is who has to play");
                    if ((multiPlayerHandelar.playersLocalOutIDs[0] == 0 && playerGlobalID == 2) || (multiPlayerHandelar.playersLocalOutIDs[0] == 1 && playerGlobalID == 0)
                        || (multiPlayerHandelar.playersLocalOutIDs[0] == 2 && playerGlobalID == 1))
                    {
                        print("I am secoend player");
                        for (int i = 0; i < playerManager.Count; i++)
                        {
                            if (playerManager[i].playerGlobalID == multiPlayerHandelar.playersLocalOutIDs[0])
                            {
                                StartCoroutine(playerManager[i].calculateHokm(true, true));
                                break;
                            }

                        }


                    }
                }
                else
                {
                    if (playerGlobalID == currentPlayer)
                    {
                        StartCoroutine(playerManager[0].calculateHokm(true, false));
                    }
                }
            }
            else
            {
                if (playerGlobalID == currentPlayer)
                {
                    StartCoroutine(playerManager[0].calculateHokm(true, false));
                }
            }

        }
        else
        {
              // Offline, the seat index is currentPlayer itself.
              playerManager[currentPlayer].firstLable.SetActive(true);
              StartCoroutine(playerManager[currentPlayer].calculateHokm(true, false));
        }



    }

    public void reOrderTheCards()
    {
        // Announces the chosen suit at the current player's seat. Hokm must already hold the
        // choice.
        playerManager[getLocation(playerGlobalID, currentPlayer)].activeNotification(hokm);

        resetHasOrder();
        resetShreuaOrder();
        resetSpeetOrder();
        resetDemonOrder();
       

        // The trump list is rewritten as J, 9, 1, 10, K, Q and then the low cards, so J becomes
        // strongest. For Shreua, default index 4 (J) moves to 0, index 5 (9) moves to 1, and 1,
        // 10, K and Q slide to 2-5.
        if(hokm == "Shreua")
        {
            orderHokm[0] = Shreua[4];
            orderHokm[1] = Shreua[5];
            orderHokm[2] = Shreua[0];
            orderHokm[3] = Shreua[1];
            orderHokm[4] = Shreua[2];
            orderHokm[5] = Shreua[3];
            orderHokm[6] = Shreua[6];
            orderHokm[7] = Shreua[7];


            // Copies the new order back and nulls each scratch slot. For the seven-card suits only
            // seven slots are used.
            for (int i = 0; i < Shreua.Count; i++)
            {
                Shreua[i] = orderHokm[i];
                orderHokm[i] = null;
            }
        }

        else if (hokm == "Has")
        {
            resetHasOrder();
            resetShreuaOrder();
            resetSpeetOrder();
            resetDemonOrder();


            orderHokm[0] = Has[4];
            orderHokm[1] = Has[5];
            orderHokm[2] = Has[0];
            orderHokm[3] = Has[1];
            orderHokm[4] = Has[2];
            orderHokm[5] = Has[3];
            orderHokm[6] = Has[6];


            for (int i = 0; i < Has.Count; i++)
            {
                Has[i] = orderHokm[i];
                orderHokm[i] = null;
            }
        }

        else if (hokm == "Speet")
        {
            resetHasOrder();
            resetShreuaOrder();
            resetSpeetOrder();
            resetDemonOrder();


            orderHokm[0] = Speet[4];
            orderHokm[1] = Speet[5];
            orderHokm[2] = Speet[0];
            orderHokm[3] = Speet[1];
            orderHokm[4] = Speet[2];
            orderHokm[5] = Speet[3];
            orderHokm[6] = Speet[6];
            orderHokm[7] = Speet[7];


            for (int i = 0; i < Speet.Count; i++)
            {
                Speet[i] = orderHokm[i];
                orderHokm[i] = null;
            }
        }

        else if (hokm == "Demon")
        {
            resetHasOrder();
            resetShreuaOrder();
            resetSpeetOrder();
            resetDemonOrder();


            orderHokm[0] = Demon[4];
            orderHokm[1] = Demon[5];
            orderHokm[2] = Demon[0];
            orderHokm[3] = Demon[1];
            orderHokm[4] = Demon[2];
            orderHokm[5] = Demon[3];
            orderHokm[6] = Demon[6];


            for (int i = 0; i < Demon.Count; i++)
            {
                Demon[i] = orderHokm[i];
                orderHokm[i] = null;
            }
        }

        // Online, only the current player's device, or the successor of an absent current player,
        // starts broadcasting the turn timer.
        if (PlayerPrefs.GetString("Mode") == "Online")
        {
            if (multiPlayerHandelar.playersLocalOutIDs.Count != 0)
            {
                print("There is a player out challenge");
                if (multiPlayerHandelar.playersLocalOutIDs[0] == currentPlayer)
                {
                    print("The out player of the challenge is who has to play");
                    if ((multiPlayerHandelar.playersLocalOutIDs[0] == 0 && playerGlobalID == 2) || (multiPlayerHandelar.playersLocalOutIDs[0] == 1 && playerGlobalID == 0)
                        || (multiPlayerHandelar.playersLocalOutIDs[0] == 2 && playerGlobalID == 1))
                    {
                        print("I am secoend player");
                        for (int i = 0; i < playerManager.Count; i++)
                        {
                            if (playerManager[i].playerGlobalID == multiPlayerHandelar.playersLocalOutIDs[0])
                            {
                                startSendingTimerData();
                                break;
                            }
                        }


                    }
                }
                else
                {
                    if (playerGlobalID == currentPlayer)
                    {
                        startSendingTimerData();
                    }
                }
            }
            else
            {
                if (playerGlobalID == currentPlayer)
                {

                    startSendingTimerData();
                }

            }

        }
        // The first trick begins with currentPlayer still holding the bid winner, so that player
        // leads.
        StartCoroutine(startGame());
    }
    //----------------- Start Game Loop
    /*  Depend on the first player this method well start the round where the CPU or Other player playing his card. 
    */
    public IEnumerator startGame()
    {
        print("FUN: startGame ");

        // Runs once per turn. It zeroes the timer and then either ends the round or asks the
        // current player to play.
        resetTimerData();


        // Each trick takes one card from every hand, so all three hands empty together after ten
        // tricks.
        if ((playerManager[0].myCards.Count == 0) && (playerManager[1].myCards.Count == 0) && (playerManager[2].myCards.Count == 0))
        {
            print("End round");

            for (int i = 0; i < 3; i++)
            {
                playerManager[i].playerTimer.SetActive(false);
            }

            // One-second pause so the last trick stays visible before scoring.
            yield return new WaitForSeconds(1);
            if (PlayerPrefs.GetString("Mode") == "Online")
            {
                if (multiPlayerHandelar.playersLocalOutIDs.Count != 0)
                {
                    print("There is a player out challenge");
                    if (multiPlayerHandelar.playersLocalOutIDs[0] == currentPlayer)
                    {
                        print("The out player of the challenge is who has to play");
                        if ((multiPlayerHandelar.playersLocalOutIDs[0] == 0 && playerGlobalID == 2) || (multiPlayerHandelar.playersLocalOutIDs[0] == 1 && playerGlobalID == 0)
                        || (multiPlayerHandelar.playersLocalOutIDs[0] == 2 && playerGlobalID == 1))
                        {
                            print("I am secoend player");
                            for (int i = 0; i < playerManager.Count; i++)
                            {
                                if (playerManager[i].playerGlobalID == multiPlayerHandelar.playersLocalOutIDs[0])
                                {
                                    stopTimer();
                                    endRound();
                                    break;
                                }
                            }


                        }
                    }
                }

                // After the last trick, currentPlayer is that trick's winner. Only the winner's
                // device, or the successor of an absent winner above, ends the round for everyone.
                if (playerGlobalID == currentPlayer)
                {
                    stopTimer();
                    endRound();
                }
            }

            else if (PlayerPrefs.GetString("Mode") == "Offline")
            {
                endRound();
            }
        }
        else
        {
            print("Continue round");
            if (PlayerPrefs.GetString("Mode") == "Online")
            {
                print("In online");
                // Online, only the ring at the local seat of the player to act is shown.
                for (int i = 0; i < 3; i++)
                {
                    if (i == getLocation(playerGlobalID, currentPlayer))
                    {
                        playerManager[i].playerTimer.SetActive(true);
                    }
                    else
                    {
                        playerManager[i].playerTimer.SetActive(false);
                    }
                }

                if (multiPlayerHandelar.playersLocalOutIDs.Count != 0)
                {
                    print("There is a player out challenge");
                    if (multiPlayerHandelar.playersLocalOutIDs[0] == currentPlayer)
                    {
                        print("The out player of the challenge is who has to play");
                        if ((multiPlayerHandelar.playersLocalOutIDs[0] == 0 && playerGlobalID == 2) || (multiPlayerHandelar.playersLocalOutIDs[0] == 1 && playerGlobalID == 0)
                        || (multiPlayerHandelar.playersLocalOutIDs[0] == 2 && playerGlobalID == 1))
                        {
                            print("I am secoend player");
                            for (int i = 0; i < playerManager.Count; i++)
                            {
                                if (playerManager[i].playerGlobalID == multiPlayerHandelar.playersLocalOutIDs[0])
                                {
                                    // This device asks the absent player's seat to play, passing
                                    // the absent ID as the last argument.
                                    StartCoroutine(playerManager[i].setPaperIsRady(false, string.Empty, 100, multiPlayerHandelar.playersLocalOutIDs[0]));
                                    break;
                                }
                            }


                        }
                    }
                }

                // Seat 0 is told whether it is its turn, and the flag is true only on the current
                // player's device.
                if (playerGlobalID == currentPlayer)
                {
                    print("I am current player");
                    StartCoroutine(playerManager[0].setPaperIsRady(true, string.Empty, 100, 100));
                }
                else
                {
                    print("I am not current player or secoend player");
                    StartCoroutine(playerManager[0].setPaperIsRady(false, string.Empty, 100, 100));

                }
            }

            else if (PlayerPrefs.GetString("Mode") == "Offline")
            {
                print("In offline mode");
                // Offline, no turn ring is shown, and the current player's ID is used directly as
                // the seat.
                for (int i = 0; i < 3; i++)
                {
                    playerManager[i].playerTimer.SetActive(false);
                }
                StartCoroutine(playerManager[currentPlayer].setPaperIsRady(true, string.Empty, 100, 100));
            }
        }
    }


    //***************

        

    public void listenToPlayerCards(string cardId, int sendPlayerID)
    {

        // Replays a card played on another device onto the sender's local seat. A message carrying
        // this device's own play is ignored, because that card is already placed locally.
        if (playerGlobalID != sendPlayerID)
        {
            StartCoroutine(playerManager[getLocation(playerGlobalID, sendPlayerID)].setPaperIsRady(true, cardId, sendPlayerID, 100));
        }


    }

    //*************************************

    void setEndPaper()
    {
        // Moves the collected-cards anchor to the paper position of the trick winner, whom
        // incrementPlayerLmat has just made currentPlayer.
        endCardsPosition.transform.position = endPaperPositions[getLocation(playerGlobalID, currentPlayer)].transform.position;

        // Copies the sprite of each floor card and animates it from floor slot i to end slot i
        // over 0.2 seconds. This reads the floor objects, so it must run before they are
        // destroyed.
        for (int i = 0; i < 3; i++)
        {
            GameObject clone = Instantiate(EndCarsTemplet, endCardPositions[i].transform);
            clone.GetComponent<Image>().sprite = floorContanueCardTemblet[i].GetComponent<Image>().sprite;
            StartCoroutine(clone.GetComponent<MovePaper>().MovementPaper(floorCardPositions[i], endCardPositions[i],0.2f,0.0f));
        }
    }

    void incrementPlayerLmat(int playerID)
    {
        // Making the winner the current player lets it lead the next trick.
        currentPlayer = playerID;
        if (PlayerPrefs.GetString("Mode") == "Online")
        {
            // Online, the count is kept by global ID and shown at the mapped seat. Offline, both
            // the count and the label are indexed by the seat.
            onlineLma[playerID] += 1;
            currentOfTheLmatUI[getLocation(playerGlobalID, playerID)].text = onlineLma[playerID].ToString();
        }

        else if (PlayerPrefs.GetString("Mode") == "Offline")
        {
            playerManager[playerID].lma += 1;
            currentOfTheLmatUI[playerID].text = playerManager[playerID].lma.ToString();
        }
    }

    //****************************************** EndRound, Calculate Result and set result for the players

    void endRound()
    {
        if (PlayerPrefs.GetString("Mode") == "Online")
        {
            // Online, this only asks the handler to end the round. Scoring then goes through
            // getLmatElPlayersInOnline, which reads onlineLma.
            multiPlayerHandelar.sendToEndRound();
        }

        else if (PlayerPrefs.GetString("Mode") == "Offline")
        {
            getLmatElPlayersInOffline();
        }
    }

    public void getLmatElPlayersInOnline()
    {
        // Builds the trick list with ids 0-2 from onlineLma and scores it. This assumes the list
        // is empty, as resetTempVarAndUIData leaves it.
        for (int i = 0; i < onlineLma.Length; i++)
        {
            NumberOfAkl number = new NumberOfAkl();
            number.id = i;
            number.number = onlineLma[i];
            currentNumberoflmat.Add(number);
        }
        calculateOnlinePoints();
    }

    void getLmatElPlayersInOffline()
    {
        // Offline, each seat's playerLocalID becomes the id, and it must match the ids used when
        // the bids were recorded.
        foreach (PlayerManager player in playerManager)
        {
            NumberOfAkl number = new NumberOfAkl();
            number.id = player.playerLocalID;
            number.number = player.lma;
            currentNumberoflmat.Add(number);
        }
        calculateOfflinePoints();
    }



    void calculateOfflinePoints()
    {
        // For each player ID 0-2, finds the bid entry and trick entry with that id; if none
        // exists, index 0 is used. Making the bid gains bid × 10, or 200 for a bid of 10, and
        // missing it loses bid × 10. For example, bid 4 with 5 tricks gives +40, bid 4 with 3
        // tricks gives -40, and bid 10 with 10 tricks gives +200.
        for (int i = 0; i < 3; i++)
        {
            int exLMAIndex = 0;
            int curLMAIndex = 0;
            // This walks the length of the bid list but also indexes the trick list, so both need
            // the same number of entries.
            for (int j = 0; j < expectedNumberOfLmat.Count; j++)
            {
                if(expectedNumberOfLmat[j].id == i)
                {
                    exLMAIndex = j;
                }

                if(currentNumberoflmat[j].id == i)
                {
                    curLMAIndex = j;
                }
            }

            if (currentNumberoflmat[curLMAIndex].number >= expectedNumberOfLmat[exLMAIndex].number)
            {

                if (expectedNumberOfLmat[exLMAIndex].number == 10)
                {
                    playerManager[i].points += expectedNumberOfLmat[exLMAIndex].number * 20;
                }
                else
                {
                    playerManager[i].points += expectedNumberOfLmat[exLMAIndex].number * 10;
                }

            }
            else
            {
                playerManager[i].points -= (expectedNumberOfLmat[exLMAIndex].number * 10);
            }
        }

        setUIPoint();
    }

    void calculateOnlinePoints()
    {
        // Same scoring rules as offline, applied to onlinePoint by global ID.
        for (int i = 0; i < 3; i++)
        {
            int exLMAIndex = 0;
            int curLMAIndex = 0;
            for (int j = 0; j < expectedNumberOfLmat.Count; j++)
            {
                if (expectedNumberOfLmat[j].id == i)
                {
                    exLMAIndex = j;
                }

                if (currentNumberoflmat[j].id == i)
                {
                    curLMAIndex = j;
                }
            }

            if (currentNumberoflmat[curLMAIndex].number >= expectedNumberOfLmat[exLMAIndex].number)
            {

                if (expectedNumberOfLmat[exLMAIndex].number == 10)
                {
                    onlinePoint[i] += (expectedNumberOfLmat[exLMAIndex].number * 20);
                }
                else
                {
                    onlinePoint[i] += (expectedNumberOfLmat[exLMAIndex].number * 10);
                }

            }
            else
            {
                onlinePoint[i] -= (expectedNumberOfLmat[exLMAIndex].number * 10);
            }
        }

        setUIPoint();
    }

    void setUIPoint()
    {
        print("setUIPoint");
        // Online, each global score is written to its mapped seat; offline, each seat writes its
        // own score.
        for (int i = 0; i < 3; i++)
        {
            if (PlayerPrefs.GetString("Mode") == "Online")
            {
                playerPointUI[getLocation(playerGlobalID, i)].text = onlinePoint[i].ToString();
            }

            else if (PlayerPrefs.GetString("Mode") == "Offline")
            {
                
                playerPointUI[i].text = playerManager[i].points.ToString() ;
            }
        }

        print("setUIPoint2");
        // This must run before the next deal, because getExpectedNumberOfTheLmate appends bids
        // only while the bid list holds fewer than three entries.
        resetTempVarAndUIData();
        print("setUIPoint3");

        // A false result means the game has ended and the end sequence is already under way, so no
        // new round is dealt.
        if (isNextRound())
        {
            print("nR");
            nextRound();
        }
        else
        {

            print("noNR");
        }

    }

    void resetTempVarAndUIData()
    {
        // Clears trick counts and resets both label rows to "00". Online, onlineLma is reallocated
        // on every pass of the loop, which has the same effect as doing it once.
        for (int i = 0; i < 3; i++)
       {
            if (PlayerPrefs.GetString("Mode") == "Online")
            {
                onlineLma = new int[3];
            }

            else if (PlayerPrefs.GetString("Mode") == "Offline")
            {
                playerManager[i].lma = 0;
                
            }
            currentOfTheLmatUI[i].text = "00" ;
            expectedOfTheLmatUI[i].text = "00" ;
        }

       
        // Empties both lists so the next round's bids and scoring start from nothing.
        expectedNumberOfLmat.Clear();
        currentNumberoflmat.Clear();

        hokmUI.gameObject.transform.parent.gameObject.GetComponent<Animator>().SetBool("Out", false);
    }

    bool isNextRound()
    {
        // Returns false when the game is over. Online, the first global ID in order 0-2 at or
        // above maxPointToWin is the winner, and only that player's device, or its successor if it
        // has left, reports the win.
        if (PlayerPrefs.GetString("Mode") == "Online")
        {
            for (int i = 0; i < 3; i++)
            {
                if (onlinePoint[i] >= maxPointToWin)
                {
                    if (multiPlayerHandelar.playersLocalOutIDs.Count != 0)
                    {
                        print("There is a player out challenge");
                        if (multiPlayerHandelar.playersLocalOutIDs[0] == i)
                        {
                            print("The out player of the challenge is who has to play");
                            if ((multiPlayerHandelar.playersLocalOutIDs[0] == 0 && playerGlobalID == 2) || (multiPlayerHandelar.playersLocalOutIDs[0] == 1 && playerGlobalID == 0)
                        || (multiPlayerHandelar.playersLocalOutIDs[0] == 2 && playerGlobalID == 1))
                            {
                                print("I am secoend player");
                                for (int j = 0; j < playerManager.Count; j++)
                                {
                                    if (playerManager[j].playerGlobalID == multiPlayerHandelar.playersLocalOutIDs[0])
                                    {
                                        multiPlayerHandelar.sendWin(1);
                                        break;
                                    }
                                }


                            }
                        }
                    }


                    if (playerGlobalID == i)
                    {
                        multiPlayerHandelar.sendWin(1);
                    }
                    // The game ends for every device once any score reaches the limit, even on
                    // devices that do not send the win.
                    return false;
                }
            }
            return true;
        }
        else
        {
            // Offline, any seat at the limit ends the game. It counts as a win for this device
            // whenever seat 0 reached the limit, even if another seat did as well.
            bool isIWin = false;
            bool isEnd = false;

            for (int i = 0; i < 3; i++)
            {
                if (playerManager[i].points >= maxPointToWin)
                {
                    if (i == 0)
                    {
                        isIWin = true;
                    }

                    isEnd = true;
                }
            }

            // Both outcomes show seat 0's avatar, once as a win and once as a loss.
            if (isEnd)
            {
                if (isIWin)
                {
                    StartCoroutine(endWindow(playerManager[0].avatareImage.sprite, true));
                }
                else
                {
                    StartCoroutine(endWindow(playerManager[0].avatareImage.sprite, false));
                }

                return false;
            }

            return true;
        }
    }


   


    void nextRound()
    {
        // The dealer rotates before dealing, so the first bidder also moves one seat.
        increaseDistributionPlayer(false, 0);
        
        if (PlayerPrefs.GetString("Mode") == "Online")
        {
            // Online, global player 0's device deals. If player 0 has left, its successor, global
            // 2, deals instead. This test compares with 0 rather than currentPlayer, because it
            // concerns the dealing device.
            if (multiPlayerHandelar.playersLocalOutIDs.Count != 0)
            {
                print("There is a player out challenge");
                if (multiPlayerHandelar.playersLocalOutIDs[0] == 0)
                {
                    print("The out player of the challenge is who has to play");
                    if ((multiPlayerHandelar.playersLocalOutIDs[0] == 0 && playerGlobalID == 2) || (multiPlayerHandelar.playersLocalOutIDs[0] == 1 && playerGlobalID == 0)
                        || (multiPlayerHandelar.playersLocalOutIDs[0] == 2 && playerGlobalID == 1))
                    {
                        print("I am secoend player");
                        for (int i = 0; i < playerManager.Count; i++)
                        {
                            if (playerManager[i].playerGlobalID == multiPlayerHandelar.playersLocalOutIDs[0])
                            {

                                StartCoroutine(determinPlayersCards());
                                break;
                            }
                        }


                    }
                }
            }


            if (playerGlobalID == 0)
            {

                StartCoroutine(determinPlayersCards());
            }
        }else if (PlayerPrefs.GetString("Mode") == "Offline")
        {
            print("nextRound5");
            // Offline, this device always deals the next round.
            StartCoroutine(determinPlayersCards());
        }
        
    }

    IEnumerator endWindow(Sprite winSprite, bool isWin)
    {
        // The sprite goes to whichever image matches the result.
        if (isWin)
        {

            WinImage.sprite = winSprite;
        }
        else
        {
            lossimage.sprite = winSprite;
        }



        // Hides the play area, sends every player animator and the settings UI "Out", and shows
        // the end window.
        endCardsPosition.gameObject.SetActive(false);
        foreach (Animator a in playersAnimation)
        {
            a.gameObject.GetComponent<Animator>().SetBool("Out", true);
        }
        // Turns off both of seat 0's button groups, so no bid or trump can be chosen after the
        // game ends.
        StartCoroutine(playerManager[0].activeButtons(playerManager[0].actionsContenar.HokmsButtons, false));
        StartCoroutine(playerManager[0].activeButtons(playerManager[0].actionsContenar.actionButtons, false));
        uISetting.SetBool("Out", true);
        endPWindow.SetActive(true);
        yield return new WaitForSeconds(1);

        if (isWin)
        {

            // The panel appears one second after the end window, through the scale that
            // intializeData set to zero.
            WinPanel.transform.localScale = Vector3.one;
        }
        else
        {
            LossPanel.transform.localScale = Vector3.one;
        }

       
        yield return new WaitForSeconds(w_LoadMainScene);

        // Leaves the game scene for "Menu" after w_LoadMainScene seconds.
        loaderSceneManager.loadScene("Menu");

    }


    public void iWinner()
    {
        // Shows the end window as a win, with seat 0's avatar.
        StartCoroutine(endWindow(playerManager[0].avatareImage.sprite, true));
    }

    public void iLoser()
    {
        // Shows the end window as a loss, with seat 0's avatar.
        StartCoroutine(endWindow(playerManager[0].avatareImage.sprite, false));
    }

    //***************************************** Floor cards

    Sprite getCardImage(string cardID)
    {
        // Finds a sprite by a linear search on its name, and returns null if no sprite matches the
        // ID.
        for (int i = 0; i < cardSprite.Length; i++)
        {
            if (cardID == cardSprite[i].name)
            {
                return cardSprite[i];
            }
        }
        return null;
    }

    public GameObject setFloorCards(int playerID, string cardID)
    {
        // The local sprite hides the cardSprite field inside this method.
        Sprite cardSprite = getCardImage(cardID);

        foreach (Transform floorCardPosition in floorCardPositions)
        {
            // Uses the first slot that has no Image on itself or its children;
            // GetComponentInChildren also checks the slot object itself.
            if (floorCardPosition.GetComponentInChildren<Image>() == null)
            {
                GameObject clone = Instantiate(floorCarsTemplet, floorCardPosition.transform);
                // The card starts at scale zero and showFloorCard reveals it half a second later.
                clone.transform.localScale = Vector3.zero;

                clone.GetComponent<Image>().sprite = cardSprite;
                FloorContanueCard floorContanueCard = new FloorContanueCard();
                floorContanueCard.cardID = cardID;
                floorContanueCard.playerID = playerID;


                // Appending keeps the table list in play order, which trick resolution depends on.
                floorContanueCardData.Add(floorContanueCard);
                floorContanueCardTemblet.Add(clone);
                // Resolution starts before the reveal. If w_afterClearFromFloor is shorter than
                // 0.5 seconds, the third card is cleared before it ever appears.
                StartCoroutine(calculateFloorPaper());
                StartCoroutine(showFloorCard(clone));
                return floorCardPosition.gameObject;
            }

        }
        // When every slot is taken, nothing is placed and a new empty GameObject is returned.
        return new GameObject("test");
    }

    IEnumerator showFloorCard(GameObject clone)
    {
        // Waits half a second, then sets the clone's scale back to one.
        yield return new WaitForSeconds(0.5f);
        clone.transform.localScale = Vector3.one;
    }

    IEnumerator calculateFloorPaper()
    {
        // Runs after every placed card. With fewer than three cards the turn simply passes; with
        // three cards the trick is resolved after w_afterClearFromFloor.
        if (floorContanueCardTemblet.Count == 3)
        {
            yield return new WaitForSeconds(w_afterClearFromFloor);

            // Splitting on "-" leaves the suit at index 1, so "K-Speet" gives "Speet".
            string[] firstPeperOnfloorDetelse = floorContanueCardData[0].cardID.Split(new string[] { "-" }, System.StringSplitOptions.None);
            string[] secoendPeperOnfloorDetelse = floorContanueCardData[1].cardID.Split(new string[] { "-" }, System.StringSplitOptions.None);
            string[] thiredPeperOnfloorDetelse = floorContanueCardData[2].cardID.Split(new string[] { "-" }, System.StringSplitOptions.None);





            // Filled only when all three cards share a non-trump suit, with index + 1 in that
            // suit's list for each player.
            List<NumberOfAkl> rankHokm = new List<NumberOfAkl>();



            // Winner rules in test order: with all trumps, the strongest trump wins. With exactly
            // one trump, that card wins. With two trumps, the stronger of the two wins. With no
            // trump and a single suit, the strongest card of that suit wins through rankHokm. If
            // neither other card follows the led suit, the led card wins. If exactly one card
            // follows, the stronger of the led card and that follower wins.
            if (firstPeperOnfloorDetelse[1] == hokm && secoendPeperOnfloorDetelse[1] == hokm && thiredPeperOnfloorDetelse[1] == hokm)
            {

                if (hokm == "Shreua")
                {

                    // Stronger always means a lower index. For example, with trump Shreua
                    // reordered to J, 9, 1, 10, K, Q, 8, 7, "9-Shreua" at index 1 beats "1-Shreua"
                    // at index 2.
                    if (Shreua.IndexOf(floorContanueCardData[0].cardID) < Shreua.IndexOf(floorContanueCardData[1].cardID))
                    {
                        if (Shreua.IndexOf(floorContanueCardData[0].cardID) < Shreua.IndexOf(floorContanueCardData[2].cardID))
                        {
                            incrementPlayerLmat(floorContanueCardData[0].playerID);
                        }
                        else
                        {
                            incrementPlayerLmat(floorContanueCardData[2].playerID);
                        }
                    }
                    else
                    {

                        if (Shreua.IndexOf(floorContanueCardData[1].cardID) < Shreua.IndexOf(floorContanueCardData[2].cardID))
                        {
                            incrementPlayerLmat(floorContanueCardData[1].playerID);
                        }
                        else
                        {
                            incrementPlayerLmat(floorContanueCardData[2].playerID);
                        }
                    }
                }

                if (hokm == "Has")
                {
                    if (Has.IndexOf(floorContanueCardData[0].cardID) < Has.IndexOf(floorContanueCardData[1].cardID))
                    {
                        if (Has.IndexOf(floorContanueCardData[0].cardID) < Has.IndexOf(floorContanueCardData[2].cardID))
                        {
                            incrementPlayerLmat(floorContanueCardData[0].playerID);

                        }
                        else
                        {

                            incrementPlayerLmat(floorContanueCardData[2].playerID);
                        }

                    }
                    else
                    {

                        if (Has.IndexOf(floorContanueCardData[1].cardID) < Has.IndexOf(floorContanueCardData[2].cardID))
                        {

                            incrementPlayerLmat(floorContanueCardData[1].playerID);
                        }
                        else
                        {

                            incrementPlayerLmat(floorContanueCardData[2].playerID);
                        }
                    }


                }
                if (hokm == "Speet")
                {
                    if (Speet.IndexOf(floorContanueCardData[0].cardID) < Speet.IndexOf(floorContanueCardData[1].cardID))
                    {
                        if (Speet.IndexOf(floorContanueCardData[0].cardID) < Speet.IndexOf(floorContanueCardData[2].cardID))
                        {
                            incrementPlayerLmat(floorContanueCardData[0].playerID);

                        }
                        else
                        {
                            incrementPlayerLmat(floorContanueCardData[2].playerID);
                        }

                    }
                    else
                    {

                        if (Speet.IndexOf(floorContanueCardData[1].cardID) < Speet.IndexOf(floorContanueCardData[2].cardID))
                        {
                            incrementPlayerLmat(floorContanueCardData[1].playerID);
                        }
                        else
                        {

                            incrementPlayerLmat(floorContanueCardData[2].playerID);
                        }
                    }


                }
                else if (hokm == "Demon")
                {

                    if (Demon.IndexOf(floorContanueCardData[0].cardID) < Demon.IndexOf(floorContanueCardData[1].cardID))
                    {
                        if (Demon.IndexOf(floorContanueCardData[0].cardID) < Demon.IndexOf(floorContanueCardData[2].cardID))
                        {
                            incrementPlayerLmat(floorContanueCardData[0].playerID);

                        }
                        else
                        {

                            incrementPlayerLmat(floorContanueCardData[2].playerID);
                        }

                    }
                    else
                    {

                        if (Demon.IndexOf(floorContanueCardData[1].cardID) < Demon.IndexOf(floorContanueCardData[2].cardID))
                        {
                            incrementPlayerLmat(floorContanueCardData[1].playerID);
                        }
                        else
                        {

                            incrementPlayerLmat(floorContanueCardData[2].playerID);
                        }
                    }


                }


            }
            else if (firstPeperOnfloorDetelse[1] == hokm && secoendPeperOnfloorDetelse[1] != hokm && thiredPeperOnfloorDetelse[1] != hokm)
            {
                // Only the led card is trump, so it takes the trick.
                print("1=h 2!=h 3!=h");
                incrementPlayerLmat(floorContanueCardData[0].playerID);
            }
            else if (firstPeperOnfloorDetelse[1] != hokm && secoendPeperOnfloorDetelse[1] == hokm && thiredPeperOnfloorDetelse[1] != hokm)
            {
                // Only the second card is trump.
                incrementPlayerLmat(floorContanueCardData[1].playerID);
            }
            else if (firstPeperOnfloorDetelse[1] != hokm && secoendPeperOnfloorDetelse[1] != hokm && thiredPeperOnfloorDetelse[1] == hokm)
            {
                // Only the third card is trump.
                incrementPlayerLmat(floorContanueCardData[2].playerID);
            }
            else if (firstPeperOnfloorDetelse[1] == hokm && secoendPeperOnfloorDetelse[1] == hokm && thiredPeperOnfloorDetelse[1] != hokm)
            {
                // The first two cards are trump and the third is not, so the stronger trump wins.
                if (hokm == "Shreua")
                {
                    if (Shreua.IndexOf(floorContanueCardData[0].cardID) < Shreua.IndexOf(floorContanueCardData[1].cardID))
                    {
                        incrementPlayerLmat(floorContanueCardData[0].playerID);
                    }
                    else
                    {
                        incrementPlayerLmat(floorContanueCardData[1].playerID);
                    }
                }

                else if (hokm == "Has")
                {
                    if (Has.IndexOf(floorContanueCardData[0].cardID) < Has.IndexOf(floorContanueCardData[1].cardID))
                    {
                        incrementPlayerLmat(floorContanueCardData[0].playerID);
                    }
                    else
                    {
                        incrementPlayerLmat(floorContanueCardData[1].playerID);
                    }
                }

                else if (hokm == "Speet")
                {
                    if (Speet.IndexOf(floorContanueCardData[0].cardID) < Speet.IndexOf(floorContanueCardData[1].cardID))
                    {
                        incrementPlayerLmat(floorContanueCardData[0].playerID);
                    }
                    else
                    {
                        incrementPlayerLmat(floorContanueCardData[1].playerID);
                    }
                }

                else if (hokm == "Demon")
                {
                    if (Demon.IndexOf(floorContanueCardData[0].cardID) < Demon.IndexOf(floorContanueCardData[1].cardID))
                    {
                        incrementPlayerLmat(floorContanueCardData[0].playerID);
                    }
                    else
                    {
                        incrementPlayerLmat(floorContanueCardData[1].playerID);
                    }
                }





            }
            else if (firstPeperOnfloorDetelse[1] != hokm && secoendPeperOnfloorDetelse[1] == hokm && thiredPeperOnfloorDetelse[1] == hokm)
            {
                // The second and third cards are trump and the led card is not.
                if (hokm == "Shreua")
                {
                    if (Shreua.IndexOf(floorContanueCardData[1].cardID) < Shreua.IndexOf(floorContanueCardData[2].cardID))
                    {
                        incrementPlayerLmat(floorContanueCardData[1].playerID);
                    }
                    else
                    {
                        incrementPlayerLmat(floorContanueCardData[2].playerID);
                    }
                }
                else if (hokm == "Has")
                {
                    if (Has.IndexOf(floorContanueCardData[1].cardID) < Has.IndexOf(floorContanueCardData[2].cardID))
                    {
                        incrementPlayerLmat(floorContanueCardData[1].playerID);
                    }
                    else
                    {
                        incrementPlayerLmat(floorContanueCardData[2].playerID);
                    }
                }

                else if (hokm == "Speet")
                {
                    if (Speet.IndexOf(floorContanueCardData[1].cardID) < Speet.IndexOf(floorContanueCardData[2].cardID))
                    {
                        incrementPlayerLmat(floorContanueCardData[1].playerID);
                    }
                    else
                    {
                        incrementPlayerLmat(floorContanueCardData[2].playerID);
                    }
                }

                else if (hokm == "Demon")
                {
                    if (Demon.IndexOf(floorContanueCardData[1].cardID) < Demon.IndexOf(floorContanueCardData[2].cardID))
                    {
                        incrementPlayerLmat(floorContanueCardData[1].playerID);
                    }
                    else
                    {
                        incrementPlayerLmat(floorContanueCardData[2].playerID);
                    }
                }




            }
            else if (firstPeperOnfloorDetelse[1] == hokm && secoendPeperOnfloorDetelse[1] != hokm && thiredPeperOnfloorDetelse[1] == hokm)
            {
                // The first and third cards are trump.
                if (hokm == "Shreua")
                {

                    if (Shreua.IndexOf(floorContanueCardData[0].cardID) < Shreua.IndexOf(floorContanueCardData[2].cardID))
                    {
                        incrementPlayerLmat(floorContanueCardData[0].playerID);
                    }
                    else
                    {
                        incrementPlayerLmat(floorContanueCardData[2].playerID);
                    }
                }
                else if (hokm == "Has")
                {
                    if (Has.IndexOf(floorContanueCardData[0].cardID) < Has.IndexOf(floorContanueCardData[2].cardID))
                    {
                        incrementPlayerLmat(floorContanueCardData[0].playerID);
                    }
                    else
                    {
                        incrementPlayerLmat(floorContanueCardData[2].playerID);
                    }
                }
                else if (hokm == "Speet")
                {
                    if (Speet.IndexOf(floorContanueCardData[0].cardID) < Speet.IndexOf(floorContanueCardData[2].cardID))
                    {
                        incrementPlayerLmat(floorContanueCardData[0].playerID);
                    }
                    else
                    {
                        incrementPlayerLmat(floorContanueCardData[2].playerID);
                    }
                }
                else if (hokm == "Demon")
                {
                    if (Demon.IndexOf(floorContanueCardData[0].cardID) < Demon.IndexOf(floorContanueCardData[2].cardID))
                    {
                        incrementPlayerLmat(floorContanueCardData[0].playerID);
                    }
                    else
                    {
                        incrementPlayerLmat(floorContanueCardData[2].playerID);
                    }
                }



            }
            else if (firstPeperOnfloorDetelse[1] == secoendPeperOnfloorDetelse[1] && firstPeperOnfloorDetelse[1] == thiredPeperOnfloorDetelse[1])
            {

                // All three cards share a suit that is not trump, so ranks are collected here and
                // compared after the chain. For example, with Speet in default order, "10-Speet",
                // "K-Speet" and "7-Speet" give 2, 3 and 8, so the first player wins.
                if (firstPeperOnfloorDetelse[1] == "Shreua")
                {

                    for (int i = 0; i < floorContanueCardData.Count; i++)
                    {
                        if (Shreua.Contains(floorContanueCardData[i].cardID))
                        {
                            NumberOfAkl number = new NumberOfAkl();
                            number.id = floorContanueCardData[i].playerID;
                            number.number = Shreua.IndexOf(floorContanueCardData[i].cardID) + 1;
                            rankHokm.Add(number);
                        }
                    }
                }

                else if (firstPeperOnfloorDetelse[1] == "Has")
                {
                    for (int i = 0; i < floorContanueCardData.Count; i++)
                    {
                        if (Has.Contains(floorContanueCardData[i].cardID))
                        {
                            NumberOfAkl number = new NumberOfAkl();
                            number.id = floorContanueCardData[i].playerID;
                            number.number = Has.IndexOf(floorContanueCardData[i].cardID) + 1;
                            rankHokm.Add(number);
                        }
                    }
                }

                else if (firstPeperOnfloorDetelse[1] == "Speet")
                {
                    for (int i = 0; i < floorContanueCardData.Count; i++)
                    {
                        if (Speet.Contains(floorContanueCardData[i].cardID))
                        {
                            NumberOfAkl number = new NumberOfAkl();
                            number.id = floorContanueCardData[i].playerID;
                            number.number = Speet.IndexOf(floorContanueCardData[i].cardID) + 1;
                            rankHokm.Add(number);
                        }
                    }
                }

                else if (firstPeperOnfloorDetelse[1] == "Demon")
                {
                    for (int i = 0; i < floorContanueCardData.Count; i++)
                    {
                        if (Demon.Contains(floorContanueCardData[i].cardID))
                        {
                            NumberOfAkl number = new NumberOfAkl();
                            number.id = floorContanueCardData[i].playerID;
                            number.number = Demon.IndexOf(floorContanueCardData[i].cardID) + 1;
                            rankHokm.Add(number);
                        }
                    }
                }




            }
            else if (firstPeperOnfloorDetelse[1] != secoendPeperOnfloorDetelse[1] && firstPeperOnfloorDetelse[1] != thiredPeperOnfloorDetelse[1])
            {
                // Neither later card matches the led suit and none is trump, so the led card wins
                // even if the other two share a suit.
                incrementPlayerLmat(floorContanueCardData[0].playerID);
            }
            else if (firstPeperOnfloorDetelse[1] == secoendPeperOnfloorDetelse[1] && firstPeperOnfloorDetelse[1] != thiredPeperOnfloorDetelse[1])
            {
                // Only the second card followed the led suit.
                if (firstPeperOnfloorDetelse[1] == "Shreua")
                {
                    if (Shreua.IndexOf(floorContanueCardData[0].cardID) < Shreua.IndexOf(floorContanueCardData[1].cardID))
                    {
                        incrementPlayerLmat(floorContanueCardData[0].playerID);
                    }
                    else
                    {
                        incrementPlayerLmat(floorContanueCardData[1].playerID);
                    }
                }

                else if (firstPeperOnfloorDetelse[1] == "Has")
                {
                    if (Has.IndexOf(floorContanueCardData[0].cardID) < Has.IndexOf(floorContanueCardData[1].cardID))
                    {
                        incrementPlayerLmat(floorContanueCardData[0].playerID);
                    }
                    else
                    {
                        incrementPlayerLmat(floorContanueCardData[1].playerID);
                    }
                }

                else if (firstPeperOnfloorDetelse[1] == "Speet")
                {
                    if (Speet.IndexOf(floorContanueCardData[0].cardID) < Speet.IndexOf(floorContanueCardData[1].cardID))
                    {
                        incrementPlayerLmat(floorContanueCardData[0].playerID);
                    }
                    else
                    {
                        incrementPlayerLmat(floorContanueCardData[1].playerID);
                    }
                }

                else if (firstPeperOnfloorDetelse[1] == "Demon")
                {
                    if (Demon.IndexOf(floorContanueCardData[0].cardID) < Demon.IndexOf(floorContanueCardData[1].cardID))
                    {
                        incrementPlayerLmat(floorContanueCardData[0].playerID);
                    }
                    else
                    {
                        incrementPlayerLmat(floorContanueCardData[1].playerID);
                    }
                }
            }
            else if (firstPeperOnfloorDetelse[1] != secoendPeperOnfloorDetelse[1] && firstPeperOnfloorDetelse[1] == thiredPeperOnfloorDetelse[1])
            {
                // Only the third card followed the led suit.
                if (firstPeperOnfloorDetelse[1] == "Shreua")
                {

                    if (Shreua.IndexOf(floorContanueCardData[0].cardID) < Shreua.IndexOf(floorContanueCardData[2].cardID))
                    {
                        incrementPlayerLmat(floorContanueCardData[0].playerID);
                    }
                    else
                    {
                        incrementPlayerLmat(floorContanueCardData[2].playerID);
                    }
                }

                else if (firstPeperOnfloorDetelse[1] == "Has")
                {

                    if (Has.IndexOf(floorContanueCardData[0].cardID) < Has.IndexOf(floorContanueCardData[2].cardID))
                    {
                        incrementPlayerLmat(floorContanueCardData[0].playerID);
                    }
                    else
                    {
                        incrementPlayerLmat(floorContanueCardData[2].playerID);
                    }
                }

                else if (firstPeperOnfloorDetelse[1] == "Speet")
                {

                    if (Speet.IndexOf(floorContanueCardData[0].cardID) < Speet.IndexOf(floorContanueCardData[2].cardID))
                    {
                        incrementPlayerLmat(floorContanueCardData[0].playerID);
                    }
                    else
                    {
                        incrementPlayerLmat(floorContanueCardData[2].playerID);
                    }
                }

                else if (firstPeperOnfloorDetelse[1] == "Demon")
                {

                    if (Demon.IndexOf(floorContanueCardData[0].cardID) < Demon.IndexOf(floorContanueCardData[2].cardID))
                    {
                        incrementPlayerLmat(floorContanueCardData[0].playerID);
                    }
                    else
                    {
                        incrementPlayerLmat(floorContanueCardData[2].playerID);
                    }
                }
            }

            // rankHokm has three entries only in the single-suit case, and the lowest number takes
            // the trick.
            if (rankHokm.Count == 3)
            {
                if (rankHokm[0].number < rankHokm[1].number)
                {
                    if (rankHokm[0].number < rankHokm[2].number)
                    {
                        incrementPlayerLmat(rankHokm[0].id);
                    }
                    else
                    {
                        incrementPlayerLmat(rankHokm[2].id);
                    }
                }
                else
                {
                    if (rankHokm[1].number < rankHokm[2].number)
                    {
                        incrementPlayerLmat(rankHokm[1].id);
                    }
                    else
                    {
                        incrementPlayerLmat(rankHokm[2].id);
                    }
                }

            }





            // The order matters here. setEndPaper copies sprites from the floor objects before
            // they are destroyed, and the table list is emptied so the next trick starts again at
            // entry 0. startGame then lets the winner lead.
            setEndPaper();
            rankHokm.Clear();
            floorContanueCardData.Clear();
            for (int i = 0; i < floorContanueCardTemblet.Count; i++)
            {
                Destroy(floorContanueCardTemblet[i]);
            }
            floorContanueCardTemblet.Clear();
            StartCoroutine(startGame());
        }
        else
        {
            // With fewer than three cards on the table, the next player in countdown order plays.
            increaseCurrentPlayer();
            StartCoroutine(startGame());
        }
    }






    //******************************************* Adding Hokm
    //********************************************

    public void getExpectedNumberOfTheLmate(int playerID, int expectedOfTheLmat)
    {

        // Records a bid. While fewer than three bids exist, the bid is appended, its label
        // updated, the bid counted, and either the next bidder is started or, on the third bid,
        // the count is reset and the first player chosen. Once three bids exist, a call instead
        // overwrites the bid of the entry with that id.
        if (expectedNumberOfLmat.Count != 3)
        {
            NumberOfAkl number = new NumberOfAkl();
            number.id = playerID;
            number.number = expectedOfTheLmat;
            expectedNumberOfLmat.Add(number);



            // Offline, the label index is the player ID. Online, it goes through getLocation.
            if (PlayerPrefs.GetString("Mode") == "Offline")
            {
                expectedOfTheLmatUI[playerID].text = expectedOfTheLmat.ToString();
            }

            else if (PlayerPrefs.GetString("Mode") == "Online")
            {
                expectedOfTheLmatUI[getLocation(playerGlobalID, playerID)].text = expectedOfTheLmat.ToString(); 

                // Online, each bid is also announced at the bidder's seat. Bids of 10 and 2 show
                // fixed text labels instead of the number.
                if (expectedOfTheLmat != 10 && expectedOfTheLmat != 2)
                {
                    playerManager[getLocation(playerGlobalID, playerID)].activeNotification(expectedOfTheLmat.ToString());
                }else if(expectedOfTheLmat == 10)
                {
                    playerManager[getLocation(playerGlobalID, playerID)].activeNotification("كبوت");
                }
                else if (expectedOfTheLmat == 2)
                {
                    playerManager[getLocation(playerGlobalID, playerID)].activeNotification("باس");
                }
            }


           
           
                increaseNumberOfPlayersPlayed(false);

                // The third bid ends the bidding pass and moves on to choosing trump.
                if (numberOfPlayersPlayed == 3)
                {
                    increaseNumberOfPlayersPlayed(true);
                    determinThefirstPlayer();

                }
                else
                {
                    // The next bidder in countdown order starts only on its own device, or on its
                    // successor's device if it has left. Offline it always starts.
                    increaseCurrentPlayer();
                    if (PlayerPrefs.GetString("Mode") == "Online")
                    {

                        if (multiPlayerHandelar.playersLocalOutIDs.Count != 0)
                        {
                            print("There is a player out challenge");
                            if (multiPlayerHandelar.playersLocalOutIDs[0] == currentPlayer)
                            {
                                print("The out player of the challenge is who has to play");
                                if ((multiPlayerHandelar.playersLocalOutIDs[0] == 0 && playerGlobalID == 2) || (multiPlayerHandelar.playersLocalOutIDs[0] == 1 && playerGlobalID == 0)
                        || (multiPlayerHandelar.playersLocalOutIDs[0] == 2 && playerGlobalID == 1))
                                {
                                    print("I am secoend player");
                                    for (int i = 0; i < playerManager.Count; i++)
                                    {
                                        if (playerManager[i].playerGlobalID == multiPlayerHandelar.playersLocalOutIDs[0])
                                        {
                                            startRound();
                                            break;
                                        }
                                    }


                                }
                            }
                        }


                        if (playerGlobalID == currentPlayer)
                        {
                            

                            startRound();
                        }
                    }

                    else if (PlayerPrefs.GetString("Mode") == "Offline")
                    {
                        startRound();
                    }
                }


            



        }
        else
        {
            // This updates every entry with a matching id. Offline, only the data changes and the
            // labels stay as they were.
            foreach (NumberOfAkl number in expectedNumberOfLmat)
            {
                if (number.id == playerID)
                {
                    number.number = expectedOfTheLmat;
                }
            }

            if (PlayerPrefs.GetString("Mode") == "Online")
            {
                expectedOfTheLmatUI[getLocation(playerGlobalID, playerID)].text = expectedOfTheLmat.ToString();

                if (expectedOfTheLmat != 10 && expectedOfTheLmat != 2)
                {
                    playerManager[getLocation(playerGlobalID, playerID)].activeNotification(expectedOfTheLmat.ToString());
                }
                else if (expectedOfTheLmat == 10)
                {
                    playerManager[getLocation(playerGlobalID, playerID)].activeNotification("كبوت");
                }
                else if (expectedOfTheLmat == 2)
                {
                    playerManager[getLocation(playerGlobalID, playerID)].activeNotification("باس");
                }
            }
        }
    }

    /// <summary>
    /// Maps a global ID to the local seat index, with seat 0 being this device's player. It matches
    /// (playerID - playerGlobalID + 3) % 3: with playerGlobalID 1, global 0 maps to 2, 1 to 0 and 2
    /// to 1. The first parameter is not read, and the field decides the mapping.
    /// </summary>
    public int getLocation(int PlayerlocalID ,int playerID)
    {
        // Any playerGlobalID other than 0 or 1 falls into the last branch, and any playerID other
        // than 0 or 1 is treated as 2.
        if (playerGlobalID == 0)
        {
            if(playerID == 0)
            {
                return 0;
            }else if(playerID == 1)
            {
                return 1;
            }else
            {
                return 2;
            }
        }else if(playerGlobalID == 1)
        {
            if (playerID == 0)
            {
                return 2;
            }
            else if (playerID == 1)
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }else
        {
            if (playerID == 0)
            {
                return 1;
            }
            else if (playerID == 1)
            {
                return 2;
            }
            else
            {
                return 0;
            }
        }
    }

    public void leaveChalenge()
    {
        // Offline, this returns straight to the menu. Online, it only sends the leave message and
        // loads no scene here.
        if (PlayerPrefs.GetString("Mode") == "Offline")
        {
            loaderSceneManager.loadScene("Menu");
        }else
        {
            multiPlayerHandelar.sendLeavePlayerFromChalenge();
        }
        
    }
}
