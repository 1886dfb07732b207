using System.Collections.Generic;
using UnityEngine;

public class MultiPlayerHandelar : MonoBehaviour
{
    public static MultiPlayerHandelar instance;

    public delegate void D_LoadScene(string sceneName);
    public static event D_LoadScene e_LoadScene;

    public List<string> playersIDs;
    public List<int> playersLocalOutIDs;

    public void sendPlayerIDAndCardID(string cardID, int playerID) { }
    public void sendLeavePlayerFromChalenge() { }
    public void startTimer(int state) { }
    public void resetTimer() { }
    public void stopTimer() { }
    public void sendDistributionTheCardsToPlayers(string cardsJson) { }
    public void sendToEndRound() { }
    public void sendWin(int state) { }
}
