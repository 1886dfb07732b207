/*
 * Hides the assigned paper object AfterTime seconds after this component starts; it is
 * deactivated, not destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DestroyGOAfterTime : MonoBehaviour
{
    public GameObject paper;
    [SerializeField] private float AfterTime;
    void Start()
    {
       
        StartCoroutine(timer());
    }
   
    void Update()
    {
        
    }

    IEnumerator timer()
    {
        yield return new WaitForSeconds(AfterTime);
        paper.SetActive(false);
    }
}
