/*
 * Walks the player through deploying units from the camp. start hides most HUD panels, shows a
 * dialog and points an arrow at the camp. Each handler then subscribes the next one and
 * unsubscribes itself, so control runs from camp selection to the deploy button, the unit cell,
 * scene responses until no HumanShoker items remain, and finally the end-deploy button. Field and
 * camera locks are switched at each stage so input is limited to the highlighted target.
 * end_deploy reports completion to TutorialManager, and in dev builds a skip event clears the
 * pending callbacks.
 */
using System.Collections;

using UnityEngine;

public class Task2: TutorialTask
{

    /// <summary>
    /// Set in deploy_clicked and used afterwards by on_finish_units, end_deploy and the skip
    /// handler.
    /// </summary>
    DeployRightPanel deploy_panel;
    ObjectGuiElement tutorial_arrow;
    CampObjectBase camp;
    /// <summary>
    /// Marker prefab spawned in on_unit_clicked and destroyed in on_finish_units once deployment is
    /// done.
    /// </summary>
    GameObject deploy_target;

    /// <summary>
    /// Stays null until the camp is selected, which is why the skip handler checks it before
    /// clearing its callback.
    /// </summary>
    ObjectMenu menu;
    
    public Task2(): base()
    {
    }

    public override void start()
    {
        Config.gui_manager.player_panel.gameObject.SetActive(false);
        Config.gui_manager.attack_top_panel.gameObject.SetActive(false);
        Config.gui_manager.top_panel.gameObject.SetActive(false);
        Config.gui_manager.bottom_right_panel.gameObject.SetActive(false);
        Config.gui_manager.chat_panel.gameObject.SetActive(false);

        if (Config.is_dev)
            TutorialManager.tutorial_event.addEventListener("bt_skip_tutorials_clicked", on_skip_Task2);

        current_dialog = GenericBaseDialog<NotifyDialog>.show_dialog(new Hashtable {
            {"text", LanguageManager.get_key("tutorial_task2_text1")},
            {"no_lock", true},
            {"side", UIAnchor.Side.Bottom},
            {"man", true},
            {"animate", true}
        });

        // Finds the placed object whose item name matches the HumanCamp class; the `as` cast
        // yields null if the result is not a CampObjectBase.
        camp = Config.field.get_object_buy_item_name(ObjectBase.class_baseclass_from_name("HumanCamp").item_name) as CampObjectBase;

        // Field input is enabled so objects can be selected, while the camera stays locked during
        // its two-second move toward the camp.
        Config.field.unlock_field();
        Config.field.lock_cam();

        Config.field_camera.animate_move(new Vector3(115, 0.4f, 145), 2f);

        TutorialManager.show_arrow_for(camp.gameObject, 0f, 90f, -90f);
        (Config.field.tool as NMoveTool).lock_selection(camp);
        (Config.field.tool as NMoveTool).on_select += on_select_camp;
        
        StatisticsManager.track_tutorial_step("Step 12 (deploy_unit_init)");
    }



    void on_select_camp(ObjectBase obj)
    {
        // Any other selection is ignored and the handler stays subscribed, so the task keeps
        // waiting until the camp itself is chosen.
        if(obj == camp)
        {
            current_dialog.close();
            TutorialManager.hide_arrow();
            (Config.field.tool as NMoveTool).on_select -= on_select_camp;
            // The field is locked again once the camp menu is open, leaving the menu's deploy
            // button as the active target.
            Config.field.lock_field();

            menu = camp.get_menu();

            TutorialManager.show_arrow_for(menu.deploy_btn.gameObject, 0f, 50f, -90f);
            TutorialManager.highlight_object(menu.deploy_btn.gameObject, new Rect(0, 0, 300, 500));

            menu.on_deploy_clicked += deploy_clicked;
            // The upgrade button is hidden so it cannot draw the player off the deploy path.
            menu.upgrade_btn.gameObject.SetActive(false);           
        }
    }

    void deploy_clicked()
    {
        Config.gui_manager.deploy_conteiner.SetActive(true);

        current_dialog = GenericBaseDialog<NotifyDialog>.show_dialog(new Hashtable {
            {"text", LanguageManager.get_key("tutorial_task2_text2")},
            {"no_lock", true},
            {"side", UIAnchor.Side.BottomRight},
            {"man", true},
            {"mirror", true},
            {"animate", true}
        });

        Config.field_camera.animate_move(new Vector3(145, 0.6f, 145), 2f);

        // Unsubscribing here keeps later deploy clicks from rerunning this step.
        menu.on_deploy_clicked -= deploy_clicked;

        GameObject select_tab = Config.gui_manager.deploy_units_panel.get_unit_cell_by_tag("unit1").gameObject;
        TutorialManager.show_arrow_for(select_tab,0f ,90f, -90f);
        TutorialManager.highlight_object(select_tab ,new Rect(0, 0, 300, 500));

        deploy_panel = Config.gui_manager.deploy_right_panel;
        // Revert and end buttons are hidden until on_finish_units and end_deploy bring them back.
        deploy_panel.revert_deploy.gameObject.SetActive(false);
        deploy_panel.end_deploy.gameObject.SetActive(false);

        UnitSelectorItem ddwoker = Config.gui_manager.deploy_units_panel.get_unit_cell_by_tag("unit6");
        // The unit6 cell is hidden only when the panel has one.
        if (ddwoker != null)
            ddwoker.gameObject.SetActive(false);

        Config.gui_manager.deploy_units_panel.on_unit_select += on_unit_clicked;

        StatisticsManager.track_tutorial_step("Step 13 (deploy_unit_start)");

    }

