using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using GameSparks.Api.Requests;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MenuPlayer;

/// <summary>
/// The online game for three, smiles and slams included. This process is the player "Me" at global seat 1
/// (it shows its own hand at seat 0, Ali's at seat 2 and Badr's at seat 1); Ali (global 0) and Badr
/// (global 2) are raw clients that the test plays over the wire as their game clients would.
/// </summary>
public class OnlineTests
{
    static OfflineGameManager Game { get { return OfflineGameManager.inastance; } }
    static RawClient ali, badr;
    static string matchId;

    /// <summary>Ali asks for a match first, then this player with the Menu's button, then Badr.</summary>
    static Player Online(string room)
    {
        Player p = Player.Registered("Me");
        ali = new RawClient("Ali");
        badr = new RawClient("Badr");
        ali.Request("MatchmakingRequest", ("matchShortCode", room));
        p.Do("click Online " + room);
        // Replies come in order: once this one is back, the server has queued this player.
        bool answered = false;
        new AccountDetailsRequest().Send(r => answered = true);
        Assert.True(p.WaitFor(() => answered));
        badr.Request("MatchmakingRequest", ("matchShortCode", room));
        Assert.True(p.WaitFor(() => Game != null && Game.ActiveTimer && ali.Messages.Any(m => m.ContainsKey("matchId"))));
        matchId = (string)ali.Messages.First(m => m.ContainsKey("matchId"))["matchId"];
        return p;
    }

    static void Event(RawClient client, string key, params (string, JsonNode)[] attributes)
    {
        client.Request("LogChallengeEventRequest", attributes.Append(("eventKey", key)).Append(("challengeInstanceId", matchId)).ToArray());
    }

    /// <summary>Ali deals these cards, as global player 0 does.</summary>
    static void Deal(string[] cards)
    {
        Event(ali, "ShC", ("cards", JsonUtility.ToJson(new CardsContener { cardID = cards })));
    }

    /// <summary>The data of the ScriptMessages with this extCode that reached the client.</summary>
    static List<JsonObject> Got(RawClient client, string key)
    {
        return client.Messages.Where(m => (string)m["extCode"] == key).Select(m => m["data"].AsObject()).ToList();
    }

    static string MyID { get { return _PlayerData.instance.playerDataA.userId; } }

    [Fact]
    public void SmileAndSlamShowAtTheSendersSeatOnEveryClientAndLeavingReturnsToTheMenu()
    {
        using (Player p = Online("NR"))
        using (ali)
        using (badr)
        {
            Transform smile = GameObject.FindGameObjectWithTag("Smile parent (2)").transform;
            Event(ali, "NID", ("PID", 0), ("STATE", 0), ("NID", 3), ("NMSG", ""));
            Assert.True(p.WaitFor(() => smile.localScale == Vector3.one));
            Assert.Equal("smile 3", smile.GetComponent<Image>().sprite.name);

            p.Do("click Slam 1");
            Transform slam = GameObject.FindGameObjectWithTag("Slam parent (0)").transform;
            Assert.True(p.WaitFor(() => slam.localScale == Vector3.one));
            Assert.Equal(GameScene.Slams[1], slam.GetComponentInChildren<Text>().text);
            Assert.True(p.WaitFor(() => new[] { ali, badr }.All(other => Got(other, "NID").Any(d => (string)d["playerId"] == MyID))));
            foreach (RawClient other in new[] { ali, badr })
            {
                JsonObject sent = Got(other, "NID").Single(d => (string)d["playerId"] == MyID);
                Assert.Equal(new long[] { 1, 1 }, new[] { (long)sent["PID"], (long)sent["STATE"] });
                Assert.Equal(GameScene.Slams[1], (string)sent["NMSG"]);
            }
            Assert.Equal(Vector3.zero, GameObject.FindGameObjectWithTag("Slam parent (1)").transform.localScale);

            // The device brings the game back from the background: the player stays in the match.
            Engine.Pause(false);
            p.Do("wait 1");
            Assert.Equal("Game", Engine.ActiveScene);

            p.Do("click Leave");
            Assert.True(p.WaitFor(() => Engine.ActiveScene == "Menu" && Got(badr, "LPFC").Any()));
            Assert.Equal(1, (long)Got(badr, "LPFC").Single()["PID"]);
        }
    }

