/// <summary>
/// Wrapper that JsonUtility fills from scriptData, holding the player_Data object.
/// </summary>
[System.Serializable]
public class ScriptDataB
{
    public Player_Data player_Data;
}
