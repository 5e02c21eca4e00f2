using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Map = System.Collections.Generic.Dictionary<string, object>;

namespace Tests
{
    /// <summary>Progress and meta: quests and achievements, daily bonuses, timed events, tutorial, dev tools and editor, camera.</summary>
    [Collection("game")]
    public class ProgressTests
    {
        public ProgressTests() { GameFixture.FreshServer(); }

        static GameServer.Server Server => GameFixture.Server;

        static bool Shows(string text) => Host.Player.Screen().Contains(text);

        /// <summary>The stored player on the server, made as the server makes a new one if it doesn't exist yet.</summary>
        static Map ServerPlayer(string uid)
        {
            lock (Server.Lock) return Server.State.Player(uid) ?? Server.State.NewPlayer(uid, null, false);
        }

        static Map ServerQuest(string uid, long id)
        {
            lock (Server.Lock) return GameServer.State.L(ServerPlayer(uid)["quests"]).Select(GameServer.State.M).FirstOrDefault(q => GameServer.State.N(q["id"]) == id);
        }

        static void Loaded(Host.Player player)
        {
            Assert.True(GameFixture.RunUntil(player, () => Config.scene != null && Config.scene.is_connected && Config.object_manager != null && Config.object_manager.buildings.Count > 0), "base loaded");
            player.Wait(1);
        }

        static Vector3 CameraLook() =>
            Config.field_camera.ray_on_plane(new Vector3(UnityEngine.Screen.width / 2f, UnityEngine.Screen.height / 2f), new Plane(Vector3.up, Vector3.zero));

