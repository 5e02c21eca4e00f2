/*
 * Runs the combat tutorial as a chain of event handlers, each subscribing the next step and
 * unsubscribing itself. The player selects a non-upgrading barracks, opens its train menu and
 * orders units until the dialog stops asking for more, waits for production, then may recall units
 * from the camp's defence, and finally starts and returns from an attack. Progress is driven by
 * gui_manager.on_dialog_open, the move tool's on_select and Config.scene.on_response, which fires
 * repeatedly, so most handlers re-check a condition each time. current_dialog is shared by every
 * step and is closed before each new hint; on_end_task removes the handlers and reports the task
 * finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//Задание: Обучение бою
public class PVPTask: TutorialTask
{	
	/// <summary>
	/// Set on every call to start, even a repeated one, so it points to the last started task.
	/// </summary>
	public static PVPTask instance;
	public bool isNotFirstTime = false;
	public bool isStoped = false;
	public bool isStarted = false;
	//Закончено
	public bool finished = false;
	
	UnitsShopDialog unit_dialog;
	DeployRightPanel deploy_panel;
	ObjectMenu camp_menu;
	
	/// <summary>
	/// Guards start so the barracks flow is set up only once per instance.
	/// </summary>
	bool _started = false;
	public PVPTask(){
	}	
	
	public override void start ()
	{		
		instance = this;
		if (_started) {
			return;	
		}
				
		_started = true;
		Config.gui_manager.close_all_dialogs ();
		TutorialManager.toggle_home_gui (false);
		Config.field.set_tool ("none");
		/// OUT OF UNITS CHEK !!!!!!!!!!!!!!!!
		if ((UnitsCapacityManager.get_total_alive_units_size() + 1) >= UnitsCapacityManager.get_total_units_capacity())
		{
			start_defense_part();
			return;
		}
		// Barracks come from the tag cache; a missing list or only upgrading barracks ends the
		// task at once.
		List<ObjectBase> barracks = FieldCacheManager.get_from_cache(FieldCacheManager.TAG_CACHE, "barraks");
		ObjectBase barrack = null;
		if (barracks == null)
        {
            on_end_task();
            return;
        }
		foreach (ObjectBase _barrack in barracks)		
        {
            if (((BuildingBase)_barrack).is_upgrading)
            {
                continue;
            }

            barrack = _barrack;
            break;
        }
		if (barrack == null)
        {
            on_end_task();
            return;
        }

        Config.field.lock_cam();
        // The cast assumes the field's tool is the move tool; selection is locked to the chosen
        // barracks so only it can be picked.
        var move_tool = (NMoveTool)Config.field.tool;
        move_tool.lock_selection(barrack);
        move_tool.on_select += on_select_barracks;
        var pos = barrack.transform.position;
        // The camera target is lifted to a fixed height of 0.45 instead of the building's own y.
        pos.y = 0.45f;
        Config.field_camera.animate_move(pos, 2.0f);
        current_dialog = NotifyDialog.show_dialog(new Hashtable() {{"text", LanguageManager.get_key("tutorial_pvp_task_text1")},
																{"animate", true},
																{"man", true},
																{"side", UIAnchor.Side.Bottom},
																{"no_lock", true},
																{"mirror", true},
        });
		    TutorialManager.show_arrow_for(barrack.gameObject, 0, 100, -90);
	}
	
	/// <summary>
	/// Only a barracks selection advances the step; other selections are ignored and leave the
	/// handler subscribed.
	/// </summary>
	void on_select_barracks(ObjectBase obj){			
		if (obj != null && obj.base_class.tag == "barraks")
		{
			var menu = ((BuildingBase)obj).get_menu();
			if(current_dialog != null)
				current_dialog.close();
			
			current_dialog = NotifyDialog.show_dialog(new Hashtable() {{"text", LanguageManager.get_key("tutorial_pvp_task_text1")},																
																{"man", true},
																{"side", UIAnchor.Side.Center},
																{"no_lock", true},
																{"mirror", true},
			});
				// Hides every menu button except train so the arrow's target is the only choice.
				menu.info_btn.gameObject.SetActive(false);
		        menu.upgrade_btn.gameObject.SetActive(false);
                menu.boost_barracks_btn.gameObject.SetActive(false);
    			menu.refresh(false);
			TutorialManager.show_arrow_for(menu.train_btn.gameObject, 0, 90, -90);
            Config.field.lock_field();
            // Removing before adding keeps a single subscription if the barracks is selected
            // several times.
            Config.gui_manager.on_dialog_open -= on_train_opened; 
            Config.gui_manager.on_dialog_open += on_train_opened; 
		}		
	}
	
	/// <summary>
	/// Called for every opened dialog; a gold shop opening on top is ignored so the step keeps
	/// waiting.
	/// </summary>
	public void on_train_opened(BaseDialog dlg){
		if (Config.gui_manager.get_current_dialog() is GoldsShopDialog)			
			return;
		
		isStarted = true;
		if (dlg is UnitsShopDialog){
			unit_dialog = dlg as UnitsShopDialog;
			// If the units dialog is hidden, e.g. for another dialog, on_not_enough_money later
			// re-enters this method.
			unit_dialog.on_hide -= on_not_enough_money;
			unit_dialog.on_hide += on_not_enough_money;				
			// When no more shock troopers are needed, the ordering step is skipped and closing the
			// dialog leads straight to the defence part.
			if(!unit_dialog.should_order_more(HumanShokerBase._base_class)){
				unit_dialog.on_close += on_units_dialog_closed;
				TutorialManager.hide_arrow();
				if(current_dialog != null)
					current_dialog.close();				
				
				return;								
			}
			// The close button is hidden and the open hook removed so the player stays in this
			// dialog until the order is complete.
			unit_dialog.close_btn.gameObject.SetActive(false);
			Config.gui_manager.on_dialog_open -= on_train_opened; 
			UnitsShopDialog unit_dlg = dlg as UnitsShopDialog;		
			UnitsDialogItem item = unit_dlg.get_unit_cell("unit1");
			if (item == null)
            {
                on_end_task();
                return;
            }

            // Each server response is checked by on_unit_buy_end to see whether enough units have
            // been ordered.
            Config.scene.on_response -= on_unit_buy_end;
            Config.scene.on_response += on_unit_buy_end;
			if(current_dialog != null)
				current_dialog.close();			
			
			current_dialog = NotifyDialog.show_dialog(new Hashtable() {{"text", LanguageManager.get_key("tutorial_pvp_task_text1")},																
																{"man", true},
																{"side", UIAnchor.Side.Bottom},
																{"no_lock", true},
																{"mirror", true},
			});
			TutorialManager.show_arrow_for(item.gameObject, 96, 0, 180);
			Config.gui_manager.fullScreenBackground.SetActive(true);
		}
		// This hook is added to any opened dialog that is not a gold shop, not only the units
		// dialog.
		if (!isNotFirstTime) {
			dlg.on_close += _on_close;
		}
	}

	/// <summary>
	/// Ends the training early when the hooked dialog closes: it restores the home GUI, the move
	/// tool and the field and camera locks, and marks the task stopped without calling on_end_task.
	/// </summary>
	void _on_close (BaseDialog dlg)
	{
		Config.scene.on_response -= on_unit_buy_end;
		Config.gui_manager.on_dialog_open -= on_train_opened;

		unit_dialog.show();
		current_dialog.hide();
		Config.gui_manager.close_all_dialogs();
		TutorialManager.toggle_home_gui(true);
		TutorialManager.hide_arrow();
		Config.field.set_tool("nmove");
		Config.field.unlock_field();
		Config.field.unlock_cam();
		((NMoveTool)Config.field.tool).unlock_selection();

		dlg.on_close -= _on_close;
		isStoped = true;
		isStarted = false;
		isNotFirstTime = false;
	}
	
	/// <summary>
	/// Unhooks the units dialog, then waits for the dialog now on top to close and replays
	/// on_train_opened with the hidden dialog.
	/// </summary>
	void on_not_enough_money(BaseDialog dlg){
		if(unit_dialog != null)
			unit_dialog.on_close -= on_units_dialog_closed;
		unit_dialog.on_hide -= on_not_enough_money;
		TutorialManager.hide_arrow();
		if(!isNotFirstTime)
			Config.gui_manager.get_current_dialog().on_close += (baseDialog) => {on_train_opened(dlg);};
	}
	
	/// <summary>
	/// Runs on every scene response; once should_order_more is false it locks the shop items and
	/// switches to waiting on production in on_finish_units.
	/// </summary>
	void on_unit_buy_end(){
		if(unit_dialog == null){
			Config.scene.on_response -= on_unit_buy_end;
			TutorialManager.hide_arrow();
			on_units_dialog_closed(unit_dialog);
            return;
		}
		if(!unit_dialog.should_order_more(HumanShokerBase._base_class)){
			Config.scene.on_response -= on_unit_buy_end;
			isStarted = false;
            unit_dialog.lock_all_items();
			Config.scene.on_response += on_finish_units;			
			
			if(current_dialog != null)
				current_dialog.close();			
			
			current_dialog = NotifyDialog.show_dialog(new Hashtable() {{"text", LanguageManager.get_key("tutorial_pvp_task_text1")},																
																{"man", true},
																{"side", UIAnchor.Side.Bottom},
																{"no_lock", true},
			});
            // Points at the end button when the dialog has one.
            if (unit_dialog.end_btn != null)
                TutorialManager.show_arrow_for(unit_dialog.end_btn.gameObject, -95, 0, 0);
            if (Config.gui_manager.fullScreenBackground != null) {
                Config.gui_manager.fullScreenBackground.gameObject.SetActive(true);					
            }
		}
	}
	
	/// <summary>
	/// Advances when the factory is idle or the army fills capacity, e.g. 15 alive plus 5 defending
	/// with capacity 20 gives 20 &gt;= 20.
	/// </summary>
	void on_finish_units(){
		if(!unit_dialog.factory.producing || 
			(UnitsCapacityManager.get_total_alive_units_size() + DefenceUnitsManager.total_size)
				>= UnitsCapacityManager.get_total_units_capacity()){
			Config.scene.on_response -= on_finish_units;
			TutorialManager.hide_arrow();
			if(current_dialog != null)
				current_dialog.close();
			// Clearing the stop flag before closing the dialog keeps a tutorial that finished
			// normally from reading as stopped.
			isStoped = false;
			unit_dialog.close();
			start_defense_part();			
		}
	}
	
	void on_units_dialog_closed(BaseDialog dlg){	
		if(unit_dialog != null)
			unit_dialog.on_close -= on_units_dialog_closed;
		start_defense_part();
	}
	
	/// <summary>
	/// Uses the camp only when units are in defence and capacity remains; otherwise goes straight
	/// to the attack step.
	/// </summary>
	void start_defense_part ()
	{
        if (DefenceUnitsManager.defence_count > 0 && !UnitsCapacityManager.no_capacity_left)
        {
            current_dialog = NotifyDialog.show_dialog(new Hashtable() {{"text", LanguageManager.get_key("tutorial_pvp_task_text2")},
                                        {"animate", true},
                                        {"man", true},
                                        {"side", UIAnchor.Side.Bottom},
                                        {"no_lock", true},
            });
			
            Config.field.unlock_field();
            // The first cached camp becomes the only selectable object, and the barracks handler
            // is swapped for the camp one.
            var camp = FieldCacheManager.get_from_cache (FieldCacheManager.TAG_CACHE, "camp") [0];
            var moveTool = (NMoveTool)Config.field.tool;
            moveTool.unlock_selection();
            moveTool.lock_selection (camp);
            moveTool.on_select -= on_select_barracks;
            moveTool.on_select -= on_camp_selected;
            moveTool.on_select += on_camp_selected;
            TutorialManager.show_arrow_for(camp.gameObject, 0, 100, -90);
            var pos = camp.transform.position;
            pos.y = 0.45f;
            Config.field_camera.animate_move_as_sequence (pos, 2.0f);
        }
        else start_attacking ();
	}
		

	void on_camp_selected (ObjectBase obj)
	{	
		if (obj.base_class.tag == "camp") {						
			var menu = ((BuildingBase)obj).get_menu();
			// Kept so on_end_task can remove the deploy handler.
			camp_menu = menu;
			menu.info_btn.gameObject.SetActive(false);
			menu.upgrade_btn.gameObject.SetActive(false);
			menu.refresh(false);
			TutorialManager.show_arrow_for(menu.deploy_btn, 0, 90, -90);
			menu.on_deploy_clicked -= on_deploy_clicked;
			menu.on_deploy_clicked += on_deploy_clicked;
            if(current_dialog != null)
                current_dialog.close();
			
			current_dialog = NotifyDialog.show_dialog(new Hashtable() {{"text", LanguageManager.get_key("tutorial_pvp_task_text2")},																												
																{"man", true},
																{"side", UIAnchor.Side.Center},
																{"no_lock", true},
			});			
		}
	}
	
	void on_deploy_clicked ()
	{
		Config.gui_manager.deploy_conteiner.SetActive (true);
		deploy_panel = Config.gui_manager.deploy_right_panel;
		// The end button is hidden first so the player must recall units before finishing
		// deployment.
		deploy_panel.end_deploy.gameObject.SetActive (false);		
		deploy_panel.on_confirm_revert += on_confirm_revert_defence;
		TutorialManager.show_arrow_for(deploy_panel.revert_deploy.gameObject, 0, 60, -90);
        if (current_dialog != null)
            current_dialog.close();        
	}	
	
	/// <summary>
	/// After the recall is confirmed, the recall button is hidden and the end button shown, making
	/// finishing the only remaining action.
	/// </summary>
	void on_confirm_revert_defence ()
	{
		deploy_panel = Config.gui_manager.deploy_right_panel;
		deploy_panel.revert_deploy.gameObject.SetActive (false);
		deploy_panel.on_confirm_revert -= on_confirm_revert_defence;
		deploy_panel.on_deploy_end += on_deploy_end;
		deploy_panel.end_deploy.gameObject.SetActive (true);
		TutorialManager.show_arrow_for(deploy_panel.end_deploy.gameObject, 0, 60, -90);
	}
	
	void on_deploy_end ()
	{
		StatisticsManager.track_tutorial_step ("Revert units from defense");
		// The recall button is restored for later normal use; the attack step starts on the next
		// scene response.
		deploy_panel.revert_deploy.gameObject.SetActive (true);
		deploy_panel.on_deploy_end -= on_deploy_end;
		TutorialManager.hide_arrow ();
		Config.gui_manager.deploy_conteiner.SetActive (false);
		Config.scene.on_response += start_attacking;
        if (current_dialog != null)
            current_dialog.close();
	}
	
	/// <summary>
	/// Unsubscribes itself because it can be reached through on_response and must run only once.
	/// </summary>
	void start_attacking ()
	{
		TutorialManager.toggle_home_gui (false);
		Config.field.lock_field ();
		Config.scene.on_response -= start_attacking;
		Config.gui_manager.bottom_right_panel.gameObject.SetActive (true);
		Config.gui_manager.bottom_right_panel.btn_attack.gameObject.SetActive (true);
		Config.gui_manager.bottom_right_panel.btn_log.gameObject.SetActive (false);
		Config.gui_manager.bottom_right_panel.btn_tournament.gameObject.SetActive (false);
		// The attack button is rebound to a tutorial action, and log and tournament are hidden.
		Config.gui_manager.bottom_right_panel.setup_button (Config.gui_manager.bottom_right_panel.btn_attack, "on_pvp_task_attack");
		TutorialManager.show_arrow_for (Config.gui_manager.bottom_right_panel.btn_attack.gameObject, 0, 100, -90);
		Config.gui_manager.on_dialog_open += on_attack_dialog_opened;
		current_dialog = NotifyDialog.show_dialog (new Hashtable () {
				{ "text", LanguageManager.get_key("tutorial_pvp_task_text3") },
				{ "animate", true },
				{ "man", true },            
				{ "side", UIAnchor.Side.Bottom },
				{ "no_lock", true }
				});
	}

	/// <summary>
	/// Restores the normal attack binding and buttons once the attack dialog opens, and hides its
	/// close button so the player continues to a search.
	/// </summary>
	void on_attack_dialog_opened (BaseDialog dlg)
	{
		if (dlg is AttackDialog) {
			Config.gui_manager.bottom_right_panel.btn_log.gameObject.SetActive (true);
			Config.gui_manager.bottom_right_panel.btn_tournament.gameObject.SetActive (true);
			Config.gui_manager.on_dialog_open -= on_attack_dialog_opened;
			Config.gui_manager.bottom_right_panel.setup_button (Config.gui_manager.bottom_right_panel.btn_attack, "on_attack");						
			var attack_dialog = dlg as AttackDialog;
			attack_dialog.close_btn.gameObject.SetActive(false);
			TutorialManager.show_arrow_for(attack_dialog.find_user.gameObject,  -150, 0, 0);
			Config.scene.on_response += on_start_pvp;
		}
	}
	
	/// <summary>
	/// Waits for a response after which Config.is_player_user() returns false, then switches to the
	/// battle GUI and starts waiting for the return.
	/// </summary>
	void on_start_pvp ()
	{
		if (!Config.is_player_user ()) {
			TutorialManager.hide_arrow ();
			Config.gui_manager.close_all_dialogs ();
			TutorialManager.toggle_home_gui (false);
			TutorialManager.toggle_battle_gui (true);
			Config.field.unlock_cam ();
			Config.field.unlock_field ();
            if(current_dialog != null)
                current_dialog.close();
			Config.scene.on_response -= on_start_pvp;
			Config.scene.on_response += on_return_home;
		}
	}	
	
	/// <summary>
	/// When Config.is_player_user() is true again, shows the final hint, and closing it ends the
	/// task.
	/// </summary>
	void on_return_home() {
		if (Config.is_player_user()) {
			Config.scene.on_response -= on_return_home;
			TutorialManager.toggle_battle_gui (false);
			current_dialog = NotifyDialog.show_dialog(new Hashtable() {{"text", LanguageManager.get_key("tutorial_pvp_task_text4")},
											{"animate", true},
											{"man", true},
											{"side", UIAnchor.Side.Bottom},
											{"on_close", (SimpleDelegate)on_end_task},
			});						
		}
	}
	
	/// <summary>
	/// Removes the handlers that earlier steps may have added; removing a delegate that was never
	/// added has no effect, so this is valid from any step.
	/// </summary>
	void on_end_task(){
		TutorialManager.toggle_home_gui (true);
		// Unity's object truth test skips a panel or menu that was never set or has been
		// destroyed.
		if(deploy_panel)
            deploy_panel.on_confirm_revert -= on_confirm_revert_defence;
		if(camp_menu)
			camp_menu.on_deploy_clicked -= on_deploy_clicked;
		Config.scene.on_response -= on_return_home;
		Config.scene.on_response -= start_attacking;
		Config.scene.on_response -= on_unit_buy_end;
		Config.gui_manager.on_dialog_open -= on_train_opened;
		Config.gui_manager.on_dialog_open -= on_attack_dialog_opened;
		var end_tool = Config.field.tool as NMoveTool;
		if (end_tool != null) {
			end_tool.on_select -= on_select_barracks;
			end_tool.on_select -= on_camp_selected;
		}
        if(current_dialog != null)
            current_dialog.close();
		TutorialManager.end_single_task(this);
		finished = true;
	}
}
