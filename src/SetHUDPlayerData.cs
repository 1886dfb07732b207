/*
 * Sets up the in-game HUD: it finds the room background, three player portraits, three hand
 * images, name labels and two audio sources by tag, then fills them with avatars, names, music and
 * a card design fetched from GameSparks. Start must run getHUD before anything else, because every
 * later step writes into the arrays and audio sources it fills. The local player always goes to
 * seat 0, while in online mode opponents are seated by index through OfflineGameManager. Failed
 * account, match and design requests retry immediately by reissuing themselves, with no limit.
 */
using System.Collections;
using System.Collections.Generic;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using GameSparks.Core;
using UnityEngine;
using UnityEngine.UI;

public class SetHUDPlayerData : MonoBehaviour
{

    private OfflineGameManager offlineGameManager;

    //game object 
    [SerializeField]
    private Image roomBackground;

    [SerializeField]
    private Image[] playersImage;
    [SerializeField]
    private Image[] handImage;
    [SerializeField]
    private Text[] playersName;

    [SerializeField]
    private AudioSource bSoundEffect;
    [SerializeField]
    private AudioSource backgroundMusic;


    //game resoures
    [Header("Resources data")]
    //background data
    [SerializeField]
    private Sprite[] backgroundSprites;
    [SerializeField]
    private AudioClip[] backgroundMusics;
    [SerializeField]
    private AudioClip[] SoundEffects;

    //cards data
    [SerializeField]
    private Sprite[] cardsSprite;
    public GameObject youCardsBGTemplet;
    public GameObject moveCardsBGTemplet;

    void Start()
    {

        // Needed by getMatchPlayerData to map opponent IDs to seats; taken from the same
        // GameObject.
        offlineGameManager = this.GetComponent<OfflineGameManager>();

        // Replacing the inspector arrays with size-3 arrays means every slot is filled only by
        // getHUD's tag lookups.
        playersImage = new Image[3];
        handImage = new Image[3];
        playersName = new Text[3];

        getHUD();
        // Volumes come from saved preferences, defaulting to 0.75 when nothing is stored; this
        // runs after getHUD so it applies to the looked-up sources.
        backgroundMusic.volume = PlayerPrefs.GetFloat("BackgroundMusicVolume", 0.75f);
        bSoundEffect.volume = PlayerPrefs.GetFloat("soundEffectVolume", 0.75f);

        getMyPlayerAvatar();
        // Only online games fetch opponent avatars and names; offline seats keep their scene
        // defaults.
        if (PlayerPrefs.GetString("Mode") == "Online")
        {
            StartCoroutine(getMatchPlayerData());
        }

        setDesigne();
    }

    /// <summary>
    /// Two specific call words are first rewritten to the clip names "10" and "2"; any other note
    /// is used as a clip name as it stands.
    /// </summary>
    public void playeSoundEffect(string note)
    {

        if (note == "كبوت")
        {
            note = "10";
        }
        else if (note == "باس")
        {
            note = "2";
        }

        // Linear search by asset name that plays the first match; a note matching no clip plays
        // nothing.
        for (int i = 0; i < SoundEffects.Length; i++)
        {
            if (SoundEffects[i].name == note)
            {
                bSoundEffect.clip = SoundEffects[i];
                bSoundEffect.Play();
                break;
            }
        }
    }

    /// <summary>
    /// The mute image is shown while the music is paused and hidden while it plays.
    /// </summary>
    public void mutiBackgroundMusic(GameObject muitImage)
    {
        if (backgroundMusic.isPlaying)
        {
            backgroundMusic.Pause();
            muitImage.SetActive(true);

        }
        else
        {
            backgroundMusic.Play();
            muitImage.SetActive(false);
        }
    }

