/*
 * Hides its own GameObject once specificTime seconds have passed after disActive is called, using
 * a coroutine for the delay.
 */
using System.Collections;
using UnityEngine;

public class DisableTheGameobjectAfterASpecificTime : MonoBehaviour
{

    [SerializeField] private float specificTime;

    public void disActive()
    {
        StartCoroutine(iDisActive());
    }

    private IEnumerator iDisActive()
    {
        yield return new WaitForSeconds(specificTime);
       
        gameObject.SetActive(false);

    }

}
