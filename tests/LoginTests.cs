/*
 * Drives the Login scene through a Player that runs text commands ("type", "click", "wait", "net
 * off") and then reads scene objects, the notification text, PlayerPrefs and the log. Tests cover
 * the internet panel, the order of field checks, registration with its loading slider, a refused
 * duplicate name followed by login, and Facebook login with automatic login on the next start. The
 * cancelled Facebook case runs a separate dotnet game fed commands on standard input, and its
 * output is checked.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LoginTests
{
    /// <summary>
    /// Fills all four registration fields, with the password typed twice so the match check passes,
    /// then clicks Register; the display name is always Ali.
    /// </summary>
    static string[] Register(string user, string password)
    {
        return new[] { "type Display name Ali", "type Register user name " + user, "type Register password " + password, "type Register password again " + password, "click Register" };
    }

    /// <summary>The notification on screen after the commands (null when none shows).</summary>
    static string Notice(Player p, params string[] commands)
    {
        p.Do(commands);
        // GameObject.Find returns null when no notification is active, so the null-conditional
        // gives null instead of throwing.
        return GameObject.Find("Notification text")?.GetComponent<Text>().text;
    }

    static void Connected(Player p) { Assert.True(p.WaitFor(() => p.Logged("GameSparks Connected..."))); }

    /// <summary>
    /// Returns the result instead of asserting, so callers can wrap it in Assert.True themselves.
    /// </summary>
    static bool InMenu(Player p) { return p.WaitFor(() => Engine.ActiveScene == "Menu"); }

    [Fact]
    public void LoginScreenConnectsShowsLogoAndWatchesTheInternet()
    {
        using (Player p = new Player("Login"))
        {
            Connected(p);
            Assert.Contains("GUI: GameSparks Preview mode", p.Show());
            // Each net switch is followed by a 1.1 wait before the InternetManager is shown, so
            // the panel is read after the change.
            p.Do("net off", "wait 1.1");
            Assert.Contains("No internet panel", p.Show("InternetManager"));
            p.Do("net on", "wait 1.1");
            Assert.DoesNotContain("No internet panel", p.Show("InternetManager"));
            p.Do("wait 0.5");
            Assert.Equal(3, GameObject.Find("Login canvas").GetComponent<Canvas>().sortingOrder);
        }
    }

    [Fact]
    public void FieldChecksShowTheirOwnMessagesAndSendNothing()
    {
        using (Player p = new Player("Login"))
        {
            // Each call fills one more field and clicks again, so every message is the first check
            // still failing; this pins the order of the checks.
            Assert.Equal("ادخل الاسم داخل اللعبة ", Notice(p, "click Register"));
            Assert.Equal("ادخل اسم المستخدم ", Notice(p, "type Display name Ali", "click Register"));
            Assert.Equal("ادخل كلمة المرور", Notice(p, "type Register user name ali", "click Register"));
            Assert.Equal("اعد ادخال كلمه المرور", Notice(p, "type Register password 12345", "click Register"));
            Assert.Equal("كلمة المرور غير متطابقه", Notice(p, "type Register password again 12346", "click Register"));
            // Passwords now match ("12345" twice) but have five characters, so the length check is
            // the one that fails.
            Assert.Equal("كلمة المرو اقل من 6 احرف", Notice(p, "type Register password again 12345", "click Register"));
            Assert.Equal("ادخل اسم المستخدم", Notice(p, "click Log in"));
            Assert.Equal("ادخل كلمه المرور", Notice(p, "type User name ali", "click Log in"));
            // No waiting panel means none of these clicks sent a request.
            Assert.Null(GameObject.Find("Waiting panel"));
            // After 2.1 seconds the notification is gone.
            Assert.Null(Notice(p, "wait 2.1"));
            Assert.Equal("Login", Engine.ActiveScene);
        }
    }

    [Fact]
    public void NewPlayerRegistersAndLoadsMenuWithProgress()
    {
        using (Player p = new Player("Login"))
        {
            Connected(p);
            p.Do(Register("ali", "123456"));
            Assert.NotNull(GameObject.Find("Waiting panel"));
            // The slider is gone once Menu loads, so the highest value seen over all polls is
            // kept; it must fall between 0.3 and 0.9.
            float progress = 0;
            Assert.True(p.WaitFor(() =>
            {
                progress = Math.Max(progress, GameObject.Find("Loading slider")?.GetComponent<Slider>().value ?? 0);
                return Engine.ActiveScene == "Menu";
            }));
            Assert.InRange(progress, 0.3f, 0.9f);
            Assert.Equal(1, PlayerPrefs.GetInt("autoLogin", 0));
            Assert.Contains("GameSparks\nInternetManager\n", p.Show());
            Assert.True(GameSparks.Core.GS.Available);
        }
    }

    [Fact]
    public void TakenNameIsRefusedAndTheRegisteredPlayerLogsIn()
    {
        using (Player p = new Player("Login"))
        {
            Connected(p);
            p.Do(Register("ali", "123456"));
            Assert.True(InMenu(p));
            // Restarts Login in this process; the account "ali" from the first registration stays
            // on the server.
            Host.Start("Login");
            Connected(p);
            p.Do(Register("ali", "654321"));
            Assert.True(p.WaitFor(() => Notice(p) == "خطء في التسجيل \n برجائ اعادة المحاولة"));
            Assert.Null(GameObject.Find("Waiting panel"));
            // Login with the refused password "654321" must fail, because that second registration
            // never made an account.
            p.Do("type User name ali", "type Password 654321", "click Log in");
            Assert.True(p.WaitFor(() => Notice(p) == "خطء في اسم المستخدم او كلمة المرور"));
            Assert.Null(GameObject.Find("Waiting panel"));
            // The user name field keeps "ali", so only the password is typed again.
            p.Do("type Password 123456", "click Log in");
            Assert.True(InMenu(p));
        }
    }

    [Fact]
    public void FacebookLoginLoadsMenuAndLogsInByItselfOnTheNextStart()
    {
        using (Player p = new Player("Login"))
        {
            Connected(p);
            p.Do("click Facebook log in");
            Assert.NotNull(GameObject.Find("Waiting panel"));
            Assert.True(InMenu(p));
            Assert.Equal(1, PlayerPrefs.GetInt("FacebookLogin", 0));
            // A fresh start from Splash must pass through Login to Menu with no click, since the
            // FacebookLogin pref is set.
            Host.Start("Splash");
            Assert.True(p.WaitFor(() => Engine.ActiveScene == "Login"));
            Assert.True(InMenu(p));
            Assert.True(p.Logged("GameSparks Connected..."));
        }
    }

    [Fact]
    public void CancelledFacebookLoginHidesTheWaitingPanelAndStays()
    {
        // A variable set empty is dropped inside this process, so the cancelling user runs in a game of its own.
        using (Player p = new Player("Splash"))
        {
            ProcessStartInfo game = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
            game.ArgumentList.Add(typeof(Host).Assembly.Location);
            game.ArgumentList.Add("Login");
            game.Environment["HOKM_FB_USER"] = "";
            game.Environment["HOKM_TIMESCALE"] = "20";
            using (Process player = Process.Start(game))
            {
                // Input is closed so the game reads every command and then quits; output is read
                // to its end before waiting, so the game is never blocked on a full output pipe.
                player.StandardInput.Write("wait 3\nclick Facebook log in\nwait 2\nshow Login canvas\nquit\n");
                player.StandardInput.Close();
                string output = player.StandardOutput.ReadToEnd();
                Assert.True(player.WaitForExit(30000));
                Assert.Contains("GameSparks Connected...", output);
                Assert.Contains("Facebook log in", output);
                // "show Login canvas" must no longer list the waiting panel.
                Assert.DoesNotContain("Waiting panel", output);
            }
        }
    }
}