    [Fact]
    public void AnotherPlayersWinShowsTheLossWindowThenTheMenu()
    {
        using (Player p = Online("SR"))
        using (ali)
        using (badr)
        {
            Assert.NotNull(GameObject.Find("Special room"));
            Event(badr, "ECH", ("STATE", 1));
            Assert.True(p.WaitFor(() => GameObject.Find("LossPanel")?.transform.localScale == Vector3.one));
            Assert.Equal(Vector3.zero, GameObject.Find("WinPanel").transform.localScale);
            p.Do("wait 4");
            Assert.Equal("Menu", Engine.ActiveScene);
        }
    }

    // Ali gets cards 0-9, Me 10-19, Badr 20-29: Me holds every Has and the top Shreua, so with Has
    // as hokm Me takes every trick, leading them in this order.
    static readonly string[] MyLead = { "J-Has", "9-Has", "1-Has", "10-Has", "K-Has", "Q-Has", "8-Has", "1-Shreua", "10-Shreua", "K-Shreua" };
    static readonly string[] Deck = "Q-Shreua J-Shreua 9-Shreua 8-Shreua 7-Shreua 1-Speet 10-Speet K-Speet Q-Speet J-Speet".Split(' ')
        .Concat(MyLead).Concat("9-Speet 8-Speet 7-Speet 1-Demon 10-Demon K-Demon Q-Demon J-Demon 9-Demon 8-Demon".Split(' ')).ToArray();
    // Then Me gets the lowest cards of three suits and no Has, and takes no trick.
    static readonly string[] Weak = ("1-Shreua 10-Shreua 1-Speet 10-Speet K-Speet 1-Demon 10-Demon 1-Has 10-Has K-Has "
        + "7-Shreua 8-Shreua 9-Shreua J-Shreua 7-Speet 8-Speet 9-Speet 8-Demon 9-Demon J-Demon "
        + "K-Shreua Q-Shreua Q-Speet J-Speet K-Demon Q-Demon Q-Has J-Has 9-Has 8-Has").Split(' ');

    static string bids;
    static int tricks;
    static float timerFill;

    /// <summary>
    /// One step of play as the players see it: Me bids `bid`, names Has and plays in MyLead's order; each raw
    /// seat, on its turn in this player's game, bids 2, plays a card of the led suit, else hokm, else any, or ends the round.
    /// </summary>
    static void Step(Player p, int bid, params (RawClient client, int id)[] raws)
    {
        PlayerManager me = Game.PlayerManager[0];
        if (GameObject.Find("Bid 2") != null) p.Do("click Bid " + bid);
        if (GameObject.Find("Hokm Demon") != null)
        {
            bids = string.Join(" ", Enumerable.Range(0, 3).Select(i => Text("Expected (" + i + ")")));
            p.Do("click Hokm Has");
        }
        string mine = MyLead.Concat(Deck).FirstOrDefault(c => me.myCardsUI.Any(u => u.GetComponent<DragCards>().isRedy && u.GetComponent<DragCards>().cardID == c));
        if (me.myCardsUI.Count > 1 && mine != null) p.Do("drag " + mine + " 400");
        foreach ((RawClient client, int id) in raws)
        {
            if (Game.currentPlayer != id) continue;
            PlayerManager seat = Game.PlayerManager.Single(m => m.playerGlobalID == id);
            if (Game.ExpectedNumberOfLmat.Count == 3 && Game.PlayerManager.All(m => m.myCards.Count == 0) && Game.floorContanueCardData.Count == 0)
            {
                // It took the last trick: a second later it ends the round.
                p.Do("wait 1");
                Event(client, "ET");
                Event(client, "ER");
                Assert.True(p.WaitFor(() => Game.ExpectedNumberOfLmat.Count == 0));
            }
            else if (Game.ExpectedNumberOfLmat.Count < 3 && Game.PlayerManager.All(m => m.myCardsUI.Count == 10) && Game.ExpectedNumberOfLmat.All(b => b.id != id))
            {
                Event(client, "ENOTL", ("PLID", id.ToString()), ("EN", "2"));
                Assert.True(p.WaitFor(() => Game.ExpectedNumberOfLmat.Any(b => b.id == id)));
            }
            else if (seat.playerTimer.activeSelf && Game.floorContanueCardData.Count < 3 && Game.floorContanueCardData.All(f => f.playerID != id))
            {
                string led = Game.floorContanueCardData.Select(f => Suit(f.cardID)).FirstOrDefault();
                string card = seat.myCards.Select(c => c.cardID).OrderBy(c => Suit(c) == led ? 0 : Suit(c) == Game.Hokm ? 1 : 2).First();
                Event(client, "ShCAPID", ("PID", id.ToString()), ("Card", card));
                Assert.True(p.WaitFor(() => seat.myCards.All(c => c.cardID != card)));
            }
        }
        GameObject timer = Game.PlayerManager.Select(m => m.playerTimer).FirstOrDefault(t => t.activeSelf);
        if (timer != null) timerFill = Math.Max(timerFill, timer.GetComponent<Image>().fillAmount);
        tricks = Math.Max(tricks, int.Parse(Text("Current (0)")));
    }

