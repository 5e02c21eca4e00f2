/*
 * Runs a tutorial battle followed by an attack. start locks field and camera and spawns three
 * units owned by player 0, then counts their deaths. After the third death a dropship prefab is
 * spawned, and its arrival reveals the attack button. Handlers then chain through the AttackDialog
 * opening, the first PVE item, the units panel filling while Config.is_player_user is false, and
 * unit selection. After that, scene responses or a WinDialog end the attack, and on_return_home
 * completes the task once is_player_user is true again. Meanwhile a TaskTimer repeats deploy
 * effects around the attack marker until end_attack destroys it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Task3: TutorialTask
{
    AttackDialog attack_dialog;
    /// <summary>
    /// Also serves as a guard. Unity's implicit bool is false once the object is destroyed, so
    /// on_unit_select and end_attack use it to tell whether the attack phase is active.
    /// </summary>
    GameObject attack_target;
    /// <summary>
    /// Lives on its own GameObject created in on_unit_select, and destroying that object in
    /// end_attack is what ends the effect loop's host.
    /// </summary>
    TaskTimer timer;

    /// <summary>
    /// Counts deaths reported by the three units spawned in start.
    /// </summary>
    int _dead_cnt;

    Dropship dropship;

    public Task3(): base()
    {
    }

    public override void start()
    {
        Config.field.lock_field();
        Config.field.lock_cam();


        if (Config.is_dev)
        {
            Config.gui_manager.resources_panel.setup_button(
                Config.gui_manager.resources_panel.skip_tutorials_bt, 
                "on_skip_tutorials"
            );
            // The skip button is shown only in dev builds, and the listener registered next is
            // removed in on_return_home.
            Config.gui_manager.resources_panel.skip_tutorials_bt.gameObject.SetActive(true);
            TutorialManager.tutorial_event.addEventListener("bt_skip_tutorials_clicked", on_skip_Task3);
        }

        Config.field_camera.animate_move(new Vector3(155, 0.4f, 125), 3f);



        current_dialog = GenericBaseDialog<NotifyDialog>.show_dialog(new Hashtable {
            {"text", LanguageManager.get_key("tutorial_task3_text1")},
            {"no_lock", true},
            {"side", UIAnchor.Side.Bottom},
            {"man", true}
            });


        // Places the three units at cells (42, 26), (42, 27) and (42, 28), each reporting its
        // death to on_death.
        for (int i = 0; i < 3; i++)
        {
            var ify = ObjectBase.class_baseclass_from_name("TutorialGallarBerserker").get_new_instance() as UnitBase;
            ify.player = 0;
            ify.init();
            ify.set_position(42, 26 + i);
            ify.on_death += on_death;
            Config.field.add_object(ify, AddObjectDlag.CHECH_BUILD_ZONE);
        }
    }

    void on_death()
    {
        _dead_cnt++;
        // The threshold of 3 matches the number of units spawned, so this branch runs when all of
        // them have reported death.
        if (_dead_cnt >= 3)
        {
            current_dialog.close();

            current_dialog = GenericBaseDialog<NotifyDialog>.show_dialog(new Hashtable {
                {"text", LanguageManager.get_key("tutorial_task3_text2")},
                {"no_lock", true},
                {"side", UIAnchor.Side.Bottom},
                {"man", true}
                });
            

            Config.field_camera.animate_move(new Vector3(145, 0.6f, 145), 2f);



            var shup =  ResourcesManager.GetInstatinatedPrefab("Prefubs/Units/Human/drop_ship");
            dropship = shup.GetComponent<Dropship>();
  
            // The attack button is not shown until the dropship reports arrival.
            dropship.on_arrived += on_ship_arrived;

            StatisticsManager.track_tutorial_step("Step 16 (battle_finish)");
        }
    }

    void on_ship_arrived()
    {
        dropship.on_arrived -= on_ship_arrived;

        List<ObjectBase> hz = FieldCacheManager.get_from_cache(FieldCacheManager.TAG_CACHE, "camp");

        ItemsManager.ClearIgnoredItems();

        Config.gui_manager.bottom_right_panel.gameObject.SetActive(true);
        // Binds the attack button to the "on_tutorial_attack" handler name before pointing the
        // arrow at it.
        Config.gui_manager.bottom_right_panel.setup_button(Config.gui_manager.bottom_right_panel.btn_attack, "on_tutorial_attack");
        TutorialManager.show_arrow_for(Config.gui_manager.bottom_right_panel.btn_attack.gameObject, -57f, 0f, 0f);
        TutorialManager.highlight_object(Config.gui_manager.bottom_right_panel.btn_attack.gameObject, new Rect(0, 0, 300, 300));

        // on_dialog_open fires for every dialog, so on_attack_open checks for an AttackDialog and
        // stays subscribed otherwise.
        Config.gui_manager.on_dialog_open += on_attack_open;
    }

    void on_attack_open(BaseDialog dlg)
    {
        if (dlg is AttackDialog)
        {

            Config.gui_manager.bottom_right_panel.gameObject.SetActive(false);

            Config.gui_manager.on_dialog_open -= on_attack_open;
            TutorialManager.hide_arrow();

            attack_dialog = dlg as AttackDialog;

            // Hiding the close button and disabling scrolling keeps the dialog open and item 0
            // under the arrow until the player picks it.
            attack_dialog.close_btn.gameObject.SetActive(false);

            attack_dialog.on_pve_select += on_map_choose;

            current_dialog = GenericBaseDialog<NotifyDialog>.show_dialog(new Hashtable {
                {"text", LanguageManager.get_key("tutorial_task3_text3")},
                {"no_lock", true},
                {"side", UIAnchor.Side.Center}
                });

            attack_dialog.panel.GetComponent<UIScrollView>().enabled = false;

            PveDialogItem pei = attack_dialog.get_pve_item_by_number(0);

            TutorialManager.show_arrow_for(pei.gameObject, 0f ,50f, -90f);
            TutorialManager.highlight_object(pei.gameObject ,new Rect(0, 0, 300, 300));

            Config.gui_manager.fullScreenBackground.gameObject.SetActive(true);


            StatisticsManager.track_tutorial_step("Step 17 (attack_init)");

        }
    }

    void on_map_choose()
    {
        attack_dialog.on_pve_select -= on_map_choose;
        TutorialManager.show_arrow_for(attack_dialog.attack.gameObject, 0f, 60f, -90f);
        TutorialManager.highlight_object(attack_dialog.attack.gameObject, new Rect(0, 0, 300, 300));

        // on_user_changed runs each time the attack units panel is filled.
        Config.gui_manager.attack_units_panel.on_panel_filled += on_user_changed;
    }

    void on_user_changed()
    {
        // Proceeds only while is_player_user is false. Otherwise the handler stays subscribed for
        // the next fill.
        if (!Config.is_player_user())
        {
            if (current_dialog != null)
                current_dialog.close();

            Config.gui_manager.attack_units_panel.on_panel_filled -= on_user_changed;


            Config.gui_manager.attack_units_panel.gameObject.SetActive(true);
            Config.gui_manager.bottom_right_panel.gameObject.SetActive(false);
            Config.gui_manager.attack_bottom_panel.gameObject.SetActive(false);

            UnitSelectorItem ddwoker = Config.gui_manager.attack_units_panel.get_unit_cell_by_tag("unit6");
            Config.gui_manager.attack_top_panel.gameObject.SetActive(false);
            Config.gui_manager.attack_rb_panel.gameObject.SetActive(false);

            Config.gui_manager.attack_units_panel.end_battle_btn.gameObject.SetActive(false);

            Config.gui_manager.attack_units_panel.on_unit_select += on_unit_select;
           
            Config.field.unlock_cam();


            current_dialog = GenericBaseDialog<NotifyDialog>.show_dialog(new Hashtable {
                {"text", LanguageManager.get_key("tutorial_task3_text4")},
                {"no_lock", true},
                {"side", UIAnchor.Side.BottomRight},
                {"mirror", true},
                {"man", true}
                });

            TutorialManager.show_arrow_for(ddwoker.gameObject, 0f, 65f, -90f);
            TutorialManager.highlight_object(ddwoker.gameObject, new Rect(0, 0, 300, 300));

            StatisticsManager.track_tutorial_step("Step 18 (attack_start)");
        }
    }

    void on_unit_select()
    {
        // Unsubscribing first means later selections never reach this handler, and the
        // attack_target check returns early if a marker already exists.
        Config.gui_manager.attack_units_panel.on_unit_select -= on_unit_select;

        if (attack_target)
            return;

        TutorialManager.hide_arrow();
        TutorialManager.hide_hightlight();

        Config.field.unlock_field();
        Config.field.lock_cam();


        Config.scene.on_response += on_unit_deployed;
        // on_return_home is subscribed here but removed only in its own handler, so it outlives
        // end_attack.
        Config.scene.on_response += on_return_home;
        Config.gui_manager.on_dialog_open += on_win_dialog;

        attack_target = ResourcesManager.GetInstatinatedPrefab("Prefubs/Misc/deploy_target");
        // Marker and camera target share cell (16, 23) scaled by CELL_SIZE, and building is then
        // restricted to that cell with 2 as the third argument.
        attack_target.transform.position = new Vector3(16 * Config.CELL_SIZE, 0f, 23 * Config.CELL_SIZE);

        Config.field_camera.animate_move(new Vector3(16 * Config.CELL_SIZE, 0.5f, 23 * Config.CELL_SIZE), 1f);

        Config.field.lock_build_coords(16, 23, 2);

        var task_id = new GameObject();
        task_id.name = "WarTask1Timer";
        timer = task_id.AddComponent<TaskTimer>();
        // The first burst of effects starts one second after selection.
        timer.call_after(restart_play, 1f);
        
        TutorialManager.show_arrow_for(attack_target, 0f, 100f, -90f);
    }

    void play_deploy_effect()
    {
        AutoDestroyEffect lolo = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Misc/deploy_effect", 0.6f);
        // Multiplying by (5, 0, 5) drops the vertical component and scales the horizontal part to
        // at most 5. For example, (0.6, 0.8, 0) gives an offset of (3, 0, 0).
        lolo.cachedTransform.position = attack_target.transform.position + Vector3.Scale(Random.onUnitSphere, new Vector3(5, 0, 5));
  
    }

    void restart_play()
    {
        // Schedules three effects at 0, 0.3 and 0.6 seconds, then reschedules itself after 4
        // seconds, giving one burst every 4 seconds until end_attack destroys the timer's
        // GameObject.
        timer.call_after(play_deploy_effect, 0f);
        timer.call_after(play_deploy_effect, 0.3f);
        timer.call_after(play_deploy_effect, 0.6f);
        timer.call_after(restart_play, 4f);
    }

    void on_unit_deployed()
    {
        UserItem ddworker;
        ddworker = ItemsManager.by_id(ObjectBase.class_baseclass_from_name("TutorialHumanDamastor").class_id);
        // A missing item or a count of zero or less ends the attack.
        if (ddworker == null || (int)ddworker.count <= 0)
        {
            end_attack();
        }
    }

    void on_win_dialog(BaseDialog dlg)
    {
        if(dlg is WinDialog)
        {
            end_attack();
        }
    }

    void end_attack()
    {
        // Both on_unit_deployed and on_win_dialog can call end_attack, and this check limits
        // cleanup to when the marker still exists.
        if (attack_target)
        {

            StatisticsManager.track_tutorial_step("Step 19 (attack_finish)");

            if (current_dialog)
                current_dialog.close();

            Config.scene.on_response -= on_unit_deployed;

            Config.gui_manager.on_dialog_open -= on_win_dialog;

            TutorialManager.hide_arrow();

            Object.Destroy(timer.gameObject);
            Object.Destroy(attack_target);

            Config.field.unlock_build_coords();
        }
    }

    void on_return_home()
    {
        // is_player_user being true again marks the return to the player's own field, which
        // completes the task.
        if (Config.is_player_user())
        {
            Config.gui_manager.attack_units_panel.gameObject.SetActive(false);

            Config.scene.on_response -= on_return_home;
            Config.field.unlock_cam();

            TutorialManager.task_complete(this);
        }

        // The dev listener is removed on every call, whether or not the task was completed on that
        // call.
        if (Config.is_dev)
            TutorialManager.tutorial_event.removeEventListener("bt_skip_tutorials_clicked", on_skip_Task3);

    }

    void on_skip_Task3(SimpleEvent e)
    {
        hide_current_dialog();
        // Setting these delegate fields to null clears every subscriber, including any added
        // outside this task.
        Config.gui_manager.attack_units_panel.on_panel_filled = null;
        Config.gui_manager.attack_units_panel.on_unit_select = null;

        if (dropship != null)
            dropship.on_arrived = null;
    }

}
