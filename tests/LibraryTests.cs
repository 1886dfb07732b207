/*
 * Calls LibraryExample's methods inside a Player for the Example scene and checks what they did by
 * matching the lines they leave in Engine.Log.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LibraryTests
{
    static void AssertLogged(string pattern)
    {
        // Passes when any one log line matches the pattern; Engine.Log is locked during the
        // search.
        lock (Engine.Log) Assert.Contains(Engine.Log, line => Regex.IsMatch(line, pattern));
    }

    [Fact]
    public void CustomEventsAreAnsweredAndFeedTheLeaderboards()
    {
        using (new Player("Example"))
        {
            LibraryExample.Requests();
            AssertLogged("^loadPlayerData -> .*\"scriptData\":{\"player_Data\":{.*\"playerCardID\":\\[0,2\\]");
            // Rank 1 on both leaderboards; the part of the player name after example- may be any
            // word characters.
            AssertLogged("^  LWP #1 example-\\w+: 7$");
            AssertLogged("^  LMP #1 example-\\w+: 3$");
        }
    }

    [Fact]
    public void VectorsComeBackAsWrittenAndAVector3IsNoVector4()
    {
        using (new Player("Example"))
        {
            LibraryExample.Vectors();
            AssertLogged("^RTData Vector2 \\(1.00, 2.00\\), Vector3 \\(3.00, 4.00, 5.00\\), Vector4 \\(6.00, 7.00, 8.00, 9.00\\); the Vector3 read as a Vector4: null$");
        }
    }

    [Fact]
    public void AIManagerSeatFollowsTheLedSuit()
    {
        using (new Player("Example"))
        {
            // The seed fixes the deal, so the same led card and reply come up on every run.
            UnityEngine.Random.InitState(7);
            AIManager seat = LibraryExample.Seat();
            List<FloorContanueCard> floor = OfflineGameManager.inastance.floorContanueCardData;
            string led = floor[0].cardID.Split('-')[1];
            Assert.Equal(1, floor[1].playerID);
            Assert.Equal(9, seat.myCards.Count);
            // Seat 1 answered the lead from its ten cards: either it played the led suit or it
            // holds none of it.
            Assert.True(floor[1].cardID.EndsWith("-" + led) || seat.myCards.All(c => !c.cardID.EndsWith("-" + led)));
            Assert.Contains(OfflineGameManager.inastance.Hokm, new[] { "Shreua", "Has", "Speet", "Demon" });
            AssertLogged("^Player 0 leads " + floor[0].cardID + "; AIManager seat 1 plays " + floor[1].cardID + "$");
        }
    }
}
