/*
 * The library example (host, not part of the game): started with --example. It drives the engine
 * itself and prints what it sees: src/'s custom event requests answered by the backend stand-in at
 * HOKM_GS, Vector2/3/4 written into RTData with RTDataExtensions and read back, and an AIManager
 * seat at a Game table picking a hokm and a bid and playing a legal card onto the floor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameSparks.Api.Requests;
using GameSparks.Api.Responses;
using GameSparks.Core;
using GameSparks.Platforms;
using GameSparks.RT;
using UnityEngine;
using UnityEngine.UI;

public static class LibraryExample
{
    public static void Run()
    {
        Host.Start("Game");
        Requests();
        Vectors();
        Seat();
    }

    /// <summary>Runs frames until the condition holds, for at most 10 real seconds (replies come over TCP).</summary>
    static bool Until(Func<bool> condition)
    {
        DateTime end = DateTime.UtcNow.AddSeconds(10);
        while (!condition() && DateTime.UtcNow < end) Host.Frame();
        return condition();
    }

    /// <summary>Sends a request, waits for its reply and prints it.</summary>
    static T Ask<T>(string what, Action<Action<T>> send) where T : GSTypedResponse
    {
        T reply = null;
        send(r => reply = r);
        Until(() => reply != null);
        Debug.Log(what + " -> " + (reply == null ? "no answer" : reply.JSONString));
        return reply;
    }

    /// <summary>Job 18: a throwaway player sends custom events and reads the leaderboards they feed.</summary>
    public static void Requests()
    {
        bool? available = null;
        GS.GameSparksAvailable += up => available = up;
        new GameObject("GameSparks", typeof(DefaultPlatform));
        if (!Until(() => available != null) || available == false)
        {
            Debug.Log("No backend at HOKM_GS (start one with --server)");
            return;
        }
        string user = "example-" + Guid.NewGuid().ToString("N").Substring(0, 6);
        Ask<RegistrationResponse>("Register " + user, r => new RegistrationRequest().SetUserName(user).SetPassword("secret").SetDisplayName(user).Send(r));
        Ask<AuthenticationResponse>("Authenticate " + user, r => new AuthenticationRequest().SetUserName(user).SetPassword("secret").Send(r));
        Ask<LogEventResponse>("WP Point 7", r => new LogEventRequest_WP().Set_Point(7).Send(r));
        Ask<LogEventResponse>("MP Point 3", r => new LogEventRequest_MP().Set_Point(3).Send(r));
        Ask<LogEventResponse>("payCardID 2", r => new LogEventRequest_payCardID().Set_ID(2).Send(r));
        Ask<LogEventResponse>("loadPlayerData", r => new LogEventRequest_loadPlayerData().Send(r));
        LeaderboardDataResponse lwp = Ask<LeaderboardDataResponse>("Leaderboard LWP", r => new LeaderboardDataRequest().SetLeaderboardShortCode("LWP").SetEntryCount(5).Send(r));
        foreach (LeaderboardDataResponse._LeaderboardData entry in lwp?.Data ?? Enumerable.Empty<LeaderboardDataResponse._LeaderboardData>())
            Debug.Log("  LWP #" + entry.Rank + " " + entry.UserName + ": " + entry.JSONData["Point"]);
        AroundMeLeaderboardResponse_LMP lmp = Ask<AroundMeLeaderboardResponse_LMP>("Around me on LMP", r => new AroundMeLeaderboardRequest_LMP().SetEntryCount(3).Send(r));
        foreach (_LeaderboardEntry_LMP entry in lmp?.Data_LMP ?? Enumerable.Empty<_LeaderboardEntry_LMP>())
            Debug.Log("  LMP #" + entry.Rank + " " + entry.UserName + ": " + entry.Point);
    }

    /// <summary>Job 19: vectors through an RTData packet.</summary>
    public static void Vectors()
    {
        RTData data = new RTData().SetVector2(1, new Vector2(1, 2)).SetVector3(2, new Vector3(3, 4, 5)).SetVector4(3, new Vector4(6, 7, 8, 9));
        Debug.Log("RTData Vector2 " + data.GetVector2(1) + ", Vector3 " + data.GetVector3(2) + ", Vector4 " + data.GetVector4(3)
            + "; the Vector3 read as a Vector4: " + (data.GetVector4(2)?.ToString() ?? "null"));
    }

    /// <summary>Job 20: an AIManager seat gets ten cards, picks a hokm and a bid, and answers player 0's lead.</summary>
    public static AIManager Seat()
    {
        OfflineGameManager table = Table();
        AIManager ai = GameObject.Find("player (1)").AddComponent<AIManager>();
        ai.id = 1;
        ai.notification = GameObject.Find("player (1)Notefication");
        Host.Set(ai, "expectedOfTheLmatUI", GameObject.Find("Expected (1)").GetComponent<Text>());
        ai.myCardsParent = GameObject.Find("player (1)CardesParent").transform;
        ai.myCardsMoveParent = GameObject.Find("AnimatedCardsParent").transform;
        ai.myCardsTemplet = Engine.Prefab(Host.Make("AI card", (Transform)null, typeof(Image)));
        ai.myCardsMoveTemplet = Engine.Prefab(Host.Make("AI moving card", (Transform)null, typeof(Image)));

        List<card> deck = table.cardSprite.Select(s => new card { cardID = s.name, cardImage = s }).OrderBy(c => UnityEngine.Random.value).ToList();
        ai.myCards = deck.Take(10).ToList();
        ai.StartCoroutine(ai.setMyCardsUI(0, 9));
        Until(() => ai.myCardsUI.Count == 10);
        Debug.Log("AIManager seat 1 holds " + string.Join(" ", ai.myCards.Select(c => c.cardID)));
        table.Hokm = ai.calculateHokm();
        ai.calculateNumberOfAkle(true);
        Debug.Log("It names the hokm " + table.Hokm + " and bids " + ai.expectedOfTheLmat);
        table.setFloorCards(0, deck[10].cardID);
        ai.detrminWhoPaperAvalable();
        Debug.Log("Player 0 leads " + deck[10].cardID + "; AIManager seat 1 plays " + table.floorContanueCardData.Last().cardID);
        return ai;
    }

    /// <summary>
    /// The few objects of the Game table that the seat uses, named as the Game scene names them, with
    /// the card sprites and suit orders that its start sets, and three idle players with empty hands
    /// for its turn timer and turn loop. To be replaced by the host's Game table.
    /// </summary>
    static OfflineGameManager Table()
    {
        string[] suits = { "Shreua", "Has", "Speet", "Demon" }, ranks = { "1", "10", "K", "Q", "J", "9", "8", "7" };
        OfflineGameManager table = null;
        Engine.Build(() =>
        {
            GameObject canvas = Host.Make("Game canvas", (Transform)null, typeof(Canvas));
            table = Host.Make("GameManager", (Transform)null).AddComponent<OfflineGameManager>();
            table.hokmUI = Host.Label("HokmUI", Host.Make("Hokm panel", canvas, typeof(Animator)));
            Host.Make("AnimatedCardsParent", canvas);
            GameObject seat = Host.Make("player (1)", canvas);
            Host.Make("player (1)CardesParent", seat);
            Host.Label("Expected (1)", seat, "00");
            GameObject note = Host.Make("player (1)Notefication", seat, typeof(HUDNotifications));
            note.GetComponent<HUDNotifications>().NotifiactionText = Host.Label("Notification text", note);
            Host.Set(table, "floorCarsTemplet", Engine.Prefab(Host.Make("Floor card", (Transform)null, typeof(Image))));
            Host.Set(table, "playerManager", Enumerable.Range(0, 3).Select(i =>
            {
                PlayerManager player = table.gameObject.AddComponent<PlayerManager>();
                player.enabled = false;
                player.playerTimer = Host.Make("player (" + i + ")Timer", canvas, typeof(Image));
                return player;
            }).ToList());
            Host.Set(table, "floorCardPositions", Enumerable.Range(0, 3).Select(i => Host.Make("Floor cars position (" + i + ")", canvas).transform).ToList());
        });
        List<string>[] orders = suits.Select(s => ranks.Take(s == "Has" || s == "Demon" ? 7 : 8).Select(r => r + "-" + s).ToList()).ToArray();
        table.Shreua = orders[0];
        table.Has = orders[1];
        table.Speet = orders[2];
        table.Demon = orders[3];
        table.cardSprite = orders.SelectMany(o => o).Select(id => new Sprite(id)).ToArray();
        return table;
    }
}
