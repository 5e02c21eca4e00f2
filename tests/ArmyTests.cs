/*
 * Runs the army features end to end. Each test seeds a player record in the in-process server
 * state and logs the client in. It then drives the client with taps on field positions and clicks
 * on named UI objects, and checks both the client's managers and the server's stored record. Every
 * test stops the game in finally, and several start the same uid again to check what a fresh login
 * reads back. The Collection attribute puts the class in the "game" collection, whose tests xUnit
 * runs one after another rather than in parallel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameServer.State;

namespace Tests
{
    /// <summary>The army jobs: train units, research and skills, heroes, the base's defence.</summary>
    [Collection("game")]
    public class ArmyTests
    {
        /// <summary>
        /// xUnit builds a new instance for each fact, so FreshServer runs before every test.
        /// </summary>
        public ArmyTests() { GameFixture.FreshServer(); }

        // The seeded base: barracks, camp, laboratory and altar beside the headquarters (field centres of the taps below).
        static readonly Vector3 Barracks = new Vector3(80, 0, 110), Lab = new Vector3(110, 0, 140), Altar = new Vector3(107, 0, 82);

        /// <summary>
        /// Gives the server's record for uid, or null when there is none, which Start's check
        /// relies on. It is called anew on each RunUntil poll, so a condition sees the latest
        /// record.
        /// </summary>
        static Dictionary<string, object> Player(string uid) => GameFixture.Server.State.Player(uid);
        static Dictionary<string, object> ServerUser(string uid) => User(Player(uid));

        /// <summary>A player whose base (as the server holds it before login) has the army buildings; seed edits the record.</summary>
        static Host.Player Start(string uid, Action<Dictionary<string, object>> seed = null)
        {
            var s = GameFixture.Server.State;
            lock (GameFixture.Server.Lock)
            {
                // Seeding happens only for a new uid. A later Start with the same uid, as in the
                // restart parts of several tests, logs into the saved record and ignores seed.
                if (s.Player(uid) == null)
                {
                    var p = s.NewPlayer(uid, "Army", false);
                    s.FieldObject(p, "HumanBarraks", 14, 20);
                    s.FieldObject(p, "HumanCamp", 26, 20);
                    s.FieldObject(p, "HumanLab", 20, 26);
                    s.FieldObject(p, "HumanAltar", 20, 15);
                    seed?.Invoke(p);
                }
            }
            // The scene from before login is kept so the wait can't pass on the scene left by the
            // last session. buildings.Count > 4 asks for more buildings than the four army
            // buildings added above.
            var before = Config.scene;
            var player = GameFixture.StartGame(uid);
            Assert.True(GameFixture.RunUntil(player, () => Config.scene != before && Config.scene != null && Config.scene.is_connected && Config.app_user.user_id == uid
                && Config.object_manager != null && Config.object_manager.buildings.Count > 4), "base loaded");
            player.Wait(0.5f);
            return player;
        }

        /// <summary>
        /// First throws when the server record has no content object of that class, which fails the
        /// test at that point.
        /// </summary>
        static Dictionary<string, object> Obj(string uid, string cls) => Content(Player(uid)).Select(M).First(o => (string)o["class"] == cls);

        /// <summary>
        /// Walks the client's building list from its first node and returns the first building of
        /// type T, or null when none matches.
        /// </summary>
        static T FieldObject<T>() where T : ObjectBase
        {
            for (var n = Config.object_manager.buildings.First; n != null; n = n.Next) if (n.Item is T t) return t;
            return null;
        }

        /// <summary>
        /// FirstOrDefault gives null for an item the player lacks, so the ?[] hands null to N
        /// instead of throwing.
        /// </summary>
        static long ServerItem(string uid, long id) => N(L(Player(uid)["items"]).Select(M).FirstOrDefault(i => N(i["item_id"]) == id)?["count"]);

        /// <summary>
        /// Click looks the object up by name and waits 0.3. Press takes an object already found and
        /// waits only 0.1, which suits the loops that press one cell many times.
        /// </summary>
        static void Click(Host.Player player, string name) { Host.Player.Click(Host.Player.Find(name)); player.Wait(0.3f); }

        static void Press(Host.Player player, GameObject go) { Host.Player.Click(go); player.Wait(0.1f); }

        /// <summary>
        /// Yields t and then all its descendants depth first, children in sibling order, by
        /// recursing through GetChild; a leaf yields only itself.
        /// </summary>
        static IEnumerable<Transform> Tree(Transform t) => new[] { t }.Concat(Enumerable.Range(0, t.childCount).SelectMany(i => Tree(t.GetChild(i))));

        /// <summary>The active cell of the open UI whose component matches (GetComponents: asking a placeholder would add one).</summary>
        static GameObject Cell<T>(Func<T, bool> match) where T : Component =>
            Tree(Host.Player.Find("UI Root").transform).Where(t => t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.GetComponents<T>()).First(match).gameObject;

        /// <summary>
        /// The null check skips cells that hold no unit. First throws when no active cell shows
        /// that unit, so a missing unit fails the test at once.
        /// </summary>
        static GameObject UnitCell(string unit) => Cell<UnitsDialogItem>(c => c.baseclass != null && c.baseclass.item_name == unit);

        static void Open(Host.Player player, Vector3 building, string button)
        {
            player.Tap(building);
            player.Wait(0.3f);
            Click(player, button);
        }

        /// <summary>
        /// Matches the dialog's clone path only when a line end follows "(Clone)", so lines for its
        /// children such as "(Clone)/button" don't count. The two checks accept either \n or \r.
        /// </summary>
        static bool Dialog(string name) => Host.Player.Screen().Contains("[dialog] UI Root/dialog_container/" + name + "(Clone)\n")
            || Host.Player.Screen().Contains("[dialog] UI Root/dialog_container/" + name + "(Clone)\r");

        [Fact]
        public void Units_trained_take_cost_and_time_fill_the_camp_and_can_be_cancelled_or_finished()
        {
            // One shoker (15 s) is nearly done when the player logs in.
            var player = Start("army_train", p =>
            {
                // extra_input holds the queue as unit id and count, as the later asserts read it:
                // "1:3" after three presses, "1:2" after one cancel.
                var o = Content(p).Select(M).First(x => (string)x["class"] == "HumanBarraks");
                o["extra_input"] = "1:1"; o["end_time"] = 2L; o["end_time_at"] = Now;
            });
            try
            {
                Assert.True(GameFixture.RunUntil(player, () => ItemsManager.count_by_id(1) == 1, 6), "the queued unit went to the camp after its time");
                Assert.True(GameFixture.RunUntil(player, () => ServerItem("army_train", 1) == 1), "the server has it");

                Open(player, Barracks, "train_btn");
                Assert.True(Dialog("BuyUnitsDialog"));
                var shoker = UnitCell("HumanShoker");
                for (int i = 0; i < 3; i++) Press(player, shoker);
                var barracks = FieldObject<UnitsFactoryBase>();
                player.Wait(0.5f);
                // The seeded unit has left the queue, so three presses leave three shokers queued.
                Assert.Equal("1:3", barracks.extra_input);
                // Worked: the starting 1000 money (this test seeds none) minus 3 × 50 gives 850.
                Assert.Equal(1000 - 3 * 50, (long)Config.app_user.money);

                // Removing one queued unit refunds its 50: 850 becomes 900, the figure the server
                // must reach below.
                Press(player, Host.Player.Find("progress_items_container/1")); // the first cell of the queue
                Assert.True(GameFixture.RunUntil(player, () => barracks.extra_input == "1:2", 2), "cancelled");
                Assert.Equal(1000 - 2 * 50, (long)Config.app_user.money);

                Click(player, "end_btn"); // finishing is free below headquarters level 4
                Assert.True(GameFixture.RunUntil(player, () => ItemsManager.count_by_id(1) == 3, 3), "finished units are in the camp");
                Assert.False(barracks.producing);
                // Three shokers fill 6 of the 24 places, two places each. That is also why the
                // queue in the next test takes only 12.
                Assert.True(GameFixture.RunUntil(player, () => Host.Player.Screen().Contains("human_camp(Clone): 6/24"), 2), "camp label");
                Assert.True(GameFixture.RunUntil(player, () => ServerItem("army_train", 1) == 3 && N(ServerUser("army_train")["money"]) == 900), "the server agrees");
                // With every unit out, the server stores the barracks queue as empty.
                Assert.Equal("", Obj("army_train", "HumanBarraks")["extra_input"]);
            }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void Training_is_limited_by_the_queue_the_camp_room_and_money()
        {
            // 700 is exactly 14 shokers at 50. Twelve fill the queue, two more are queued once the
            // camp is full, and the fifteenth press finds no money.
            var player = Start("army_limits", p => User(p)["money"] = 700L);
            try
            {
                Open(player, Barracks, "train_btn");
                var sniper = UnitCell("HumanSniper");
                Assert.True(sniper.GetComponent<UnitsDialogItem>().IsLocked); // a level-2 barracks' unit
                Press(player, sniper);
                var shoker = UnitCell("HumanShoker");
                for (int i = 0; i < 13; i++) Press(player, shoker); // the queue holds 24 places: 12 shokers
                var barracks = FieldObject<UnitsFactoryBase>();
                player.Wait(0.5f);
                Assert.Equal("1:12", barracks.extra_input); // no sniper
                // 700 − 12 × 50 = 100: the thirteenth shoker and the locked sniper were neither
                // queued nor charged.
                Assert.Equal(100, (long)Config.app_user.money);

                Click(player, "end_btn");
                Assert.True(GameFixture.RunUntil(player, () => ItemsManager.count_by_id(1) == 12, 3));
                Assert.True(GameFixture.RunUntil(player, () => Host.Player.Screen().Contains("human_camp(Clone): 24/24"), 2), "camp label");

                // The camp is full: new units wait in the queue and can't be finished.
                Press(player, shoker);
                Press(player, shoker);
                player.Wait(1);
                // The two new shokers take the last 100 and stay queued, since the camp is at
                // 24/24.
                Assert.Equal("1:2", barracks.extra_input);
                Assert.Equal(12, ItemsManager.count_by_id(1));
                Assert.False(barracks.can_produce_current_unit);

                Press(player, shoker); // no money left
                Assert.True(GameFixture.RunUntil(player, () => Dialog("NoMoneyDialog"), 2), "not enough money");
                Assert.Equal("1:2", barracks.extra_input);
                // The server must end with the 12 camp units and 0 money, the two queued units
                // already paid for.
                Assert.True(GameFixture.RunUntil(player, () => ServerItem("army_limits", 1) == 12 && N(ServerUser("army_limits")["money"]) == 0));
            }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void A_hero_bought_at_the_altar_appears_and_its_price_is_paid()
        {
            var player = Start("army_hero", p => User(p)["money"] = 2000L);
            try
            {
                Open(player, Altar, "train_hero_btn");
                Assert.True(Dialog("HeroDialog"));
                Host.Player.Click(Cell<HeroDialogItem>(c => c.title.text != LanguageManager.get_key("hero_dialog_new_hero")).GetComponent<HeroDialogItem>().speed_up_button.gameObject);
                Assert.True(GameFixture.RunUntil(player, () => HeroesManager.user_heroes().Count() == 1, 3), "the hero appears");
                Assert.Equal("HumanHero", HeroesManager.user_heroes().First().BaseClass.item_name);
                Assert.Equal(1, HeroesManager.user_heroes().First().Level);
                // All 2000 of the seeded money is gone, on the client here and on the server
                // below.
                Assert.Equal(0, (long)Config.app_user.money);
                // Single throws unless the server holds exactly one hero, so a hero bought twice
                // fails here.
                Assert.Equal(270, N(M(L(Player("army_hero")["heroes"]).Single())["hero_id"]));
                Assert.Equal(0, N(ServerUser("army_hero")["money"]));
            }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void A_hero_is_healed_levelled_up_and_powered_up_as_its_data_says()
        {
            var player = Start("army_hero2", p =>
            {
                var u = User(p); u["money"] = 12000L; u["max_money"] = 20000L; u["gold"] = 500L;
                // The hero is asserted to be resting at login. Its exp of 10 is what lets it level
                // up later.
                L(p["heroes"]).Add(D("hero_id", 270L, "level", 1L, "exp", 10L, "time", 300L, "defence", "", "flag", 0L, "powerup", 0L, "upgrades_spent", 0L, "name", "Rex"));
            });
            int exp;
            try
            {
                var hero = HeroesManager.user_heroes().Single();
                Assert.True(hero.is_resting);
                // The price is read before the heal dialog opens, so the gold check allows one
                // gold either way.
                int heal = CostsManager.get_gold_for_seconds(hero.RestingTime);
                Open(player, Altar, "heal_hero_btn");
                Click(player, "GoldActionDialog(Clone)/button");
                Assert.True(GameFixture.RunUntil(player, () => !hero.is_resting, 2), "healed");
                Assert.InRange((int)Config.app_user.gold, 500 - heal - 1, 500 - heal + 1);

                Open(player, Altar, "train_hero_btn");
                Host.Player.Click(Cell<HeroDialogItem>(c => c.title.text != LanguageManager.get_key("hero_dialog_new_hero")).GetComponent<HeroDialogItem>().info_button.gameObject);
                player.Wait(0.3f);
                Assert.True(hero.CanUpgrade); // 10 exp reaches level 2's 8
                // A cost's money entry in the drop is negative, so its negation is the price;
                // after the level-up the money must be 12000 minus it.
                long cost = -(int)Config.reward_manager.get_drop("create_0", UpgradesList.get_by_id(hero.BaseClass.upgrade_id).costs)["money"];
                Click(player, "HeroInfoDialog(Clone)/buy_btn");
                Assert.True(GameFixture.RunUntil(player, () => hero.Level == 2, 2), "levelled up");
                Assert.Equal(12000 - cost, (long)Config.app_user.money);

                // These values are read before the power-up so its effects can be checked as
                // differences.
                int powerup = hero.PowerUp, spent = hero.UpgradesSpent, gold = Config.app_user.gold;
                Click(player, "btn_AncientPower");
                Click(player, "btn_accept");
                Click(player, "GoldActionDialog(Clone)/button"); // no relic left: one is bought with gold, and spent
                Assert.True(GameFixture.RunUntil(player, () => hero.PowerUp == 1, 3), "the first grade takes one attempt, which can't fail");
                Assert.Equal(gold - 49, (int)Config.app_user.gold);
                Assert.Equal(0, ItemsManager.get_scroll_count_by_type(ItemsManager.ScrollType.hero_powerup));

                // The server must catch up on all of it: level 2, time 0 after the heal, power-up
                // 1, and money and gold as the client shows them.
                Assert.True(GameFixture.RunUntil(player, () =>
                {
                    var h = M(L(Player("army_hero2")["heroes"]).Single());
                    return N(h["level"]) == 2 && N(h["time"]) == 0 && N(h["powerup"]) == 1 && N(ServerUser("army_hero2")["money"]) == 12000 - cost
                        && N(ServerUser("army_hero2")["gold"]) == gold - 49;
                }), "the server has the hero's new state");
                exp = hero.Exp;   // set to level 2's threshold by the level-up
            }
            finally { GameFixture.StopGame(); }
            // This second login ignores seed, so the level and exp read back come from the saved
            // record.
            player = Start("army_hero2");
            try { Assert.Equal((2, exp), (HeroesManager.user_heroes().Single().Level, HeroesManager.user_heroes().Single().Exp)); }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void A_research_raises_the_unit_level_and_it_comes_back_at_the_next_login()
        {
            var player = Start("army_lab", p => { var u = User(p); u["money"] = 60000L; u["max_money"] = 100000L; });
            try
            {
                var shoker = Shoppables.get_by_id(1);
                Open(player, Lab, "research_btn");
                Assert.True(Dialog("UnitSelectDialog"));
                Assert.Equal(StringHelper.format_cost(50000, " "), UnitCell("HumanShoker").GetComponent<UnitsDialogItem>().cost.text); // the research's price
                Press(player, UnitCell("HumanShoker"));
                Assert.True(GameFixture.RunUntil(player, () => Dialog("UnitInfoDialog"), 2));
                Click(player, "UnitInfoDialog(Clone)/buy_btn");
                var lab = FieldObject<UpgradesLaboratoryBase>();
                Assert.True(GameFixture.RunUntil(player, () => lab.producing, 2), "research started");
                Assert.Equal(10000, (long)Config.app_user.money); // level 2 costs 50 000
                // end_time counts down, so the range allows for the seconds passed since the
                // research began.
                Assert.InRange(lab.end_time, 21590, 21600);       // and takes 6 hours
                Assert.Equal(1, UpgradesManager.get_unit_level(shoker));
                // GetValueOrDefault gives null while the server object lacks end_time, so the poll
                // keeps waiting instead of throwing. The server must hold the full 21600.
                Assert.True(GameFixture.RunUntil(player, () => N(Obj("army_lab", "HumanLab").GetValueOrDefault("end_time")) == 21600), "the research's time reached the server");
            }
            finally { GameFixture.StopGame(); }

            // It runs on across a restart with its time; finishing it early costs its gold.
            player = Start("army_lab");
            try
            {
                var shoker = Shoppables.get_by_id(1);
                var lab = FieldObject<UpgradesLaboratoryBase>();
                Assert.True(lab.producing);
                // After the restart, less time is left by what has passed, hence the wider range.
                // The unit stays at level 1 until the research ends.
                Assert.InRange(lab.end_time, 21570, 21600);
                Assert.Equal(1, UpgradesManager.get_unit_level(shoker));
                Open(player, Lab, "research_btn");
                // Gold is priced from the time left as the dialog opens. The check below allows
                // one gold either way around 500 minus that price.
                int gold = CostsManager.get_gold_for_seconds(lab.end_time);
                Click(player, "UnitSelectDialog(Clone)/finish_btn");
                Assert.True(GameFixture.RunUntil(player, () => UpgradesManager.get_unit_level(shoker) == 2, 2), "level 2");
                Assert.False(lab.producing);
                Assert.InRange((int)Config.app_user.gold, 500 - gold - 1, 500 - gold + 1);
                // The server must store the one finished upgrade, keep money at 10000 and hold the
                // same gold as the client.
                Assert.True(GameFixture.RunUntil(player, () => L(Player("army_lab")["upgrades"]).Count == 1 && N(ServerUser("army_lab")["money"]) == 10000
                    && N(ServerUser("army_lab")["gold"]) == (long)Config.app_user.gold));
                // The research's exp (the square root of its time) takes the player to level 3.
                Assert.Equal(CostsManager.get_exp_for_seconds(21600), (int)Config.app_user.exp);
                Assert.Equal(3, (int)Config.app_user.level);
            }
            finally { GameFixture.StopGame(); }

            player = Start("army_lab");
            try
            {
                // A third login must read the unit level, exp and player level back from the
                // server.
                Assert.Equal(2, UpgradesManager.get_unit_level(Shoppables.get_by_id(1)));
                Assert.Equal(CostsManager.get_exp_for_seconds(21600), (int)Config.app_user.exp);
                Assert.Equal(3, (int)Config.app_user.level);
            }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void A_skill_selected_before_a_battle_is_saved_and_comes_back_at_the_next_login()
        {
            // Shokers at level 4: their first two skills (levels 3 and 4) are open; the first is selected.
            var player = Start("army_skills", p =>
            {
                p["tutorial_done"] = true;
                for (long l = 1; l <= 3; l++) L(p["pve"]).Add(D("level_id", l, "stars", 3L, "completed", 1L, "money", 0L, "friends", "")); // search opens after PvE 3
                L(p["items"]).Add(D("item_id", 1L, "count", 10L)); // the 20 places an attack asks for below HQ 3
                L(p["upgrades"]).Add(D("upgrade_id", 10000L, "level", 3L, "skill_index", 0L));
            });
            try
            {
                Click(player, "bottom_right_panel/btn_attack");
                Assert.True(GameFixture.RunUntil(player, () => Dialog("AttackDialog")), "attack dialog");
                Click(player, "AttackDialog(Clone)/find_user");
                // The preview must show another player's base, not the attacker's own.
                Assert.True(GameFixture.RunUntil(player, () => Config.mode == StageMode.MODE_PVP_PREVIEW && Config.current_user.user_id != "army_skills"), "preview");
                player.Wait(0.5f);
                Click(player, "attack_bottom_panel/select_skills");
                Assert.True(Dialog("SelectSkillsDialog"));
                player.Wait(1);
                // Picks the skill cell with that index among the active UI cells.
                SelectSkillDialogSkillItem Skill(int i) => Cell<SelectSkillDialogSkillItem>(c => c.index == i).GetComponent<SelectSkillDialogSkillItem>();
                Assert.StartsWith("Ваши Шокеры - профи маскировки!", Skill(1).description.text); // the skill's description in the game's text, not its key
                Host.Player.Click(Skill(1).select_btn.gameObject);
                Host.Player.Click(Skill(2).select_btn.gameObject); // needs level 5: locked
                Click(player, "SelectSkillsDialog(Clone)/accept");
                // Index 1 is still selected, so the click on locked skill 2 changed nothing.
                Assert.Equal(1, UpgradesManager.get_selected_skill_index(10000));
                Assert.True(GameFixture.RunUntil(player, () => N(M(L(Player("army_skills")["upgrades"]).Single())["skill_index"]) == 1), "saved");
            }
            finally { GameFixture.StopGame(); }

            player = Start("army_skills");
            try { Assert.Equal(1, UpgradesManager.get_selected_skill_index(10000)); }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void Units_and_a_hero_set_to_defend_are_saved_and_come_back()
        {
            var player = Start("army_def", p =>
            {
                L(p["items"]).Add(D("item_id", 1L, "count", 3L));
                L(p["heroes"]).Add(D("hero_id", 270L, "level", 1L, "exp", 0L, "time", 0L, "defence", "", "flag", 0L, "powerup", 0L, "upgrades_spent", 0L, "name", "Rex"));
            });
            try
            {
                Open(player, Altar, "deploy_btn");
                Assert.Equal(StageMode.MODE_DEPLOY, Config.mode);
                // Grid cell 1 picks the units and cell 0 the hero, as the checks after each choice
                // show. Each tap places one defender at a field point.
                Click(player, "deploy_units_panel/grid/1/use_btn");
                player.Tap(new Vector3(60, 0, 60));
                player.Wait(0.3f);
                player.Tap(new Vector3(40, 0, 60));
                Assert.True(GameFixture.RunUntil(player, () => DefenceUnitsManager.defence_count == 2, 2), "two defenders");
                // Three seeded units less the two placed leave one in the camp.
                Assert.Equal(1, ItemsManager.count_by_id(1));
                Click(player, "deploy_units_panel/grid/0/use_btn");
                player.Tap(new Vector3(60, 0, 40));
                var hero = HeroesManager.user_heroes().Single();
                Assert.True(GameFixture.RunUntil(player, () => !string.IsNullOrEmpty(hero.Defence), 2), "the hero defends");

                Click(player, "end_deploy");
                Assert.Equal(StageMode.MODE_BUILDER, Config.mode);
                // The client's defence string is read after leaving deploy mode. It must reach the
                // server unchanged, and so must the hero's defence.
                string units = Config.app_user.defence_units;
                Assert.True(GameFixture.RunUntil(player, () => (string)ServerUser("army_def")["defence_units"] == units
                    && (string)M(L(Player("army_def")["heroes"]).Single())["defence"] == hero.Defence), "saved");
            }
            finally { GameFixture.StopGame(); }

            player = Start("army_def");
            try
            {
                // A fresh login must read both defenders and the hero's post back from the server.
                Assert.Equal(2, DefenceUnitsManager.defence_count);
                Assert.False(string.IsNullOrEmpty(HeroesManager.user_heroes().Single().Defence));
                Assert.Equal(1, ItemsManager.count_by_id(1)); // the two defenders are out of the camp
            }
            finally { GameFixture.StopGame(); }
        }

    }
}
