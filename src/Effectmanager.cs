/*
 * Activates each listed animator's object and enables the animator in turn at scene start, after a
 * one-second delay in any scene not named "Game".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class Effectmanager : MonoBehaviour
{
    [SerializeField] private Animator[] animators;
    // Start is called before the first frame update
    IEnumerator Start()
    {
        Scene currentScene = SceneManager.GetActiveScene();
        if (currentScene.name != "Game") {
            yield return new WaitForSeconds(1f);
        }
        foreach (Animator item in animators)
        {
            item.gameObject.SetActive(true);
            item.enabled = true;
            // This is the integer overload of Random.Range, which yields 0 or 1, so each pause is
            // a whole 0 or 1 second.
            float ran = Random.Range(0, 2);
            yield return new WaitForSeconds(ran);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
