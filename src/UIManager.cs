/*
 * Handles achievement buttons and their panels like tabs. At start in the "Menu" scene, and only
 * when both arrays are non-empty, the first button is tinted and the first panel shown.
 */
using GameSparks.Api.Requests;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour
{
    [SerializeField]
    GameObject waitToGetPapel;
    #region Varable for Main Scene
    [Space(10)]
    [SerializeField] [Header("For Main Scene")]
    Color imageColor;
    [SerializeField]
    Image[] achievmentButtonsImage;
    [SerializeField]
    Transform[] achievmentPlane;
    [SerializeField]
    Scene acitveScene;
    #endregion
    void Start()
    {
        if (SceneManager.GetActiveScene().name == "Menu")
        {
            if (achievmentButtonsImage.Length != 0 && achievmentPlane.Length != 0)
            {
                changeButtonsColor(achievmentButtonsImage[0]);
                changeButtonsPanle(achievmentPlane[0]);
            }

        }
    }

    /// <summary>
    /// Resets every listed button image to white, then tints the given one with imageColor; img
    /// does not have to be in the array.
    /// </summary>
    public void changeButtonsColor(Image img)
    {
        foreach (Image image in achievmentButtonsImage)
        {
            image.color = Color.white;
        }
        img.color = imageColor;
    }

    /// <summary>
    /// Deactivates every listed panel before activating the chosen one, so among the listed panels
    /// only the chosen one, if it is listed, stays active.
    /// </summary>
    public void changeButtonsPanle(Transform plane)
    {
        foreach (Transform item in achievmentPlane)
        {
            item.gameObject.SetActive(false);
        }
        plane.gameObject.SetActive(true);
    }

}