    static string Points() { return string.Join(" ", Enumerable.Range(0, 3).Select(i => Text("Point (" + i + ")"))); }

    [Fact]
    public void ThreePlayersPlayOneGameToItsEndAndTheSeatOfOneWhoLeavesPlaysOn()
    {
        using (Player p = Online("NR"))
        using (ali)
        using (badr)
        {
            // Ali (global 0) deals; every hand lands at its own seat, with the opponents' names.
            Deal(Deck);
            Assert.True(p.WaitFor(() => Game.PlayerManager.All(m => m.myCardsUI.Count == 10)));
            Assert.Equal(new[] { 1, 2, 0 }, Game.PlayerManager.Select(m => m.playerGlobalID));
            Assert.Equal(new[] { Deck.Skip(10).Take(10), Deck.Skip(20).Take(10), Deck.Take(10) }, Game.PlayerManager.Select(m => m.myCards.Select(c => c.cardID)));
            Assert.True(p.WaitFor(() => Text("player (1)Name") == "Badr" && Text("player (2)Name") == "Ali"));

            // Round 1: Ali bids first, then Badr, then Me; Me names Has, takes all ten tricks and ends the round.
            bids = null; tricks = 0; timerFill = 0;
            Assert.True(p.WaitFor(() => { Step(p, 3, (ali, 0), (badr, 2)); return Points() == "30 -20 -20"; }));
            Assert.Equal("3 2 2", bids);
            Assert.Equal("هاص", Text("HokmUI"));
            Assert.Equal(10, tricks);
            Assert.True(timerFill > 0);
            Assert.Equal("Has", (string)Got(ali, "ShH").Single()["Hokm"]);
            Assert.Equal(new[] { "0", "2", "1" }, Got(badr, "ENOTL").Select(d => (string)d["PLID"]));
            Assert.Contains(Got(ali, "ST"), d => (long)d["STATE"] == 5 && (string)d["playerId"] == MyID);
            Assert.True(p.WaitFor(() => Got(ali, "ER").Any()));
            Assert.Single(Got(ali, "ER"));

            // Badr leaves; Me, who plays after him, bids and plays his cards for him from now on.
            Event(badr, "LPFC", ("PID", 2));
            Assert.True(p.WaitFor(() => MultiPlayerHandelar.instance.playersLocalOutIDs.Contains(2)));
            // Round 2: Me holds the lowest cards and no Has, bids 5 and takes nothing.
            Deal(Weak);
            Assert.True(p.WaitFor(() => { Step(p, 5, (ali, 0)); return Text("Point (0)") == "-20"; }));
            // Round 3, dealt by Ali alone: Me bids 10 and takes every trick (twice the points).
            Deal(Deck);
            Assert.True(p.WaitFor(() => { Step(p, 10, (ali, 0)); return GameObject.Find("WinPanel")?.transform.localScale == Vector3.one; }));
            Assert.StartsWith("180 ", Points());
            Assert.Equal(Vector3.zero, GameObject.Find("LossPanel").transform.localScale);
            // The win comes after every card on Ali's connection: once it is there, the counts are complete.
            Assert.True(p.WaitFor(() => Got(ali, "ECH").Any()));
            Assert.Equal(3, Got(ali, "ShC").Count);
            Assert.Equal(2, Got(ali, "ENOTL").Count(d => (string)d["PLID"] == "2" && (string)d["playerId"] == MyID));
            Assert.Equal(20, Got(ali, "ShCAPID").Count(d => (string)d["PID"] == "2" && (string)d["playerId"] == MyID));
            Assert.Equal(MyID, (string)Got(ali, "ECH").Single()["playerId"]);
            p.Do("wait 4");
            Assert.Equal("Menu", Engine.ActiveScene);
        }
    }

