/*
 * Holds inspector references to the action and hokm button transforms and reSetNu.
 */
using System.Collections.Generic;
using UnityEngine;

public class ActionsContenar : MonoBehaviour
{
    public List<Transform> actionButtons;
    public List<Transform> HokmsButtons;
    public Transform reSetNu;
}
