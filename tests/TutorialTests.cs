/*
 * Drives the tutorial through the real UI with small helpers for notices, clicks, taps given in
 * cell coordinates, battles run in game time and campaign attacks. The main test walks the tasks
 * in order and asserts `TutorialManager.current_task` before each section, so a missed step fails
 * where it happens. The other two tests write a finished-tutorial player straight into the server
 * state under `Server.Lock` before starting the client. Tests that check persistence flush the
 * request queue and then poll the server's state under the same lock.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using P = Host.Player;

namespace Tests
{
    /// <summary>The tutorial: a new player's scripted first battle and the steps that follow it.</summary>
    [Collection("game")]
    public class TutorialTests
    {
        /// <summary>
        /// Each test gets its own fresh server, so players such as "newbie" never already exist.
        /// </summary>
        public TutorialTests() { GameFixture.FreshServer(); }

        /// <summary>
        /// Matches a substring of the whole screen dump, so object names with "(Clone)" or "@"
        /// suffixes can be matched by their prefix.
        /// </summary>
        static bool Shows(string text) => P.Screen().Contains(text);

        /// <summary>Reads the crew's next line and goes on ("Далее").</summary>
        static void Next(P player)
        {
            // The notice's ok button must show up in the screen dump before it is looked up and
            // clicked.
            Assert.True(GameFixture.RunUntil(player, () => Shows("NotifyDialog(Clone)/ok_btn")), "notice");
            P.Click(P.Find("NotifyDialog(Clone)/ok_btn"));
            player.Wait(0.5f);
        }

        static void Click(P player, string name, float wait = 1) { P.Click(P.Find(name)); player.Wait(wait); }
        static void Click(P player, Component c) { P.Click(c.gameObject); player.Wait(1); }
        /// <summary>
        /// Cell coordinates become a point on the ground plane: x and y are scaled by `CELL_SIZE`
        /// onto world x and z, so (30.5, 25.5) is the middle of that cell.
        /// </summary>
        static void Tap(P player, float x, float y, float wait = 1.5f) { player.Tap(new Vector3(x * Config.CELL_SIZE, 0, y * Config.CELL_SIZE)); player.Wait(wait); }

        /// <summary>Plays a battle out (game time, not paced to the clock) until the condition holds.</summary>
        static void Battle(P player, System.Func<bool> until)
        {
            // Game time lets a battle finish without waiting on the clock; 150 is passed as
            // `RunUntil`'s limit, and the clock pacing is restored afterwards.
            player.realtime = false;
            Assert.True(GameFixture.RunUntil(player, until, 150), "battle over");
            player.realtime = true;
        }

        static void Attack(P player, int level)
        {
            Click(player, "bottom_right_panel/btn_attack");
            // `Single` fails the test unless exactly one list item has this level id.
            Click(player, Object.FindObjectsOfType<PveDialogItem>().Single(i => i.data.level_id == level).show_btn);
            Click(player, "AttackDialog(Clone)/attack");
            // Preview mode with more than one building shows that the level's base has loaded.
            Assert.True(GameFixture.RunUntil(player, () => Config.mode == StageMode.MODE_PVE_PREVIEW && Config.object_manager.buildings.Count > 1), "level " + level);
            player.Wait(1);
        }

        static void Deploy(P player, string cell, int count, float x, float y)
        {
            Click(player, "attack_units_panel/grid/" + cell + "/use_btn", 0.3f);
            // Units are spread 0.2 of a cell apart along y: five units from y 18.5 land at 18.5,
            // 18.7, 18.9, 19.1 and 19.3.
            for (int i = 0; i < count; i++) Tap(player, x, y + i * 0.2f, 0.2f);
        }

        [Fact]
        public void A_new_player_gets_the_tutorial_and_it_runs_task_by_task_to_its_end()
        {
            // The server is set to give the new player the tutorial.
            GameFixture.Server.Tutorial = true;
            var player = GameFixture.StartGame("newbie");
            try
            {
                // The first battle: the scenario's Gallar base in preview, the crew talks, the damastors go in.
                Assert.True(GameFixture.RunUntil(player, () => TutorialManager.current_task is WarTask1 && Shows("GallarHgTutorial@")), "first battle");
                Assert.Equal(StageMode.MODE_PVE_PREVIEW, Config.mode);
                // The crew speaks four lines before the deploy step.
                for (int i = 0; i < 4; i++) Next(player);
                Deploy(player, "8", 5, 3.5f, 18.5f);
                // The battle counts as over when the next crew notice appears.
                Battle(player, () => Shows("NotifyDialog(Clone)/ok_btn"));
                Next(player);
                Next(player);

                // Task1, back home: a gun turret from the shop on the marked spot, finished with gold.
                Assert.True(GameFixture.RunUntil(player, () => TutorialManager.current_task is Task1 && Config.is_player_user()), "home");
                Next(player);
                Click(player, "shop_panel/btn_shop");
                Click(player, "HumanGunTurretBuildsite/buy_btn", 2);
                Tap(player, 30.5f, 25.5f);
                Click(player, "finish_build_btn", 1.5f);

                // Task2: the two shokers go into the defence around the turret.
                Assert.IsType<Task2>(TutorialManager.current_task);
                Tap(player, 24, 30, 0.5f);
                Click(player, "deploy_btn", 0.5f);
                Click(player, "deploy_units_panel/grid/1/use_btn", 0.5f);
                Tap(player, 31.5f, 26.5f, 0.3f);
                // The two shokers go on neighbouring cells beside the turret.
                Tap(player, 31.5f, 27.5f);
                Click(player, "end_deploy");

                // Task3: the defence beats the raid; reinforcements land; the first campaign level is won.
                Assert.IsType<Task3>(TutorialManager.current_task);
                // The raid is won once a dropship appears; the next line then waits until it has
                // gone.
                Battle(player, () => Object.FindObjectOfType<Dropship>() != null);
                Assert.True(GameFixture.RunUntil(player, () => Object.FindObjectOfType<Dropship>() == null), "the drop ship landed and left");
                Attack(player, 1);
                Deploy(player, "8", 5, 16.5f, 24.5f);
                Battle(player, () => Shows("WinDialog"));
                Click(player, "WinDialog(Clone)/ok_btn");

                // Task4: a storage, an hour of essence collected, the free spice pack and a third worker.
                Assert.True(GameFixture.RunUntil(player, () => TutorialManager.current_task is Task4), "task4");
                Next(player);
                Click(player, "shop_panel/btn_shop");
                Click(player, "HumanStorageBuildsite/buy_btn", 2);
                Tap(player, 28.5f, 21.5f);
                Click(player, "finish_build_btn", 1.5f);
                Next(player);
                // The extractor is tapped at its own world position rather than at a cell.
                player.Tap(Config.field.get_object_buy_item_name("HumanExtractor").object_transform.position);
                Next(player);
                Click(player, "top_panel/buy_worker");
                Click(player, Object.FindObjectOfType<TutorialGoldsDialogItem>().buy_btn);
                Click(player, "worker_3/buy_btn");
                Click(player, "BuyDialog(Clone)/buy_btn");

                // Task5: barracks, ten shokers, the second level with a relic, the achievement's reward, a name, the quests.
                Assert.True(GameFixture.RunUntil(player, () => TutorialManager.current_task is Task5), "task5");
                // The third worker raises the cap to 3.
                Assert.Equal(3, (int)Config.app_user.max_workers);
                Click(player, "shop_panel/btn_shop");
                Click(player, "HumanBarraksBuildsite/buy_btn", 2);
                Tap(player, 19.5f, 24.5f);
                Click(player, "finish_build_btn", 1.5f);
                player.Tap(Config.field.get_object_buy_item_name("HumanBarraks").object_transform.position);
                player.Wait(2.5f);
                Click(player, "train_btn");
                // Cells without a baseclass are skipped before the names are compared.
                var cell = Object.FindObjectsOfType<UnitsDialogItem>().First(c => c.baseclass != null && c.baseclass.item_name == "HumanShoker").gameObject;
                // One click trains one shoker, so ten clicks queue ten.
                for (int i = 0; i < 10; i++) { Host.Player.Click(cell); player.Wait(0.1f); }
                Click(player, "end_btn", 1.5f);
                Next(player);
                Attack(player, 2);
                Deploy(player, "1", 10, 18.5f, 25.5f);
                Battle(player, () => Shows("NotifyDialog"));   // a shoker is hurt: the battle stops for the relic
                player.Wait(1);
                // The crew's text names the healing relic (tutorial_task5_text7): the step's first scroll cell is the healing scroll, pressed by its cell.
                var healing = ObjectBase.class_baseclass_from_name("HealingScroll");
                // Checks that the step's first scroll cell holds the healing scroll before it is
                // pressed by its `_sort_id`, which is the cell's index in the grid.
                Assert.Equal(healing.item_name, Config.gui_manager.attack_units_panel.get_unit_cell_by_tag("scroll").item.baseclass.item_name);
                Click(player, "attack_units_panel/grid/" + healing.get_param<int>("_sort_id") + "/use_btn");
                Tap(player, 18.5f, 25.5f);
                Battle(player, () => Shows("WinDialog"));
                Click(player, "WinDialog(Clone)/ok_btn", 3);
                Click(player, "shop_panel/btn_achievments");
                // Takes the reward of the quest group named "playboy" from the achievements list.
                Click(player, Object.FindObjectOfType<QuestListDialog>().get_quest_item_by_group("playboy").get_reward_btn);
                Next(player);
                player.Run("type ChangeNameDialog(Clone)/input Newbie");
                Click(player, "ChangeNameDialog(Clone)/save_btn");
                // Pressing the build branch quest is the last tutorial action; the asserts after
                // it expect no task left.
                Click(player, Config.gui_manager.quest_panel.GetItemByBranchName("build_branch").button);

                // The end: no step left, the home interface back, the server knows.
                Assert.False(TutorialManager.tutorial_active);
                Assert.Null(TutorialManager.current_task);
                Assert.True(Config.gui_manager.chat_panel.gameObject.activeSelf && Config.gui_manager.bottom_right_panel.gameObject.activeSelf);
                // The queued requests are flushed so the server state can be polled for the
                // result.
                Config.request_queue.flush(true);
                // The server state is read under its lock so the server cannot change it during
                // the read.
                Assert.True(GameFixture.RunUntil(player, () => { lock (GameFixture.Server.Lock) { var p = GameFixture.Server.State.Player("newbie");
                    return (bool)p["tutorial_done"] && (string)GameServer.State.User(p)["name"] == "Newbie"; } }), "server: tutorial done, name kept");
            }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void After_the_tutorial_the_third_campaign_level_runs_its_step_once_and_the_server_keeps_its_flag()
        {
            // The player is written before the client starts, so the first login already loads
            // this state.
            lock (GameFixture.Server.Lock)
            {
                var p = GameFixture.Server.State.NewPlayer("pve3", "Pve3", false);
                p["tutorial_done"] = true;
                GameServer.State.L(p["items"]).Add(GameServer.State.D("item_id", 1L, "count", 10L));
                // Levels 1 and 2 are marked done with three stars, which leaves level 3 open to
                // `Attack`.
                for (long l = 1; l <= 2; l++) GameServer.State.L(p["pve"]).Add(GameServer.State.D("level_id", l, "stars", 3L, "completed", 1L, "money", 0L, "friends", ""));
            }
            var player = GameFixture.StartGame("pve3");
            try
            {
                Assert.True(GameFixture.RunUntil(player, () => Config.current_user != null && Config.current_user.user_id == "pve3" && Config.object_manager.buildings.Count > 0), "home");
                Attack(player, 3);
                Next(player);
                Next(player);   // the level's two scenario lines, then its level1_start event queues PVE3StartTask
                // The step ran when its bit is set: with a flag of 4, a `tutorial_flag` of 6 gives
                // 6 & 4 = 4, which is nonzero.
                Assert.True(GameFixture.RunUntil(player, () => (Config.app_user.tutorial_flag & SharedConfig.tutorial_pve3_flag) != 0 && TutorialManager.current_task == null), "step ran and ended");
                Assert.False(TutorialManager.tutorial_active);
                Config.request_queue.flush(true);
                // The same bit test runs on the server's copy of the user, after `N` turns the
                // stored value into a number.
                Assert.True(GameFixture.RunUntil(player, () => { lock (GameFixture.Server.Lock) return (GameServer.State.N(GameServer.State.User(GameFixture.Server.State.Player("pve3"))["tutorial_flag"]) & SharedConfig.tutorial_pve3_flag) != 0; }), "server keeps the flag");
            }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void A_player_with_units_in_defence_opens_a_campaign_level_without_an_error()
        {
            lock (GameFixture.Server.Lock)
            {
                var p = GameFixture.Server.State.NewPlayer("guard1", "Guard", false);
                p["tutorial_done"] = true;
                GameServer.State.User(p)["defence_units"] = "1:150:130,1:155:130";   // two shokers by the HQ (fifths of a cell)
                GameServer.State.L(p["items"]).Add(GameServer.State.D("item_id", 1L, "count", 10L));
                // Three finished levels leave level 4 open.
                for (long l = 1; l <= 3; l++) GameServer.State.L(p["pve"]).Add(GameServer.State.D("level_id", l, "stars", 3L, "completed", 1L, "money", 0L, "friends", ""));
            }
            var player = GameFixture.StartGame("guard1");
            try
            {
                // The defence shokers must be on the home base before the attack starts.
                Assert.True(GameFixture.RunUntil(player, () => Shows("HumanShoker@")), "defence on the base");
                // Loading the level clears the field, then the defence list drops the shokers it destroyed.
                Attack(player, 4);
                Assert.DoesNotContain("HumanShoker@", P.Screen());
                // Opening the level must raise no error dialog.
                Assert.Empty(Object.FindObjectsOfType<ErrorDialog>());
            }
            finally { GameFixture.StopGame(); }
        }
    }
}
