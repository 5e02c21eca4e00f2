using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;
using Map = System.Collections.Generic.Dictionary<string, object>;

namespace Tests
{
    /// <summary>
    /// Tests in the "game" collection never run at the same time, which they need because the
    /// game's statics and GameFixture's single server are shared.
    /// </summary>
    [Collection("game")]
    public class MetaTests
    {
        readonly ITestOutputHelper o;
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets a fresh server before it
        /// seeds anything. Restarts inside one test keep that test's server.
        /// </summary>
        public MetaTests(ITestOutputHelper o) { this.o = o; GameFixture.FreshServer(); }

        // A gold sale through this class's games: the settings are read once, as the game starts.
        static MetaTests()
        {
            // The static constructor runs before the first instance is built, so these variables
            // are set before any game in this class starts and reads them. With now = 1000 the
            // sale runs from 940 to 4600, which covers a whole test run.
            long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            Environment.SetEnvironmentVariable("GAME_GOLDS_ACTION_START", (now - 60).ToString());
            Environment.SetEnvironmentVariable("GAME_GOLDS_ACTION_END", (now + 3600).ToString());
        }

        /// <summary>
        /// Expression-bodied, so every use reads GameFixture.Server again and follows the server
        /// that FreshServer put in place.
        /// </summary>
        static GameServer.State St => GameFixture.Server.State;

        /// <summary>A player record on the server, changed under the server's lock.</summary>
        static Map Seed(string uid, string name, Action<Map> change = null)
        {
            // Server threads serve the game's requests from this state, so every read or change
            // here takes the server's lock, as GameFixture.Stored does.
            lock (GameFixture.Server.Lock)
            {
                // An existing record is reused. Seeding the same uid again only applies the
                // change, as the account-linking test does with a null name.
                var p = St.Player(uid) ?? St.NewPlayer(uid, name, false);
                // The change runs inside the lock, so the server never serves a half-changed
                // record.
                change?.Invoke(p);
                return p;
            }
        }

        /// <summary>A clan on the server with the given members (the first is its master).</summary>
        static long Clan(string name, params string[] uids)
        {
            lock (GameFixture.Server.Lock)
            {
                // Reads the clan counter and advances it so each clan made here gets a new id.
                long id = GameServer.State.N(St.Root["next_clan_id"]);
                St.Root["next_clan_id"] = id + 1;
                var members = new Map();
                foreach (var u in uids)
                {
                    // The first uid gets the master post and the rest get the member post, each
                    // with zeroed counters and empty donate_data. Clan("Chatters", "chat1",
                    // "chatmate") makes chat1 the master and chatmate a member.
                    members[u] = GameServer.State.D("post", u == uids[0] ? "master" : "member", "request", 0L, "troops_send", 0L, "troops_recieved", 0L, "donate_data", "", "defeat_time", null);
                    // Every uid must already be seeded, because St.Player(u) is used without a
                    // null check. Setting clan_id on each member's user record is what links the
                    // player to this clan.
                    GameServer.State.User(St.Player(u))["clan_id"] = id;
                }
                // The clan is stored under the string form of its id and is not marked deleted, so
                // the clan rating check below counts it.
                St.Clans[id.ToString()] = GameServer.State.D("id", id, "name", name, "description", "", "icon", 1L, "type", "all", "min_rank", 0L,
                    "max_members", 50L, "medals", "", "update_time", 0L, "is_deleted", false, "members", members);
                return id;
            }
        }

        /// <summary>
        /// Looks up the uid's clan through its player record, then that clan's member entry for the
        /// same uid. The help test reads troops_recieved and donate_data from it.
        /// </summary>
        static Map ClanMember(string uid)
        {
            lock (GameFixture.Server.Lock) return GameServer.State.M(GameServer.State.M(St.ClanOf(St.Player(uid))["members"])[uid]);
        }

        /// <summary>
        /// ToList builds the list inside the lock, so callers get a snapshot they can keep reading
        /// after the lock is released.
        /// </summary>
        static List<Map> Records(string what, string uid) { lock (GameFixture.Server.Lock) return St.Records.Cast<Map>().Where(r => (string)r["what"] == what && (string)r["user_id"] == uid).ToList(); }

