/*
 * Opens the tutorial by teaching building: it hides most panels, shows an intro and then guides
 * the player from the shop button to the turret item, to a placement forced at cell 30,25, and to
 * finishing the build. Each step is a handler that the previous step subscribes: the intro's
 * on_close, gui_manager.on_dialog_open, the shop dialog's on_close, then Config.scene.on_response
 * twice. The response handlers poll the field for the turret building site and then the finished
 * turret, and they unsubscribe only after finding it. current_dialog holds the hint shown at each
 * step and is cleared when replaced.
 */
using UnityEngine;
using System.Collections;

public class Task1 : TutorialTask
{
    public override void start()
    {
        var gui = Config.gui_manager;
        gui.player_panel.gameObject.SetActive(false);
        gui.top_panel.gameObject.SetActive(false);
        gui.bottom_right_panel.gameObject.SetActive(false);
        gui.chat_panel.gameObject.SetActive(false);
        gui.quest_panel.gameObject.SetActive(false);
        // Excluded unit ids are registered as ignored items for the whole tutorial.
        foreach (var id in SharedConfig.tutorial_exludes_unit_ids)
            ItemsManager.AddIgnoredItem(id);                    
        
        Config.field.lock_field();                     
        // Closing this intro hint calls second_notify.
        NotifyDialog.show_dialog(new Hashtable() {
            {
                "text", LanguageManager.get_key("tutorial_task1_text1")
            }
            
            , { "on_close", (SimpleDelegate)second_notify },
			{"animate", true},
			{"side", UIAnchor.Side.Bottom},
        });
        StatisticsManager.track_tutorial_step("Step 7 (base_init_finish)");
    }

    void second_notify() {
        Config.field.lock_cam();
        Config.gui_manager.player_panel.btn_tops.gameObject.SetActive(false);
        Config.gui_manager.shop_panel.btn_achievments.gameObject.SetActive(false);
        Config.gui_manager.shop_panel.btn_inventory.gameObject.SetActive(false);
        Config.gui_manager.shop_panel.label_inventory.gameObject.SetActive(false);
        Config.gui_manager.shop_panel.gameObject.SetActive(true);
        Config.gui_manager.resources_panel.gameObject.SetActive(true);
        // The shop button is rebound to a tutorial action, and tops, achievements and inventory
        // are hidden so only the shop can be used.
        Config.gui_manager.shop_panel.setup_button(Config.gui_manager.shop_panel.btn_shop, "on_tutorial_shop");
        current_dialog = NotifyDialog.show_dialog(new Hashtable() {
            {
                "text", LanguageManager.get_key("tutorial_task1_text2")
            }
            ,
            {
                "no_lock",
                true
            },
        {
            "side",
            UIAnchor.Side.Bottom
        }
        });

        TutorialManager.show_arrow_for(Config.gui_manager.shop_panel.btn_shop.gameObject, 60, 0, 180);
        TutorialManager.highlight_object(Config.gui_manager.shop_panel.btn_shop.gameObject, new Rect(0f, 0f, 500f, 400f));
        Config.gui_manager.on_dialog_open += on_dialog_opened;
    }

    /// <summary>
    /// Acts only on the building shop; the handler stays subscribed until that dialog opens.
    /// </summary>
    void on_dialog_opened(BaseDialog dlg) {
        if (dlg is BuildingShopDialog) {
            Config.gui_manager.shop_panel.gameObject.SetActive(false);
            current_dialog.close();
            current_dialog = null;

            var shop_dialog = dlg as BuildingShopDialog;
            shop_dialog.close_btn.gameObject.SetActive(false);
            var item = shop_dialog.get_dialog_item("turret1");
            TutorialManager.show_arrow_for(item.gameObject, 112, 0, 180);
            TutorialManager.highlight_object(item.gameObject, new Rect(0f, 0f, 450f, 500f));
            // The item list is scrolled back and frozen so the highlighted turret cell stays under
            // the arrow.
            shop_dialog.view.ResetPosition();
            shop_dialog.view.enabled = false;
            Config.gui_manager.on_dialog_open -= on_dialog_opened;
            dlg.on_close += on_dialog_closed;
            StatisticsManager.track_tutorial_step("Step 8 (shop_init)");
        }
    }

