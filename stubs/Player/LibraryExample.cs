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
using GameSparks.RT;
using UnityEngine;
using UnityEngine.UI;

public static class LibraryExample
{
    public static void Run()
    {
        Host.Start("Example");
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

    /// <summary>A throwaway player sends custom events and reads the leaderboards they feed.</summary>
    public static void Requests()
    {
        bool? available = null;
        GS.GameSparksAvailable += up => available = up;
        new GameObject("GameSparks", typeof(GameSparksManager), typeof(GameSparksUnity));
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

    /// <summary>Vectors through an RTData packet.</summary>
    public static void Vectors()
    {
        RTData data = new RTData().SetVector2(1, new Vector2(1, 2)).SetVector3(2, new Vector3(3, 4, 5)).SetVector4(3, new Vector4(6, 7, 8, 9));
        Debug.Log("RTData Vector2 " + data.GetVector2(1) + ", Vector3 " + data.GetVector3(2) + ", Vector4 " + data.GetVector4(3)
            + "; the Vector3 read as a Vector4: " + (data.GetVector4(2)?.ToString() ?? "null"));
    }

    /// <summary>An AIManager seat gets ten cards, picks a hokm and a bid, and answers player 0's lead.</summary>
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

    /// <summary>The host's Game table, loaded and set up as its start does (cards, suit orders, floor), with no round begun.</summary>
    static OfflineGameManager Table()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("Game");
        Until(() => OfflineGameManager.inastance != null && Time.frameCount > 2);
        OfflineGameManager table = OfflineGameManager.inastance;
        bool ready = false;
        table.StartCoroutine(Ready(table.startGameInBigen(), () => ready = true));
        Until(() => ready);
        return table;
    }

    static System.Collections.IEnumerator Ready(System.Collections.IEnumerator routine, Action done)
    {
        yield return routine;
        done();
    }
}
