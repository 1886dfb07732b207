/*
 * Coroutine that shows the panel with the message for time seconds, then hides it; it only runs
 * when started with StartCoroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class NotificationPanelManager : MonoBehaviour
{
    [SerializeField] private GameObject notificationPanel;
    [SerializeField] private Text notificationText;

    public IEnumerator pushNotification(string message, float time)
    {
        notificationText.text = message;
        notificationPanel.SetActive(true);
        yield return new WaitForSeconds(time);
        notificationPanel.SetActive(false);
    }
}