    /// <summary>
    /// Every tag lookup must find an object, otherwise GetComponent is called on null and throws;
    /// tags are built per seat, e.g. i = 2 gives "player (2)Image" and "Hand Paper (2)".
    /// </summary>
    void getHUD()
    {
        //get roombackground
        roomBackground = GameObject.FindGameObjectWithTag("RBG").GetComponent<Image>();
        // Seat 0 has no name label, so playersName[0] stays null and is never written by the code
        // here.
        for (int i = 0; i < 3; i++)
        {
            //get playerImages
            playersImage[i] = GameObject.FindGameObjectWithTag("player (" + i + ")Image").GetComponent<Image>();
            //get handImages
            handImage[i] = GameObject.FindGameObjectWithTag("Hand Paper (" + i + ")").GetComponent<Image>();

            //get playernames if it is not player(0)
            if (i != 0)
                playersName[i] = GameObject.FindGameObjectWithTag("player (" + i + ")Name").GetComponent<Text>();


        }
        //get SoundEffect element
        bSoundEffect = GameObject.FindGameObjectWithTag("SE").GetComponent<AudioSource>();
        //get BackgroundMusic element
        backgroundMusic = GameObject.FindGameObjectWithTag("BM").GetComponent<AudioSource>();
    }

    /// <summary>
    /// Reads the local account's external ID under the key "FB" and, if it is non-empty, loads that
    /// picture into seat 0; any exception while reading it is treated as an empty ID, which skips
    /// loading.
    /// </summary>
    void getMyPlayerAvatar()
    {
        new AccountDetailsRequest().Send((response) =>
        {
            if (!response.HasErrors)
            {
                string ImageId;
                try
                {
                    ImageId = response.ExternalIds.GetString("FB");
                }
                catch (System.Exception)
                {

                    ImageId = string.Empty;
                }

                if (!string.IsNullOrEmpty(ImageId))
                    StartCoroutine(GetPicture(ImageId, playersImage[0]));
            }
            else
            {
                Debug.LogError("Error in AccountDetailsRequest");
                // On error the same request is sent again at once, repeating until it succeeds.
                getMyPlayerAvatar();
            }

            return;
        });
    }

    /// <summary>
    /// The coroutine only sends the request and yields one frame; the callback runs later, whenever
    /// the response arrives.
    /// </summary>
    IEnumerator getMatchPlayerData()
    {
        new MatchDetailsRequest()
        .SetMatchId(PlayerPrefs.GetString("matchId"))
        .Send((response) =>
            {
                if (!response.HasErrors)
                {
                    var opponents = response.Opponents;
                    MatchDetailsResponse._Player player = null;

                    // Declared once outside the loop, so an opponent whose Id has no match in
                    // playersIDs keeps the seat from the previous iteration, or 0 for the first.
                    int locaID = 0;

                    foreach (var item in opponents)
                    {
                        string ImageId = null;
                        string name = null;

                        player = item;
                        // The index of the opponent's Id in playersIDs is turned into a local seat
                        // by getLocation relative to PlayerGlobalID.
                        for (int i = 0; i < offlineGameManager.MultiPlayerHandelar.playersIDs.Count; i++)
                        {
                            if (player.Id == offlineGameManager.MultiPlayerHandelar.playersIDs[i])
                            {
                                locaID = offlineGameManager.getLocation(offlineGameManager.PlayerGlobalID, i);
                                break;
                            }
                        }
                        try
                        {
                            ImageId = player.ExternalIds.GetString("FB").ToString();
                        }
                        catch
                        {

                            ImageId = string.Empty;
                        }
                        // An empty ID, including one caused by an exception above, means no
                        // picture request for that seat.
                        if (ImageId != string.Empty)
                            StartCoroutine(GetPicture(ImageId, playersImage[locaID]));


                        // Only the first space-separated word is shown, e.g. "Sam Lee" becomes
                        // "Sam"; a null DisplayName makes ToString throw, which blanks the label.
                        try
                        {
                            name = player.DisplayName.ToString();
                            string[] names = name.Split(' ');
                            playersName[locaID].text = names[0];
                        }
                        catch
                        {

                            name = string.Empty;
                            playersName[locaID].text = name;
                        }


                    }
                }
                else
                {
                    // Starts a new coroutine that resends the request, repeating until it
                    // succeeds.
                    StartCoroutine(getMatchPlayerData());
                    Debug.LogError("Error in load other avatar image" + response.Errors);
                }
                return;
            });

        yield return null;
    }


