/*
 * Finds the object tagged "StroeIcon" and hides it at start, then shows it again through exitPanle
 * whenever the serialized button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GenerateExit : MonoBehaviour
{
    [SerializeField] private Button button;
    public GameObject StroeIcon;
    private void Start() {
         StroeIcon=GameObject.FindGameObjectWithTag("StroeIcon");
         StroeIcon.SetActive(false);
        button.onClick.AddListener(() => { exitPanle(); });
    }
    private void Update() { 
    }

    public  void exitPanle() {
        StroeIcon.SetActive(true);
    }
}