    [Fact]
    public void APlayerWhoLeavesOnHisTurnHasHisCardPlayedAtOnceAndTheRoundGoesOn()
    {
        using (Player p = Online("NR"))
        using (ali)
        using (badr)
        {
            Deal(Deck);
            Assert.True(p.WaitFor(() => { Step(p, 3, (ali, 0), (badr, 2)); return Game.ExpectedNumberOfLmat.Count == 3; }));
            // Me leads the first trick and Ali follows; Badr's turn begins, and he leaves.
            PlayerManager badrSeat = Game.PlayerManager[1];
            Assert.True(p.WaitFor(() => { Step(p, 3, (ali, 0)); return Game.floorContanueCardData.Count == 2; }));
            Assert.True(badrSeat.playerTimer.activeSelf);
            Event(badr, "LPFC", ("PID", 2));
            // Me, who plays after him, plays a card of his for him, and the trick and the round go on.
            Assert.True(p.WaitFor(() => Got(ali, "ShCAPID").Any(d => (string)d["PID"] == "2")));
            Assert.Equal(MyID, (string)Got(ali, "ShCAPID").Single(d => (string)d["PID"] == "2")["playerId"]);
            Assert.True(p.WaitFor(() => { Step(p, 3, (ali, 0)); return Points() == "30 -20 -20"; }));
            Assert.Empty(badrSeat.myCards);
        }
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void APlayerWhoLeavesOnHisTurnToBidOrToNameTheHokmHasItTakenAtOnce(bool isHokmTurn)
    {
        using (Player p = Online("NR"))
        using (ali)
        using (badr)
        {
            Deal(Deck);
            Assert.True(p.WaitFor(() => Game.PlayerManager.All(m => m.myCardsUI.Count == 10)));
            Event(ali, "ENOTL", ("PLID", "0"), ("EN", "2"));
            if (isHokmTurn)
            {
                // Badr bids highest, Me after him: Badr is to name the hokm.
                Event(badr, "ENOTL", ("PLID", "2"), ("EN", "4"));
                Assert.True(p.WaitFor(() => { Step(p, 3); return Game.ExpectedNumberOfLmat.Count == 3; }));
            }
            Assert.True(p.WaitFor(() => Game.currentPlayer == 2 && Game.ExpectedNumberOfLmat.Count == (isHokmTurn ? 3 : 1)));
            Event(badr, "LPFC", ("PID", 2));
            // Me, who plays after him, bids or names the hokm for him.
            if (isHokmTurn)
                Assert.True(p.WaitFor(() => Got(ali, "ShH").Any(d => (string)d["playerId"] == MyID)));
            else
                Assert.True(p.WaitFor(() => Got(ali, "ENOTL").Any(d => (string)d["PLID"] == "2" && (string)d["playerId"] == MyID)));
        }
    }
}