        [Fact]
        public void Quests_are_accepted_advance_on_the_games_events_complete_and_reward()
        {
            const string uid = "quest1";
            const long cleaner = 34; // achievement "remove 5 obstacles"; an earlier session left it at 4
            lock (Server.Lock) GameServer.State.L(ServerPlayer(uid)["quests"]).Add(GameServer.State.D("id", cleaner, "c1", 4L, "c2", 0L, "c3", 0L, "c4", 0L, "c5", 0L, "complited", 0L));
            const long gunners = 184; // quest "train 2 level 4 gunners", taken earlier
            lock (Server.Lock) Server.State.FieldObject(ServerPlayer(uid), "HumanExtractor", 24, 17);
            lock (Server.Lock) GameServer.State.L(ServerPlayer(uid)["quests"]).Add(GameServer.State.D("id", gunners, "c1", 0L, "c2", 0L, "c3", 0L, "c4", 0L, "c5", 0L, "complited", 0L));
            long gold = 0;
            var player = GameFixture.StartGame(uid);
            try
            {
                Loaded(player);
                // The first build-branch quest is accepted and shown on the quest panel; its dialog shows the goal, one of two extractors built.
                Assert.True(GameFixture.RunUntil(player, () => Shows("quest_panel/grid/BranchQuestItem(Clone)/arrow_name")), "quest on the panel");
                Host.Player.Click(Host.Player.Find("BranchQuestItem(Clone)/button"));
                player.Wait(0.5f);
                Assert.Contains("QuestDialog(Clone)/counter_label: 1/2", Host.Player.Screen());
                Host.Player.Click(Host.Player.Find("QuestDialog(Clone)/close_btn"));
                player.Wait(0.5f);

                // Clearing an obstacle (remove, then finish it with gold) is the fifth: the achievement completes.
                player.Tap(new Vector3(145, 0, 65));
                Host.Player.Click(Host.Player.Find("remove_btn"));
                player.Wait(0.5f);
                player.Tap(new Vector3(145, 0, 65));
                Host.Player.Click(Host.Player.Find("finish_build_btn"));
                Assert.True(GameFixture.RunUntil(player, () => QuestManager.is_quest_complited((int)cleaner)), "achievement completed");

                // The achievements list offers its reward: 3 gold.
                Host.Player.Click(Host.Player.Find("shop_panel/btn_achievments"));
                player.Wait(0.5f);
                gold = Config.app_user.gold;
                Host.Player.Click(Host.Player.Find("get_reward_btn"));
                Assert.True(GameFixture.RunUntil(player, () => QuestManager.is_quest_finished((int)cleaner)), "reward taken");
                Assert.Equal(gold + 3, (long)Config.app_user.gold);

                // The server keeps what the client sent (the keep-alive flushes the batch).
                Config.request_queue.flush(true);
                Assert.True(GameFixture.RunUntil(player, () => ServerQuest(uid, cleaner) is Map q && GameServer.State.N(q["complited"]) == 2), "server: achievement rewarded");
                Assert.NotNull(ServerQuest(uid, BuildBranch1QuestBase._base_class.class_id));
                Assert.False(QuestManager.is_quest_complited(BuildBranch1QuestBase._base_class.class_id), "each server answer counts the one extractor again, not once more");
                gold = Config.app_user.gold;
            }
            finally { GameFixture.StopGame(); }
            // The reward is the server's too: it is there at the next login.
            player = GameFixture.StartGame(uid);
            try
            {
                Loaded(player);
                Assert.Equal(gold, (long)Config.app_user.gold);
                Assert.True(QuestManager.is_quest_finished((int)cleaner));

                // Two gunners trained one after the other, as the barracks reports each: the counter adds up and the quest completes.
                QuestManager.add_event("produce", "unit8", 1, 4);
                QuestManager.add_event("produce", "unit8", 1, 4);
                Assert.True(GameFixture.RunUntil(player, () => QuestManager.is_quest_complited((int)gunners)), "two produced units complete a two-unit quest");
            }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void Daily_login_bonus_and_a_field_gift()
        {
            const string uid = "bonus1";
            lock (Server.Lock)
            {
                var p = ServerPlayer(uid);
                p["last_login_day"] = (long)(GameServer.State.Now / 86400) - 1; // came yesterday, the second day in a row
                p["bonus_day"] = 2L;
                GameServer.State.M(p["times"])["bonus_1"] = GameServer.State.Now - 5 * 3600; // the 4-hour gift is due
            }
            var player = GameFixture.StartGame(uid);
            try
            {
                Loaded(player);
                // Day 3 pays 3 gold; the dialog shows the five days.
                Assert.True(GameFixture.RunUntil(player, () => Shows("[dialog] UI Root/dialog_container/DailyBonusDialog(Clone)")), "daily bonus dialog");
                Assert.Equal(503, (long)Config.app_user.gold);
                Host.Player.Click(Host.Player.Find("DailyBonusDialog(Clone)/OK_btn"));
                player.Wait(0.5f);

                // The due gift lies on the field; collecting it gives its 500 money and tells the server.
                var gift = Config.field.GetComponentsInChildren<BonusObjectBase>().FirstOrDefault()
                           ?? UnityEngine.Object.FindObjectsOfType<BonusObjectBase>().FirstOrDefault();
                Assert.NotNull(gift);
                long money = Config.app_user.money;
                player.Tap(gift.object_transform.position);
                Host.Player.Click(Host.Player.Find("collect_bonus_btn"));
                Assert.True(GameFixture.RunUntil(player, () => Config.app_user.money == money + 500), "gift collected");
                Config.request_queue.flush(true);
                Assert.True(GameFixture.RunUntil(player, () => GameServer.State.F(GameServer.State.M(ServerPlayer(uid)["times"])["bonus_1"]) > GameServer.State.Now - 60), "server: gift taken");
            }
            finally { GameFixture.StopGame(); }
            // The same day again: no bonus; the gift's money and the day's gold are kept.
            player = GameFixture.StartGame(uid);
            try
            {
                Loaded(player);
                player.Wait(1);
                Assert.False(Shows("DailyBonusDialog"));
                Assert.Equal(1500, (long)Config.app_user.money);
                Assert.Equal(503, (long)Config.app_user.gold);
            }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void A_timed_event_shows_its_time_left_and_changes_prices_while_it_runs()
        {
            lock (Server.Lock)
                Server.State.Root["actions"] = GameServer.State.D("temp_instability",
                    GameServer.State.D("start_time", (long)GameServer.State.Now - 10, "end_time", (long)GameServer.State.Now + 2 * 3600 + 30 * 60));
            var player = GameFixture.StartGame("event1");
            try
            {
                Loaded(player);
                Assert.True(GameFixture.RunUntil(player, () => Shows("EventsDialog(Clone)/grid/3/event_name: Буря времени")), "events dialog");
                var timer = Host.Player.Find("TempInstabilityEventItem/timer").GetComponent<UIActionTimer>();
                Assert.Equal("02:2", timer.h1.spriteName + timer.h2.spriteName + ":" + timer.m1.spriteName); // 2 h 29 min left
                Assert.True(Host.Player.Find("resources_panel/btn_events").activeInHierarchy);
                // "Time storm": finishing two hours with gold costs half (30 -> 15).
                Assert.Equal(15, CostsManager.get_gold_for_seconds(7200));
            }
            finally { lock (Server.Lock) Server.State.Root.Remove("actions"); GameFixture.StopGame(); }
        }

        [Fact]
        public void Dev_tools_and_the_level_editor()
        {
            const string uid = "dev1";
            Server.Devs.Add(uid);
            var player = GameFixture.StartGame(uid);
            try
            {
                Loaded(player);
                Assert.True(Config.is_dev);
                Host.Player.Click(Host.Player.Find("screen_panel/settings"));
                player.Wait(0.5f);
                Host.Player.Click(Host.Player.Find("m_b_dev"));
                player.Wait(0.5f);
                Host.Player.Click(Host.Player.Find("DevDialog(Clone)/btn_add_gold"));
                Assert.True(GameFixture.RunUntil(player, () => Config.app_user.gold == 1050), "gold added");
                Host.Player.Click(Host.Player.Find("DevDialog(Clone)/btn_lvlup"));
                Assert.True(GameFixture.RunUntil(player, () => Config.app_user.level == 2), "level up");
                lock (Server.Lock) Assert.Equal(2, GameServer.State.N(GameServer.State.User(ServerPlayer(uid))["level"]));
                Config.gui_manager.close_all_dialogs();
                player.Wait(0.5f);
                // A shop's department, opened by the shop's button (the base's, or the editor's).
                void Department(string shop, string department)
                {
                    Host.Player.Click(Host.Player.Find(shop));
                    player.Wait(0.5f);
                    Host.Player.Click(Host.Player.Find(department));
                    player.Wait(0.3f);
                }
                // A normal base's shop still limits each tag its HQ lists, zeros too.
                Department("shop_panel/btn_shop", "button_defence");
                Assert.Contains("HumanGunTurretBuildsite/counter: 0/2", Host.Player.Screen());
                Assert.Contains("HumanElecTurretBuildsite/counter: 0/0", Host.Player.Screen());
                Config.gui_manager.close_all_dialogs();
                player.Wait(0.5f);

                // The editor: an empty field; a level handed in by the page loads, and save hands the field back to it.
                Host.Player.Click(Host.Player.Find("screen_panel/settings"));
                player.Wait(0.5f);
                Host.Player.Click(Host.Player.Find("m_b_editor"));
                player.Wait(0.5f);
                Assert.Equal(StageMode.MODE_PVE_EDITOR, Config.mode);
                Assert.True(Host.Player.Find("editor_panel").activeInHierarchy);
                Assert.Equal(0, Config.object_manager.buildings.Count);
                var level = System.IO.Path.Combine(GameFixture.Dir, "level.json");
                System.IO.File.WriteAllText(level, "{\"field\":{\"width\":44,\"height\":44,\"content\":[{\"id\":1,\"class\":\"GallarHgTutorial\",\"x\":20,\"y\":20},{\"id\":2,\"class\":\"GallarGunTurret\",\"x\":14,\"y\":21}]}}");
                player.Run("send Singletons load_data " + level);   // the page's SendMessage with the file's text
                player.Wait(0.5f);
                Assert.Contains("GallarGunTurret@", Host.Player.Screen());
                // Two turrets and an HQ placed with the editor's own tools get ids after the loaded ones; save keeps every object.
                Department("editor_panel/buildings", "button_defence");
                Host.Player.Click(Host.Player.Find("HumanGunTurretBuildsite/buy_btn"));
                player.Wait(0.3f);
                player.Tap(new Vector3(52, 0, 152));
                player.Tap(new Vector3(152, 0, 152));
                player.Wait(0.5f);
                // The HQ (a tag no HQ's limits list) is placed from the editor's shop too.
                Department("editor_panel/buildings", "button_resources");
                Host.Player.Click(Host.Player.Find("HumanHg/buy_btn"));
                player.Wait(0.3f);
                player.Tap(new Vector3(100, 0, 60));
                player.Wait(0.5f);
                Application.ExternalCalls.Clear();
                Host.Player.Click(Host.Player.Find("editor_panel/save"));
                var saved = Application.ExternalCalls.Single(c => c.StartsWith("saveFile("));
                Assert.Contains("GallarGunTurret", saved);
                Assert.Contains("GallarHgTutorial", saved);
                Assert.Contains("HumanHg\\\"", saved);
                Assert.Equal(new[] { "1", "2", "3", "4", "5" }, System.Text.RegularExpressions.Regex.Matches(saved, @"id\\"":(\d+)").Select(m => m.Groups[1].Value).OrderBy(v => v));
            }
            finally { Server.Devs.Remove(uid); GameFixture.StopGame(); }
        }

        [Fact]
        public void Without_the_dev_role_no_dev_buttons_and_no_free_gold()
        {
            var player = GameFixture.StartGame("nodev1");
            try
            {
                Loaded(player);
                Assert.False(Config.is_dev);
                Host.Player.Click(Host.Player.Find("screen_panel/settings"));
                player.Wait(0.5f);
                Assert.False(Host.Player.Find("SettingsDialogWeb(Clone)").transform.Find("m_b_dev").gameObject.activeSelf);
                Assert.False(Host.Player.Find("SettingsDialogWeb(Clone)").transform.Find("m_b_editor").gameObject.activeSelf);
                // A forged "add gold" (the client counts it at once) is refused by the server: billing never pays here.
                Config.request_queue.add_urgent_command("add_gold", new System.Collections.Hashtable { { "key", "gold_4" } });
                Config.request_queue.flush(true);
                Assert.True(GameFixture.RunUntil(player, () => { lock (Server.Lock) return Server.State.Records.Select(GameServer.State.M).Any(r => (string)r["what"] == "add_gold_refused" && (string)r["user_id"] == "nodev1"); }), "refused");
                lock (Server.Lock) Assert.Equal(500, GameServer.State.N(GameServer.State.User(ServerPlayer("nodev1"))["gold"]));
            }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void The_camera_drags_and_zooms_within_the_field_bounds()
        {
            var player = GameFixture.StartGame("camera1");
            try
            {
                Loaded(player);
                var start = CameraLook();
                // Dragging the ground moves the view the other way.
                player.Drag(new Vector3(60, 0, 100), new Vector3(100, 0, 100));
                var moved = CameraLook();
                Assert.True(moved.x < start.x - 10, "moved " + start + " -> " + moved);
                Assert.InRange(moved.z, start.z - 3, start.z + 3);
                // The wheel zooms in and out.
                float zoom = Config.field_camera.zoom;
                player.Run("scroll 0.5");
                Assert.True(Config.field_camera.zoom < zoom);
                player.Run("scroll -1");
                Assert.True(Config.field_camera.zoom > zoom);
                // Dragging far away stops over the field, both ways.
                for (int i = 0; i < 6; i++) player.Drag(new Vector3(40, 0, 100), new Vector3(160, 0, 100));
                Assert.InRange(Config.field.get_current_center_coords().x, 0, 5);   // the field's edge, still on the field
                for (int i = 0; i < 12; i++) player.Drag(new Vector3(160, 0, 160), new Vector3(40, 0, 40));
                var far = Config.field.get_current_center_coords();
                Assert.True(far.x > SharedConfig.field_width - 5 && far.x < SharedConfig.field_width && far.y > SharedConfig.field_height - 5 && far.y < SharedConfig.field_height, "on the field: " + far);
            }
            finally { GameFixture.StopGame(); }
        }
    }
}
