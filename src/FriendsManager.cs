/*
 * Fills a friends list from GameSparks. GetPlayerFriends requests the game friends, instantiates
 * one template per friend under the parent, and sets the name, an online indicator colour and an
 * avatar. Each avatar download runs as its own coroutine, so pictures arrive after the rows exist
 * and in any order.
 */
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using GameSparks.Core;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FriendsManager : MonoBehaviour
{

    [SerializeField] private Transform friendsTemblitParent;

    [SerializeField] private GameObject friendsTemblit;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void GetPlayerFriends()
    {

        new ListGameFriendsRequest().Send((response) => {

            GSEnumerable<ListGameFriendsResponse._Player> friends = response.Friends;
            foreach (var item in friends)
            {
                GameObject newFriend = Instantiate(friendsTemblit, friendsTemblitParent);
                // The template must carry SetAchievmentModelData, whose name, image and online
                // fields are filled here.
                SetAchievmentModelData setdata = newFriend.GetComponent<SetAchievmentModelData>();
                setdata.name.text = item.DisplayName;
                StartCoroutine(GetPicture(item.ExternalIds.GetString("FB"), setdata.image));

                // Online is read through .Value, so every friend entry needs it set; green marks
                // online, red offline.
                if (item.Online.Value)
                {
                    setdata.online.color = Color.green;
                }
                else
                {
                    setdata.online.color = Color.red;
                }
            }

        });
    }

    private IEnumerator GetPicture(string imageId, UnityEngine.UI.Image image)
    {
        // A null id skips the download and leaves the row's image as the template had it.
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
