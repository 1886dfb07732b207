/*
 * Persistent singleton that links the Menu, the Game scene and the GameSparks match. The play
 * calls store the mode and room in PlayerPrefs and raise e_LoadScene. Online, matchmaking first
 * leads to onMatchFound, which records the participants and the match id and starts listening for
 * script messages. Each time Game loads, startGame waits for OfflineGameManager's setup, then
 * deals offline or, online, replays buffered messages and lets seat 0 deal. Events from
 * PlayerManager, DragCards and SmileManager become challenge events, and the returning
 * ScriptMessages are applied to the game manager by ext code.
 */
using System.Collections;
using System.Collections.Generic;
using GameSparks.Api.Messages;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using GameSparks.Core;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MultiPlayerHandelar : MonoBehaviour
{
    public static MultiPlayerHandelar instance;

    public delegate void D_LoadScene(string sceneName);
    /// <summary>
    /// loadScene only raises this event, so with no subscriber no scene changes.
    /// </summary>
    public static event D_LoadScene e_LoadScene;

    /// <summary>
    /// Participant ids in MatchFoundMessage order; a client's global player id is the index of its
    /// own userId here.
    /// </summary>
    public List<string> playersIDs;
    /// <summary>
    /// Global ids of players reported out by LPFC; this class only adds to it.
    /// </summary>
    public List<int> playersLocalOutIDs;

    // The match's messages wait here until the Game has started.
    List<ScriptMessage> waitingMessages = new List<ScriptMessage>();
    /// <summary>
    /// Set false by onMatchFound and true once startGame has run the manager's setup online;
    /// onScriptMessage buffers while it is false.
    /// </summary>
    bool isGameStarted;

    private void Awake()
    {
        // The Menu's own handelar takes over, so the Menu's buttons reach the live one.
        if (instance != null && instance != this)
        {
            // Destroying the old object runs its OnDestroy, which drops its own handlers, so each
            // event below reaches only the new instance.
            Destroy(instance.gameObject);
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        SceneManager.sceneLoaded += onSceneLoaded;
        PlayerManager.e_SendHokm += sendHokm;
        PlayerManager.e_SendExpectedOfTheLmat += sendExpectedOfTheLmat;
        DragCards.e_SendplayerIDAndcardID += sendPlayerIDAndCardID;
        SmileManager.e_SendNotification += sendNotification;
    }

    private void OnDestroy()
    {
        SceneManager.sceneLoaded -= onSceneLoaded;
        PlayerManager.e_SendHokm -= sendHokm;
        PlayerManager.e_SendExpectedOfTheLmat -= sendExpectedOfTheLmat;
        DragCards.e_SendplayerIDAndcardID -= sendPlayerIDAndCardID;
        SmileManager.e_SendNotification -= sendNotification;
    }

    //*********************************** Menu buttons

    public void playOffline(string roomName)
    {
        PlayerPrefs.SetString("Mode", "Offline");
        PlayerPrefs.SetString("RN", roomName);
        loadScene("Game");
    }

    public void playOnline(string roomName)
    {
        PlayerPrefs.SetString("Mode", "Online");
        PlayerPrefs.SetString("RN", roomName);
        // Listener is a single static slot, set before the request so the match reply has a
        // handler; setting it replaces any earlier one.
        MatchFoundMessage.Listener = onMatchFound;
        new MatchmakingRequest()
            .SetMatchShortCode(roomName)
            .SetSkill(0)
            .Send((response) =>
            {
                if (response.HasErrors)
                {
                    Debug.LogError("Error in MatchmakingRequest " + response.Errors);
                }
            });
    }

    void onMatchFound(MatchFoundMessage message)
    {
        PlayerPrefs.SetString("matchId", message.MatchId);
        playersIDs = new List<string>();
        foreach (MatchFoundMessage._Participant participant in message.Participants)
        {
            playersIDs.Add(participant.Id);
        }
        isGameStarted = false;
        // Script messages are only taken from here on; sendLeavePlayerFromChalenge clears the
        // listener again.
        ScriptMessage.Listener = onScriptMessage;
        loadScene("Game");
    }

    void loadScene(string sceneName)
    {
        if (e_LoadScene != null)
        {
            e_LoadScene(sceneName);
        }
    }

    //*********************************** Start the game

    void onSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        // Runs on every load of Game, offline included, since the handler stays subscribed across
        // scenes.
        if (scene.name == "Game")
        {
            StartCoroutine(startGame());
        }
    }

    IEnumerator startGame()
    {
        OfflineGameManager gameManager = OfflineGameManager.inastance;
        if (PlayerPrefs.GetString("Mode") == "Online")
        {
            // E.g. with the own userId third in playersIDs this gives seat 2.
            gameManager.PlayerGlobalID = playersIDs.IndexOf(_PlayerData.instance.playerDataA.userId);
            gameManager.getGlobalPlayersID();
        }

        // The Game's objects start on the frame it loads.
        yield return null;
        yield return gameManager.StartCoroutine(gameManager.startGameInBigen());

        if (PlayerPrefs.GetString("Mode") == "Offline")
        {
            gameManager.StartCoroutine(gameManager.determinPlayersCards());
        }
        else
        {
            // Set before the replay so that onScriptMessage applies each buffered message rather
            // than adding it back to the list being iterated.
            isGameStarted = true;
            foreach (ScriptMessage message in waitingMessages)
            {
                onScriptMessage(message);
            }
            waitingMessages.Clear();

            // Only seat 0 deals online, so the match gets a single deal.
            if (gameManager.PlayerGlobalID == 0)
            {
                gameManager.StartCoroutine(gameManager.determinPlayersCards());
            }
        }
    }

    //*********************************** Sent to the match, only online

    bool isOnline()
    {
        return PlayerPrefs.GetString("Mode") == "Online";
    }

    string matchId()
    {
        return PlayerPrefs.GetString("matchId");
    }

    void onResponse(LogChallengeEventResponse response)
    {
        if (response.HasErrors)
        {
            Debug.LogError("Error in LogChallengeEventRequest " + response.Errors);
        }
    }

    /// <summary>
    /// This and the other public senders do nothing offline; onResponse only logs a failed reply.
    /// </summary>
    public void sendPlayerIDAndCardID(string cardID, int playerID)
    {
        if (isOnline())
            new LogChallengeEventRequest_ShCAPID().SetChallengeInstanceId(matchId()).Set_PID(playerID.ToString()).Set_Card(cardID).Send(onResponse);
    }

    public void sendLeavePlayerFromChalenge()
    {
        if (isOnline())
        {
            // Sends the own seat as a number, then drops the script listener so later match
            // messages are not handled before the Menu loads; offline this method does nothing,
            // not even leaving the scene.
            new LogChallengeEventRequest_LPFC().SetChallengeInstanceId(matchId()).Set_PID(OfflineGameManager.inastance.PlayerGlobalID).Send(onResponse);
            ScriptMessage.Listener = null;
            loadScene("Menu");
        }
    }

    public void startTimer(int state)
    {
        // STATE arrives on each client as the new Timer value, e.g. 15 gives Timer = 15f.
        if (isOnline())
            new LogChallengeEventRequest_ST().SetChallengeInstanceId(matchId()).Set_STATE(state).Send(onResponse);
    }

    public void resetTimer()
    {
        if (isOnline())
            new LogChallengeEventRequest_RT().SetChallengeInstanceId(matchId()).Send(onResponse);
    }

    public void stopTimer()
    {
        if (isOnline())
            new LogChallengeEventRequest_ET().SetChallengeInstanceId(matchId()).Send(onResponse);
    }

    public void sendDistributionTheCardsToPlayers(string cardsJson)
    {
        if (isOnline())
            new LogChallengeEventRequest_ShC().SetChallengeInstanceId(matchId()).Set_cards(cardsJson).Send(onResponse);
    }

    public void sendToEndRound()
    {
        if (isOnline())
            new LogChallengeEventRequest_ER().SetChallengeInstanceId(matchId()).Send(onResponse);
    }

    public void sendWin(int state)
    {
        if (isOnline())
            new LogChallengeEventRequest_ECH().SetChallengeInstanceId(matchId()).Set_STATE(state).Send(onResponse);
    }

    void sendHokm(string hokm)
    {
        new LogChallengeEventRequest_ShH().SetChallengeInstanceId(matchId()).Set_Hokm(hokm).Send(onResponse);
    }

    void sendExpectedOfTheLmat(string expectedNumber, int playerSendID)
    {
        new LogChallengeEventRequest_ENOTL().SetChallengeInstanceId(matchId()).Set_PLID(playerSendID.ToString()).Set_EN(expectedNumber).Send(onResponse);
    }

    void sendNotification(int state, int smilID, string message)
    {
        // STATE 0 shows smile NID on the receivers; any other STATE shows NMSG as a slam.
        new LogChallengeEventRequest_NID().SetChallengeInstanceId(matchId()).Set_PID(OfflineGameManager.inastance.PlayerGlobalID)
            .Set_STATE(state).Set_NID(smilID).Set_NMSG(message).Send(onResponse);
    }

    //*********************************** Received from the match, every client the sender included

    // Each turn looks for an out player when it begins. When the leaver's turn has begun already (his bid once
    // every card is dealt, the hokm before his timer runs, a card before the trick is full), it begins again,
    // so that the player who plays for him takes it.
    void takeTheTurnOfTheOutPlayer(OfflineGameManager gameManager, int outID)
    {
        // getLocation turns the global outID into an index into this client's PlayerManager list,
        // relative to its own seat.
        PlayerManager outPlayer = gameManager.PlayerManager[gameManager.getLocation(gameManager.PlayerGlobalID, outID)];
        // Nothing needs redoing when the turn is someone else's or the out player has no cards
        // left.
        if (gameManager.currentPlayer != outID || outPlayer.myCards.Count == 0)
        {
            return;
        }
        if (gameManager.ExpectedNumberOfLmat.Count < 3)
        {
            // The round only restarts once every player shows as many cards as it holds; e.g. 5
            // shown of 13 mid-deal skips it.
            if (gameManager.PlayerManager.TrueForAll(player => player.myCardsUI.Count == player.myCards.Count))
                gameManager.startRound();
        }
        else if (!outPlayer.playerTimer.activeSelf)
        {
            gameManager.takeHokmFromPlayer();
        }
        else if (gameManager.floorContanueCardData.Count < 3)
        {
            gameManager.StartCoroutine(gameManager.startGame());
        }
    }

    void onScriptMessage(ScriptMessage message)
    {
        // Messages arriving between onMatchFound and the end of startGame's setup are kept in
        // order and replayed by startGame.
        if (!isGameStarted)
        {
            waitingMessages.Add(message);
            return;
        }

        OfflineGameManager gameManager = OfflineGameManager.inastance;
        // With no game manager, as in the Menu, the message is dropped.
        if (gameManager == null)
        {
            return;
        }

        GSData data = message.Data;
        // True when the message's playerId is this client's own participant id.
        bool isMine = data.GetString("playerId") == playersIDs[gameManager.PlayerGlobalID];
        switch (message.ExtCode)
        {
            case "ShC":
                gameManager.getSharedCards(data.GetString("cards"));
                break;
            case "ShCAPID":
                gameManager.listenToPlayerCards(data.GetString("Card"), int.Parse(data.GetString("PID")));
                break;
            case "ShH":
                // The hokm turns the timer on and reorders the hand on every client.
                gameManager.Hokm = data.GetString("Hokm");
                gameManager.ActiveTimer = true;
                gameManager.reOrderTheCards();
                break;
            case "ENOTL":
                gameManager.getExpectedNumberOfTheLmate(int.Parse(data.GetString("PLID")), int.Parse(data.GetString("EN")));
                break;
            case "ST":
                gameManager.Timer = (float)data.GetNumber("STATE");
                break;
            case "RT":
                gameManager.resetTimerData();
                break;
            case "ET":
                gameManager.ActiveTimer = false;
                break;
            case "ER":
                // A client whose turn came round again while it waited may end the round a second time.
                if (gameManager.ExpectedNumberOfLmat.Count == 3)
                    gameManager.getLmatElPlayersInOnline();
                break;
            case "ECH":
                // STATE is not read; the client whose own id matches playerId runs iWinner, every
                // other client iLoser.
                if (isMine)
                    gameManager.iWinner();
                else
                    gameManager.iLoser();
                break;
            case "LPFC":
                // The leaver's own LPFC is ignored.
                if (!isMine)
                {
                    // PID is read as a number here, as Set_PID got an int, unlike ShCAPID's string
                    // PID.
                    int outID = (int)data.GetNumber("PID");
                    playersLocalOutIDs.Add(outID);
                    takeTheTurnOfTheOutPlayer(gameManager, outID);
                }
                break;
            case "NID":
                SmileManager smileManager = FindObjectOfType<SmileManager>();
                int location = gameManager.getLocation(gameManager.PlayerGlobalID, (int)data.GetNumber("PID"));
                if (data.GetNumber("STATE") == 0)
                    smileManager.StartCoroutine(smileManager.iActiveSmile((int)data.GetNumber("NID"), location));
                else
                    smileManager.StartCoroutine(smileManager.iActiveSlam(data.GetString("NMSG"), location));
                break;
        }
    }
}
