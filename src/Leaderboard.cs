/*
 * Loads leaderboard pages from GameSparks and draws them as rows. getLeaderbordData requests the
 * top ten entries for a short code and sends the result to the weekly, monthly or gift parent.
 * SetLeaderBoardInUI then removes that parent's old rows and instantiates one row per entry,
 * filling rank, name, points and an avatar loaded by a coroutine.
 */
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using GameSparks.Core;
using System.Collections;
using UnityEngine;

public class Leaderboard : MonoBehaviour
{

    [SerializeField] private _PlayerData playerData;

    [SerializeField] private GameObject modelPF;
    [SerializeField] private Transform wiklyPointsParent;
    [SerializeField] private Transform monthlyPointsParent;
    [SerializeField] private Transform moreGiftParent;

    void Start()
    {
        playerData = _PlayerData.instance;
    }
    public void getLeaderbordData(string shortCode)
    {
        new LeaderboardDataRequest()
            .SetEntryCount(10)
            .SetLeaderboardShortCode(shortCode)
            .Send((response) =>
            {
                print("Get LB Done");
                var data = response.Data;
                // A short code other than LWP, LMP or LMG still gets a response but draws nothing.
                if (shortCode == "LWP")
                {
                    SetLeaderBoardInUI(wiklyPointsParent, data);
                }
                else if (shortCode == "LMP")
                {
                    SetLeaderBoardInUI(monthlyPointsParent, data);
                }
                else if (shortCode == "LMG")
                {
                    SetLeaderBoardInUI(moreGiftParent, data);
                }
            });
    }


    private void SetLeaderBoardInUI(Transform playersParent, GSEnumerable<LeaderboardDataResponse._LeaderboardData> data)
    {

       

        // GetComponentsInChildren puts the parent itself at index 0, so skipping index 0 keeps the
        // parent and destroys every listed descendant.
        Transform[] playersParentChilds = GetChildrenOfObject(playersParent);

        if (playersParentChilds.Length != 0)
        {
            for (int i = 0; i < playersParentChilds.Length; i++)
            {
                if (i != 0)
                {
                    // Destroy takes effect at the end of the frame, so the old rows still exist
                    // while the new ones are added after them.
                    Destroy(playersParentChilds[i].gameObject);
                }
            }
            print("Done");
        }
        else
        {
            print("Null");
        }
        foreach (var item in data)
        {
            GameObject newPlayer = Instantiate(modelPF, playersParent);
            SetAchievmentModelData entryData = newPlayer.GetComponent<SetAchievmentModelData>();
            entryData.rink.text = item.Rank.ToString();
            entryData.name.text = item.UserName.ToString();

            // Points come from the entry's Point JSON field, so each entry must have it.
            entryData.point.text = item.JSONData["Point"].ToString();
            StartCoroutine(GetPicture(item.ExternalIds.GetString("FB"), entryData.image));
            
        }





    }

    public Transform[] GetChildrenOfObject(Transform playersParent)
    {

        // Only active objects are returned, and objects at any depth are included, not just direct
        // children.
        return playersParent.GetComponentsInChildren<Transform>();
    }

    private IEnumerator GetPicture(string imageId, UnityEngine.UI.Image image)
    {
        if (imageId != null)
        {
            WWW www = new WWW("http://graph.facebook.com/" + imageId + "/picture?width=210&height=210");
            yield return www;
            Texture2D tempPic = new Texture2D(200, 200);
            www.LoadImageIntoTexture(tempPic);
            www.Dispose();
            try
            {
                image.sprite = Sprite.Create(tempPic, new Rect(0, 0, tempPic.width, tempPic.height), new Vector2(0, 0));
            }
            catch (System.Exception)
            {
                GetPicture(imageId, image);
            }

        }
    }
}
