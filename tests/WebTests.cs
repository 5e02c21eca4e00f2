/*
 * Drives the web build through a host page for three network settings and checks what the page
 * logged and what the server stored. Each test opens the game page for a network and user, waits
 * for the base to load, then clicks through a level-up share, the invite box and a gold purchase.
 * The page writes its actions as "[Page:...]" lines into a shared social log, read under its lock.
 * Every test resets the social network to "no" and stops the game in finally, so the next test
 * starts from the same settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using GS = GameServer.State;

namespace Tests
{
    /// <summary>The web build on its page (the host's Page): vk, ok and a page that names no network.</summary>
    [Collection("game")]
    public class WebTests
    {
        /// <summary>
        /// xUnit builds a new instance for each Fact, so every test begins on a fresh server.
        /// </summary>
        public WebTests() { GameFixture.FreshServer(); }

        /// <summary>
        /// ToArray copies the matching lines while the lock is held, so the assertions run on a
        /// snapshot rather than the live list.
        /// </summary>
        static string[] Page() { lock (StandInLog.social) return StandInLog.social.Where(l => l.StartsWith("[Page:")).ToArray(); }

        static Host.Player Start(string network, string uid)
        {
            GameFixture.Server.Devs.Add(uid);   // the dev dialog's level-up
            var player = GameFixture.StartGame(uid);
            Host.Page.Open(network, uid);
            // Entries logged before this point are dropped, so Page() assertions see only lines
            // from this run.
            lock (StandInLog.social) StandInLog.social.Clear();
            // RunUntil keeps stepping the player until the signed-in user is this uid and at least
            // one building exists.
            Assert.True(GameFixture.RunUntil(player, () => Config.app_user?.user_id == uid && Config.object_manager.buildings.Count > 0), "base loaded");
            // Distinct and OrderBy make the check independent of duplicates and friend order:
            // exactly these two network ids must be present.
            Assert.Equal(new[] { "1000001", "1000002" }, socialapi.FriendsAllList.allFriends.Select(f => f.network_id).Distinct().OrderBy(s => s));
            return player;
        }

        /// <summary>
        /// The half-second wait after each click lets the UI react before the next Find looks for
        /// an object.
        /// </summary>
        static void Click(Host.Player player, string name) { Host.Player.Click(Host.Player.Find(name)); player.Wait(0.5f); }

        /// <summary>A level-up shared, the invite box opened, a gold offer's payment box opened: the player's gold stays.</summary>
        static void Share_invite_and_pay(Host.Player player, string uid)
        {
            Click(player, "screen_panel/settings");
            Click(player, "m_b_dev");
            Click(player, "DevDialog(Clone)/btn_lvlup");
            Assert.True(GameFixture.RunUntil(player, () => UnityEngine.Object.FindObjectsOfType<LevelupDialog>().Any(d => d.gameObject.activeInHierarchy), 3), "level-up shown");
            Click(player, "LevelupDialog(Clone)/share_btn");
            Click(player, "InviteFriendCell/visit_button");
            // Gold is read after the share and invite but before the shop, so the comparison
            // covers only the payment box.
            int gold = (int)Config.app_user.gold;
            Click(player, "shop_panel/btn_shop");
            Click(player, "ShopDialog(Clone)/button_premium");
            // Clicks the buy button of the first active gold offer, whichever offer that is.
            Click(player, UnityEngine.Object.FindObjectsOfType<GoldsDialogItem>().First(i => i.gameObject.activeInHierarchy).name + "/buy_btn");
            player.Wait(1);
            Assert.Equal(gold, (int)Config.app_user.gold);
            // Checks the server's stored user too, not just the client's copy.
            Assert.Equal((long)gold, GS.N(GS.User(GameFixture.Stored(uid))["gold"]));
            lock (StandInLog.events) Assert.DoesNotContain(StandInLog.events, e => e.Contains("gold_1"));   // no payment tracked
        }

        [Fact]
        public void Vk_page_starts_the_game_a_share_is_posted_and_reported_invite_and_order_boxes_end_unpaid()
        {
            var player = Start("vk", "web_vk");
            try
            {
                Share_invite_and_pay(player, "web_vk");
                Assert.Contains(Page(), l => l.StartsWith("[Page:vk] wall.post on web_vk's wall: \"" + PostsList.POST_LEVELUP.wall_text));
                lock (GameFixture.Server.Lock)   // the game reported the post to its statistics service
                    Assert.Contains(GameFixture.Server.State.Records.Select(GS.M), r => GS.S(r["what"]) == "stats" && GS.S(r.GetValueOrDefault("type")) == "post_levelup");
                Assert.Contains(Page(), l => l == "[Page:vk] invite box; closed, nobody invited");
                Assert.Contains(Page(), l => l == "[Page:vk] order box: item gold:gold_1; cancelled, nothing paid");
            }
            finally { SharedConfig.social_network = "no"; GameFixture.StopGame(); }
        }

        [Fact]
        public void Ok_page_starts_the_game_a_share_is_confirmed_and_published_invite_and_payment_boxes_end_unpaid()
        {
            var player = Start("ok", "web_ok");
            try
            {
                Share_invite_and_pay(player, "web_ok");
                Assert.Contains(Page(), l => l == "[Page:ok] confirmation of stream.publish: \"" + PostsList.POST_LEVELUP.wall_text + "\"; confirmed");
                lock (GameFixture.Server.Lock)   // the confirmed post went on to OK's REST stream.publish
                    Assert.Contains(GameFixture.Server.State.Records.Select(GS.M), r => GS.S(r["what"]) == "ok_stream_publish" && GS.S(r["user_id"]) == "web_ok");
                Assert.Contains(Page(), l => l.StartsWith("[Page:ok] invite box: ") && l.EndsWith("closed, nobody invited"));
                // Only the prefix and the item, price and outcome suffix are fixed; the middle of
                // the line may vary.
                Assert.Contains(Page(), l => l.StartsWith("[Page:ok] payment box: ") && l.EndsWith("(item|gold:gold_1) for 1.99 OK; cancelled, nothing paid"));
            }
            finally { SharedConfig.social_network = "no"; GameFixture.StopGame(); }
        }

        [Fact]
        public void Iframe_page_naming_no_network_starts_the_game_on_its_default_network()
        {
            // The page names no network, so the game must fall back to its default, which this
            // test expects to be vk.
            Start("iframe", "web_if");
            try { Assert.True(socialapi.DORDAVIOSocApi.isVk()); }
            finally { SharedConfig.social_network = "no"; GameFixture.StopGame(); }
        }
    }
}
