/*
 * Serializable record of a country, a city and a latitude/longitude pair kept as doubles.
 */
using UnityEngine;

[System.Serializable]
public class Location
{
    public string country;
    public double latitide;
    public string city;
    public double longditute;
}
