/*
 * Persistent singleton that loads the account details and the saved player data from GameSparks
 * and hands each part to the scene's SetPlayerData. The two requests run one after the other in
 * iGetPlayerData, each wrapped in a coroutine that waits for its reply.
 */
using System.Collections;
using GameSparks.Api.Requests;
using UnityEngine;

public class _PlayerData : MonoBehaviour
{
    public static _PlayerData instance;

    public PlayerDataA playerDataA;
    public PlayerDataB playerDataB;
    public LoginType loginType;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (instance != this)
        {
            // A second copy, as when its scene loads again, refreshes the surviving instance's
            // data and removes itself.
            instance.getPlayerData();
            Destroy(gameObject);
        }
    }

    private void Start()
    {
        if (instance == this)
            getPlayerData();
    }

    public void getPlayerData()
    {
        StartCoroutine(iGetPlayerData());
    }

    private IEnumerator iGetPlayerData()
    {
        // SetPlayerData is searched for again after each wait, as the scene may have changed; if
        // none is found, the update is skipped.
        yield return StartCoroutine(GetPlayerDetailsA());
        SetPlayerData setPlayerData = FindObjectOfType<SetPlayerData>();
        if (setPlayerData != null)
            setPlayerData.setMenuDataA();

        yield return StartCoroutine(GetPlayerDetailsB());
        setPlayerData = FindObjectOfType<SetPlayerData>();
        if (setPlayerData != null)
            setPlayerData.setMenuDataB();
    }

    public IEnumerator GetPlayerDetailsA()
    {
        bool isDone = false;
        new AccountDetailsRequest().Send((response) =>
        {
            if (!response.HasErrors)
            {
                // JsonUtility fills only the fields whose names match the reply's keys.
                playerDataA = JsonUtility.FromJson<PlayerDataA>(response.JSONString);
                PlayerPrefs.SetString("myName", playerDataA.displayName);
            }
            else
            {
                Debug.Log("Error Loading Player DataA...");
            }
            // Set on failure too, so the wait ends after any reply; playerDataA then keeps its
            // earlier value.
            isDone = true;
        });
        while (!isDone)
            yield return null;
    }

    public IEnumerator GetPlayerDetailsB()
    {
        bool isDone = false;
        new LogEventRequest().SetEventKey("loadPlayerData").Send((response) =>
        {
            if (!response.HasErrors)
            {
                playerDataB = JsonUtility.FromJson<PlayerDataB>(response.JSONString);
            }
            else
            {
                Debug.Log("Error Loading Player DataB...");
            }
            isDone = true;
        });
        while (!isDone)
            yield return null;
    }
}
