/*
 * Tweens a target between two anchor transforms over half a second: true moves it to positon2 and
 * shrinks it to 0.7, false returns it to positon1 at full scale.
 */
using UnityEngine;
using DG.Tweening;
public class FlowPosition : MonoBehaviour
{

    [SerializeField] private Transform target;
    [SerializeField] private Transform positon1;
    [SerializeField] private Transform positon2;

    [SerializeField] private bool upDown;

    private void Start()
    {
        upDown = false;
    }

    private void Update()
    {
       
    }

    private void LateUpdate()
    {
    }

    public void changPanelPosition(bool upDown)
    {
        // The move and the scale run at the same time with equal 0.5 second durations, so they
        // finish together.
        if (upDown)
        {
            target.DOMove(positon2.position, 0.5f);
            target.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.5f);
        }
        else
        {
            target.DOMove(positon1.position, 0.5f);
            target.DOScale(new Vector3(1f, 1f, 1f), 0.5f);
        }

    }
}
