/*
 * Runs the FacebookExample scene in a Player, clicks its GUI buttons and types a product, then
 * checks the responses the GUI lists; HOKM_MOBILE is set only around the deferred app link step.
 */
using System;
using Xunit;

public class FacebookExampleTests
{
    [Fact]
    public void EachMenuButtonShowsItsResult()
    {
        using (Player player = new Player("FacebookExample"))
        {
            player.Do("gui Fetch Deferred App Link", "wait 0.2");
            // Without HOKM_MOBILE the last GUI line has no Fetch Deferred App Link button and no
            // response, so that click did nothing.
            Assert.Equal("GUI: [Refresh Access Token] | [Get App Link] | Product:  | <> | [Call Pay]", player.Show().Trim().Split('\n')[^1]);
            Environment.SetEnvironmentVariable("HOKM_MOBILE", "1");
            try
            {
                player.Do("gui Fetch Deferred App Link", "wait 0.2");
                Assert.Contains("[Get App Link] | [Fetch Deferred App Link] | Success Response: {\"url\":\"\"", player.Show());
            }
            finally { Environment.SetEnvironmentVariable("HOKM_MOBILE", null); }

            player.Do("gui Refresh Access Token", "wait 0.1", "gui Call Pay", "wait 0.2");
            Assert.Contains("[Refresh Access Token] | Success Response: {\"access_token\":\"fb-token:1001:Facebook Player\"", player.Show());
            Assert.Contains("[Call Pay] | Error Response: Payment not completed: unpaid {\"product\":\"\"", player.Show());
            player.Do("type Product MyItem", "gui Call Pay", "wait 0.2");
            Assert.Contains("<MyItem> | [Call Pay] | Error Response: Payment not completed: unpaid {\"product\":\"MyItem\"", player.Show());
        }
    }
}