    void on_unit_clicked()
    {
        TutorialManager.hide_arrow();
        TutorialManager.hide_hightlight();

        Config.field.unlock_field();
        Config.field.unlock_cam();


        deploy_target = ResourcesManager.GetInstatinatedPrefab("Prefubs/Misc/deploy_target");
        deploy_target.transform.position = new Vector3(31 * Config.CELL_SIZE, 0f, 26 * Config.CELL_SIZE);

        Config.field.lock_build_coords(31, 26, 3);

        Config.gui_manager.deploy_units_panel.on_unit_select -= on_unit_clicked;
        Config.gui_manager.deploy_units_panel.gameObject.SetActive(false);
        Config.gui_manager.deploy_conteiner.SetActive(false);

        current_dialog.close();
        
        current_dialog = GenericBaseDialog<NotifyDialog>.show_dialog(new Hashtable {
            {"text", LanguageManager.get_key("tutorial_task2_text2")},
            {"no_lock", true},
            {"side", UIAnchor.Side.BottomRight},
            {"man", true}
        });
        

        TutorialManager.show_arrow_for(deploy_target,0f ,100f, -90f);
        // on_response fires on every scene response, so on_finish_units rechecks the item count
        // each time.
        Config.scene.on_response += on_finish_units;
    }

    void on_finish_units()
    {
        UserItem ddwoker;
        ddwoker = ItemsManager.by_id(ObjectBase.class_baseclass_from_name("HumanShoker").class_id);
        // A missing item and a count of zero both mean none are left to deploy. A count of 2, for
        // example, keeps the handler subscribed and waiting.
        if (ddwoker == null || (int)ddwoker.count == 0)
        { 
            Config.gui_manager.deploy_conteiner.SetActive(true);
            Config.field.lock_field();

            current_dialog.close();

            Config.scene.on_response -= on_finish_units;
            Object.Destroy(deploy_target);
            Config.field.unlock_build_coords();
            
            TutorialManager.show_arrow_for(deploy_panel.end_deploy.gameObject ,0f ,50f, -90f);
            TutorialManager.highlight_object(deploy_panel.end_deploy.gameObject,new Rect(0, 0, 300, 500));
            // Shows the end button that deploy_clicked hid, now that every unit has been placed.
            deploy_panel.end_deploy.gameObject.SetActive(true);

            if(deploy_panel != null)
            {
                deploy_panel.on_deploy_end += end_deploy;
            }
            
            current_dialog = GenericBaseDialog<NotifyDialog>.show_dialog(new Hashtable {
                {"text", LanguageManager.get_key("tutorial_task2_text3")},
                {"no_lock", true},
                {"side", UIAnchor.Side.Bottom},
                {"man", true},
                {"animate", true}
                });
        }
    }

    void end_deploy()
    {
        deploy_panel.on_deploy_end -= end_deploy;
        current_dialog.close();
        Config.field.lock_field();
        TutorialManager.hide_arrow();
        TutorialManager.hide_hightlight();

        Config.gui_manager.deploy_conteiner.SetActive(false);

        // Restores the revert button that deploy_clicked hid, so the normal deploy panel is left
        // intact after the tutorial.
        deploy_panel.revert_deploy.gameObject.SetActive(true);

        // Completion is reported before the statistics call and before the dev listener is
        // removed.
        TutorialManager.task_complete(this);

        StatisticsManager.track_tutorial_step("Step 14 (deploy_unit_finish)");

        if (Config.is_dev)
            TutorialManager.tutorial_event.removeEventListener("bt_skip_tutorials_clicked", on_skip_Task2);

    }

    /// <summary>
    /// Assigning null to the delegate fields drops every subscriber, not just this task's handlers.
    /// </summary>
    void on_skip_Task2(SimpleEvent e)
    {
        if(menu != null)
            menu.on_deploy_clicked = null;
        
        Config.gui_manager.deploy_units_panel.on_unit_select = null;

        if (deploy_panel != null)
            deploy_panel.on_deploy_end = null;
        hide_current_dialog();
    }


}