    /// <summary>
    /// Downloads a 210x210 picture from the Facebook Graph picture URL for the ID and sets it as
    /// the Image sprite, with its pivot at the bottom-left corner. On error it waits 5 seconds and
    /// starts a fresh coroutine for the same ID, retrying without limit.
    /// </summary>
    IEnumerator GetPicture(string imageId, Image playerImage)
    {
        WWW www = new WWW("http://graph.facebook.com/" + imageId + "/picture?width=210&height=210");
        yield return www;

        if (www.error == null)
        {
            Texture2D tempPic = new Texture2D(200, 200);
            // LoadImageIntoTexture resizes the texture to the downloaded image, so the 200x200
            // size is only an initial value and the sprite rect uses the real dimensions.
            www.LoadImageIntoTexture(tempPic);
            www.Dispose();
            playerImage.sprite = Sprite.Create(tempPic, new Rect(0, 0, tempPic.width, tempPic.height), new Vector2(0, 0));
        }

        else
        {
            www.Dispose();
            yield return new WaitForSeconds(5);
            StartCoroutine(GetPicture(imageId, playerImage));
        }

        yield return null;
    }


    /// <summary>
    /// Sends the "loadPlayerData" event and reads background, card and sound IDs from player_Data
    /// in the script data. Each ID is parsed with Convert.ToInt32 and used directly as an array
    /// index, so stored values must lie within the matching sprite or clip array.
    /// </summary>
    void setDesigne()
    {

        new LogEventRequest()
        .SetEventKey("loadPlayerData")
        .Send((response) =>
        {
            if (!response.HasErrors)
            {
                print(response.JSONString);

                GSData data = response.ScriptData;

                string playerCBGID = data.GetObject("player_Data").BaseData["playerCBGID"].ToString();
                string playerCCardID = data.GetObject("player_Data").BaseData["playerCCardID"].ToString();
                string playerCSoundID = data.GetObject("player_Data").BaseData["playerCSoundID"].ToString();

                print("playerCBGID : " + playerCBGID);
                print("playerCCardID : " + playerCCardID);
                print("playerCSoundID : " + playerCSoundID);

                setBackgrounMusic(System.Convert.ToInt32(playerCSoundID));

                // When RN is "SR" the last background sprite is used, and online games use the
                // last card sprite instead of the player's own, e.g. with 5 card sprites index 4.
                if (PlayerPrefs.GetString("RN") == "SR")
                {
                    setBackgroundImage(backgroundSprites.Length - 1);

                    if (PlayerPrefs.GetString("Mode") == "Offline")
                        setPlayerCardBG(System.Convert.ToInt32(playerCCardID));

                    else
                        setPlayerCardBG(cardsSprite.Length - 1);
                }
                else
                {
                    //background
                    setBackgroundImage(System.Convert.ToInt32(playerCBGID));
                    //cards
                    setPlayerCardBG(System.Convert.ToInt32(playerCCardID));
                }
            }
            else
            {
                Debug.LogError("Error Loading Player DataB...");
                // Resends the event immediately on error, repeating until it succeeds.
                setDesigne();
            }
            return;
        });
    }

    void setBackgroundImage(int backgrounSpruteID)
    {
        roomBackground.sprite = backgroundSprites[backgrounSpruteID];
    }

    void setBackgrounMusic(int musicClipID)
    {
        backgroundMusic.clip = backgroundMusics[musicClipID];
        backgroundMusic.Play();
    }

    /// <summary>
    /// The two templates are never looked up in Start, so they must be assigned in the inspector;
    /// all three hand images get the same card sprite.
    /// </summary>
    void setPlayerCardBG(int cardID)
    {
        youCardsBGTemplet.GetComponent<Image>().sprite = cardsSprite[cardID];
        moveCardsBGTemplet.GetComponent<Image>().sprite = cardsSprite[cardID];


        foreach (Image item in handImage)
        {
            item.sprite = cardsSprite[cardID];
        }
    }

    IEnumerator spatialRoomSetting()
    {
        yield return null;
    }

    IEnumerator normalRoomSetting()
    {
        yield return null;
    }



}
