/// <summary>
/// JsonUtility target for the account details reply; field names match its keys.
/// </summary>
[System.Serializable]
public class PlayerDataA
{
    public string userId;
    public string displayName;
    public int currency1;
    public ExternalIds externalIds;
    public Location location;
}
