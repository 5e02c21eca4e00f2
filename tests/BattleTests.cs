/*
 * Drives the game client end to end through battles against the in-process server. Each test seeds
 * its players straight into `GameFixture.Server.State` under `Server.Lock`, logs in with `Start`,
 * then clicks and taps through the UI. It then checks the client's static managers and the records
 * the server stored. Most tests stop the game in a `finally` and log in again to prove that units,
 * loot, flags or campaign results were saved. Long battles are awaited with `player.realtime`
 * switched off and switched back on afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using GameServer;
using P = Host.Player;

namespace Tests
{
    /// <summary>
    /// Being in the "game" collection makes xUnit run these tests one after another. They share the
    /// static `Config` and the single fixture server, so parallel runs would interfere.
    /// </summary>
    [Collection("game")]
    public class BattleTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from a freshly reset
        /// server.
        /// </summary>
        public BattleTests() { GameFixture.FreshServer(); }


        /// <summary>An attacker in the server's store before login: units (item id, count) in the items, the first campaign levels done.</summary>
        static Dictionary<string, object> Attacker(string uid, params long[] units)
        {
            // Every read or write of `Server.State` in these tests holds `Server.Lock`. This keeps
            // the seeding from interleaving with requests the server is handling.
            lock (GameFixture.Server.Lock)
            {
                var s = GameFixture.Server.State;
                var p = s.NewPlayer(uid, "Attacker " + uid, false);
                p["tutorial_done"] = true;
                var items = State.L(p["items"]);
                // `units` is a flat list of (item id, count) pairs. The loop stops once fewer than
                // two values remain, so a trailing odd value is ignored. For example,
                // `Attacker("d1", 1, 20, 2, 10)` adds 20 of item 1 and 10 of item 2, and
                // `Attacker("d6")` adds none.
                for (int i = 0; i + 1 < units.Length; i += 2) items.Add(State.D("item_id", units[i], "count", units[i + 1]));
                var pve = State.L(p["pve"]);
                // Levels 1 to 3 are stored as completed with 3 stars. The campaign test therefore
                // picks level 4, expects the list to grow to 4, and reads the new record at index
                // 3.
                for (long l = 1; l <= 3; l++) pve.Add(State.D("level_id", l, "stars", 3L, "completed", 1L, "money", 0L, "friends", ""));
                // Returns the stored player dictionary itself, so callers can go on editing it,
                // for example adding log entries or setting the role.
                return p;
            }
        }

        /// <summary>Picks the unit in the battle panel and taps the centres of the given field cells (x, y pairs).</summary>
        static void Deploy(P player, string item, params int[] xz)
        {
            // The panel row is found by the item id as a string, so "1" selects item 1.
            P.Click(P.Find("attack_units_panel/grid/" + item + "/use_btn"));
            player.Wait(0.2f);
            // Each (x, y) pair becomes the centre of a 5-unit cell. For example, (2, 2) becomes
            // (12.5, 0, 12.5) and (20, 12) becomes (102.5, 0, 62.5). A short pause after each tap
            // lets every deploy register.
            for (int i = 0; i + 1 < xz.Length; i += 2) { player.Tap(new Vector3(xz[i] * 5 + 2.5f, 0, xz[i + 1] * 5 + 2.5f)); player.Wait(0.1f); }
        }

        /// <summary>
        /// Login is done once the object manager exists and holds at least one building, the
        /// player's own HQ. The extra half second lets the base finish settling before the first
        /// click.
        /// </summary>
        static P Start(string uid)
        {
            var player = GameFixture.StartGame(uid);
            Assert.True(GameFixture.RunUntil(player, () => Config.object_manager != null && Config.object_manager.buildings.Count > 0), "base loaded");
            player.Wait(0.5f);
            return player;
        }

        [Fact]
        public void Attack_a_player_search_deploy_end_and_return_home()
        {
            Attacker("d1", 1, 20, 2, 10);
            var player = Start("d1");
            try
            {
                P.Click(P.Find("bottom_right_panel/btn_attack"));
                Assert.True(GameFixture.RunUntil(player, () => P.Screen().Contains("AttackDialog")), "attack dialog");
                P.Click(P.Find("AttackDialog(Clone)/find_user"));
                // The opponent counts as loaded only when three things hold: the mode is the PvP
                // preview, the current user is no longer "d1", and there is more than one
                // building, because a fresh home base has one.
                Assert.True(GameFixture.RunUntil(player, () => Config.mode == StageMode.MODE_PVP_PREVIEW && Config.current_user.user_id != "d1"
                    && Config.object_manager.buildings.Count > 1), "opponent's base in preview");
                string target = Config.current_user.user_id;
                Assert.Contains("attack_top_panel/time_label: Битва начнется через:", P.Screen());
                Assert.Equal(950, (int)Config.app_user.money); // the search costs 50 at HQ level 1

                // This makes six taps of item 1: (2,2), (3,2), (4,2), (2,3), (2,4) and (2,5). The
                // first deploy turns the preview into a battle, 20 − 6 leaves 14, and the log
                // later records "1:6".
                Deploy(player, "1", 2, 2, 3, 2, 4, 2, 2, 3, 2, 4, 2, 5);
                Assert.Equal(StageMode.MODE_PVP_BATTLE, Config.mode);
                Assert.Equal(14, ItemsManager.count_by_id(1));
                // The server marks the stored player with `attack_started` once it has handled the
                // battle's start.
                Assert.True(GameFixture.RunUntil(player, () => GameFixture.Stored("d1").ContainsKey("attack_started")), "start_attack reached the server");
                player.realtime = false;
                // The wait has a limit of 120. It ends as soon as more than 100 loot has been
                // stolen.
                Assert.True(GameFixture.RunUntil(player, () => AttackManager.Instance.stolen_loot > 100, 120), "loot taken");
                player.realtime = true;
                P.Click(P.Find("attack_units_panel/end_battle_btn"));
                P.Click(P.Find("AlertDialog(Clone)/ok_btn"));   // the battle goes on until the finger lets go
                // Both values are taken right after the end is confirmed. They are later compared
                // with the server's log entry and with the money at home.
                float percents = DestructionManager.percents, stolen = AttackManager.Instance.stolen_loot;
                Assert.True(GameFixture.RunUntil(player, () => P.Screen().Contains("WinDialog")), "result shown");
                Assert.True(GameFixture.RunUntil(player, () => State.L(GameFixture.Stored("d1")["attack_list"]).Count == 1), "end_attack reached the server");
                var entry = State.M(State.L(GameFixture.Stored("d1")["attack_list"])[0]);
                Assert.Equal(target, State.S(State.M(entry["opponent"])["user_id"]));
                // The log keeps only the whole part of the destruction percentage, so the float is
                // truncated before comparing.
                Assert.Equal((long)percents, State.N(entry["destroyed"]));
                Assert.Contains("1:6", State.S(entry["units"]));
                // The replay is stored in the server's replay directory under the entry's replay
                // id with a ".rpl" extension.
                Assert.True(File.Exists(Path.Combine(GameFixture.Server.ReplayDir, State.S(entry["replay"]) + ".rpl")), "replay uploaded");

                P.Click(P.Find("WinDialog(Clone)/ok_btn"));
                // Home means builder mode, "d1" as the current user, and only the own HQ loaded.
                Assert.True(GameFixture.RunUntil(player, () => Config.mode == StageMode.MODE_BUILDER && Config.object_manager.buildings.Count == 1
                    && Config.current_user.user_id == "d1"), "back home");
                Assert.Equal(14, ItemsManager.count_by_id(1));
                // The money rises by the rounded loot but not past 2000. For example, stolen
                // 1200.4 gives 950 + 1200 = 2150, which is held at 2000.
                Assert.Equal(Math.Min(2000, 950 + Mathf.RoundToInt(stolen)), (int)Config.app_user.money);
            }
            finally { GameFixture.StopGame(); }
            // The units spent in the battle stay spent after a restart.
            player = Start("d1");
            // This runs after a fresh login, so the 14 comes from the server's saved items, not
            // from client memory.
            try { Assert.Equal(14, ItemsManager.count_by_id(1)); }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void Campaign_level_is_played_and_its_stars_and_loot_saved()
        {
            Attacker("d3", 1, 20, 2, 10);
            var player = Start("d3");
            // These are declared outside the `try` so that values read in the first session can be
            // checked after the restart.
            int left, scrolls;
            try
            {
                P.Click(P.Find("bottom_right_panel/btn_attack"));
                Assert.True(GameFixture.RunUntil(player, () => P.Screen().Contains("AttackDialog")), "attack dialog");
                // Level 4 is the first one not seeded as done. `Single` fails if the dialog shows
                // no row, or more than one row, for it.
                var level = UnityEngine.Object.FindObjectsOfType<PveDialogItem>().Single(i => i.data.level_id == 4);
                P.Click(level.show_btn.gameObject);
                P.Click(P.Find("AttackDialog(Clone)/attack"));
                Assert.True(GameFixture.RunUntil(player, () => Config.mode == StageMode.MODE_PVE_PREVIEW && Config.current_user.is_pve_user
                    && Config.object_manager.buildings.Count > 1), "level's base in preview");
                // The level's story lines come first; the field stays locked until the last one is read.
                for (int i = 0; i < 8 && GameFixture.RunUntil(player, () => P.Screen().Contains("NotifyDialog"), 1); i++)
                {
                    P.Click(P.Find("NotifyDialog(Clone)/ok_btn"));
                    player.Wait(0.5f);
                }
                Deploy(player, "1", 2, 2, 3, 2, 4, 2, 2, 3, 2, 4, 2, 5);
                Assert.Equal(StageMode.MODE_PVE_BATTLE, Config.mode);
                player.realtime = false;
                // The test never ends this battle itself. The level must end on its own within the
                // limit of 150.
                Assert.True(GameFixture.RunUntil(player, () => P.Screen().Contains("WinDialog"), 150), "the level ended by itself");
                player.realtime = true;
                float stolen = AttackManager.Instance.stolen_loot;
                Assert.Equal(100, DestructionManager.percents);
                Assert.Equal(3, DestructionManager.stars);
                P.Click(P.Find("WinDialog(Clone)/ok_btn"));
                Assert.True(GameFixture.RunUntil(player, () => Config.mode == StageMode.MODE_BUILDER && Config.current_user.user_id == "d3"), "back home");
                // The campaign list grows from the three seeded levels to four. The new record for
                // level 4 is the last one.
                Assert.True(GameFixture.RunUntil(player, () => State.L(GameFixture.Stored("d3")["pve"]).Count == 4), "end_attack_pve reached the server");
                var saved = State.M(State.L(GameFixture.Stored("d3")["pve"])[3]);
                Assert.Equal(4L, State.N(saved["level_id"]));
                Assert.Equal(3L, State.N(saved["stars"]));
                Assert.Equal(1L, State.N(saved["completed"]));
                Assert.True(stolen > 0);
                // No search fee is taken for a campaign level, so the loot is added to the
                // starting 1000, again capped at 2000.
                Assert.Equal(Math.Min(2000, 1000 + Mathf.RoundToInt(stolen)), (int)Config.app_user.money);
                // The client's money must equal the money in the server's user record.
                Assert.Equal((long)Config.app_user.money, State.N(State.User(GameFixture.Stored("d3"))["money"]));
                Assert.Equal(3, (int)PveManager.pve_by_id(4).stars);
                // The money still left in level 4 and the scroll count are kept for the restart
                // check below.
                left = (int)PveManager.pve_by_id(4).avaliable_money;
                scrolls = ItemsManager.count_by_id(CourageScrollBase._base_class.class_id);
                Assert.True(scrolls > 0, "the level's 3-star drop");
            }
            finally { GameFixture.StopGame(); }
            // What is left in the level and the drop hold after a restart.
            player = Start("d3");
            try
            {
                Assert.Equal(left, (int)PveManager.pve_by_id(4).avaliable_money);
                Assert.Equal(scrolls, ItemsManager.count_by_id(CourageScrollBase._base_class.class_id));
            }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void Revenge_from_the_defence_log_and_a_training_attack_on_a_friend()
        {
            var me = Attacker("d4", 1, 20, 2, 10);
            long log_id;
            lock (GameFixture.Server.Lock)
            {
                var s = GameFixture.Server.State;
                // `NextId` gives the seeded log entry an id that does not collide with server-made
                // ids.
                log_id = s.NextId();
                // This seeds a defence entry with flag 1, showing that user 1000001 attacked "d4"
                // a minute ago. Its opponent card is built from that user's stored record.
                State.L(me["attack_list"]).Add(State.D("id", log_id, "user_id", "1000001", "destroyed", 40L, "stars", 0L, "stolen_money", 300L,
                    "rating", -10L, "units", "1:5", "replay", "", "revenged", 0L, "flag", 1L, "success", 0L, "end_time", (long)State.Now - 60,
                    "opponent", s.Card(s.Player("1000001"))));
                // Exactly 5 gold lets the second training below go through and leave 0.
                State.User(me)["gold"] = 5L;   // just what a second training the same day costs (SharedConfig.extra_train_cost)
            }
            var player = Start("d4");
            try
            {
                P.Click(P.Find("bottom_right_panel/btn_log"));
                Assert.True(GameFixture.RunUntil(player, () => P.Screen().Contains("InboxDialog")), "inbox");
                player.Wait(0.5f);
                P.Click(P.Find("InboxDialog(Clone)/tabs_btns[1]"));
                // `Single` asserts that this tab shows exactly one entry, the seeded defence.
                P.Click(UnityEngine.Object.FindObjectsOfType<AttackListItem>().Single().btn_revenge.gameObject);
                Assert.True(GameFixture.RunUntil(player, () => Config.mode == StageMode.MODE_PVP_PREVIEW && Config.current_user.user_id == "1000001"
                    && Config.object_manager.buildings.Count > 1), "the attacker's base in preview");
                // The client marks the defence as revenged as soon as the revenge preview opens,
                // before any unit is deployed.
                Assert.True(AttackListManager.all_defences()[0].Revenged);
                // Two units of item 1 are deployed, so 20 − 2 leaves 18.
                Deploy(player, "1", 2, 2, 3, 2);
                Assert.True(GameFixture.RunUntil(player, () => GameFixture.Stored("d4").ContainsKey("attack_started")), "start_attack reached the server");
                P.Click(P.Find("attack_units_panel/end_battle_btn"));
                P.Click(P.Find("AlertDialog(Clone)/ok_btn"));
                Assert.True(GameFixture.RunUntil(player, () => P.Screen().Contains("WinDialog")), "result shown");
                player.Wait(1);
                P.Click(P.Find("WinDialog(Clone)/ok_btn"));
                Assert.True(GameFixture.RunUntil(player, () => Config.mode == StageMode.MODE_BUILDER && Config.current_user.user_id == "d4"), "back home");
                var logs = State.L(GameFixture.Stored("d4")["attack_list"]).Select(State.M).ToList();
                // `logs[0]` is the seeded defence, now revenged. `logs[1]` is the revenge attack
                // just made, stored with flag 2.
                Assert.Equal(1L, State.N(logs[0]["revenged"]));
                Assert.Equal(2L, State.N(logs[1]["flag"]));
                Assert.Equal(18, ItemsManager.count_by_id(1));

                // A friend's base: the training button; the first time a hint explains it.
                Config.scene.view_user("1000002");
                Assert.True(GameFixture.RunUntil(player, () => Config.mode == StageMode.MODE_FRIEND_VIEW && Config.object_manager.buildings.Count > 1), "friend's base");
                P.Click(P.Find("attack_rb_panel/training_btn"));
                // On the first training a hint dialog opens and has to be dismissed before the
                // training starts.
                P.Click(P.Find("NotifyDialog(Clone)/ok_btn"));
                Assert.True(GameFixture.RunUntil(player, () => Config.mode == StageMode.MODE_FRIEND_TRAINING && Config.current_user.user_id == "1000002"), "training");
                // The load screen covers the field until the training base arrives (with the next request).
                Assert.True(GameFixture.RunUntil(player, () => !Config.scene.load_screen.gameObject.activeInHierarchy), "training base shown");
                Deploy(player, "1", 2, 2, 3, 2, 4, 2);
                // Three more units are deployed, so 18 − 3 leaves 15 during the training.
                Assert.Equal(15, ItemsManager.count_by_id(1));
                player.realtime = false;
                Assert.True(GameFixture.RunUntil(player, () => P.Screen().Contains("WinDialog"), 200), "the training ended by itself");
                player.realtime = true;
                Assert.True(GameFixture.RunUntil(player, () => State.L(GameFixture.Stored("d4")["attack_list"]).Count == 3), "end_training_attack reached the server");
                // The training attack is stored as the third entry with flag 3. The count then
                // returns to 18, so the units a training uses are given back.
                Assert.Equal(3L, State.N(State.M(State.L(GameFixture.Stored("d4")["attack_list"])[2])["flag"]));
                Assert.Equal(18, ItemsManager.count_by_id(1));
                P.Click(P.Find("WinDialog(Clone)/ok_btn"));
                Assert.True(GameFixture.RunUntil(player, () => Config.mode == StageMode.MODE_BUILDER && Config.current_user.user_id == "d4"), "back home");
                Assert.Equal(18, ItemsManager.count_by_id(1));

                // A second training the same day: exactly its cost in gold will do.
                Config.scene.view_user("1000002");
                Assert.True(GameFixture.RunUntil(player, () => Config.mode == StageMode.MODE_FRIEND_VIEW && Config.object_manager.buildings.Count > 1), "friend's base again");
                // The second time no hint dialog is expected, so no ok click comes between the
                // button and the mode check.
                P.Click(P.Find("attack_rb_panel/training_btn"));
                Assert.True(GameFixture.RunUntil(player, () => Config.mode == StageMode.MODE_FRIEND_TRAINING), "paid training");
                Assert.True(GameFixture.RunUntil(player, () => !Config.scene.load_screen.gameObject.activeInHierarchy), "training base shown again");
                // The paid training used up the 5 seeded gold.
                Assert.Equal(0, (int)Config.app_user.gold);
            }
            finally { GameFixture.StopGame(); }
            // Now in a clan and under a shield, with a clan mate's attack in the log.
            lock (GameFixture.Server.Lock)
            {
                var s = GameFixture.Server.State;
                var p = s.Player("d4");
                // Clan membership is set on both sides: the user's `clan_id` and an entry in clan
                // 1's member map.
                State.User(p)["clan_id"] = 1L;
                State.M(s.Clan(1)["members"])["d4"] = State.D("post", "member", "request", 0L, "troops_send", 0L,
                    "troops_recieved", 0L, "donate_data", "", "defeat_time", null);
                // The shield is set to end an hour from now.
                State.M(p["times"])["shield_end"] = State.Now + 3600;
                // This second defence entry comes from 1000002, who is now in the same clan as
                // "d4".
                State.L(p["attack_list"]).Add(State.D("id", s.NextId(), "user_id", "1000002", "destroyed", 30L, "stars", 0L, "stolen_money", 200L,
                    "rating", -10L, "units", "1:5", "replay", "", "revenged", 0L, "flag", 1L, "success", 0L, "end_time", (long)State.Now - 60,
                    "opponent", s.Card(s.Player("1000002"))));
            }
            // After a restart the hint is not shown again: its flag is the server's.
            player = Start("d4");
            try
            {
                // The hint's bit in `tutorial_flag` comes back from the server after login, so the
                // hint stays seen.
                Assert.True((Config.app_user.tutorial_flag & SharedConfig.training_attack_tutorial_flag) > 0, "training hint seen");
                // The clan mate can't be revenged: the error shows, no attack starts.
                P.Click(P.Find("bottom_right_panel/btn_log"));
                Assert.True(GameFixture.RunUntil(player, () => P.Screen().Contains("InboxDialog")), "inbox");
                player.Wait(0.5f);
                P.Click(P.Find("InboxDialog(Clone)/tabs_btns[1]"));
                // The row is chosen by its attacker name and by a visible revenge button. This
                // keeps the row of the defence revenged earlier from being picked.
                P.Click(UnityEngine.Object.FindObjectsOfType<AttackListItem>().Single(i => i.attacker_name.text == "Major Vega" && i.btn_revenge.gameObject.activeSelf).btn_revenge.gameObject);
                // The limit is 3. The expected text is the translated string for the same-clan
                // error key.
                Assert.True(GameFixture.RunUntil(player, () => P.Screen().Contains(LanguageManager.get_key("error_cant_attack_user_same_clan")), 3), "same-clan error");
                // No confirm dialog appears and the mode stays builder, so no attack was started.
                Assert.DoesNotContain("AlertDialog", P.Screen());
                Assert.Equal(StageMode.MODE_BUILDER, Config.mode);
            }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void Replay_is_recorded_uploaded_played_back_with_the_same_outcome_and_shared()
        {
            // The target is stored before the attacker, so it already exists when "d5" searches by
            // id.
            SmallBase("d5t");
            var me = Attacker("d5", 1, 20, 2, 10);
            lock (GameFixture.Server.Lock)
            {
                // The developer role is what this test relies on to attack a chosen id through
                // `attack_by_id`.
                State.User(me)["role"] = (long)Role.role_dev;
                State.User(me)["clan_id"] = 1L;
                // Clan membership gives the replay a clan chat to be shared into later.
                State.M(GameFixture.Server.State.Clan(1)["members"])["d5"] = State.D("post", "member", "request", 0L, "troops_send", 0L,
                    "troops_recieved", 0L, "donate_data", "", "defeat_time", null);
            }
            var player = Start("d5");
            try
            {
                P.Click(P.Find("bottom_right_panel/btn_attack"));
                Assert.True(GameFixture.RunUntil(player, () => P.Screen().Contains("AttackDialog")), "attack dialog");
                // The target id is written straight into the input field's value instead of being
                // typed.
                P.Find("AttackDialog(Clone)/attack_id").GetComponent<UIInput>().value = "d5t";
                P.Click(P.Find("AttackDialog(Clone)/attack_by_id"));
                Assert.True(GameFixture.RunUntil(player, () => Config.mode == StageMode.MODE_PVP_PREVIEW && Config.object_manager.buildings.Count > 1), "preview");
                // Six units of item 1 are placed on row 12 at x 19 to 24, and then three units of
                // item 2 on row 11.
                Deploy(player, "1", 20, 12, 21, 12, 22, 12, 23, 12, 24, 12, 19, 12);
                Deploy(player, "2", 20, 11, 22, 11, 24, 11);
                player.realtime = false;
                Assert.True(GameFixture.RunUntil(player, () => P.Screen().Contains("WinDialog"), 150), "battle ended");
                player.realtime = true;
                // The battle's outcome is kept so the replay can be checked against it.
                int percents = DestructionManager.percents;
                bool hq = DestructionManager.hq_destoyed;
                player.Wait(1);
                P.Click(P.Find("WinDialog(Clone)/ok_btn"));
                Assert.True(GameFixture.RunUntil(player, () => Config.mode == StageMode.MODE_BUILDER && Config.current_user.user_id == "d5"), "back home");

                P.Click(P.Find("bottom_right_panel/btn_log"));
                Assert.True(GameFixture.RunUntil(player, () => P.Screen().Contains("InboxDialog")), "inbox");
                player.Wait(0.5f);
                // This tab holds the attack just made. `Single` expects exactly one entry there.
                P.Click(P.Find("InboxDialog(Clone)/tabs_btns[2]"));
                P.Click(UnityEngine.Object.FindObjectsOfType<AttackListItem>().Single().btn_replay.gameObject);
                Assert.True(GameFixture.RunUntil(player, () => Config.mode == StageMode.MODE_REPLAY), "replay loaded");
                // Playback starts from an undamaged base.
                Assert.Equal(0, DestructionManager.percents);
                player.realtime = false;
                // The replay must reach the same destruction percentage within the limit of 150.
                // After that, the HQ outcome must match too.
                Assert.True(GameFixture.RunUntil(player, () => DestructionManager.percents == percents, 150), "replay reaches the battle's outcome");
                player.realtime = true;
                Assert.Equal(hq, DestructionManager.hq_destoyed);
                P.Click(P.Find("replay_panel/return_home"));
                Assert.True(GameFixture.RunUntil(player, () => Config.mode == StageMode.MODE_BUILDER && Config.current_user.user_id == "d5"), "home from the replay");

                // Shared to the clan chat: the post carries the replay, and its button plays it.
                P.Click(P.Find("bottom_right_panel/btn_log"));
                Assert.True(GameFixture.RunUntil(player, () => P.Screen().Contains("InboxDialog")), "inbox");
                player.Wait(0.5f);
                P.Click(P.Find("InboxDialog(Clone)/tabs_btns[2]"));
                P.Click(UnityEngine.Object.FindObjectsOfType<AttackListItem>().Single().btn_share.gameObject);
                ChatLine line = null;
                // The lambda assigns `line` on each poll. It keeps the newest clan chat line that
                // has a visible replay button.
                Assert.True(GameFixture.RunUntil(player, () => (line = Config.gui_manager.chat_panel.AllClanChatLines.LastOrDefault(l => l.replay_btn.gameObject.activeSelf)) != null), "replay post in the clan chat");
                // The post shows the percentage in brackets, for example "(100%)" after a full
                // destruction.
                Assert.Contains("(" + percents + "%)", line.text.text);
                P.Click(P.Find("InboxDialog(Clone)/close_btn"));
                P.Click(P.Find("chat_panel/btn_clan_chat"));
                Assert.True(line.replay_btn.gameObject.activeInHierarchy, "the post is on screen");
                P.Click(line.replay_btn.gameObject);
                // The replay panel must show the same replay id as the one stored on "d5"'s first
                // attack log entry.
                Assert.True(GameFixture.RunUntil(player, () => Config.mode == StageMode.MODE_REPLAY && P.Screen().Contains("replay_panel/replay_id: " + State.S(State.M(State.L(GameFixture.Stored("d5")["attack_list"])[0])["replay"]))), "shared replay plays");
            }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void Attack_is_refused_without_units_and_the_search_without_money()
        {
            // The attacker is created with no units at all.
            Attacker("d6");
            var player = Start("d6");
            try
            {
                P.Click(P.Find("bottom_right_panel/btn_attack"));
                player.Wait(0.5f);
                // Without units, the attack button opens no dialog.
                Assert.DoesNotContain("AttackDialog", P.Screen());
                lock (GameFixture.Server.Lock)
                {
                    var p = GameFixture.Stored("d6");
                    // Units and money are changed only in the server's record. `relogin` below is
                    // what brings them to the client.
                    State.L(p["items"]).Add(State.D("item_id", 1L, "count", 20L));
                    State.User(p)["money"] = 40L; // the search costs 50 at HQ level 1
                }
                Config.scene.relogin();
                Assert.True(GameFixture.RunUntil(player, () => ItemsManager.count_by_id(1) == 20 && (int)Config.app_user.money == 40), "relogged in");
                // The button's collider is disabled while its hint shows. The wait of up to 5
                // covers the hint's 4 seconds.
                Assert.True(GameFixture.RunUntil(player, () => Config.gui_manager.bottom_right_panel.btn_attack.collider.enabled, 5), "the button is back after its hint's 4 s");
                P.Click(P.Find("bottom_right_panel/btn_attack"));
                Assert.True(GameFixture.RunUntil(player, () => P.Screen().Contains("AttackDialog")), "attack dialog");
                player.Wait(0.5f);
                P.Click(P.Find("AttackDialog(Clone)/find_user"));
                // With 40 against the search's cost of 50, a dialog offering to buy the missing
                // money opens and the mode stays builder.
                Assert.True(GameFixture.RunUntil(player, () => P.Screen().Contains("NoMoneyDialog"), 3), "asked to buy the missing money");
                Assert.Equal(StageMode.MODE_BUILDER, Config.mode);
            }
            finally { GameFixture.StopGame(); }
        }

        /// <summary>A small base: the HQ behind a wall, one gun turret; the attacker (a developer) picks it by id.</summary>
        static void SmallBase(string uid)
        {
            // The target is built under the lock like the other seeded players.
            lock (GameFixture.Server.Lock)
            {
                var s = GameFixture.Server.State;
                var p = s.NewPlayer(uid, "Target " + uid, false);
                // One gun turret is placed at (26, 21).
                s.FieldObject(p, "HumanGunTurret", 26, 21);
                // The wall row covers cells x 19 to 24 at y 18. This spans the same x range as the
                // deploy rows 11 and 12 below it.
                for (int i = 0; i < 6; i++) s.FieldObject(p, "HumanWall", 19 + i, 18);
            }
        }

        [Fact]
        public void Battle_units_walk_around_walls_fight_the_turret_and_destroy_a_small_base()
        {
            SmallBase("d2t");
            // The attacker is seeded with 20 of item 1 and 10 of item 2, and given the developer
            // role so it can attack by id.
            State.User(Attacker("d2", 1, 20, 2, 10))["role"] = (long)Role.role_dev;
            var player = Start("d2");
            try
            {
                P.Click(P.Find("bottom_right_panel/btn_attack"));
                Assert.True(GameFixture.RunUntil(player, () => P.Screen().Contains("AttackDialog")), "attack dialog");
                P.Find("AttackDialog(Clone)/attack_id").GetComponent<UIInput>().value = "d2t";
                P.Click(P.Find("AttackDialog(Clone)/attack_by_id"));
                Assert.True(GameFixture.RunUntil(player, () => Config.mode == StageMode.MODE_PVP_PREVIEW && Config.current_user.user_id == "d2t"
                    && Config.object_manager.buildings.Count > 1), "target's base in preview");
                // Below the wall row: the units must go round it to reach the HQ.
                Deploy(player, "1", 20, 12, 21, 12, 22, 12, 23, 12, 24, 12, 19, 12);
                Deploy(player, "2", 20, 11, 22, 11, 24, 11);
                player.realtime = false;
                bool through_wall = false;
                Assert.True(GameFixture.RunUntil(player, () =>
                {
                    foreach (ObjectBase u in Config.object_manager.all_units())
                    {
                        var at = u.transform.position;
                        // This box is the wall row in world units, shrunk by 0.5 on each side.
                        // Cells 19 to 24 give x from 95 to 125, and row 18 gives z from 90 to 95,
                        // so the box is x from 95.5 to 124.5 and z from 90.5 to 94.5. The flag is
                        // kept once any unit is seen inside it.
                        through_wall |= at.x > 95.5f && at.x < 124.5f && at.z > 90.5f && at.z < 94.5f;
                    }
                    // The flag above collects over every poll. Only full destruction ends the
                    // wait.
                    return DestructionManager.percents == 100;
                }, 150), "base destroyed, at " + DestructionManager.percents);
                Assert.False(through_wall, "a unit stood on the wall");
                Assert.Equal(0, DestructionManager.walls);
                // At least one unit must have died, which shows that the turret fought back.
                Assert.True(AttackManager.Instance.died > 0, "the turret killed none");
                Assert.True(DestructionManager.hq_destoyed);
                Assert.Equal(3, DestructionManager.stars);
                player.realtime = true;
                // The test waits on the target's own log, filled when the battle ends. It does not
                // click through the result dialog.
                Assert.True(GameFixture.RunUntil(player, () => State.L(GameFixture.Stored("d2t")["attack_list"]).Count == 1), "the battle ended by itself");
                var entry = State.M(State.L(GameFixture.Stored("d2t")["attack_list"])[0]);
                // The defender's entry records full destruction and all three stars.
                Assert.Equal(100L, State.N(entry["destroyed"]));
                Assert.Equal(3L, State.N(entry["stars"]));
            }
            finally { GameFixture.StopGame(); }
        }
    }
}