        /// <summary>
        /// StartGame takes the fixture's monitor, so every Start has to be matched by a StopGame on
        /// the same thread. Every caller here puts that call in a finally block.
        /// </summary>
        static Host.Player Start(string uid, Action before_login = null)
        {
            var player = GameFixture.StartGame(uid);
            // before_login runs after the engine is reset and before RunUntil drives the login
            // frames. The push test uses it to seed the device's account.
            before_login?.Invoke();
            // Login counts as done once the scene is connected and the object manager holds at
            // least one building, meaning a base is loaded. The test fails if that takes more than
            // 15 game seconds.
            Assert.True(GameFixture.RunUntil(player, () => Config.scene != null && Config.scene.is_connected && Config.object_manager != null && Config.object_manager.buildings.Count > 0), "logged in");
            player.Wait(0.5f);
            return player;
        }

        /// <summary>
        /// A single 0.1-second step after the click lets the UI react before the next lookup.
        /// </summary>
        static void Click(Host.Player player, string name) { Host.Player.Click(Host.Player.Find(name)); player.Wait(0.1f); }

        /// <summary>
        /// Only components whose objects are active in the hierarchy are kept, so hidden items are
        /// not counted or clicked.
        /// </summary>
        static IEnumerable<T> Under<T>(string path) where T : Component => Host.Player.Find(path).GetComponentsInChildren<T>().Where(c => c.gameObject.activeInHierarchy);

        /// <summary>A raw chat client speaking the chat server's protocol (newline-separated JSON).</summary>
        sealed class ChatClient : IDisposable
        {
            readonly TcpClient tcp = new TcpClient();
            readonly StreamReader r;
            readonly StreamWriter w;
            public ChatClient(string uid)
            {
                var hp = Environment.GetEnvironmentVariable("CHAT_SERVER").Split(':');
                tcp.Connect(hp[0], int.Parse(hp[1]));
                // A read that waits 10 seconds without data throws, which ends the reader thread
                // in WaitFor instead of leaving it blocked.
                tcp.ReceiveTimeout = 10000;
                r = new StreamReader(tcp.GetStream(), Encoding.UTF8);
                // The encoder writes no byte-order mark, so the first JSON line starts the stream.
                // AutoFlush sends each message as soon as it is written.
                w = new StreamWriter(tcp.GetStream(), new UTF8Encoding(false)) { AutoFlush = true };
                // The login message is built by concatenation, so uid must not contain quotes or
                // backslashes.
                Send("{\"cmd\":\"login\",\"user_id\":\"" + uid + "\"}");
            }
            /// <summary>
            /// Messages are separated by newlines, so each Send writes exactly one line.
            /// </summary>
            public void Send(string json) => w.Write(json + "\n");
            /// <summary>The next line from the server containing the text.</summary>
            public string WaitFor(string text, Host.Player player)
            {
                var lines = new System.Collections.Concurrent.BlockingCollection<string>();
                string found = null;
                // A separate thread reads lines while the test thread keeps running the game's
                // frames, because the game has to run for the awaited line to be sent. Lines
                // without the text are thrown away. A timeout or a closed socket ends the thread
                // quietly and leaves found null.
                var t = new System.Threading.Thread(() => { try { string l; while ((l = r.ReadLine()) != null) { if (l.Contains(text)) { found = l; return; } } } catch { } });
                t.Start();
                // Waits up to 10 game seconds. A null result then makes the caller's
                // Assert.Contains fail.
                GameFixture.RunUntil(player, () => found != null, 10);
                return found;
            }
            public void Dispose() => tcp.Close();
        }

