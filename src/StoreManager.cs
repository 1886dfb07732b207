/*
 * Runs a shop for three item kinds (backgrounds, cards and sounds) through GameSparks
 * LogEventRequest events. A UI button passes an "ID-price" string to payBGIDUI, payCardIDUI or
 * paySoundIDUI. The coroutine shows the waiting panel, reloads player details, and then either
 * selects an item already owned or, when the coins suffice, sends a deduct event and a purchase
 * event. A successful purchase sends the matching select event, and its success runs
 * updateStoreData, which reloads the details, redraws the owned buttons and hides the waiting
 * panel. All of these steps share playerData and the two panels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GameSparks.Api.Requests;
public class StoreManager : MonoBehaviour
{
    /// <summary>
    /// Start replaces this with the component on the object tagged "Player data", so the value set
    /// in the Inspector is not the one used.
    /// </summary>
    [SerializeField] private _PlayerData playerData;
    /// <summary>
    /// Each button array is indexed by item ID: an owned ID n is drawn on element n of its array.
    /// </summary>
    [SerializeField] private Button[] bGButtons;
    [SerializeField] private Button[] CButtons;
    [SerializeField] private Button[] SButtons;
    [SerializeField] private GameObject watingPanle;
    [SerializeField] private GameObject notePanle;

    private void Start() {
        playerData=GameObject.FindGameObjectWithTag("Player data").GetComponent<_PlayerData>();
    }

    /// <summary>
    /// Sends the purchase event for a background. Only on success does it go on to select that
    /// background with setBGID; on failure it only logs.
    /// </summary>
    void payBGID(int ID)
    {
        new LogEventRequest().SetEventKey("payBGID")
        .SetEventAttribute("ID", ID)
        .Send((response) =>
        {
            if (!response.HasErrors)
            {
                setBGID(ID);
                Debug.Log("7 payBGID Done");
            }
            else
            {
                Debug.Log("7 payBGID fild");
            }

        });

    }

    /// <summary>
    /// Follows the same flow as payBGID for cards: success chains into setCardID.
    /// </summary>
    void payCardID(int ID)
    {
        new LogEventRequest().SetEventKey("payCardID")
        .SetEventAttribute("ID", ID)
        .Send((response) =>
        {
            if (!response.HasErrors)
            {
                setCardID(ID);
                Debug.Log("Done");
            }
            else
            {
                Debug.Log("No");
            }

        });

    }

    /// <summary>
    /// Follows the same flow as payBGID for sounds: success chains into setSoundID.
    /// </summary>
    void paySoundID(int ID)
    {
        new LogEventRequest().SetEventKey("paySoundID")
        .SetEventAttribute("ID", ID)
        .Send((response) =>
        {
            if (!response.HasErrors)
            {
                setSoundID(ID);
                Debug.Log("Done");
            }
            else
            {
                Debug.Log("No");
            }

        });

    }

    /// <summary>
    /// Asks the server to make this background current. On success, updateStoreData redraws the
    /// store from fresh data, which also hides the waiting panel.
    /// </summary>
    void setBGID(int ID)
    {
        new LogEventRequest().SetEventKey("SetBGID")
        .SetEventAttribute("ID", ID)
        .Send((response) =>
        {
            if (!response.HasErrors)
            {
                StartCoroutine(updateStoreData());
                Debug.Log("8 setBGID Done");
            }
            else
            {
                Debug.Log("8 setBGID field");
            }

        });

    }

    /// <summary>
    /// The card counterpart of setBGID.
    /// </summary>
    void setCardID(int ID)
    {
        new LogEventRequest().SetEventKey("SetCardID")
        .SetEventAttribute("ID", ID)
        .Send((response) =>
        {
            if (!response.HasErrors)
            {
                StartCoroutine(updateStoreData());
                Debug.Log("Done");
            }
            else
            {
                Debug.Log("No");
            }

        });

    }

    /// <summary>
    /// The sound counterpart of setBGID.
    /// </summary>
    void setSoundID(int ID)
    {
        new LogEventRequest().SetEventKey("SetSoundID")
        .SetEventAttribute("ID", ID)
        .Send((response) =>
        {
            if (!response.HasErrors)
            {
                StartCoroutine(updateStoreData());
                Debug.Log("Done");
            }
            else
            {
                Debug.Log("No");
            }

        });

    }

    /// <summary>
    /// A public entry point that sends a PayCoins event with the amount and, on success, has
    /// playerData reload through getPlayerData. It runs outside the item purchase flow.
    /// </summary>
    public void payCoins(int num)
    {
        new LogEventRequest().SetEventKey("PayCoins")
        .SetEventAttribute("num", num)
        .Send((response) =>
        {
            if (!response.HasErrors)
            {
                playerData.getPlayerData();
                Debug.Log("Done");
            }
            else
            {
                Debug.Log("No");
            }

        });

    }

    /// <summary>
    /// Shows the note panel with a failure message for 2 seconds.
    /// </summary>
    public void payCoinsFiel() {
        StartCoroutine(activeNotePanle(2,"فشل في شراء الاموال"));
    }

    /// <summary>
    /// Sends the DeductCoins event and reloads player data on success. It reports nothing back to
    /// its caller, so the purchase event goes out whatever this result is.
    /// </summary>
    void deductCoins(int num)
    {
        print("6 deductCoins");
        new LogEventRequest().SetEventKey("DeductCoins")
            .SetEventAttribute("num", num)
            .Send((response) =>
            {
                if (!response.HasErrors)
                {
                    playerData.getPlayerData();
                    Debug.Log("6 deductCoins Done");
                }
                else
                {
                    Debug.Log("6 deductCoins faild");
                }

            });
    }

    /// <summary>
    /// This is the button entry point, and the string must be "ID-price": for example, "3-50" means
    /// background 3 at 50 coins.
    /// </summary>
    public  void payBGIDUI(string IDAndCoins) {
        StartCoroutine(actualPaymentBGIDUI(IDAndCoins));
    }
    IEnumerator actualPaymentBGIDUI(string IDAndCoins)
    {
        // With true, activeWaitingPanle has no yield on its path, so it finishes inside
        // StartCoroutine and the panel is visible before the reload begins.
        StartCoroutine(activeWaitingPanle(true));
        // Waits for fresh player details, so the ownership check below reads current data.
        yield return StartCoroutine(playerData.GetPlayerDetailsB());

        string[] detelse;
        // Splitting "3-50" gives {"3", "50"}. A string without "-" leaves detelse[1] out of range,
        // and int.Parse throws on anything that is not digits.
        detelse = IDAndCoins.Split(new string[] { "-" }, System.StringSplitOptions.None);

        int playerCouns = playerData.playerDataA.currency1;
        int ID = int.Parse(detelse[0]);
        int coins = int.Parse(detelse[1]);


        // If the ID is already owned, no coins are charged: the panel is hidden and the item is
        // simply made current.
        for (int a = 0; a < playerData.playerDataB.scriptData.player_Data.playerBGID.Count; a++)
        {
            if (playerData.playerDataB.scriptData.player_Data.playerBGID[a] == ID)
            {
                StartCoroutine(activeWaitingPanle(false));
                setBGID(ID);
                yield break;

            }
        }


        // For example, 40 coins against a price of 50 shows the note for 2 seconds and charges
        // nothing.
        if (playerCouns < coins)
        {
            StartCoroutine(activeWaitingPanle(false));
            StartCoroutine(activeNotePanle(2,"لا توجد عملات"));
            print("No BG");
        }
        else
        {
            // Both events are sent back to back without waiting for either response, so their
            // completion order depends on the server.
            deductCoins(coins);
            payBGID(ID);
        }
    }

    /// <summary>
    /// Redraws each owned background's button from playerDataB. GetComponentsInChildren also
    /// returns the button's own components, so images[0] is the button's own Image and images[1] is
    /// the first Image below it.
    /// </summary>
    void setCurrentBGs()
    {
        for (int a = 0; a < playerData.playerDataB.scriptData.player_Data.playerBGID.Count; a++)
        {
            Text[] texts = bGButtons[playerData.playerDataB.scriptData.player_Data.playerBGID[a]].transform.GetComponentsInChildren<Text>();
        Image[] images = bGButtons[playerData.playerDataB.scriptData.player_Data.playerBGID[a]].transform.GetComponentsInChildren<Image>();
        // texts[0] is hidden for every owned item, while texts[1] or texts[2] is shown depending
        // on whether the item equals playerCBGID.
        texts[0].enabled = false;
            // The current item and the other owned items get different tints on the button's own
            // Image.
            if (playerData.playerDataB.scriptData.player_Data.playerCBGID == playerData.playerDataB.scriptData.player_Data.playerBGID[a])
            {
                bGButtons[playerData.playerDataB.scriptData.player_Data.playerBGID[a]].GetComponent<Image>().color = new Color(0, 250, 0);
                texts[1].enabled = false;
                texts[2].enabled = true;
                images[1].enabled = false;

            }
            else
            {
                bGButtons[playerData.playerDataB.scriptData.player_Data.playerBGID[a]].GetComponent<Image>().color = new Color(250, 250, 0);
                texts[1].enabled = true;
                texts[2].enabled = false;
                images[1].enabled = false;
            }
        }

    }

    public void payCardIDUI(string IDAndCoins)
    {
        StartCoroutine(actualPaymentCardIDUI(IDAndCoins));
    }
    /// <summary>
    /// The card version of actualPaymentBGIDUI, with the same parsing, an ownership check against
    /// playerCardID and the same coin check.
    /// </summary>
    IEnumerator actualPaymentCardIDUI(string IDAndCoins)
    {
        StartCoroutine(activeWaitingPanle(true));
        yield return StartCoroutine(playerData.GetPlayerDetailsB());

        string[] detelse;
        detelse = IDAndCoins.Split(new string[] { "-" }, System.StringSplitOptions.None);

        int playerCouns = playerData.playerDataA.currency1;
        int ID = int.Parse(detelse[0]);
        int coins = int.Parse(detelse[1]);



        print("dd");
        for (int a = 0; a < playerData.playerDataB.scriptData.player_Data.playerCardID.Count; a++)
        {
            print("Out");
            if (playerData.playerDataB.scriptData.player_Data.playerCardID[a] == ID)
            {
                print("In");
                StartCoroutine(activeWaitingPanle(false));
                setCardID(ID);
                yield break;
            }
        }


        if (playerCouns < coins)
        {
            StartCoroutine(activeWaitingPanle(false));
            StartCoroutine(activeNotePanle(2,"لا توجد عملات"));
            print("No BG");
        }
        else
        {
            deductCoins(coins);
            payCardID(ID);
            print("Pay");
        }
    }

    /// <summary>
    /// The card version of setCurrentBGs, comparing against playerCCardID.
    /// </summary>
    void setCurrentCards()
    {
        for (int a = 0; a < playerData.playerDataB.scriptData.player_Data.playerCardID.Count; a++)
        {
            Text[] texts = CButtons[playerData.playerDataB.scriptData.player_Data.playerCardID[a]].transform.GetComponentsInChildren<Text>();
            Image[] images = CButtons[playerData.playerDataB.scriptData.player_Data.playerCardID[a]].transform.GetComponentsInChildren<Image>();
            

            texts[0].enabled = false;
            if (playerData.playerDataB.scriptData.player_Data.playerCCardID == playerData.playerDataB.scriptData.player_Data.playerCardID[a])
            {
                CButtons[playerData.playerDataB.scriptData.player_Data.playerCardID[a]].GetComponent<Image>().color = new Color(0, 250, 0);
                texts[1].enabled = false;
                texts[2].enabled = true;
                images[1].enabled = false;

            }
            else
            {
                CButtons[playerData.playerDataB.scriptData.player_Data.playerCardID[a]].GetComponent<Image>().color = new Color(250, 250, 0);
                texts[1].enabled = true;
                texts[2].enabled = false;
                images[1].enabled = false;
            }

        }

    }

    public void paySoundIDUI(string IDAndCoins)
    {
        StartCoroutine(actualPaymentSoundIDUI(IDAndCoins));
    }
    /// <summary>
    /// The sound version of the same purchase flow, checking ownership against playerSoundID.
    /// </summary>
    IEnumerator actualPaymentSoundIDUI(string IDAndCoins)
    {
        StartCoroutine(activeWaitingPanle(true));
        yield return StartCoroutine(playerData.GetPlayerDetailsB());

        string[] detelse;
        detelse = IDAndCoins.Split(new string[] { "-" }, System.StringSplitOptions.None);

        int playerCouns = playerData.playerDataA.currency1;
        int ID = int.Parse(detelse[0]);
        int coins = int.Parse(detelse[1]);



        print("dd");
        for (int a = 0; a < playerData.playerDataB.scriptData.player_Data.playerSoundID.Count; a++)
        {
            print("Out");
            if (playerData.playerDataB.scriptData.player_Data.playerSoundID[a] == ID)
            {
                print("In");
                StartCoroutine(activeWaitingPanle(false));
                setSoundID(ID);
                yield break;
            }
        }


        if (playerCouns < coins)
        {
            StartCoroutine(activeWaitingPanle(false));
            StartCoroutine(activeNotePanle(2,"لا توجد عملات"));
            print("No BG");
        }
        else
        {
            deductCoins(coins);
            paySoundID(ID);
            print("Pay");

        }
    }

    /// <summary>
    /// The sound version of setCurrentBGs, comparing against playerCSoundID.
    /// </summary>
    void setCurrentSound()
    {
        for (int a = 0; a < playerData.playerDataB.scriptData.player_Data.playerSoundID.Count; a++)
        {
            Text[] texts = SButtons[playerData.playerDataB.scriptData.player_Data.playerSoundID[a]].transform.GetComponentsInChildren<Text>();
            Image[] images = SButtons[playerData.playerDataB.scriptData.player_Data.playerSoundID[a]].transform.GetComponentsInChildren<Image>();
            texts[0].enabled = false;
            if (playerData.playerDataB.scriptData.player_Data.playerCSoundID == playerData.playerDataB.scriptData.player_Data.playerSoundID[a])
            {

                SButtons[playerData.playerDataB.scriptData.player_Data.playerSoundID[a]].GetComponent<Image>().color = new Color(0, 250, 0);
                texts[1].enabled = false;
                texts[2].enabled = true;
                images[1].enabled = false;

            }
            else
            {
                SButtons[playerData.playerDataB.scriptData.player_Data.playerSoundID[a]].GetComponent<Image>().color = new Color(250, 250, 0);
                texts[1].enabled = true;
                texts[2].enabled = false;
                images[1].enabled = false;
            }

        }

    }


    /// <summary>
    /// Showing the panel happens at once, while hiding it first waits 0.5 seconds.
    /// </summary>
    IEnumerator activeWaitingPanle(bool action) {

        if (!action)
        {
            yield return new WaitForSeconds(.5f);
        }
      
        watingPanle.SetActive(action);
    }

    /// <summary>
    /// Writes the message, shows the panel for waitTime seconds, then hides it and clears the text.
    /// All callers share this one panel and its text.
    /// </summary>
    IEnumerator activeNotePanle(float waitTime,string note) {
        notePanle.GetComponentInChildren<Text>().text = note;
        notePanle.SetActive(true);
        yield return new WaitForSeconds(waitTime);
        notePanle.SetActive(false);
        notePanle.GetComponentInChildren<Text>().text = string.Empty;
    }

    /// <summary>
    /// A public entry point that refreshes the store display, for example from a button.
    /// </summary>
    public void updateStoreDataOutButton()
    {
        StartCoroutine(updateStoreData());
    }
    /// <summary>
    /// The order matters: the three redraws read playerDataB, so they run only after
    /// GetPlayerDetailsB finishes, and the waiting panel is hidden last.
    /// </summary>
    IEnumerator updateStoreData()
    {
        yield return StartCoroutine(playerData.GetPlayerDetailsB());

        setCurrentBGs();
        setCurrentCards();
        setCurrentSound();
        StartCoroutine(activeWaitingPanle(false));
    }

}
