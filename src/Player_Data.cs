/*
 * Serializable player stats plus lists of owned ids and single current ids, filled by JsonUtility
 * through ScriptDataB.player_Data.
 */
using System.Collections.Generic;

[System.Serializable]
public class Player_Data
{
    public int playerEP;
    public int playerLevel;
    public int playerStars;
    public int playerPlay;
    public int playerWin;
    public int playerLoss;
    public List<int> playerBGID;
    public List<int> playerCardID;
    public List<int> playerSoundID;
    public int playerCBGID;
    public int playerCCardID;
    public int playerCSoundID;
}
