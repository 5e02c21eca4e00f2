/*
 * Drives the game client through economy scenarios against an in-process server: collecting and
 * boosting extractors, charging a turret, spending gold in the shops, buying or dropping inventory
 * overflow, and random props appearing on the field. Each test first seeds a player record in the
 * server store (Player, Gold), logs in with GameFixture.StartGame and waits for the base through
 * Start. It then taps and clicks the UI and checks both the client's Config state and the server's
 * stored values. Server values are polled with RunUntil because requests reach the server later,
 * and every read or write of the server State is made under GameFixture.Server.Lock. Each started
 * game is stopped in a finally block, so a failed assertion still leaves the next login clean.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using GameServer;

namespace Tests
{
    /// <summary>
    /// The shared "game" collection keeps these tests from running in parallel with other tests
    /// that use the same fixture server and client.
    /// </summary>
    [Collection("game")]
    public class EconomyTests
    {
        /// <summary>
        /// xUnit makes a new instance for every test, so each test starts from a freshly reset
        /// server.
        /// </summary>
        public EconomyTests() { GameFixture.FreshServer(); }

        /// <summary>A player in the server's store before login, with the given objects (class, x, y, extra keys).</summary>
        static Dictionary<string, object> Player(string uid, params Dictionary<string, object>[] objects)
        {
            // The server store is shared with the running game, so the record is built under its
            // lock. An existing record for the uid is reused, which is why Gold can call this and
            // then add to the same player.
            lock (GameFixture.Server.Lock)
            {
                var s = GameFixture.Server.State;
                var p = s.Player(uid) ?? s.NewPlayer(uid, "Eco " + uid, false);
                p["tutorial_done"] = true;
                foreach (var o in objects)
                {
                    // FieldObject places the object, then every key of the description, including
                    // class, x and y, is copied onto it. Extra keys such as end_time or output
                    // therefore override whatever FieldObject stored.
                    var f = s.FieldObject(p, (string)o["class"], State.N(o["x"]), State.N(o["y"]));
                    foreach (var kv in o) f[kv.Key] = kv.Value;
                }
                return p;
            }
        }

        /// <summary>
        /// Returns null until the base is loaded and the object spawned; Start polls on that.
        /// </summary>
        static ObjectBase Obj(string cls) { return UnityEngine.Object.FindObjectsOfType<ObjectBase>().FirstOrDefault(o => o.base_class.item_name == cls); }

        static ObjectBase Start(Host.Player player, string cls)
        {
            // Both the object manager and the object must exist before the base counts as loaded.
            // The half second after lets the scene settle before the test taps anything.
            Assert.True(GameFixture.RunUntil(player, () => Config.object_manager != null && Obj(cls) != null), "base loaded");
            player.Wait(0.5f);
            return Obj(cls);
        }

        static Dictionary<string, object> ServerObject(string uid, string cls)
        {
            // Returns the stored dictionary itself, not a copy built here, so the extractor test
            // can edit it in place under the lock. First throws if the player has no object of
            // that class.
            lock (GameFixture.Server.Lock) return State.Content(GameFixture.Server.State.Player(uid)).Select(State.M).First(o => (string)o["class"] == cls);
        }

        /// <summary>
        /// Reads one key of the player's user record as a number, under the server lock.
        /// </summary>
        static long ServerUser(string uid, string key) { lock (GameFixture.Server.Lock) return State.N(State.User(GameFixture.Server.State.Player(uid))[key]); }

        /// <summary>
        /// Clicks a button of the object's popup menu, which a tap on the object must have opened
        /// first.
        /// </summary>
        static void Menu(Host.Player player, string button) { Host.Player.Click(Host.Player.Find("ObjectMenu/" + button)); player.Wait(0.3f); }

        /// <summary>Opens the inventory from the shop panel and destroys the scroll of its newest cell, confirming the alert.</summary>
        static void DestroyAScrollInTheInventory(Host.Player player)
        {
            // Each click is followed by a wait so that the next Find sees the panel or alert the
            // previous click opened.
            Host.Player.Click(Host.Player.Find("shop_panel/btn_inventory"));
            player.Wait(1);
            Host.Player.Click(Host.Player.Find("delete_btn"));
            player.Wait(0.5f);
            Host.Player.Click(Host.Player.Find("AlertDialog(Clone)/ok_btn"));
            player.Wait(0.5f);
        }

        [Fact]
        public void Collect_and_boost_an_extractor()
        {
            // The end_time values set the extractors' production to ten minutes and one hour
            // respectively.
            Player("eco1", State.D("class", "HumanExtractorLevel5", "x", 25L, "y", 20L, "end_time", -600L), State.D("class", "HumanExtractorLevel4", "x", 30L, "y", 20L, "end_time", -3600L));
            var player = GameFixture.StartGame("eco1");
            int rest;
            try
            {
                var ex = (ExtractorBase)Start(player, "HumanExtractorLevel5");
                int output = (int)ex.output;
                // Ten minutes at 2500 an hour is 2500 × 600 / 3600 ≈ 416, so the range allows for
                // rounding and a little growth.
                Assert.InRange(output, 400, 430); // 10 minutes at 2500 an hour
                // The server's reckoning behind the client's (its login's end_time is rounded): it holds less than the client picks.
                var stored = ServerObject("eco1", "HumanExtractorLevel5");
                // Puts the server's stored amount one unit under the client's. For example, with
                // output 416 at 2500 an hour, end_time becomes -(415 × 3600 / 2500) = -597
                // seconds, counted from the current server time in end_time_at. The collect must
                // still succeed with the client taking slightly more than the server holds.
                lock (GameFixture.Server.Lock) { stored["end_time"] = -(long)((output - 1) * 3600L / ex.base_class.output_perhour); stored["end_time_at"] = (double)Config.scene.server_time; }
                player.Tap(ex.object_transform.position);
                Assert.True(GameFixture.RunUntil(player, () => Config.app_user.money >= 1000 + output), "collected");
                long money = Config.app_user.money;
                // The upper bound allows up to two units grown between reading output and the tap.
                Assert.InRange(money, 1000 + output, 1000 + output + 2); // what grew until the tap
                Assert.InRange((int)ex.output, 0, 2); // grows again from the pick
                Assert.True(GameFixture.RunUntil(player, () => Host.Player.Screen().Contains("resource1: " + StringHelper.format_cost(money, " "))), "money shown");

                player.Tap(ex.object_transform.position);
                Menu(player, "boost_btn");
                Assert.Contains("GoldActionDialog", Host.Player.Screen());
                Host.Player.Click(Host.Player.Find("GoldActionDialog(Clone)/button"));
                Assert.True(GameFixture.RunUntil(player, () => ex.boosted), "boosted");
                Assert.Equal(496, (int)Config.app_user.gold);
                // The server must show the money unchanged by the boost, gold at 496, and an
                // extra_input key on the extractor. It has up to 10 to get there.
                Assert.True(GameFixture.RunUntil(player, () => ServerUser("eco1", "money") == money && ServerUser("eco1", "gold") == 496 && ServerObject("eco1", "HumanExtractorLevel5").ContainsKey("extra_input"), 10), "reached the server");

                // An extractor holding more than the storages' room: what they cannot take stays in it.
                var ex4 = (ExtractorBase)Obj("HumanExtractorLevel4");
                // The storage room here is 2000, so rest is whatever the hour's fill holds beyond
                // that room. For example, with money 1416 and a fill of 2000, room is 584 and rest
                // is 1416.
                rest = ex4.get_current_fill() - (int)(2000 - money);   // an hour at 2000
                player.Tap(ex4.object_transform.position);
                Assert.True(GameFixture.RunUntil(player, () => Config.app_user.money == 2000), "collected up to the storages' room");
                Assert.InRange(ex4.get_current_fill(), rest - 2, rest + 2);
                // Sends the queued requests at once, so the server's money is not waiting on the
                // queue's own timing.
                Config.request_queue.flush(true);
                Assert.True(GameFixture.RunUntil(player, () => ServerUser("eco1", "money") == 2000), "server knows");
            }
            finally { GameFixture.StopGame(); }
            // A second login checks that the remainder and the emptied extractor were kept on the
            // server across sessions.
            player = GameFixture.StartGame("eco1");
            try
            {
                Assert.InRange(((ExtractorBase)Start(player, "HumanExtractorLevel4")).get_current_fill(), rest - 4, rest + 5); // whole seconds: the client, the server and the login each drop a fraction
                Assert.InRange(((ExtractorBase)Obj("HumanExtractorLevel5")).get_current_fill(), 0, 100); // what was picked is gone
            }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void Charge_a_turret()
        {
            // Output 0 seeds the trap with an empty cage, so the menu offers charging.
            Player("eco2", State.D("class", "HumanDistorsionTrap", "x", 26L, "y", 20L, "output", 0L));
            var player = GameFixture.StartGame("eco2");
            try
            {
                var trap = (ChargableTurretBase)Start(player, "HumanDistorsionTrap");
                Assert.True(trap.IsCageEmpty);
                player.Tap(trap.object_transform.position);
                Assert.Contains("charge_btn/cost: 400", Host.Player.Screen());
                Menu(player, "charge_btn");
                Assert.True(GameFixture.RunUntil(player, () => (int)trap.output == 1), "charged");
                // The charge cost of 400, shown on the button, is taken from the 1000 the player
                // holds.
                Assert.Equal(600, (long)Config.app_user.money);
                Assert.True(GameFixture.RunUntil(player, () => State.N(ServerObject("eco2", "HumanDistorsionTrap")["output"]) == 1 && ServerUser("eco2", "money") == 600, 10), "reached the server");
            }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void Charging_without_money_offers_gold_and_a_full_turret_has_no_charge()
        {
            var p = Player("eco3", State.D("class", "HumanDistorsionTrap", "x", 26L, "y", 20L, "output", 0L));
            // 300 is below the charge cost of 400, so charging must open NoMoneyDialog instead.
            lock (GameFixture.Server.Lock) State.User(p)["money"] = 300L;
            var player = GameFixture.StartGame("eco3");
            try
            {
                var trap = (ChargableTurretBase)Start(player, "HumanDistorsionTrap");
                player.Tap(trap.object_transform.position);
                Menu(player, "charge_btn");
                Assert.True(GameFixture.RunUntil(player, () => Host.Player.Screen().Contains("[dialog] UI Root/dialog_container/NoMoneyDialog")), "no money dialog");
                Assert.Equal(0, (int)trap.output);
                Host.Player.Click(Host.Player.Find("NoMoneyDialog(Clone)/buy_btn"));
                Assert.True(GameFixture.RunUntil(player, () => (int)trap.output == 1), "charged with bought money");
                // With 300 and a cost of 400, 100 is missing; at 100 a gold that costs one gold,
                // so 500 becomes 499 and money drops to 0.
                Assert.Equal(499, (int)Config.app_user.gold); // the missing 100 at 100 a gold
                Assert.Equal(0, (long)Config.app_user.money);
                player.Tap(trap.object_transform.position);
                // A charged trap's menu no longer offers charge_btn.
                Assert.DoesNotContain("charge_btn", Host.Player.Screen());
                Assert.True(GameFixture.RunUntil(player, () => ServerUser("eco3", "gold") == 499, 10), "gold spent on the server");
            }
            finally { GameFixture.StopGame(); }
        }

        /// <summary>A shop item on the screen by its title.</summary>
        static T Item<T>(string title) where T : ShopDialogItem { return UnityEngine.Object.FindObjectsOfType<T>().Single(i => i.title.text == title); }

        /// <summary>
        /// Confirms the purchase in BuyDialog and then closes every dialog, so the next shop opens
        /// from a clean screen.
        /// </summary>
        static void Buy(Host.Player player, UnityEngine.GameObject item_button)
        {
            Host.Player.Click(item_button);
            player.Wait(0.5f);
            Host.Player.Click(Host.Player.Find("BuyDialog(Clone)/buy_btn"));
            player.Wait(1);
            Config.gui_manager.close_all_dialogs();
            player.Wait(0.3f);
        }

        static Dictionary<string, object> Gold(string uid, long gold, long scrolls = 0)
        {
            var p = Player(uid);
            lock (GameFixture.Server.Lock)
            {
                State.User(p)["gold"] = gold;
                if (scrolls > 0) State.L(p["items"]).Add(State.D("item_id", (long)CourageScrollBase._base_class.class_id, "count", scrolls));
            }
            return p;
        }

        /// <summary>
        /// Sums the count of every items entry of the player, whatever the item.
        /// </summary>
        static long Scrolls(string uid) { lock (GameFixture.Server.Lock) return State.L(GameFixture.Server.State.Player(uid)["items"]).Select(State.M).Sum(i => State.N(i["count"])); }

        [Fact]
        public void Spend_gold_on_a_shield_a_worker_and_resources()
        {
            // Gold is spent in three steps: 1000 → 900 for the shield, → 400 for the third worker,
            // → 398 for resources.
            Gold("eco4", 1000);
            var player = GameFixture.StartGame("eco4");
            try
            {
                Start(player, "HumanHg");
                Host.Player.Click(Host.Player.Find("top_panel/buy_shield"));
                player.Wait(1);
                // The shield item is found by its shop title; Item throws if zero or several items
                // carry that title.
                Buy(player, Item<ShieldDialogItem>("Однодневный щит").buy_btn.gameObject);
                // A one-day shield is 86400 seconds, and the threshold leaves room for the time
                // spent until the check.
                Assert.True(GameFixture.RunUntil(player, () => Config.app_user.shield_time > 86000), "shielded");
                Assert.Equal(900, (int)Config.app_user.gold);
                Assert.Contains("top_panel/shield: 23ч 59м", Host.Player.Screen());

                Host.Player.Click(Host.Player.Find("top_panel/buy_worker"));
                player.Wait(1);
                Buy(player, Host.Player.Find("worker_3/buy_btn"));
                Assert.True(GameFixture.RunUntil(player, () => Config.app_user.max_workers == 3), "third worker");
                Assert.Equal(400, (int)Config.app_user.gold);

                Host.Player.Click(Host.Player.Find("resources_panel/buy_essence"));
                player.Wait(1);
                // 10% of 2000 is 200 money; at 100 money a gold that costs 2 gold, so money goes
                // from 1000 to 1200 and gold from 400 to 398.
                Buy(player, Host.Player.Find("money_0010/buy_btn")); // 10% of the 2000 storage at 100 a gold
                Assert.True(GameFixture.RunUntil(player, () => Config.app_user.money == 1200), "money bought");
                Assert.Equal(398, (int)Config.app_user.gold);

                // Calls the panel's shield_toggle handler directly with true; the server then
                // records disable_shield as 1.
                Host.Player.Find("top_panel").SendMessage("shield_toggle", true); // the panel's checkbox
                Assert.True(GameFixture.RunUntil(player, () => ServerUser("eco4", "gold") == 398 && ServerUser("eco4", "max_workers") == 3
                    && ServerUser("eco4", "money") == 1200 && ServerUser("eco4", "disable_shield") == 1, 10), "reached the server");
                // The server's shield end must lie within a day of now, less the seconds the test
                // has taken.
                lock (GameFixture.Server.Lock) Assert.InRange(State.F(State.M(GameFixture.Server.State.Player("eco4")["times"])["shield_end"]) - State.Now, 86000, 86400);
            }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void Inventory_slots_bought_when_full_and_an_item_removed()
        {
            // 22 scrolls against 20 slots makes the base show InventoryNoSpaceDialog on load.
            Gold("eco5", 500, 22); // 22 scrolls, 20 slots
            var player = GameFixture.StartGame("eco5");
            try
            {
                Start(player, "HumanHg");
                Assert.True(GameFixture.RunUntil(player, () => Host.Player.Screen().Contains("[dialog] UI Root/dialog_container/InventoryNoSpaceDialog")), "no space");
                Host.Player.Click(Host.Player.Find("InventoryNoSpaceDialog(Clone)/buy_btn"));
                player.Wait(0.5f);
                Host.Player.Click(Host.Player.Find("BuyInventoryDialog(Clone)/buy_btn"));
                // Buying the slots raises the size from 20 to 25 and costs 200 gold, 500 → 300,
                // which also clears the no-space dialog.
                Assert.True(GameFixture.RunUntil(player, () => Config.app_user.inventory_size == 25), "slots bought");
                Assert.Equal(300, (int)Config.app_user.gold);
                Assert.DoesNotContain("InventoryNoSpaceDialog", Host.Player.Screen());

                DestroyAScrollInTheInventory(player);
                // Destroying one scroll leaves 21 of the 22.
                Assert.Equal(21, (int)ItemsManager.count_by_id(CourageScrollBase._base_class.class_id));
                Assert.True(GameFixture.RunUntil(player, () => ServerUser("eco5", "inventory_size") == 25 && ServerUser("eco5", "gold") == 300 && Scrolls("eco5") == 21, 10), "reached the server");
            }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void Without_gold_nothing_is_bought_and_extra_items_are_dropped()
        {
            // Five gold is too little for the slots or any shop item, so every purchase below must
            // end in NoGoldDialog.
            Gold("eco6", 5, 22);
            var player = GameFixture.StartGame("eco6");
            try
            {
                Start(player, "HumanHg");
                Assert.True(GameFixture.RunUntil(player, () => Host.Player.Screen().Contains("InventoryNoSpaceDialog")), "no space");
                Host.Player.Click(Host.Player.Find("InventoryNoSpaceDialog(Clone)/buy_btn"));
                player.Wait(0.5f);
                Host.Player.Click(Host.Player.Find("BuyInventoryDialog(Clone)/buy_btn"));
                Assert.True(GameFixture.RunUntil(player, () => Host.Player.Screen().Contains("[dialog] UI Root/dialog_container/NoGoldDialog")), "no gold for slots");
                Assert.Equal(20, (int)Config.app_user.inventory_size);
                // Opens the full-screen gold shop on top of the no-space dialog; the back button
                // must return to that dialog. It must also hide the full-screen background and
                // restore the field camera's culling mask.
                Host.Player.Click(Host.Player.Find("NoGoldDialog(Clone)/buy_btn")); // the full screen gold shop over the no space dialog
                player.Wait(1);
                Host.Player.Click(Host.Player.Find("back_btn"));
                player.Wait(0.5f);
                Assert.Contains("[dialog] UI Root/dialog_container/InventoryNoSpaceDialog", Host.Player.Screen());
                Assert.False(Config.gui_manager.fullScreenBackground.activeSelf, "full screen background gone");
                Assert.NotEqual(0, Config.field_camera.cam.cullingMask); // the field is drawn again
                Config.gui_manager.close_all_dialogs();
                // Closing all dialogs removed the no-space dialog, so the check is run again to
                // show it, as the next load would.
                ItemsManager.check_inventory_size(); // shown again, as on the next load
                player.Wait(0.5f);
                // Cancelling drops the scrolls beyond the 20 slots, leaving 20.
                Host.Player.Click(Host.Player.Find("InventoryNoSpaceDialog(Clone)/cancel_btn")); // drops the extra items
                Assert.True(GameFixture.RunUntil(player, () => ItemsManager.count_by_id(CourageScrollBase._base_class.class_id) == 20), "extra dropped");

                // Tries the shield, the third worker and the money_0100 pack in turn; each attempt
                // must open NoGoldDialog within 3 before the dialogs are closed.
                foreach (var shop in new[] { "top_panel/buy_shield", "top_panel/buy_worker", "resources_panel/buy_essence" })
                {
                    Host.Player.Click(Host.Player.Find(shop));
                    player.Wait(1);
                    Host.Player.Click(shop.EndsWith("shield") ? Item<ShieldDialogItem>("Однодневный щит").buy_btn.gameObject
                        : Host.Player.Find(shop.EndsWith("worker") ? "worker_3/buy_btn" : "money_0100/buy_btn"));
                    player.Wait(0.5f);
                    Host.Player.Click(Host.Player.Find("BuyDialog(Clone)/buy_btn"));
                    Assert.True(GameFixture.RunUntil(player, () => Host.Player.Screen().Contains("[dialog] UI Root/dialog_container/NoGoldDialog"), 3), "no gold: " + shop);
                    Config.gui_manager.close_all_dialogs();
                    player.Wait(0.3f);
                }
                // Nothing was bought: gold, shield, workers and money all keep their starting
                // values.
                Assert.Equal(5, (int)Config.app_user.gold);
                Assert.True(Config.app_user.shield_time <= 0, "no shield");
                Assert.Equal(2, (int)Config.app_user.max_workers);
                Assert.Equal(1000, (long)Config.app_user.money);
                Assert.True(GameFixture.RunUntil(player, () => Scrolls("eco6") == 20, 10), "dropped on the server");
                Assert.Equal(5, ServerUser("eco6", "gold"));

                // 20 slots, one tab of 12 cells: a scroll destroyed in the last cell, the next of the 19 left shows in it.
                DestroyAScrollInTheInventory(player);
                // With 19 scrolls left and 12 cells to a tab, the first tab stays full after the
                // destroy, so exactly 12 cells show a count of x1.
                Assert.Equal(12, Host.Player.Screen().Split('\n').Count(l => l.Contains("InventoryWndItem/count: x1")));
            }
            finally { GameFixture.StopGame(); }
        }

        /// <summary>
        /// Counts the client's cached prop objects.
        /// </summary>
        static int Props() { return FieldCacheManager.count(FieldCacheManager.TAG_CACHE, "prop"); }
        static int ServerObjects(string uid) { lock (GameFixture.Server.Lock) return State.Content(GameFixture.Server.State.Player(uid)).Count; }

        /// <summary>Home loads (PropsManager.check_props, as the scene runs it on each) until a prop is made or the tries run out.</summary>
        static bool HomeLoads(Host.Player player, Func<bool> done, int tries = 60)
        {
            // Stops early once done holds. check_props runs only while no create_prop request is
            // queued, so a pending prop is never asked for twice.
            for (int i = 0; i < tries && !done(); i++)
            {
                if (Config.request_queue.get_command_count("create_prop") == 0) PropsManager.check_props(); // not while one is on its way
                player.Wait(0.2f);
            }
            // A short final RunUntil gives a request already sent time to land before the result
            // is decided.
            return GameFixture.RunUntil(player, done, 2);
        }

        [Fact]
        public void A_random_prop_appears_on_the_field()
        {
            Player("eco7"); // a new player's prop timer is long past
            // Counted before login: the scene's own check on the first answer may already make the prop.
            int stored = ServerObjects("eco7"), props = stored - 1; // the HQ and its props
            var player = GameFixture.StartGame("eco7");
            try
            {
                Start(player, "HumanHg");
                // Exactly one prop more must appear on the client.
                Assert.True(HomeLoads(player, () => Props() == props + 1), "a prop appears");
                Assert.True(GameFixture.RunUntil(player, () => ServerObjects("eco7") == stored + 1), "stored");
                lock (GameFixture.Server.Lock)
                {
                    var p = GameFixture.Server.State.Player("eco7");
                    var prop = State.M(State.Content(p).Last());
                    Assert.Contains((string)prop["class"], SharedConfig.props);
                    // A new prop is placed at least two cells from either side of the field.
                    Assert.InRange(State.N(prop["x"]), 2, SharedConfig.field_width - 3);
                    // Making the prop restarts the server's props timer, so its start must be
                    // within 30 seconds of now.
                    Assert.True(State.Now - State.F(State.M(p["times"])["props"]) < 30, "prop timer restarted");
                }
                Assert.True(Config.app_user.props_time < SharedConfig.props_interval, "the client's timer too");
                player.Wait(1);
                // Expects false: with the timer just restarted, twenty more loads must not bring a
                // second prop.
                Assert.True(HomeLoads(player, () => Props() > props + 1, 20) == false, "no second prop before the interval");
            }
            finally { GameFixture.StopGame(); }
        }

        [Fact]
        public void No_prop_before_the_interval_or_over_the_maximum()
        {
            var p = Player("eco8");
            // The props timer is set so that 600 seconds remain before the interval passes.
            lock (GameFixture.Server.Lock) State.M(p["times"])["props"] = State.Now - SharedConfig.props_interval + 600;
            var p2 = Player("eco9");
            // Fills eco9's field with the maximum number of props, Flowers at x = 2, 5, 8 … on row
            // 40.
            lock (GameFixture.Server.Lock) for (int i = 0; i < SharedConfig.props_max_count; i++) GameFixture.Server.State.FieldObject(p2, "Flower", 2 + 3 * i, 40);
            foreach (var uid in new[] { "eco8", "eco9" })
            {
                var player = GameFixture.StartGame(uid);
                try
                {
                    Start(player, "HumanHg");
                    int stored = ServerObjects(uid);
                    // For each player, 25 home loads must add no object to the server store.
                    Assert.False(HomeLoads(player, () => ServerObjects(uid) > stored, 25), "no prop for " + uid);
                }
                finally { GameFixture.StopGame(); }
            }
        }
    }
}
