/*
 * Exercises the social side of the client against the test server: clans (creating one, paying for
 * it with gold when short, ranks, leaving, joining, listing and search, inviting, dissolving), the
 * friends bar and rating, daily gifts, visits to a friend's base and the inbox. Seed stores a
 * player with money and field objects before the first login, and Start logs in and waits for the
 * base. Tests then click through the UI and poll with RunUntil until both the client's
 * Config.app_user and the server's stored player or clan show the change. Several tests log in a
 * second time to check that the change was stored by the server and was not only shown by the
 * client. Top<T> finds the active component of a type, and Friends narrows the rating's items to
 * those on its friends panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using GS = GameServer.State;

namespace Tests
{
    /// <summary>
    /// Shares the "game" collection with the other game tests, so none of them run at the same time
    /// against the one static server and client.
    /// </summary>
    [Collection("game")]
    public class SocialTests
    {
        /// <summary>
        /// A new instance per test means a fresh server per test.
        /// </summary>
        public SocialTests() { GameFixture.FreshServer(); }

        /// <summary>A player stored on the server before the first login (the base and money the test needs).</summary>
        static Dictionary<string, object> Seed(string uid, long money = 1000, params (string cls, long x, long y)[] objects)
        {
            // The player is made and edited under the server's lock, and the stored dictionary is
            // returned so a test can change it further, as the rank test does with clan_id.
            lock (GameFixture.Server.Lock)
            {
                var st = GameFixture.Server.State;
                var p = st.NewPlayer(uid, "Tester " + uid, false);
                // max_money is raised to at least 2000 so the seeded money fits under it: money
                // 1000 gives a limit of 2000, money 45000 gives 45000.
                GS.User(p)["max_money"] = Math.Max(2000L, money);
                GS.User(p)["money"] = money;
                // Each tuple places one object by class and field cell, for example a clan hall at
                // (12, 20).
                foreach (var o in objects) st.FieldObject(p, o.cls, o.x, o.y);
                return p;
            }
        }


        /// <summary>
        /// Unlike a full load check, this waits only for the buildings to arrive and then half a
        /// second more, leaving time for the UI to settle.
        /// </summary>
        static Host.Player Start(string uid)
        {
            var player = GameFixture.StartGame(uid);
            Assert.True(GameFixture.RunUntil(player, () => Config.object_manager != null && Config.object_manager.buildings.Count > 0), "base loaded");
            player.Wait(0.5f);
            return player;
        }

        /// <summary>What the scene file holds and the host's scene lacks yet: the field plane's collider as the other
        /// field tests size it, the UI camera, and the shared user popup (friends, rating, inbox, chat).</summary>

        static RatingItem[] Friends() => UnityEngine.Object.FindObjectsOfType<RatingItem>()
            .Where(i => Top<RatingDialog>() is RatingDialog d && i.transform.parent == d.friends_panel.grid.transform).ToArray();

        /// <summary>
        /// Takes the last component of type T, among those FindObjectsOfType returns, whose object
        /// is active, or null when none is; it serves for dialogs and popups alike.
        /// </summary>
        static T Top<T>() where T : Component => UnityEngine.Object.FindObjectsOfType<T>().LastOrDefault(c => c.gameObject.activeInHierarchy);

        [Fact]
        public void Clan_creation_short_of_the_price_shows_no_money_and_is_paid_with_gold()
        {
            // 1000 money is short of the clan's price of 40 000 by the 39 000 that the no-money
            // dialog offers to buy.
            Seed("soc_poor", 1000, ("HumanClanHall", 12, 20));
            var player = Start("soc_poor");
            try
            {
                player.Tap(UnityEngine.Object.FindObjectsOfType<ClanHallBuildingBase>().Single().object_transform.position);
                Host.Player.Click(Host.Player.Find("clan_btn"));
                Assert.True(GameFixture.RunUntil(player, () => Top<ClanDialog>() != null, 3), "clan dialog open");
                var create = Top<ClanDialog>().create_clan_panel;
                create.name_input.value = "Poor Folk";
                Host.Player.Click(create.save_btn.gameObject);
                // Short of money, the save opens the no-money dialog instead of creating the clan.
                Assert.True(GameFixture.RunUntil(player, () => Top<NoMoneyDialog>() != null, 3), "not enough money shown");
                player.Wait(1);
                // Nothing changed on the server yet: no clan id, the money untouched and no clan
                // with that name.
                Assert.Equal(0L, GS.N(GS.User(GameFixture.Stored("soc_poor"))["clan_id"]));
                Assert.Equal(1000L, GS.N(GS.User(GameFixture.Stored("soc_poor"))["money"]));
                Assert.DoesNotContain(GameFixture.Server.State.Clans.Values.Select(GS.M), c => GS.S(c["name"]) == "Poor Folk");
                // The dialog buys the missing 39 000 with gold: the clan is made and paid.
                int gold = 500 - CostsManager.get_gold_for_money(39000);
                // Expected gold = 500 − get_gold_for_money(39000); the 1000 held plus the 39 000
                // bought pay the 40 000 in full, which leaves money at 0.
                Host.Player.Click(Top<NoMoneyDialog>().buy_btn.gameObject);
                Assert.True(GameFixture.RunUntil(player, () => Config.app_user.clan_id > 0, 5), "clan created");
                Assert.Equal(gold, (int)Config.app_user.gold);
                Assert.Equal(0, (int)Config.app_user.money);
            }
            finally { GameFixture.StopGame(); }
            // The second login shows the clan, gold and money as stored by the server.
            player = Start("soc_poor");
            try
            {
                Assert.True(Config.app_user.clan_id > 0);
                Assert.Equal(500 - CostsManager.get_gold_for_money(39000), (int)Config.app_user.gold);
                Assert.Equal(0, (int)Config.app_user.money);
            }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void Clan_master_sets_ranks_hands_over_and_leaves_then_joins_a_friends_clan()
        {
            // The clan is written straight into the server state: 77 as master, the existing
            // player "1000001" as an ordinary member, and clan_id set on both users.
            var me = Seed("soc_rank", 1000, ("HumanClanHall", 12, 20));
            Dictionary<string, object> clan;
            lock (GameFixture.Server.Lock)
            {
                var st = GameFixture.Server.State;
                Dictionary<string, object> Member(string post) => GS.D("post", post, "request", 0L, "troops_send", 0L, "troops_recieved", 0L, "donate_data", "", "defeat_time", null);
                clan = GS.D("id", 77L, "name", "Rank Club", "description", "", "icon", 1L, "type", "all", "min_rank", 0L, "max_members", 50L,
                    "medals", "", "update_time", 0L, "is_deleted", false, "members", GS.D("soc_rank", Member("master"), "1000001", Member("member")));
                // The clans map is keyed by the id as a string, while the clan's own id field
                // holds a long.
                st.Clans["77"] = clan;
                GS.User(me)["clan_id"] = 77L;
                GS.User(st.Player("1000001"))["clan_id"] = 77L;
            }
            var player = Start("soc_rank");
            try
            {
                var hall = UnityEngine.Object.FindObjectsOfType<ClanHallBuildingBase>().Single();
                // This is the stored clan's own member map, so Post reads the posts the server
                // writes without fetching them again.
                var members = GS.M(clan["members"]);
                string Post(string uid) => GS.S(GS.M(members[uid])["post"]);
                // Opens the clan dialog from the hall, waits until both members are listed, opens
                // the other member's popup from their row, and clicks the visible popup button
                // whose functionName is the given action.
                void RexPopup(string action)
                {
                    player.Tap(hall.object_transform.position);
                    Host.Player.Click(Host.Player.Find("clan_btn"));
                    Assert.True(GameFixture.RunUntil(player, () => UnityEngine.Object.FindObjectsOfType<ClanUserItem>().Count(i => i.gameObject.activeInHierarchy) == 2, 5), "members listed");
                    var rex = UnityEngine.Object.FindObjectsOfType<ClanUserItem>().Single(i => i.gameObject.activeInHierarchy && i.name_label.text.Contains("Commander Rex"));
                    Host.Player.Click(rex.shop_user_popup.gameObject);
                    Host.Player.Click(Top<UserPopup>().buttons.Single(b => b.gameObject.activeSelf && b.functionName == action).gameObject);
                }

                RexPopup("SetOfficer");
                Assert.True(GameFixture.RunUntil(player, () => Post("1000001") == "officer", 8), "officer set");
                // The dialog is closed so the next RexPopup can open it again through the hall.
                Top<ClanDialog>().close();
                RexPopup("SetLeader");
                // Handing over leadership swaps the posts: the other member becomes master and
                // this player officer.
                Assert.True(GameFixture.RunUntil(player, () => Post("1000001") == "master" && Post("soc_rank") == "officer", 8), "leadership handed over");
                Assert.True(GameFixture.RunUntil(player, () => Config.app_user.ClanUser.PostValue == ClanUserBase.clan_posts.officer, 8), "the client knows its new rank");

                // No longer master: the info panel's action leaves the clan (after the confirmation).
                Host.Player.Click(Top<ClanDialog>().info_panel.join_button.gameObject);
                player.Wait(0.1f);
                // Leaving waits for the alert's confirmation.
                Host.Player.Click(Top<AlertDialog>().ok_btn.gameObject);
                // Leaving is checked on both sides: gone from the server's member map and no clan
                // on the client.
                Assert.True(GameFixture.RunUntil(player, () => !members.ContainsKey("soc_rank") && !Config.app_user.has_clan, 8), "left the clan");
                // The dialog may already have closed after leaving, hence the null-conditional.
                Top<ClanDialog>()?.close();

                // A friend's clan, opened from their popup, is joined from its info panel.
                player.Wait(0.2f);
                Host.Player.Click(Host.Player.Find("player_panel/btn_tops"));
                Assert.True(GameFixture.RunUntil(player, () => Friends().Length == 2, 3), "friends listed");
                Host.Player.Click(Friends().Single(i => i.GetComponentsInChildren<UILabel>(true).Any(l => l.text == "Major Vega")).show_user_popup.gameObject);
                // The popup's show_clan button opens the friend's clan in the clan dialog.
                Host.Player.Click(Top<UserPopup>().buttons.Single(b => b.gameObject.activeSelf && b.functionName == "show_clan").gameObject);
                Assert.True(GameFixture.RunUntil(player, () => Top<ClanDialog>()?.info_panel.clan_name.text == "Iron Wolves", 5), "friend's clan shown");
                Host.Player.Click(Top<ClanDialog>().info_panel.join_button.gameObject);
                // The friend's clan is clan 1 of the fresh server, and joining it adds this player
                // to its stored members.
                Assert.True(GameFixture.RunUntil(player, () => Config.app_user.has_clan && Config.app_user.clan_id == 1, 8), "joined");
                Assert.True(GS.M(GameFixture.Server.State.Clan(1)["members"]).ContainsKey("soc_rank"));
            }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void Friends_bar_lists_the_friends_a_gift_from_a_cell_reaches_their_inbox_once_a_day()
        {
            // No Seed: the player is the one the server makes at the first login.
            var player = Start("soc_gift");
            try
            {
                // The invite cell is a FriendUserCell too, so it is left out, as are inactive
                // cells.
                FriendUserCell[] Cells() => UnityEngine.Object.FindObjectsOfType<FriendUserCell>().Where(c => !(c is InviteFriendCell) && c.gameObject.activeInHierarchy).ToArray();
                Assert.Equal(2, Cells().Length); // the server's two friends, under NoNetwork's profile names
                var rex = Cells()[0];
                // The cell's visit button opens the friend's popup, which at this point still
                // offers a gift.
                Host.Player.Click(rex.visit_button.gameObject);
                Assert.Contains(Top<UserPopup>().buttons.Where(b => b.gameObject.activeSelf), b => b.functionName == "make_gift");
                Assert.True(rex.make_gift.gameObject.activeInHierarchy);
                Host.Player.Click(rex.make_gift.gameObject); // the cell's own gift button: today's gifts came with the login
                Assert.True(GameFixture.RunUntil(player, () => Top<DailyGiftDialog>() != null, 3), "gift dialog open");
                player.Wait(0.2f);
                // The gold gift is the item with gift_id 2; its id later appears as the message's
                // data "2".
                var gold = UnityEngine.Object.FindObjectsOfType<DailyGiftDialogItem>().Single(i => i.gameObject.activeInHierarchy && i.gift_id == 2);
                Assert.Equal("1 Спайс", gold.title.text); // the gold gift's title from the game's language table
                Host.Player.Click(gold.buy_btn.gameObject);
                // Summed over both friends, exactly one type-1 message from this player with data
                // "2" must exist: one gift, to whichever friend the first cell shows.
                Assert.True(GameFixture.RunUntil(player, () => new[] { "1000001", "1000002" }.Sum(f => GS.L(GameFixture.Stored(f)["inbox"]).Select(GS.M)
                    .Count(m => GS.S(m["sender_id"]) == "soc_gift" && GS.N(m["type"]) == 1 && GS.S(m["data"]) == "2")) == 1, 8), "the gift reached the friend's inbox");

                // Gifted today: neither the cell nor the friend's popup offers a gift any more.
                Assert.True(GameFixture.RunUntil(player, () => !rex.make_gift.gameObject.activeSelf, 3), "the cell's gift button hidden");
                // Reopening the popup checks that it too stops offering a gift once today's gift
                // is sent.
                Host.Player.Click(rex.visit_button.gameObject);
                Assert.True(GameFixture.RunUntil(player, () => Top<UserPopup>() != null, 1), "popup shown");
                Assert.DoesNotContain(Top<UserPopup>().buttons.Where(b => b.gameObject.activeSelf), b => b.functionName == "make_gift");
            }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void Friend_base_is_visited_from_the_friends_rating_its_extractor_collected_then_home()
        {
            var player = Start("soc_view");
            long money;
            try
            {
                player.Wait(0.1f);
                Host.Player.Click(Host.Player.Find("player_panel/btn_tops"));
                // The friends tab lists the server's friends (NoNetwork's ids + the server's friends key).
                Assert.True(GameFixture.RunUntil(player, () => Friends().Length == 2, 3), "friends listed");
                var rex = Friends()
                    .Single(i => i.GetComponentsInChildren<UILabel>(true).Any(l => l.text == "Commander Rex"));
                Host.Player.Click(rex.show_user_popup.gameObject);
                // The popup's first button is the visit.
                Host.Player.Click(Host.Player.Find("UserPopup/buttons[0]")); // visit
                // The visit is done once the mode is friend view, the shown user is the friend and
                // the friend's single extractor is on the field.
                Assert.True(GameFixture.RunUntil(player, () => Config.mode == StageMode.MODE_FRIEND_VIEW && Config.current_user.user_id == "1000001"
                    && UnityEngine.Object.FindObjectsOfType<ExtractorBase>().Length == 1, 5), "friend's base shown");
                var ex = UnityEngine.Object.FindObjectsOfType<ExtractorBase>().Single();
                Assert.True(GameFixture.RunUntil(player, () => ex.icon != null && ex.icon.activeSelf, 2), "a friend's extractor offers its bonus");
                money = (long)Config.app_user.money;
                // Money is read just before the tap, so the check measures only the pick's bonus.
                player.Tap(ex.object_transform.position);
                Assert.Equal(money + 200, (long)Config.app_user.money); // friend_pick: 200 per HQ level
                player.Tap(ex.object_transform.position);
                Assert.Equal(money + 200, (long)Config.app_user.money); // once only

                player.Run("key Escape"); // back home
                Assert.True(GameFixture.RunUntil(player, () => Config.mode == StageMode.MODE_BUILDER
                    && UnityEngine.Object.FindObjectsOfType<ExtractorBase>().Length == 0, 5), "home again");
                // The pick is stored on the server as the friend's id in the player's friend_picks
                // map; GetValueOrDefault and ?. keep the poll false until that map exists.
                Assert.True(GameFixture.RunUntil(player, () =>
                    GS.M(GameFixture.Stored("soc_view").GetValueOrDefault("friend_picks"))?.ContainsKey("1000001") == true, 8), "the pick reached the server");
                // Adding the pick here gives the money the next login must show.
                money += 200;
            }
            finally { GameFixture.StopGame(); }
            player = Start("soc_view");
            try { Assert.Equal(money, (long)Config.app_user.money); }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void Inbox_lists_gifts_and_invites_accept_pays_the_gift_reject_drops_the_invite()
        {
            // Seeded with the default 1000 money; the inbox then gets a type-1 gift with data "1"
            // and a type-7 clan invite naming a clan, with data "1".
            var me = Seed("soc_inbox");
            lock (GameFixture.Server.Lock)
            {
                var st = GameFixture.Server.State;
                st.AddInbox(me, st.Player("1000001"), 1, "", "1");
                st.AddInbox(me, st.Player("1000002"), 7, "Iron Wolves", "1");
            }
            var player = Start("soc_inbox");
            try
            {
                // New messages at login: the game opens the inbox by itself, the messages tab listing them.
                Assert.True(GameFixture.RunUntil(player, () => Top<InboxDialog>() != null, 5), "inbox opened");
                player.Wait(0.3f);
                // Both messages are listed with their senders' names.
                Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<InboxListItem>().Length);
                var screen = Host.Player.Screen();
                Assert.Contains("Commander Rex", screen);
                Assert.Contains("Major Vega", screen);
                var items = UnityEngine.Object.FindObjectsOfType<InboxListItem>();
                var gift = items.Single(i => i.data.type == 1);
                var invite = items.Single(i => i.data.type == 7);

                long money = (long)Config.app_user.money;
                // The gift is accepted and the invite rejected, and both must leave the stored
                // inbox.
                Host.Player.Click(gift.btn_accept.gameObject);
                Host.Player.Click(invite.btn_reject.gameObject);
                Assert.True(GameFixture.RunUntil(player, () => GS.L(GameFixture.Stored("soc_inbox")["inbox"]).Count == 0, 10), "both messages gone on the server");
                Assert.Equal(money + 500, (long)Config.app_user.money); // the gift of money: 500 per HQ level
                Assert.Empty(UnityEngine.Object.FindObjectsOfType<InboxListItem>());
                Assert.Equal(0L, GS.N(GS.User(GameFixture.Stored("soc_inbox"))["clan_id"])); // the rejected invite joined nothing
            }
            finally { GameFixture.StopGame(); }
            player = Start("soc_inbox");
            // 1000 seeded plus the 500 gift gives 1500 at the next login.
            try { Assert.Equal(1500L, (long)Config.app_user.money); } // the gift's money is kept
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void Clan_list_and_search_from_the_clan_hall_open_a_clans_info()
        {
            Seed("soc_list", 1000, ("HumanClanHall", 12, 20));
            // A second clan, with no members, is added next to the one the fresh server holds, so
            // the list shows two and the search can narrow it to one.
            lock (GameFixture.Server.Lock)
                GameFixture.Server.State.Clans["2"] = GS.D("id", 2L, "name", "Red Foxes", "description", "", "icon", 1L, "type", "all", "min_rank", 0L,
                    "max_members", 50L, "medals", "", "update_time", 0L, "is_deleted", false, "members", GS.D());
            var player = Start("soc_list");
            try
            {
                player.Tap(UnityEngine.Object.FindObjectsOfType<ClanHallBuildingBase>().Single().object_transform.position);
                Host.Player.Click(Host.Player.Find("clan_btn"));
                Assert.True(GameFixture.RunUntil(player, () => Top<ClanDialog>() != null, 3), "clan dialog open");
                // The second tab is the clan list.
                Host.Player.Click(Top<ClanDialog>().tabs_btns[1].gameObject);
                player.Wait(0.1f);   // the tab's first frame (its panel's Start) before typing
                ClanListItem[] Listed() => UnityEngine.Object.FindObjectsOfType<ClanListItem>().Where(i => i.gameObject.activeInHierarchy).ToArray();
                // The names are sorted before comparing, so the order in which the list shows them
                // does not matter.
                Assert.True(GameFixture.RunUntil(player, () => Listed().Select(i => i.clan_name.text).OrderBy(n => n).SequenceEqual(new[] { "Iron Wolves", "Red Foxes" }), 5), "clans listed");
                // The search is typed into the input named search_input, then started by its
                // button.
                player.Run("type search_input wolves");
                Host.Player.Click(Host.Player.Find("start_search"));
                Assert.True(GameFixture.RunUntil(player, () => Listed().Length == 1, 5), "search found one");
                // The one result's info button opens that clan's info panel.
                Host.Player.Click(Listed().Single().clan_info_btn.gameObject);
                Assert.True(GameFixture.RunUntil(player, () => Top<ClanDialog>().info_panel.clan_name.text == "Iron Wolves", 5), "clan info shown");
            }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void Clan_is_created_from_the_clan_hall_its_price_taken_a_friend_invited_then_dissolved()
        {
            // 45 000 money covers the 40 000 price and leaves 5000, as checked on both the server
            // and the client.
            Seed("soc_clan", 45000, ("HumanClanHall", 12, 20));
            var player = Start("soc_clan");
            try
            {
                var hall = UnityEngine.Object.FindObjectsOfType<ClanHallBuildingBase>().Single();
                player.Tap(hall.object_transform.position);
                Host.Player.Click(Host.Player.Find("clan_btn"));
                Assert.True(GameFixture.RunUntil(player, () => Top<ClanDialog>() != null, 3), "clan dialog open");
                var create = Top<ClanDialog>().create_clan_panel;
                create.name_input.value = "Red Foxes";
                create.description_input.value = "We test";
                Host.Player.Click(create.save_btn.gameObject);
                Assert.True(GameFixture.RunUntil(player, () => Config.app_user.has_clan, 10), "clan joined as its master");
                // ClanOf returns the stored clan, the same dictionary whose id and is_deleted flag
                // are read later.
                var clan = GameFixture.Server.State.ClanOf(GameFixture.Stored("soc_clan"));
                Assert.Equal("Red Foxes", clan["name"]);
                Assert.Equal(5000L, GS.N(GS.User(GameFixture.Stored("soc_clan"))["money"]));
                Assert.Equal(5000L, (long)Config.app_user.money);
                // Whoever creates the clan is its master.
                Assert.Equal(ClanUserBase.clan_posts.master, Config.app_user.ClanUser.PostValue);

                // The master invites a friend without a clan (their popup in the friends rating): it reaches their inbox.
                Top<ClanDialog>().close();
                player.Wait(0.2f);
                Host.Player.Click(Host.Player.Find("player_panel/btn_tops"));
                Assert.True(GameFixture.RunUntil(player, () => Friends().Length == 2, 3), "friends listed");
                Host.Player.Click(Friends().Single(i => i.GetComponentsInChildren<UILabel>(true).Any(l => l.text == "Commander Rex")).show_user_popup.gameObject);
                // The last visible invite_clan button of the friend's popup sends the invite.
                Host.Player.Click(Top<UserPopup>().buttons.Last(b => b.gameObject.activeSelf && b.functionName == "invite_clan").gameObject);
                // An invite is a type-7 message whose data is the clan's id as a string.
                Assert.True(GameFixture.RunUntil(player, () => GS.L(GameFixture.Stored("1000001")["inbox"]).Select(GS.M)
                    .Any(m => GS.N(m["type"]) == 7 && GS.S(m["data"]) == GS.S(clan["id"])), 8), "the invite reached the friend");

                // Alone in it, the master dissolves the clan from its info panel.
                Top<RatingDialog>().close();
                player.Tap(hall.object_transform.position);
                Host.Player.Click(Host.Player.Find("clan_btn"));
                // The dissolution button is waited for because it must become visible on the
                // reopened info panel before it can be clicked.
                Assert.True(GameFixture.RunUntil(player, () => Top<ClanDialog>()?.info_panel.dissolution_button.gameObject.activeInHierarchy == true, 5), "clan info shown");
                Host.Player.Click(Top<ClanDialog>().info_panel.dissolution_button.gameObject);
                player.Wait(0.1f);
                // Dissolving also waits for the alert's confirmation.
                Host.Player.Click(Top<AlertDialog>().ok_btn.gameObject);
                // The stored clan stays in the server state, marked by is_deleted, and the client
                // has no clan any more.
                Assert.True(GameFixture.RunUntil(player, () => (bool)clan["is_deleted"] && !Config.app_user.has_clan, 8), "clan dissolved");
            }
            finally { GameFixture.StopGame(); }
        }
    }
}
