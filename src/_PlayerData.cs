using System.Collections;
using System.Collections.Generic;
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
                playerDataA = JsonUtility.FromJson<PlayerDataA>(response.JSONString);
                PlayerPrefs.SetString("myName", playerDataA.displayName);
            }
            else
            {
                Debug.Log("Error Loading Player DataA...");
            }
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

[System.Serializable]
public class PlayerDataA
{
    public string userId;
    public string displayName;
    public int currency1;
    public ExternalIds externalIds;
    public Location location;
}

[System.Serializable]
public class PlayerDataB
{
    public ScriptDataB scriptData;
}

[System.Serializable]
public class ScriptDataB
{
    public Player_Data player_Data;
}

[System.Serializable]
public class Player_Data
{
    public int playerEP;
    public int playerLevel;
    public int playerStars;
    public int playerPlay;
    public int playerWin;
    public int playerLoss;
    public List<int> playerBGID;
    public List<int> playerCardID;
    public List<int> playerSoundID;
    public int playerCBGID;
    public int playerCCardID;
    public int playerCSoundID;
}