    void on_dialog_closed(BaseDialog dlg)
    {
        if (dlg is BuildingShopDialog)
        {
            dlg.on_close -= on_dialog_closed;
            // Moves the placement to cell 30,25, and only that 2 by 2 area is highlighted and
            // allowed for building.
            Config.field.tool.force_move(30, 25);
            TutorialManager.hide_hightlight();
            Config.field.unlock_field();
            Config.field.highlight_cell.highlight_cells(30, 25, 2, 2);
            Config.field.lock_build_coords(30, 25, -1);
            var pos = Config.field.highlight_cell.transform.position;
            pos.y = 0.5f;
            Config.field_camera.animate_move(pos, 1.5f);
            // Cancelling the placement is disabled so the turret must be placed.
            Config.gui_manager.disable_cancel_btn();
            Config.scene.on_response += on_turret_build;
            current_dialog = NotifyDialog.show_dialog(new Hashtable() {
                {
                    "text", LanguageManager.get_key("tutorial_task1_text3")
                }, { "no_lock", true }
                ,
                {
                    "side", UIAnchor.Side.Bottom
                }
            });

            TutorialManager.show_arrow_for(Config.field.highlight_cell, 0, 50, -90);
            StatisticsManager.track_tutorial_step("Step 9 (shop_turret_bought)");
        }
    }

    /// <summary>
    /// Runs on each scene response and returns early until a building site for the gun turret
    /// exists on the field.
    /// </summary>
    void on_turret_build() {
        var obj = Config.field.get_object_buy_item_name(ObjectBase.class_baseclass_from_name("HumanGunTurretBuildsite").item_name);
        if (obj == null)
            return;

        StatisticsManager.track_tutorial_step("Step 10 (shop_turret_deployed)");
        Config.scene.on_response -= on_turret_build;
        Config.scene.on_response += on_turret_end;
        current_dialog.close();
        current_dialog = null;
        Config.field.highlight_cell.hide();
        Config.field.unlock_build_coords();
        Config.field.lock_field();
        // Clicking the site's own cell selects it so its menu exists; if there is still no menu,
        // execute_tool creates it.
        Config.field.tool.process_click((int)obj.x, (int)obj.y);        
        var bldg = (obj as BuildingBase);
        var menu = bldg.get_menu();
        Debug.Log(menu);
        if (menu == null)
        {
            bldg.execute_tool();
            menu = bldg.get_menu();
        }
        TutorialManager.highlight_object(menu.finish_build_btn.gameObject, new Rect(0f, 0f, 300f, 500f));
        current_dialog = NotifyDialog.show_dialog(new Hashtable() {
            {
                "text", LanguageManager.get_key("tutorial_task1_text4")
            }, { "no_lock", true }});

        TutorialManager.show_arrow_for(menu.finish_build_btn.gameObject, 0, 50, -90);
    }

    /// <summary>
    /// Polls responses in the same way until the finished gun turret exists, then clears the tool,
    /// hints and highlight and reports the task complete.
    /// </summary>
    void on_turret_end() {
        var obj = Config.field.get_object_buy_item_name(ObjectBase.class_baseclass_from_name("HumanGunTurret").item_name);
        if (obj == null)
            return;
        StatisticsManager.track_tutorial_step("Step 11 (shop_turret_finished)");
        Config.field.set_tool("none");
        Config.scene.on_response -= on_turret_end;
        current_dialog.close();
        current_dialog = null;
        TutorialManager.hide_arrow();
        TutorialManager.hide_hightlight();
        TutorialManager.task_complete(this);
    }
}
