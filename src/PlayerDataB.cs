/// <summary>
/// JsonUtility target for the loadPlayerData reply, holding its scriptData object.
/// </summary>
[System.Serializable]
public class PlayerDataB
{
    public ScriptDataB scriptData;
}
