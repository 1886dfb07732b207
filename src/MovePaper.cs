/*
 * Animates a paper image from one transform's local pose to another's. After waitAfter seconds it
 * copies the start scale and position, shows the image, and tweens scale, position and rotation
 * over moveSpeed seconds. It destroys itself destroAfter seconds after the tweens start, so
 * destroAfter should be at least moveSpeed for the move to complete.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class MovePaper : MonoBehaviour
{

    [SerializeField] private float destroAfter;
    
    private void Start()
    {

    }

    public IEnumerator MovementPaper(Transform from, Transform to, float moveSpeed, float waitAfter)
    {
        yield return new WaitForSeconds(waitAfter);

        transform.localScale = from.localScale;
        transform.localPosition = from.localPosition;

        GetComponent<UnityEngine.UI.Image>().enabled = true;
       
        transform.DOScale(to.localScale, moveSpeed);
        transform.DOLocalMove(to.localPosition, moveSpeed);
        transform.DOLocalRotateQuaternion(to.rotation, moveSpeed); 

        yield return new WaitForSeconds(destroAfter);

        Destroy(gameObject);
    }


}
