/*
 * Fans a hand of card children around its anchor using DOTween. restCards moves the hand
 * vertically by the angle times a distance that depends on the tag. It then rotates each child so
 * the cards spread evenly around the middle, and adds 180 degrees for the YOUCARD hand.
 */
using DG.Tweening;
using UnityEngine;

public class RestCards : MonoBehaviour
{

    public Vector2 anchorPos;
    float distance;

    private void Start()
    {
       // The starting anchor is saved once, so repeated calls move the hand relative to it instead
       // of adding up.
       anchorPos =GetComponent<RectTransform>().anchoredPosition;
    }
  
    public void restCards(float iangl)
    {
        // If neither tag matches, distance keeps its previous value, which is zero on the first
        // call.
        if (gameObject.tag == "YOUCARD")
        {
            distance = 0.75f*3;
        }
        else if(gameObject.tag == "MYCARD") {
            
            distance = 5.5f;
        }

        GetComponent<RectTransform>().DOAnchorPos(new Vector2(anchorPos.x, anchorPos.y + iangl *distance), 0.5f);
        

        // Index 0 is this object itself, so both loops skip it and touch only the cards.
        Transform[] child = GetComponentsInChildren<Transform>();
        int childCount = child.Length;
        for (int i = 1; i < childCount; i++)
        {
            child[i].DORotate(new Vector3(0, 0, 0), 0.5f);
        }

        // Example: iangl 10 with four cards (childCount 5) starts at -20 + 5 = -15, giving -15,
        // -5, 5 and 15 from the last child backward.
        float rotationlAngle = -(iangl * (childCount - 1) / 2);
        rotationlAngle +=iangl / 2;
        if (gameObject.tag == "YOUCARD")
        {
            rotationlAngle += 180f;
        }
        for (int i = childCount - 1; i > 0; i--)
        {
            child[i].DORotate(new Vector3(0, 0, rotationlAngle), 0.5f);
            rotationlAngle += iangl;
        }


    }

}
