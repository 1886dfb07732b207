/*
 * Defines a component with an empty Start that performs no work.
 */
using UnityEngine;

public class ChatAPIManager : MonoBehaviour
{
    private void Start()
    {
        
    }
}
