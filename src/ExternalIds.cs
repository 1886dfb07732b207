/*
 * Serializable container holding a single external identifier string in the field FB.
 */
using UnityEngine;

[System.Serializable]
public class ExternalIds
{
    public string FB;
}