        [Fact]
        public void Chat_posts_reach_other_players_in_common_and_clan_and_moderation_reaches_the_server()
        {
            Seed("chatmate", "Chat Mate");
            Seed("chat1", "Moder", p => GameServer.State.User(p)["role"] = 2L);
            // Both players share the clan, so clan posts from either side reach the other.
            long clan = Clan("Chatters", "chat1", "chatmate");
            var player = Start("chat1");
            try
            {
                // The using scope ends with the try block, so the chat socket closes before
                // StopGame runs in finally.
                using var mate = new ChatClient("chatmate");
                var input = Host.Player.Find("chat_panel/input").GetComponent<UIInput>();
                Click(player, "chat_panel/btn_toggle_chat");
                input.value = "hello all";
                Click(player, "chat_panel/btn_send");
                Assert.Contains("\"chanel\":\"common\"", mate.WaitFor("hello all", player));
                mate.Send("{\"cmd\":\"post\",\"chanel\":\"common\",\"text\":\"hi from mate\"}");
                Assert.True(GameFixture.RunUntil(player, () => Host.Player.Screen().Contains("common_chat_panel/ChatLine/text: hi from mate")), "the mate's common post shows");

                Click(player, "chat_panel/btn_clan_chat");
                input.value = "hello clan";
                Click(player, "chat_panel/btn_send");
                // The game's clan channel is "clan_" followed by the clan id, for example
                // "clan_1". The mate posts to plain "clan", and the test expects that post in
                // chat1's clan panel.
                Assert.Contains("\"chanel\":\"clan_" + clan + "\"", mate.WaitFor("hello clan", player));
                mate.Send("{\"cmd\":\"post\",\"chanel\":\"clan\",\"text\":\"hi clan from mate\"}");
                Assert.True(GameFixture.RunUntil(player, () => Host.Player.Screen().Contains("clan_chat_panel/ChatLine/text: hi clan from mate")), "the mate's clan post shows");

                // The mate's line: its name opens the user popup with the chat actions.
                player.Wait(0.1f);
                // Picks the mate's most recent clan line, "hi clan from mate", which the
                // moderation records must quote.
                var line = Under<ChatLine>("chat_panel/clan_chat_panel").Last(l => l.user_id == "chatmate");
                foreach (var action in new[] { "chat_ban", "chat_claim" })
                {
                    // The name button is clicked for each action, so the popup is opened anew
                    // before each action's button is looked up.
                    Host.Player.Click(line.name_btn.gameObject);
                    player.Wait(0.1f);
                    Host.Player.Click(Under<UIButtonMessage>("UserPopup").First(b => b.functionName == action).gameObject);
                    Assert.True(GameFixture.RunUntil(player, () => Records(action, "chat1").Any()), action + " reached the server");
                    // Each action is recorded with chat1 as user_id, the mate as second_user_id
                    // and the line's text as message.
                    var r = Records(action, "chat1").Last();
                    Assert.Equal("chatmate", r["second_user_id"]);
                    Assert.Equal("hi clan from mate", r["message"]);
                }
                // The ban holds: the mate's next post reaches nobody.
                mate.Send("{\"cmd\":\"post\",\"chanel\":\"common\",\"text\":\"after the ban\"}");
                // Switches to the common tab and gives the after-ban post a game second to arrive,
                // if it were going to.
                Click(player, "chat_panel/btn_common_chat");
                player.Wait(1);
                Assert.Contains("common_chat_panel/ChatLine/text: hi from mate", Host.Player.Screen());
                Assert.DoesNotContain("after the ban", Host.Player.Screen());
            }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void Ratings_and_tournaments_show_the_servers_order()
        {
            foreach (var (uid, n) in new[] { ("rate_a", 3L), ("rate_b", 2L), ("rate_c", 1L) })
                Seed(uid, "Rate " + uid[5..].ToUpper(), p => { GameServer.State.User(p)["rating"] = 99000L + n; p["tournament_value"] = 99000L + n; });
            var player = Start("rate1");
            try
            {
                Click(player, "player_panel/btn_tops");
                Click(player, "RatingDialog(Clone)/tabs_btns[1]");
                Assert.True(GameFixture.RunUntil(player, () => Under<RatingItem>("players_panel/grid").Count() > 3), "top players shown");
                // Take(3) compares only the first three rows, because the grid must hold more than
                // three.
                Assert.Equal(new[] { "Rate A", "Rate B", "Rate C" }, Under<RatingItem>("players_panel/grid").Select(i => i.player_name.text).Take(3));
                Assert.Equal("1", Under<RatingItem>("players_panel/grid").First().rating_position.text);

                Click(player, "RatingDialog(Clone)/tabs_btns[2]");
                Assert.True(GameFixture.RunUntil(player, () => Under<ClanTournamentListItem>("clans_panel/grid").Any()), "top clans shown");
                Dictionary<string, long> scores;
                // The expected scores come from the server's own clan items for every clan that is
                // not deleted. ToDictionary requires clan names to be unique.
                lock (GameFixture.Server.Lock)
                    scores = St.Clans.Values.Cast<Map>().Where(c => !(bool)c["is_deleted"]).Select(St.ClanItem)
                        .ToDictionary(c => (string)c["name"], c => GameServer.State.N(c["score_sum"]));
                var shown = Under<ClanTournamentListItem>("clans_panel/grid").Select(i => i.clan_name.text).ToList();
                // Compares the name sets after sorting both, so every clan shows exactly once
                // whatever the order.
                Assert.Equal(scores.Keys.OrderBy(n => n), shown.OrderBy(n => n));   // every clan, in the server's score order (ties in any order)
                // The shown order must already be sorted by score in descending order. Shown
                // scores [5, 5, 3] pass and [3, 5] fail, and tied clans may appear in either
                // order.
                Assert.Equal(shown.Select(n => scores[n]).OrderByDescending(v => v), shown.Select(n => scores[n]));
                Click(player, "RatingDialog(Clone)/close_btn");

                Click(player, "bottom_right_panel/btn_tournament");
                Assert.True(GameFixture.RunUntil(player, () => Under<TournamentListItem>("TournamentDialog(Clone)/grid").Count() > 3), "tournament shown");
                Assert.Equal(new[] { "Rate A", "Rate B", "Rate C" }, Under<TournamentListItem>("TournamentDialog(Clone)/grid").Select(i => i.user_name.text).Take(3));
                Assert.Contains("Стратег", Host.Player.Find("TournamentDialog(Clone)/title").GetComponent<UILabel>().text);
            }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void Clan_help_is_called_from_the_clan_hall_and_a_donated_unit_moves_to_the_asker()
        {
            // A human unit with a size of at most 5 fits the mate's call below, whose capacity is
            // 10.
            var unit = Shoppables.get_units_by_race("human").First(u => u.get_param<int>("_sort_id") != 999 && u.size <= 5);
            Seed("helpmate", "Help Mate");
            Seed("help1", "Helper", p =>
            {
                St.FieldObject(p, "HumanClanHall", 12, 20);
                // Three of that unit go into the player's items, so after one donation exactly two
                // remain.
                GameServer.State.L(p["items"]).Add(GameServer.State.D("item_id", (long)unit.class_id, "count", 3L));
            });
            Clan("Helpers", "help1", "helpmate");
            var player = Start("help1");
            try
            {
                using var mate = new ChatClient("helpmate");
                // The asker: the clan hall's call-help button, the message dialog, the post in the clan chat.
                var hall = UnityEngine.Object.FindObjectsOfType<ClanHallBuildingBase>().Single();
                // Tapping the hall brings up its call_help_btn, which the next click needs.
                player.Tap(hall.object_transform.position);
                Click(player, "call_help_btn");
                player.Wait(0.1f);
                Host.Player.Find("ClanHelpInputDialog(Clone)/input").GetComponent<UIInput>().value = "need troops";
                Click(player, "ClanHelpInputDialog(Clone)/send_btn");
                var post = mate.WaitFor("need troops", player);
                Assert.Contains("\"type\":\"help\"", post);
                // A positive end_time is the wait before the hall can call again.
                Assert.True(hall.end_time > 0, "the hall waits before the next call");

                // The donor: the mate's call in the clan chat, the donate dialog, the unit handed over.
                mate.Send("{\"cmd\":\"call_clan_help\",\"current_capacity\":0,\"capacity\":10,\"text\":\"mate needs\"}");
                Click(player, "chat_panel/btn_toggle_chat");
                Click(player, "chat_panel/btn_clan_chat");
                Assert.True(GameFixture.RunUntil(player, () => Under<ChatLine>("chat_panel/clan_chat_panel").Any(l => l.user_id == "helpmate" && l.help_btn.gameObject.activeSelf)), "the mate's call shows");
                var line = Under<ChatLine>("chat_panel/clan_chat_panel").Last(l => l.user_id == "helpmate");
                Host.Player.Click(line.help_btn.gameObject);
                player.Wait(0.1f);
                var item = Under<DonateUnitItem>("DonateDialog(Clone)").Single(i => i.unit_bc == unit);
                Host.Player.Click(item.donate.gameObject);
                // Waits for the server to count the donation on the mate's member entry.
                Assert.True(GameFixture.RunUntil(player, () => GameServer.State.N(ClanMember("helpmate")["troops_recieved"]) == 1), "donate_unit reached the server");
                // donate_data holds the unit's class id and level joined by a colon. For example,
                // class 12 at level 1 gives "12:1".
                Assert.Equal(unit.class_id + ":" + UpgradesManager.get_unit_level(unit), (string)ClanMember("helpmate")["donate_data"]);
                Assert.Equal(2, ItemsManager.count_by_id(unit.class_id));
                // A unit of size 2 turns the mate's label into "2/10".
                Assert.Equal(unit.size + "/10", line.help_label.text);
            }
            finally { GameFixture.StopGame(); }
            // After a restart: the hall still waits, the unit is still given, the mate's call shows the donation.
            player = Start("help1");
            try
            {
                Assert.True(UnityEngine.Object.FindObjectsOfType<ClanHallBuildingBase>().Single().end_time > 0, "the hall still waits");
                Assert.Equal(2, ItemsManager.count_by_id(unit.class_id));
                Click(player, "chat_panel/btn_toggle_chat");
                Click(player, "chat_panel/btn_clan_chat");
                Assert.True(GameFixture.RunUntil(player, () => Under<ChatLine>("chat_panel/clan_chat_panel").Any(l => l.user_id == "helpmate" && l.help_label.text == unit.size + "/10")), "the donation shows");
            }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void Buying_gold_ends_unpaid_and_adds_no_gold()
        {
            // The setting is static and read as the game starts, so it is set before Start and
            // reset in finally even when Start throws.
            SharedConfig.social_network = "mobile";
            try
            {
                var player = Start("gold1");
                string uid = Config.app_user.user_id;
                // The gold after login is the baseline that the store's unpaid answer must leave
                // unchanged.
                int gold = (int)Config.app_user.gold;
                // The gold sale set for this class runs: its timer shows, and the offers show the sale price beside the old one.
                Assert.True(Host.Player.Find("resources_panel/gold_action_container").activeInHierarchy);
                Click(player, "shop_panel/btn_shop");
                Click(player, "ShopDialog(Clone)/button_premium");
                Assert.True(GameFixture.RunUntil(player, () => Under<GoldsBonusDialogItem>("GoldsShopDialog(Clone)").Any()), "gold offers shown");
                var offer = Under<GoldsBonusDialogItem>("GoldsShopDialog(Clone)").Single(i => i.title.text == "100 Спайса");
                // The tuple checks both labels at once: the sale price first and the old price
                // beside it.
                Assert.Equal(("1.99", "2.99"), (offer.new_price.text, offer.cost.text));
                // The store knows the offer: a press opens a transaction on the server, the store answers it not paid.
                Host.Player.Click(offer.buy_btn.gameObject);
                // The check stays false until a transactions list exists on the player's record.
                // It then passes only if that list holds exactly one transaction.
                Assert.True(GameFixture.RunUntil(player, () => { lock (GameFixture.Server.Lock) return St.Player(uid).GetValueOrDefault("transactions") is List<object> t && t.Count == 1; }), "transaction created");
                Assert.True(GameFixture.RunUntil(player, () => !Config.scene.disable_restart), "the store answered");
                player.Wait(1);
                Assert.Equal(gold, (int)Config.app_user.gold);
                // Neither the client nor the server record may gain gold.
                lock (GameFixture.Server.Lock) Assert.Equal((long)gold, GameServer.State.N(GameServer.State.User(St.Player(uid))["gold"]));
            }
            finally { SharedConfig.social_network = "no"; GameFixture.StopGame(); }
        }

        [Fact]
        public void Statistics_reach_their_stand_ins_and_a_client_error_is_reported_with_the_error_dialog()
        {
            var player = Start("err1");
            try
            {
                // The game appends to these logs while it runs, so every read copies or searches
                // them under their lock.
                string[] ev; lock (StandInLog.events) ev = StandInLog.events.ToArray();
                foreach (var sdk in new[] { "[Stat:GA] user err1", "[Stat:DeltaDNA] init user=err1", "[Stat:Playnomics] start app=0 user=err1" })
                    Assert.Contains(sdk, ev);
                Assert.Contains(ev, e => e.StartsWith("[Stat:Kontagent] appStart") && e.Contains("s=err1"));
                Assert.Empty(UnityEngine.Object.FindObjectsOfType<ErrorDialog>());

                // The logged error is what starts the report, the error dialog and the Kontagent
                // event.
                Debug.LogError("test failure in the game");
                Assert.True(GameFixture.RunUntil(player, () => Records("client_error", "err1").Any()), "log_client_error reached the server");
                Assert.Contains("test failure in the game", (string)Records("client_error", "err1").Last()["error"]);
                Assert.Single(UnityEngine.Object.FindObjectsOfType<ErrorDialog>());
                // The error dialog leaves the game's time scale at 0. Time.timeScale is static, so
                // finally sets it back to 1 before the next test starts.
                Assert.Equal(0f, Time.timeScale);
                lock (StandInLog.events) Assert.Contains(StandInLog.events, e => e.StartsWith("[Stat:Kontagent] error") && e.Contains("test failure in the game"));
            }
            finally { Time.timeScale = 1; GameFixture.StopGame(); }
        }

        [Fact]
        public void Push_registration_reaches_the_server_and_a_mobile_upgrade_schedules_a_local_notification()
        {
            SharedConfig.social_network = "mobile";
            try
            {
                // A mobile first run signs in by its device: the server's player for this device, with money for the upgrade.
                var player = Start("push1", () => Seed("d" + GameServer.Protocol.Md5(SystemInfo.deviceUniqueIdentifier)[..10], "Device", p => GameServer.State.User(p)["money"] = 2000L));
                // The user id is read back from the client, so the checks follow whichever account
                // it logged in to.
                string uid = Config.app_user.user_id;
                Assert.True(GameFixture.RunUntil(player, () => { lock (GameFixture.Server.Lock) return GameServer.State.User(St.Player(uid)).ContainsKey("token"); }), "user_mob_token sent");
                lock (StandInLog.notifications) Assert.Contains(StandInLog.notifications, n => n.StartsWith("[Notify:GCM] register"));

                // Counting before the upgrade lets Skip(before) search only the notifications the
                // upgrade adds.
                int before; lock (StandInLog.notifications) before = StandInLog.notifications.Count;
                var hq = UnityEngine.Object.FindObjectsOfType<BuildingBase>().First(b => b.base_class.item_name.StartsWith("HumanHg"));
                player.Tap(hq.object_transform.position);
                Click(player, "upgrade_btn");
                Click(player, "BuildingInfoDialog(Clone)/buy_btn");
                // The upgrade counts as started once the building has an end time.
                Assert.True(GameFixture.RunUntil(player, () => hq.end_time > 0), "the upgrade started");
                lock (StandInLog.notifications) Assert.Contains(StandInLog.notifications.Skip(before), n => n.StartsWith("[Notify:EtceteraAndroid] #"));
            }
            finally { SharedConfig.social_network = "no"; GameFixture.StopGame(); }
        }

        [Fact]
        public void Mobile_account_linking_goes_through_the_sign_in_stand_in_to_the_server()
        {
            SharedConfig.social_network = "mobile";
            try
            {
                var player = Start("link1");
                string uid = Config.app_user.user_id;
                Click(player, "screen_panel/settings");
                Click(player, "SettingsDialogMobile(Clone)/m_b_fb");
                Assert.True(GameFixture.RunUntil(player, () => Records("try_integrate", uid).Any()), "try_integrate reached the server");
                Assert.Equal("fb", Records("try_integrate", uid).Last()["type"]);
                Assert.True(GameFixture.RunUntil(player, () => SettingsManager.read_bool("integration_fb")), "linked");
                lock (StandInLog.social) Assert.Contains(StandInLog.social, l => l.StartsWith("[Social:Facebook] login"));

                // A second device linking the same account is offered the first one's base, with its level.
                Seed(uid, null, p => GameServer.State.User(p)["level"] = 7L);
                // Stopping here releases the fixture's monitor for the next Start. Each Start is
                // matched by one StopGame, the last one in finally.
                GameFixture.StopGame();
                // The new user id gives the game a fresh data folder, as a second device would
                // have.
                player = Start("link2");
                Click(player, "screen_panel/settings");
                Click(player, "SettingsDialogMobile(Clone)/m_b_fb");
                Assert.True(GameFixture.RunUntil(player, () => UnityEngine.Object.FindObjectsOfType<IntegrationChangeDialogItem>().Any(i => i.level_value.text == "7")), "the change dialog shows the other base");

                // "Заменить": the link stays on the account's base, and the device logs in to that base, now and at its next start.
                Click(player, "IntegrationChangeDialog(Clone)/accept_btn");
                Assert.True(GameFixture.RunUntil(player, () => SettingsManager.user_id == uid && Config.app_user.user_id == uid), "the device logs in again to the account's base");
                GameFixture.StopGame();
                // The restart uses the same data folder, so logging in to uid at level 7 shows the
                // link was kept across starts.
                player = Start("link2");
                Assert.Equal(uid, Config.app_user.user_id);
                Assert.Equal(7, (int)Config.app_user.level);
                lock (GameFixture.Server.Lock) Assert.Contains(GameServer.State.L(St.Player(uid)["integrations"]), l => (string)GameServer.State.M(l)["type"] == "fb");
            }
            finally { SharedConfig.social_network = "no"; GameFixture.StopGame(); }
        }
    }
}
