/*
 * Checks the splash scene, each test using its own Player: it is still showing after two game
 * seconds and has moved to Login by four, while with the host's reset flag set it zeroes two saved
 * flags and stays.
 */
using UnityEngine;
using Xunit;

public class SplashTests
{
    [Fact]
    public void SplashLoadsLoginAfterItsTime()
    {
        using (Player player = new Player("Splash"))
        {
            player.Do("wait 2");
            Assert.Equal("Splash", Engine.ActiveScene);
            player.Do("wait 2");
            Assert.Equal("Login", Engine.ActiveScene);
        }
    }

    [Fact]
    public void ResetGameClearsFacebookLoginAndStays()
    {
        // This is static host state, so the finally below restores it for later tests.
        Host.ResetGame = true;
        try
        {
            using (Player player = new Player("Splash"))
            {
                PlayerPrefs.SetInt("FacebookLogin", 1);
                PlayerPrefs.SetInt("isIintialise", 1);
                player.Do("wait 5");
                Assert.Equal("Splash", Engine.ActiveScene);
                // The default of 1 means only a stored 0 passes, not a deleted key.
                Assert.Equal(0, PlayerPrefs.GetInt("FacebookLogin", 1));
                Assert.Equal(0, PlayerPrefs.GetInt("isIintialise", 1));
            }
        }
        finally
        {
            Host.ResetGame = false;
        }
    }
}
