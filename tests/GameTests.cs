/*
 * Plays the offline game from the Menu through the Player harness and reads the results from the
 * OfflineGameManager singleton and from scene objects found by name or tag. Offline seeds
 * UnityEngine.Random, opens a room and returns once player 0 is asked to bid. HeldGame builds on
 * it, and the rule tests then put cards on the floor with Floor or setFloorCards and wait for each
 * trick to be scored.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using GameSparks.Api.Requests;
using GameSparks.Core;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MenuPlayer;

/// <summary>The offline game from the Menu, smiles and slams included, and the rules it rests on.</summary>
public class GameTests
{
    static OfflineGameManager Game { get { return OfflineGameManager.inastance; } }
    static PlayerManager Me { get { return Game.PlayerManager[0]; } }
    /// <summary>
    /// Held, Playable and Shown sort the card ids, so the model's hand, the cards marked isRedy and
    /// the cards under player 0's hand object compare as sequences regardless of order.
    /// </summary>
    static IEnumerable<string> Held() { return Me.myCards.Select(c => c.cardID).OrderBy(id => id); }
    static IEnumerable<string> Playable() { return Me.myCardsUI.Select(c => c.GetComponent<DragCards>()).Where(c => c.isRedy).Select(c => c.cardID).OrderBy(id => id); }
    static IEnumerable<string> Shown() { return GameObject.Find("player (0)CardesParent").GetComponentsInChildren<DragCards>().Select(c => c.cardID).OrderBy(id => id); }

    /// <summary>Login → Menu → offline game in the room named, until player 0 is asked for the first bid.</summary>
    static Player Offline(string room)
    {
        Player p = Player.Registered("Tester");
        // Seeding before the click makes every draw the game takes from UnityEngine.Random
        // afterwards repeat on each run.
        UnityEngine.Random.InitState(6);
        p.Do("click Offline " + room);
        Assert.True(p.WaitFor(() => GameObject.Find("Bid 2") != null));
        return p;
    }

    [Fact]
    public void OfflineGameIsPlayedToItsEndWithAIControlThenTheSpecialRoomFansTheHandAndIsLeft()
    {
        using (Player p = Offline("NR"))
        {
            // Thirty distinct ids across three hands means no card was dealt twice; the loop then
            // checks that each hand object shows ten cards.
            Assert.Equal(30, Game.PlayerManager.SelectMany(m => m.myCards).Select(c => c.cardID).Distinct().Count());
            for (int i = 0; i < 3; i++) Assert.Equal(10, GameObject.Find("player (" + i + ")CardesParent").transform.childCount);

            // Player 0 bids first; no computer player bids more than 4, so player 0 names the hokm.
            p.Do("click Bid 4");
            Assert.True(p.WaitFor(() => GameObject.Find("Hokm Demon") != null));
            // Once the hokm choice is offered, both computer players have bid, so their Expected
            // labels have left 00.
            Assert.NotEqual("00", Text("Expected (1)"));
            Assert.NotEqual("00", Text("Expected (2)"));
            p.Do("click Hokm Has");
            Assert.Equal("هاص", Text("HokmUI"));

            Assert.True(p.WaitFor(() => Playable().Count() == 10));
            string lead = Held().First();
            p.Do("drag " + lead + " 400");
            Assert.Equal(lead, Game.floorContanueCardData[0].cardID);
            Assert.Equal(9, Me.myCards.Count);

            // AI control plays player 0's cards, and the hand shows the cards still held.
            Assert.True(p.WaitFor(() => Playable().Any()));
            p.Do("click AI control");
            // The equality is asserted on every poll, so the shown hand must match the held cards
            // after each card the AI plays, not only when two are left.
            Assert.True(p.WaitFor(() =>
            {
                Assert.Equal(Held(), Shown());
                return Me.myCards.Count == 2;
            }, 120));
            // Back in manual control the AI plays no more, so two cards are still held when player
            // 0 is next asked to play.
            p.Do("click Manual control");
            Assert.True(p.WaitFor(() => Playable().Any()));
            Assert.Equal(2, Me.myCards.Count);

            bool ended = false;
            // Answers every prompt until the game returns to the Menu: bids 2, names Speet as
            // hokm, and plays the first allowed card while player 0 shows more than one card.
            Assert.True(p.WaitFor(() =>
            {
                if (GameObject.Find("Bid 2") != null) p.Do("click Bid 2");
                else if (GameObject.Find("Hokm Demon") != null) p.Do("click Hokm Speet");
                else if (Me.myCardsUI.Count > 1 && Playable().Any()) p.Do("drag " + Playable().First() + " 400");
                // |= keeps a sighting of either panel at full scale, because the loop ends only
                // once the Menu is loaded and the panels are no longer found.
                ended |= new[] { "WinPanel", "LossPanel" }.Any(n => GameObject.Find(n)?.transform.localScale == Vector3.one);
                return Engine.ActiveScene == "Menu";
            }, 1800));
            Assert.True(ended);

            p.Do("click Offline SR");
            Assert.True(p.WaitFor(() => GameObject.Find("Bid 2") != null));
            Assert.Equal(10, Me.myCardsUI.Select(c => c.transform.localEulerAngles.z).Distinct().Count());
            p.Do("click Leave", "wait 1");
            Assert.Equal("Menu", Engine.ActiveScene);
        }
    }

    [Fact]
    public void SmileAndSlamShowOverPlayer0()
    {
        using (Player p = Offline("NR"))
        {
            Transform smile = GameObject.FindGameObjectWithTag("Smile parent (0)").transform;
            Transform slam = GameObject.FindGameObjectWithTag("Slam parent (0)").transform;
            Assert.Equal(Vector3.zero, smile.localScale);
            p.Do("click Smile 2", "click Slam 1", "wait 1");
            Assert.Equal("smile 2", smile.GetComponent<Image>().sprite.name);
            Assert.Equal(GameScene.Slams[1], slam.GetComponentInChildren<Text>().text);
            Assert.Equal(1f, smile.localScale.x, 3);
            Assert.Equal(1f, slam.localScale.x, 3);
            p.Do("wait 3");
            Assert.Equal(Vector3.zero, smile.localScale);
        }
    }

    [Fact]
    public void ComputerPlayersGetNamesAndPicturesAndNoInternetFor30SecondsReturnsToTheMenu()
    {
        using (Player p = Offline("NR"))
        {
            Assert.NotEqual("", Text("player (1)Name"));
            Assert.NotEqual(Text("player (1)Name"), Text("player (2)Name"));
            Image[] avatars = { GameObject.Find("player (1)Image").GetComponent<Image>(), GameObject.Find("player (2)Image").GetComponent<Image>() };
            Assert.True(p.WaitFor(() => avatars.All(a => a.sprite.texture != null)));

            // After 29 seconds off the network the game stays, showing No internet; five more
            // seconds, 34 in all, pass the 30-second limit and return to the Menu.
            p.Do("net off", "wait 29");
            Assert.Equal("Game", Engine.ActiveScene);
            Assert.NotNull(GameObject.Find("No internet"));
            p.Do("wait 5");
            Assert.Equal("Menu", Engine.ActiveScene);
            // The player has no Facebook id: the game asked for no picture without one.
            Assert.Equal(0, p.Server.NotFound);
        }
    }

    /// <summary>An offline game where the computer players hold their cards: only what the test puts on the floor is played.</summary>
    static Player HeldGame(string hokm)
    {
        Player p = Offline("NR");
        Game.W_beforPlayerPlay = 1000;
        Game.Hokm = hokm;
        return p;
    }

    /// <summary>The leader and the next two players in turn (player 2 follows player 0) put a card each on the floor.</summary>
    static void Floor(int leader, params string[] cards)
    {
        // Players play in the order leader, leader−1, leader−2 modulo 3: leader 1 gives 1, 0, 2
        // and leader 0 gives 0, 2, 1.
        for (int i = 0; i < 3; i++) Game.setFloorCards((leader + 3 - i) % 3, cards[i]);
    }

    [Fact]
    public void TrickGoesToTheHighestHokmElseTheHighestOfTheLedSuit()
    {
        using (Player p = HeldGame("Has"))
        {
            Game.reOrderTheCards();
            // winner, leader, the cards in turn
            var tricks = new (int, int, string[])[]
            {
                (0, 1, new[] { "K-Speet", "10-Speet", "Q-Speet" }),     // the led suit ranks 1, 10, K, Q, J, 9, 8, 7
                (2, 1, new[] { "9-Speet", "1-Demon", "J-Speet" }),      // a card off the led suit cannot win
                (0, 0, new[] { "8-Demon", "1-Shreua", "K-Shreua" }),
                (1, 0, new[] { "1-Speet", "10-Speet", "8-Has" }),        // hokm beats the led suit
                (0, 2, new[] { "1-Has", "9-Has", "J-Has" }),             // hokm ranks J, 9, 1, 10, K, Q, 8
                (0, 1, new[] { "10-Has", "9-Has", "K-Shreua" }),
                (2, 1, new[] { "1-Has", "7-Shreua", "9-Has" }),
            };
            // Trick six, led by player 1: 10-Has from player 1, 9-Has from player 0, K-Shreua from
            // player 2; with Has as hokm, 9 outranks 10, so player 0 wins.
            foreach ((int winner, int leader, string[] cards) in tricks)
            {
                int before = Game.PlayerManager[winner].lma;
                Floor(leader, cards);
                p.Do("wait 1.2");
                Assert.Equal((before + 1).ToString(), Text("Current (" + winner + ")"));
            }
        }
    }

    /// <summary>The tenth trick of a round with these bids and tricks taken before it (player 0 takes the tenth).</summary>
    static void EndRound(Player p, int[] bids, int[] took)
    {
        Game.ExpectedNumberOfLmat.Clear();
        for (int i = 0; i < 3; i++)
        {
            Game.ExpectedNumberOfLmat.Add(new NumberOfAkl { id = i, number = bids[i] });
            Game.PlayerManager[i].lma = took[i];
        }
        // All three cards are Speet, and 1 ranks highest in Speet, also as hokm, so player 0 wins
        // whatever the hokm.
        Floor(0, "1-Speet", "8-Speet", "K-Speet");
        foreach (PlayerManager player in Game.PlayerManager)
        {
            player.myCards.Clear();
            player.myCardsUI.ForEach(UnityEngine.Object.Destroy);
            player.myCardsUI.Clear();
        }
        p.Do("wait 2.5");
    }

    [Fact]
    public void RoundScoresTenPointsABidTrickDoubledForTenAndEndsTheGameAtMaxPoints()
    {
        using (Player p = HeldGame("Has"))
        {
            EndRound(p, new[] { 3, 4, 3 }, new[] { 3, 3, 3 });
            // Bids 3, 4, 3 and tricks 4, 3, 3 after the tenth: players 0 and 2 reach their bid and
            // score 10 × 3 = 30, while player 1 falls short and loses 10 × 4 = 40.
            Assert.Equal(new[] { "30", "-40", "30" }, Enumerable.Range(0, 3).Select(i => Text("Point (" + i + ")")));

            Assert.True(p.WaitFor(() => Game.ExpectedNumberOfLmat.Count == 2, 60));
            EndRound(p, new[] { 10, 2, 2 }, new[] { 9, 0, 0 });
            // Player 0 bids 10 and takes all ten: 10 × 10 doubled is 200, so 30 + 200 = 230;
            // players 1 and 2 each miss a bid of 2 for −20, giving −60 and 10. Reaching 230 ends
            // the game with the win panel.
            Assert.Equal(new[] { "230", "-60", "10" }, Enumerable.Range(0, 3).Select(i => Text("Point (" + i + ")")));
            p.Do("wait 1");
            Assert.Equal(Vector3.one, GameObject.Find("WinPanel").transform.localScale);
            p.Do("wait 4");
            Assert.Equal("Menu", Engine.ActiveScene);
        }
    }

    [Fact]
    public void PlayerMayPlayTheLedSuitElseHokmElseAnyCard()
    {
        using (Player p = HeldGame(""))
        {
            // Three suits are needed: one to lead, one for hokm, and one left over for the last
            // pass, where any card is allowed.
            List<string> suits = Held().Select(Suit).Distinct().ToList();
            Assert.True(suits.Count >= 3);
            string led = suits[0];
            Game.Hokm = suits[1];
            // Each pass removes player 0's cards of the kind it allowed, so pass one has the led
            // suit in hand, pass two has none of it but holds hokm, and pass three holds neither.
            foreach (Func<string, bool> mayPlay in new Func<string, bool>[] { c => Suit(c) == led, c => Suit(c) == Game.Hokm, c => true })
            {
                // Player 1 leads; player 0's turn follows.
                Game.currentPlayer = 1;
                Game.setFloorCards(1, GameScene.CardIDs.First(c => Suit(c) == led && !Held().Contains(c)));
                List<string> allowed = Held().Where(mayPlay).ToList();
                Assert.Equal(allowed, Playable());
                // At most one refused card is dragged first; floor entry 1 still being allowed[0]
                // afterwards shows that the refused drag played nothing.
                foreach (string refused in Held().Except(allowed).Take(1)) p.Do("drag " + refused + " 400");
                p.Do("drag " + allowed[0] + " 400");
                Assert.Equal(allowed[0], Game.floorContanueCardData[1].cardID);
                Assert.Equal(allowed.Skip(1), Held().Where(mayPlay));
                Game.setFloorCards(2, "7-Speet");
                p.Do("wait 1.2");
                // Player 0 has no more cards of the suit allowed here.
                foreach (GameObject card in Me.myCardsUI.Where(c => mayPlay(c.GetComponent<DragCards>().cardID)).ToList())
                {
                    Me.deleteCard(card.GetComponent<DragCards>().cardID, card);
                    UnityEngine.Object.Destroy(card);
                }
            }
        }
    }
}
