/*
 * After 2.5 seconds, raises the login canvas's sorting order to 3 so it draws above canvases with
 * a lower order.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class LogoManager : MonoBehaviour
{
    [SerializeField] private Canvas loginCanvas;
    
    private IEnumerator Start()
    {
        yield return new WaitForSeconds(2.5f);
        loginCanvas.sortingOrder = 3;
    }

}
