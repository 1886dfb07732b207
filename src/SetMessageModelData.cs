/*
 * Holds a chat row's text and image references, which ChatManager fills for each message.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetMessageModelData : MonoBehaviour
{
    public Text senderName;
    public Text senderLevel;
    public Text senderMessage;
    public Text senderTime;
    public Image senderImage;
}
