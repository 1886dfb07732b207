/*
 * Tests the Menu scene through a Player and helper readers of texts and rows: profile values,
 * store buys and selections, coin packs, leaderboards, the friends list, chat, sound settings and
 * the store opened by app status. Other accounts are RawClient connections that log events or
 * chat, and the Player's scene is checked afterwards. Coin packs swap the static IAPButton.store
 * for a store that always pays and restore it afterwards. Restarting a scene with Host.Start
 * checks what the Menu saved.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using static MenuPlayer;

public class MenuTests
{
    /// <summary>
    /// A store whose every purchase succeeds, swapped into IAPButton.store only for the paid part
    /// of one test.
    /// </summary>
    sealed class PaidStore : IStore
    {
        public bool Purchase(string productId) { return true; }
    }

    /// <summary>
    /// Finds the first object with the tag; the tests use "BM" for music and "SE" for effects.
    /// </summary>
    static AudioSource Source(string tag) { return GameObject.FindGameObjectWithTag(tag).GetComponent<AudioSource>(); }

    /// <summary>
    /// GameObject.Find sees only active objects, so a hidden panel also counts as not shown.
    /// </summary>
    static bool Shown(string name) { return GameObject.Find(name) != null; }

    [Fact]
    public void ProfileShowsTheAccount()
    {
        // Both the A and B fields show the same account, so each group reads Dana, 1234, 0.
        using (Player p = Player.Registered("Dana", coins: 1234))
        {
            p.Do("click Profile button");
            string[] shown = { "Name A", "Coins A", "Stars A", "Name B", "Coins B", "Stars B", "Level", "Experience", "Wins", "Losses", "Plays" };
            Assert.Equal(new[] { "Dana", "1234", "0", "Dana", "1234", "0", "1", "0", "0", "0", "0" }, shown.Select(Text));
        }
    }

    /// <summary>
    /// Each row gives an item kind, the price of item 1 and the price of item 2, which costs more
    /// than the coins left after buying item 1.
    /// </summary>
    [Theory]
    [InlineData("Background", 500, 2000)]
    [InlineData("Card", 400, 1500)]
    [InlineData("Sound", 300, 1200)]
    public void StoreBuysWithEnoughCoinsSelectsOwnedAndRefusesTooFew(string kind, int price, int tooDear)
    {
        using (Player p = Player.Registered("Sami"))
        {
            p.Do("click Store button");
            // Item 0 starts in use, and item 1 shows its price.
            Assert.True(p.WaitFor(() => Texts(kind + " 0") == "In use" && Texts(kind + " 1") == price.ToString()));

            p.Do("click " + kind + " 1");
            // Starting coins are 1000, so for Background: 1000 - 500 = 500 left.
            Assert.True(p.WaitFor(() => Texts(kind + " 1") == "In use" && Text("Coins A") == (1000 - price).ToString() && !Shown("Waiting panel")));
            Assert.Equal("Use", Texts(kind + " 0"));

            p.Do("click " + kind + " 0");
            Assert.True(p.WaitFor(() => Texts(kind + " 0") == "In use" && Texts(kind + " 1") == "Use"));
            // Selecting an owned item again costs nothing: the coins checked below stay at 1000 -
            // price.
            p.Do("click " + kind + " 1");
            Assert.True(p.WaitFor(() => Texts(kind + " 1") == "In use" && !Shown("Waiting panel")));
            Assert.Equal((1000 - price).ToString(), Text("Coins A"));

            p.Do("click " + kind + " 2");
            // Item 2 is dearer than the coins left (Background: 2000 against 500), so a note shows
            // instead of a purchase.
            Assert.True(p.WaitFor(() => Text("Note text") == "لا توجد عملات"));
            p.Do("wait 2.1");
            Assert.False(Shown("Note panel"));
            // The refused item still shows its price, and the coins are untouched.
            Assert.Equal(tooDear.ToString(), Texts(kind + " 2"));
            Assert.Equal((1000 - price).ToString(), Text("Coins A"));
        }
    }

    [Fact]
    public void CoinPackUnpaidShowsTheFailureAndOnlyAPaidStorePays()
    {
        using (Player p = Player.Registered("Sami"))
        {
            // The default store does not pay, so the pack fails and the coins stay at 1000.
            p.Do("click Store button", "click Coins 500");
            Assert.True(p.WaitFor(() => Text("Note text") == "فشل في شراء الاموال"));
            p.Do("wait 2.1");
            Assert.False(Shown("Note panel"));
            Assert.Equal("1000", Text("Coins A"));

            // IAPButton.store is static, so the original is put back in finally even when an
            // assert fails.
            IStore unpaid = IAPButton.store;
            IAPButton.store = new PaidStore();
            try
            {
                p.Do("click Coins 1000");
                // 1000 plus the 1000 pack gives 2000.
                Assert.True(p.WaitFor(() => Text("Coins A") == "2000"));
            }
            finally
            {
                IAPButton.store = unpaid;
            }
        }
    }

    [Fact]
    public void LeaderboardsListRankNameAndPointsInOrderAndReloadReplacesRows()
    {
        using (Player p = Player.Registered("Sami"))
        using (RawClient ali = new RawClient("Ali"), badr = new RawClient("Badr"))
        {
            // WP feeds Weekly, MP feeds Monthly and GP feeds Gifts, as the rows checked below
            // show.
            ali.Request("LogEventRequest", ("eventKey", "WP"), ("Point", 30));
            badr.Request("LogEventRequest", ("eventKey", "WP"), ("Point", 50));
            ali.Request("LogEventRequest", ("eventKey", "MP"), ("Point", 20));
            badr.Request("LogEventRequest", ("eventKey", "GP"), ("Point", 5));
            ali.Request("LogEventRequest", ("eventKey", "GP"), ("Point", 9));

            p.Do("click Achievements button", "click Weekly tab");
            // Rows are rank, name and points, highest points first.
            Assert.True(p.WaitFor(() => Rows("Weekly list") == "1 Badr 50 | 2 Ali 30"));
            ali.Request("LogEventRequest", ("eventKey", "WP"), ("Point", 40));
            p.Do("click Weekly tab");
            // Ali's 30 + 40 = 70 puts him first, and clicking the tab again gives exactly two
            // rows, so the reload replaces the rows instead of adding to them.
            Assert.True(p.WaitFor(() => Rows("Weekly list") == "1 Ali 70 | 2 Badr 50"));
            p.Do("click Monthly tab");
            // Only Ali logged MP, so Monthly has one row.
            Assert.True(p.WaitFor(() => Rows("Monthly list") == "1 Ali 20"));
            p.Do("click Gifts tab");
            Assert.True(p.WaitFor(() => Rows("Gifts list") == "1 Ali 9 | 2 Badr 5"));
        }
    }

    [Fact]
    public void FriendsShowGreenOnlineAndRedOffline()
    {
        using (Player p = Player.Registered("Sami"))
        {
            // Dispose waits until the server closes the session, so Away is offline before the
            // list loads.
            new RawClient("Away").Dispose();
            using (new RawClient("Here"))
            {
                p.Do("click Achievements button", "click Friends tab");
                Assert.True(p.WaitFor(() => Rows("Friends list") == "Away | Here"));
                Color[] online = GameObject.Find("Friends list").GetComponentsInChildren<SetAchievmentModelData>().Select(f => f.online.color).ToArray();
                // Colours follow the list order: Away red (offline), Here green (online).
                Assert.Equal(new[] { Color.red, Color.green }, online);
            }
        }
    }

    [Fact]
    public void ChatReachesTheOtherPlayerWithSenderAndTimeAndSkipsEmptyMessages()
    {
        using (Player p = Player.Registered("Sami"))
        using (RawClient friend = new RawClient("Friend"))
        {
            friend.Request("SendTeamChatMessageRequest", ("message", "-hi"), ("teamId", "123"), ("teamType", "Chat"));
            Assert.True(p.WaitFor(() => Shown("Chat notification")));
            p.Do("click Chat button");
            Assert.False(Shown("Chat notification"));
            // The row shows the sender, the message without its leading "-", and two numbers
            // joined by " : ".
            Assert.Matches(new Regex(@"^Friend hi \d+ : \d+$"), Rows("Chat list"));

            p.Do("type Chat input hello", "click Send");
            // The friend also receives its own "-hi", so two messages means Sami's first one
            // arrived; the input is cleared after sending.
            Assert.True(p.WaitFor(() => friend.Chat("message").Count == 2 && GameObject.Find("Chat input").GetComponent<InputField>().text == ""));
            // The first Send has an empty input and must send nothing, so only "again" makes the
            // count three.
            p.Do("click Send", "type Chat input again", "click Send");
            Assert.True(p.WaitFor(() => friend.Chat("message").Count == 3 && Rows("Chat list").Split(" | ").Length == 3));
            Assert.Equal(new[] { "-hi", "-hello", "-again" }, friend.Chat("message"));
            Assert.Equal(new[] { "Friend", "Sami", "Sami" }, friend.Chat("who"));
            Assert.False(Shown("Chat notification"));
        }
    }

    [Fact]
    public void SlidersSaveVolumesForTheNextMenuMuteButtonsToggleAndTabsSwitch()
    {
        using (Player p = new Player("Menu"))
        {
            // Sliders set the volumes of the BM and SE sources directly.
            p.Do("wait 0.2", "click Settings button", "slide Music slider 0.3", "slide Effects slider 0.6");
            Assert.Equal((0.3f, 0.6f), (Source("BM").volume, Source("SE").volume));

            p.Do("click Music button", "click Effects button");
            // Music mute stops the BM source, and Effects mute disables the SE source.
            Assert.False(Source("BM").isPlaying);
            Assert.False(Source("SE").enabled);
            Assert.True(Shown("Music mute") && Shown("Effects mute"));
            p.Do("click Music button", "click Effects button");
            Assert.True(Source("BM").isPlaying && Source("SE").enabled);
            Assert.False(Shown("Music mute") || Shown("Effects mute"));

            p.Do("click Achievements button");
            Assert.True(Shown("Weekly plane") && !Shown("Monthly plane"));
            p.Do("click Monthly tab");
            Assert.True(Shown("Monthly plane") && !Shown("Weekly plane"));
            // The selected tab turns yellow and the other white.
            Assert.Equal((Color.white, Color.yellow), (GameObject.Find("Weekly tab").GetComponent<Image>().color, GameObject.Find("Monthly tab").GetComponent<Image>().color));

            // The restarted Menu must load the saved volumes into both the sources and the
            // sliders.
            Host.Start("Menu");
            p.Do("wait 0.2", "click Settings button");
            Assert.Equal((0.3f, 0.6f), (Source("BM").volume, Source("SE").volume));
            Assert.Equal((0.3f, 0.6f), (GameObject.Find("Music slider").GetComponent<Slider>().value, GameObject.Find("Effects slider").GetComponent<Slider>().value));
        }
    }

    [Fact]
    public void AppStatusOneOpensTheCoinsStoreOnceAndItsExitShowsTheIconAgain()
    {
        using (Player p = new Player("Menu"))
        {
            p.Server.AppStatus = "0";
            p.Do("wait 0.2", "click Store icon");
            // Engine.Log is read under its own lock; status "0" only logs and opens no coins
            // store.
            Assert.True(p.WaitFor(() => { lock (Engine.Log) return Engine.Log.Contains("0"); }));
            Assert.Null(GameObject.FindGameObjectWithTag("CoincStore"));

            p.Server.AppStatus = "1";
            // Two clicks must still open a single store, since the icon hides after the first.
            p.Do("click Store icon", "click Store icon");
            Assert.True(p.WaitFor(() => !Shown("Store icon")));
            p.Do("wait 0.5");
            Assert.Single(GameObject.FindGameObjectsWithTag("CoincStore"));
            p.Do("click Coins-panel exit");
            Assert.Null(GameObject.FindGameObjectWithTag("CoincStore"));
            Assert.True(Shown("Store icon"));
        }
    }
}
