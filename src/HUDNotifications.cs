/*
 * Activates this object, then calls disActive on its DisableTheGameobjectAfterASpecificTime
 * component, which must be present.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUDNotifications : MonoBehaviour
{
    public Text NotifiactionText;

    public void active()
    {
        gameObject.SetActive(true);
        GetComponent<DisableTheGameobjectAfterASpecificTime>().disActive();
    }
}
