using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MultiPlayerHandelar : MonoBehaviour
{
    public static MultiPlayerHandelar instance;

    public delegate void D_LoadScene(string sceneName);
    public static event D_LoadScene e_LoadScene;

    public List<string> playersIDs;
    public List<int> playersLocalOutIDs;

    private void Awake()
    {
        // The Menu's own handelar takes over, so the Menu's buttons reach the live one.
        if (instance != null && instance != this)
        {
            Destroy(instance.gameObject);
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        SceneManager.sceneLoaded += onSceneLoaded;
    }

    private void OnDestroy()
    {
        SceneManager.sceneLoaded -= onSceneLoaded;
    }

    //*********************************** Menu buttons

    public void playOffline(string roomName)
    {
        PlayerPrefs.SetString("Mode", "Offline");
        PlayerPrefs.SetString("RN", roomName);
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
        if (scene.name == "Game")
        {
            StartCoroutine(startGame());
        }
    }

    IEnumerator startGame()
    {
        // The Game's objects start on the frame it loads.
        yield return null;

        OfflineGameManager gameManager = OfflineGameManager.inastance;
        yield return gameManager.StartCoroutine(gameManager.startGameInBigen());

        if (PlayerPrefs.GetString("Mode") == "Offline")
        {
            gameManager.StartCoroutine(gameManager.determinPlayersCards());
        }
    }

    //*********************************** Sent to the match, only online; offline they do nothing

    public void sendPlayerIDAndCardID(string cardID, int playerID) { }
    public void sendLeavePlayerFromChalenge() { }
    public void startTimer(int state) { }
    public void resetTimer() { }
    public void stopTimer() { }
    public void sendDistributionTheCardsToPlayers(string cardsJson) { }
    public void sendToEndRound() { }
    public void sendWin(int state) { }
}
