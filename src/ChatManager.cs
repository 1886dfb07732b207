/*
 * Runs a team chat over GameSparks. On start it clears the pending text, fetches the player's
 * Facebook id and installs listeners for team chat and script messages. Outgoing text is stored
 * through SetMessageData and sent by sendMessageTo as the Facebook id, a hyphen, then the text.
 * Incoming team messages are split at the first hyphen back into that id and the text, and each
 * becomes a row built from a template whose avatar is fetched by a coroutine. If fBId has not
 * loaded, it adds nothing to the message, so "hi" goes out as "-hi" and arrives with an empty id
 * and no picture.
 */
using GameSparks.Api.Messages;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ChatManager : MonoBehaviour
{

    [SerializeField] private GameObject messageTemplet;
    [SerializeField] private Transform messageParennt;
    [SerializeField] private InputField textMessage;
    [SerializeField] private GameObject notification;
    /// <summary>
    /// Text waiting to be sent; an empty string means there is nothing to send.
    /// </summary>
    string message;

    public string fBId;

    void Start()
    {
        message = string.Empty;
        getPlayer();
        Massage();
        resiveMessage();
    }


    void getPlayer()
    {
        new AccountDetailsRequest().Send((response) =>
        {
            if (!response.HasErrors)
            {
                // Kept for sendMessageTo, which puts this id in front of every outgoing message.
                fBId = response.ExternalIds.BaseData["FB"].ToString();
                print("fBId" + fBId);
            }
            else
            {
                Debug.Log("Error Loading Player DataA...");
                // On error the same request is sent again from inside the callback, with no delay
                // and no count.
                getPlayer();
            }

        });

    }

    public void createNawMessage(string senderName, string senderLevel, string senderMessage, string senderImageID)
    {

        // The notification shows only when the sender's name differs from the name saved locally
        // under myName, so the player's own messages hide it.
        if (senderName != PlayerPrefs.GetString("myName"))
        {
            notification.SetActive(true);
        }
        else
        {
            notification.SetActive(false);
        }

        GameObject newMessage = Instantiate(messageTemplet, messageParennt);
        SetMessageModelData messageData = newMessage.GetComponent<SetMessageModelData>();
        messageData.senderName.text = senderName;
        messageData.senderMessage.text = senderMessage;
        // This is the local time when the message arrives, not when it was sent; minutes are not
        // zero-padded, so 9:05 shows as "9 : 5".
        messageData.senderTime.text = System.DateTime.Now.Hour.ToString() + " : " + System.DateTime.Now.Minute.ToString();
        StartCoroutine(GetPicture(senderImageID, messageData.senderImage));
    }

    public IEnumerator GetPicture(string imageId, UnityEngine.UI.Image playerImage)
    {


        // An empty id, as from a message with no hyphen, skips the download and leaves the
        // template's image in place.
        if (!string.IsNullOrEmpty(imageId))
        {

            WWW www = new WWW("http://graph.facebook.com/" + System.Uri.EscapeDataString(imageId) + "/picture?width=210&height=210");
            yield return www;
            // LoadImageIntoTexture resizes the texture to match the downloaded image, so the
            // sprite rect uses the texture's final size rather than 200.
            Texture2D tempPic = new Texture2D(200, 200);
            www.LoadImageIntoTexture(tempPic);
            www.Dispose();
            playerImage.sprite = Sprite.Create(tempPic, new Rect(0, 0, tempPic.width, tempPic.height), new Vector2(0, 0));


        }
    }

    public void SetMessageData(string message)
    {
        this.message = message;
    }

    public void sendMessageTo()
    {
        // Nothing is sent while no text is pending.
        if (message == string.Empty)
        {
            return;
        }
        // The wire format is id-text; for example id 42 and text hi go out as 42-hi, and the
        // listener in Massage parses this format.
        new SendTeamChatMessageRequest()
            .SetMessage(fBId + "-" + message)
            .SetTeamId("123")
            .SetTeamType("Chat")
            .Send((response) => {
                if (response.HasErrors)
                    return;

                // Cleared only after a successful send, so text from a failed send stays pending
                // for another try.
                textMessage.text = string.Empty;
                message = string.Empty;
            });

    }

    void resiveMessage()
    {
        // Script messages are only logged; their content is ignored.
        ScriptMessage.Listener = (message) =>
        {
            print("Resive ScriptMessage");


        };


    }

    public void Massage()
    {

        TeamChatMessage.Listener = (message) =>
        {

            string messageText = message.Message;
            var fromPlayer = message.FromId;
            var senderName = message.Who;

            if (messageText == null)
            {
                return;
            }

            // Splitting into at most two parts keeps later hyphens inside the text: 42-a-b gives
            // id 42 and text a-b.
            var moveRead = messageText.Split(new[] { '-' }, 2);
            if (moveRead.Length < 2)
            {
                // Without a hyphen the whole text is shown and no picture is loaded.
                createNawMessage(senderName, "king", messageText, string.Empty);
            }
            else
            {
                createNawMessage(senderName, "king", moveRead[1], moveRead[0]);
            }

            print("Message:" + messageText);

        };
    }

}
