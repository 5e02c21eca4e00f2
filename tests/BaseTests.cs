using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The base: build from the shop, move, upgrade / finish / cancel, clear obstacles and sell.</summary>
    [Collection("game")]
    public class BaseTests
    {
        public BaseTests() { GameFixture.FreshServer(); }

        static Host.Player Start(string user)
        {
            var player = GameFixture.StartGame(user);
            Assert.True(GameFixture.RunUntil(player, () => Config.object_manager != null && Config.object_manager.buildings.Count > 0), "base loaded");
            player.Wait(0.5f);
            return player;
        }

        static List<ObjectBase> Objects() => Config.field._id_to_object.Values.Where(o => o != null).ToList();

        static ObjectBase At(string cls, int x, int y) => Objects().FirstOrDefault(o => o.base_class.item_name == cls && o.x == x && o.y == y);

        /// <summary>The server stand-in's record of the player's field objects.</summary>
        static List<Dictionary<string, object>> ServerField(string user)
        {
            lock (GameFixture.Server.Lock)
                return ((List<object>)((Dictionary<string, object>)GameFixture.Server.State.Player(user)["field"])["content"])
                    .Select(o => new Dictionary<string, object>((Dictionary<string, object>)o)).ToList();
        }

        static Vector3 Cell(float x, float y) => new Vector3(x * Config.CELL_SIZE, 0, y * Config.CELL_SIZE);

        static void Buy(Host.Player player, string department, string item)
        {
            Host.Player.Click(Host.Player.Find("shop_panel/btn_shop"));
            player.Wait(0.3f);
            Host.Player.Click(Host.Player.Find(department));
            player.Wait(0.3f);
            Host.Player.Click(Host.Player.Find(item + "/buy_btn"));
            player.Wait(0.3f);
        }

        [Fact]
        public void Build_from_the_shop_costs_builds_finishes_with_gold_and_stays_after_restart()
        {
            var player = Start("b1");
            try
            {
                Buy(player, "button_resources", "HumanExtractorBuildsite");
                Assert.IsType<MBuyTool>(Config.field.tool);
                // The HQ's cell is taken: the game's own check refuses it and nothing is sent.
                player.Tap(Cell(21, 21));
                player.Wait(0.5f);
                Assert.IsType<MBuyTool>(Config.field.tool);
                Assert.Equal(1000, (int)Config.app_user.money);
                Assert.DoesNotContain(ServerField("b1"), o => (string)o["class"] == "HumanExtractorBuildsite");
                // A free cell: the building costs its price and starts building over its time.
                player.Tap(Cell(15.5f, 20.5f));
                Assert.True(GameFixture.RunUntil(player, () => At("HumanExtractorBuildsite", 15, 20) is { id: > 0 }), "placed");
                var site = At("HumanExtractorBuildsite", 15, 20);
                Assert.Equal(700, (int)Config.app_user.money);
                Assert.True(site.end_time > 50 && site.input == HumanExtractorBase._base_class.class_id, "building over its time: " + site.end_time);
                player.Wait(5.5f);   // the welder's sparks fly from the scaffold's points
                Assert.DoesNotContain("ErrorDialog", Host.Player.Screen());
                // Finished with gold from its menu; its title is its translated name.
                player.Tap(Cell(16, 21));
                Assert.Contains("ObjectTitle/title: Экстрактор", Host.Player.Screen());
                int gold = CostsManager.get_gold_for_seconds_bld(site.end_time);
                Host.Player.Click(Host.Player.Find("finish_build_btn"));
                Assert.True(GameFixture.RunUntil(player, () => At("HumanExtractor", 15, 20) != null), "finished");
                Assert.Equal(500 - gold, (int)Config.app_user.gold);
                Assert.True(GameFixture.RunUntil(player, () => ServerField("b1").Any(o => (string)o["class"] == "HumanExtractor")), "server knows");
                // The build's exp (the square root of its time) is the server's too: no "exp error" at the next answer.
                Assert.Equal(CostsManager.get_exp_for_seconds(HumanExtractorBase._base_class.stage_length), (int)Config.app_user.exp);
                Config.request_queue.flush(true);
                player.Wait(1);
            }
            finally { GameFixture.StopGame(); }
            player = Start("b1");
            try
            {
                Assert.NotNull(At("HumanExtractor", 15, 20));
                Assert.Equal(700, (int)Config.app_user.money);
                Assert.Equal(CostsManager.get_exp_for_seconds(HumanExtractorBase._base_class.stage_length), (int)Config.app_user.exp);
                lock (GameFixture.Server.Lock) Assert.DoesNotContain(GameFixture.Server.State.Records.Select(GameServer.State.M), r => (string)r["what"] == "client_error" && r["error"].ToString().StartsWith("exp error"));
            }
            finally { GameFixture.StopGame(); }
            // On a phone the shop offers a free spot near the screen's centre: with the view dragged onto the HQ, one beside it, and it builds.
            SharedConfig.social_network = "mobile";
            player = Start("b1m");
            try
            {
                player.Drag(Cell(10.5f, 10.5f), Cell(12.5f, 12.5f));
                Assert.Equal(new Vector2(22, 22), Config.field.get_current_center_coords());
                Buy(player, "button_resources", "HumanExtractorBuildsite");
                Host.Player.Click(Host.Player.Find("accept"));
                Assert.True(GameFixture.RunUntil(player, () => Objects().Any(o => o.base_class.item_name == "HumanExtractorBuildsite" && o.id > 0)), "built beside the HQ");
                Assert.Equal(700, (int)Config.app_user.money);
            }
            finally { SharedConfig.social_network = "no"; GameFixture.StopGame(); }
        }

        [Fact]
        public void Move_a_building_and_it_stays_after_restart()
        {
            var player = Start("b2");
            try
            {
                var hq = At("HumanHg", 20, 20);
                player.Tap(Cell(22.5f, 22.5f));
                // Dropped on the bush: the game's check keeps it off the taken cells and sends nothing.
                player.Drag(Cell(22.5f, 22.5f), Cell(30.5f, 14.5f));
                player.Wait(0.5f);
                Assert.Equal((28, 12), (hq.x, hq.y));
                Assert.Contains(ServerField("b2"), o => (string)o["class"] == "HumanHg" && Convert.ToInt64(o["x"]) == 20);
                // Picked up again and dropped on free cells: moved.
                player.Drag(Cell(30.5f, 14.5f), Cell(28.5f, 22.5f));
                Assert.True(GameFixture.RunUntil(player, () => ServerField("b2").Any(o => (string)o["class"] == "HumanHg" && Convert.ToInt64(o["x"]) == 26)), "server knows");
                Assert.Equal((26, 20), (hq.x, hq.y));
                // The free field dragged 5 cells: the view follows the finger by those 25 units.
                var view = Camera.main.transform.position;
                player.Drag(Cell(10.5f, 30.5f), Cell(15.5f, 30.5f));
                Assert.InRange((Camera.main.transform.position - view).magnitude, 20f, 30f);
            }
            finally { GameFixture.StopGame(); }
            player = Start("b2");
            try { Assert.NotNull(At("HumanHg", 26, 20)); }
            finally { GameFixture.StopGame(); }
        }

        /// <summary>A player whose server record holds the given money and room for it (set before the first login).</summary>
        static void Seed(string user, long money)
        {
            lock (GameFixture.Server.Lock)
            {
                var u = GameServer.State.User(GameFixture.Server.State.Player(user) ?? GameFixture.Server.State.NewPlayer(user, null, false));
                u["money"] = money;
                u["max_money"] = money;
            }
        }

        static void UpgradeHq(Host.Player player)
        {
            player.Tap(Cell(22.5f, 22.5f));
            Host.Player.Click(Host.Player.Find("upgrade_btn"));
            player.Wait(0.3f);
            Host.Player.Click(Host.Player.Find("buy_btn"));
            player.Wait(0.5f);
        }

        [Fact]
        public void Upgrade_a_building_cancel_it_finish_it_and_lack_the_money()
        {
            Seed("b3", 4500);
            lock (GameFixture.Server.Lock) { var u = GameServer.State.User(GameFixture.Server.State.Player("b3")); u["level"] = 7L; u["exp"] = 700L; } // level 3 asks for level 7
            var player = Start("b3");
            try
            {
                var hq = At("HumanHg", 20, 20);
                UpgradeHq(player);
                Assert.Equal(2500, (int)Config.app_user.money);
                Assert.True(hq.input == HumanHgLevel2Base._base_class.class_id && hq.end_time > 50, "upgrading");
                // Cancelled from its menu after the game's warning: the level-2 price comes back as its data says (1000).
                player.Tap(Cell(22.5f, 22.5f));
                Host.Player.Click(Host.Player.Find("cancel_btn"));
                player.Wait(0.3f);
                Host.Player.Click(Host.Player.Find("ok_btn"));
                player.Wait(0.5f);
                Assert.Equal(3500, (int)Config.app_user.money);
                Assert.Equal(0, hq.input);
                // Upgraded again and finished with gold: the headquarters is level 2, and so is the player's hq_level.
                UpgradeHq(player);
                player.Tap(Cell(22.5f, 22.5f));
                Host.Player.Click(Host.Player.Find("finish_build_btn"));
                Assert.True(GameFixture.RunUntil(player, () => At("HumanHgLevel2", 20, 20) != null), "level 2");
                Config.request_queue.flush(true);
                Assert.True(GameFixture.RunUntil(player, () => Config.app_user.hq_level == 2), "hq_level from the server");
                // 1500 is short of level 3's 10000: the game's own dialog opens and nothing changes.
                UpgradeHq(player);
                Assert.Contains("NoMoneyDialog", Host.Player.Screen());
                Assert.Equal(1500, (int)Config.app_user.money);
                Assert.Equal(0, At("HumanHgLevel2", 20, 20).input);
                Assert.True(GameFixture.RunUntil(player, () => { lock (GameFixture.Server.Lock) return Convert.ToInt64(GameServer.State.User(GameFixture.Server.State.Player("b3"))["money"]) == 1500; }), "server agrees");
            }
            finally { GameFixture.StopGame(); }
            player = Start("b3");
            try
            {
                Assert.NotNull(At("HumanHgLevel2", 20, 20));
                Assert.Equal(2, (int)Config.app_user.hq_level);
            }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void Clear_an_obstacle_and_sell_a_building()
        {
            var player = Start("b4");
            int gold;
            try
            {
                var bush = Objects().First(o => o.base_class.item_name == "Bush");
                player.Tap(Cell(bush.x + 1, bush.y + 1));
                Host.Player.Click(Host.Player.Find("remove_btn"));
                player.Wait(0.3f);
                // Clearing costs its data's 500 and takes its time; finished with gold, it goes and gives its 1 gold.
                Assert.Equal(500, (int)Config.app_user.money);
                Assert.True(bush.end_time > 10, "clearing over its time");
                gold = (int)Config.app_user.gold;
                player.Tap(Cell(bush.x + 1, bush.y + 1));
                player.Wait(0.3f);
                Host.Player.Click(Host.Player.Find("finish_build_btn"));
                // This bush, by its id: the login's random prop (PropsManager) may be another bush.
                Assert.True(GameFixture.RunUntil(player, () => !Objects().Any(o => o.id == bush.id)), "cleared");
                Assert.Equal(gold + 1, (int)Config.app_user.gold);
                Assert.True(GameFixture.RunUntil(player, () => !ServerField("b4").Any(o => Convert.ToInt64(o["id"]) == bush.id)), "server knows");
                // The sell tool takes a building and its model off the field, on the client only.
                Config.field.set_tool("sell");
                var flower = Objects().First(o => o.base_class.item_name == "Flower");
                int flower_id = flower.id;
                player.Tap(Cell(flower.x + 1, flower.y + 1));
                Assert.DoesNotContain(Objects(), o => o.id == flower_id);
                Assert.True(GameFixture.RunUntil(player, () => flower == null), "its model is gone from the scene");
                Assert.Contains(ServerField("b4"), o => Convert.ToInt64(o["id"]) == flower_id);
                // A mushroom's gold is rolled with the seed the client and the server share: after a restart it is still there.
                Config.field.set_tool("none");
                var mushroom = Objects().First(o => o.base_class.item_name == "Mushroom1");
                int mushroom_id = mushroom.id;
                player.Tap(Cell(mushroom.x + 0.5f, mushroom.y + 0.5f));
                Host.Player.Click(Host.Player.Find("remove_btn"));
                player.Wait(0.3f);
                player.Tap(Cell(mushroom.x + 0.5f, mushroom.y + 0.5f));
                player.Wait(0.3f);
                Host.Player.Click(Host.Player.Find("finish_build_btn"));
                Assert.True(GameFixture.RunUntil(player, () => !ServerField("b4").Any(o => Convert.ToInt64(o["id"]) == mushroom_id)), "server knows");
                gold = (int)Config.app_user.gold;
            }
            finally { GameFixture.StopGame(); }
            player = Start("b4");
            try { Assert.Equal(gold, (int)Config.app_user.gold); }
            finally { GameFixture.StopGame(); }
        }
    }
}