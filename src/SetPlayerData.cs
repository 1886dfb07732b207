/*
 * Fills the main menu's two panels from a _PlayerData component that Start finds by the "Player
 * data" tag. setMenuDataA writes the avatar, currency and display name into both the A and B copy
 * of each widget, and setMenuDataB writes level, experience, wins, losses, plays and stars from
 * the nested script data; both need Start to have run first. Avatars are downloaded by GetPicture,
 * whose URL depends on the stored login type.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SetPlayerData : MonoBehaviour
{
    [SerializeField]
    private _PlayerData playerData;

    //panel A
    [Header("Instance")]
    [Space(30f)]
    [SerializeField]
    private Image playerImageA;
    [SerializeField]
    private Image playerImageB;

    [Space(5f)]
    [SerializeField]
    private Text playerCurrency1A;
    [SerializeField]
    private Text playerCurrency1B;

    [Space(5f)]
    [SerializeField]
    private Text playerStarA;
    [SerializeField]
    private Text playerStarB;

    [Space(5f)]
    [SerializeField]
    private Text playerNameA;
    [SerializeField]
    private Text playerNameB;

    //panel B
    [Space(5f)]
    [SerializeField]
    private Text playerLevel;
    [SerializeField]
    private Text playerWin;
    [SerializeField]
    private Text playerLoss;
    [SerializeField]
    private Text playerPlay;

    [SerializeField]
    private Text playerExperians;

    [SerializeField]
    private Text playerRanking;

    private string playerImageURL;


    private void Start()
    {
        playerData = GameObject.FindGameObjectWithTag("Player data").GetComponent<_PlayerData>();
    }

    public void setMenuDataA()
    {
        // The same ID is downloaded twice, once for each panel's image.
        StartCoroutine(GetPicture(playerData.playerDataA.externalIds.FB, playerImageA));
        StartCoroutine(GetPicture(playerData.playerDataA.externalIds.FB, playerImageB));

        playerCurrency1A.text = playerData.playerDataA.currency1.ToString();
        playerCurrency1B.text = playerData.playerDataA.currency1.ToString();

        playerNameA.text = playerData.playerDataA.displayName.ToString();
        playerNameB.text = playerData.playerDataA.displayName.ToString();

    }
    public void setMenuDataB()
    {
        playerExperians.text = playerData.playerDataB.scriptData.player_Data.playerEP.ToString();
        playerLevel.text = playerData.playerDataB.scriptData.player_Data.playerLevel.ToString();
        playerLoss.text = playerData.playerDataB.scriptData.player_Data.playerLoss.ToString();
        playerPlay.text = playerData.playerDataB.scriptData.player_Data.playerPlay.ToString();
        playerWin.text = playerData.playerDataB.scriptData.player_Data.playerWin.ToString();


        playerStarA.text = playerData.playerDataB.scriptData.player_Data.playerStars.ToString();
        playerStarB.text = playerData.playerDataB.scriptData.player_Data.playerStars.ToString();
    }


    /// <summary>
    /// Null or empty IDs load nothing. Only the FaceBook login type builds a URL; the google and
    /// twitter branches leave playerImageURL as it was, so the request uses the last URL built.
    /// </summary>
    public IEnumerator GetPicture(string imageId, Image playerImage)
    {

        if (!string.IsNullOrEmpty(imageId))
        {
            // get facebook image
            if (playerData.loginType == LoginType.FaceBook)
            {
                playerImageURL = "http://graph.facebook.com/" + imageId + "/picture?width=210&height=210";
            }
            else if (playerData.loginType == LoginType.google) { }
            else if (playerData.loginType == LoginType.twitter) { }


            WWW www = new WWW(playerImageURL);
            yield return www;

            // The texture is filled before the error check, but the sprite is replaced only when
            // the download succeeded.
            Texture2D tempPic = new Texture2D(200, 200);
            www.LoadImageIntoTexture(tempPic);

            if (www.error == null)
                playerImage.sprite = Sprite.Create(tempPic, new Rect(0, 0, tempPic.width, tempPic.height), new Vector2(0, 0));
            www.Dispose();


        }
    }
}
