/// <summary>
/// A scripted tutorial task that walks the player through three things in order: placing and
/// finishing a storage building from the shop, collecting resources from an extractor, and buying a
/// worker from the gold shop. Each step's handler subscribes the next handler to a GUI, scene or
/// tutorial event and unsubscribes itself once its condition is met. The handlers share the
/// inherited current_dialog, which holds the hint currently on screen. old_money and the two
/// gold-shop fields carry state between handlers. The chain ends in end_task, which reports the
/// task complete to TutorialManager.
/// </summary>
public class Task4: TutorialTask 
{	
	/// <summary>
	/// Money snapshot taken when collection starts; on_pick compares the live balance against it to
	/// detect a collection.
	/// </summary>
	long old_money;
	/// <summary>
	/// Assigned by whichever of on_worker_dialog_opened or on_worker_dialog_inited runs first.
	/// </summary>
	GoldsShopDialog golds_shop_dialog;
	TutorialGoldsDialogItem golds_dialog_item;
	
	public override void start()
	{			
		// on skip
		if(Config.is_dev)
		{
			// Registered only in dev builds, and end_task removes it under the same condition.
			TutorialManager.tutorial_event.addEventListener("bt_skip_tutorials_clicked", on_skip_Task4);
		}			
		
		// lock field
		Config.field.lock_field();
		Config.mode = StageMode.MODE_DEPLOY;
		// The mode is set to deploy around the queued revert, and on_reverted runs as the
		// command's callback, so nothing else in the task starts until that request completes.
		Config.request_queue.add_queued_command("revert_defence", new System.Collections.Hashtable{{"units", ""}}, on_reverted);
	}
	
	void on_reverted()
	{
		Config.mode = StageMode.MODE_BUILDER;
		current_dialog = NotifyDialog.show_dialog(new System.Collections.Hashtable{
			{"text", LanguageManager.get_key("tutorial_task4_text1")}, 
			{"on_close", (SimpleDelegate)second_notify},
			{"side", UIAnchor.Side.Bottom}
		});
		
		// Queued with a null callback, so the tutorial flow does not wait for this save.
		Config.request_queue.add_queued_command("save_defence", new System.Collections.Hashtable{
			{"units", Config.app_user.defence_units},
			{"heroes", HeroesManager.heroes_defence()},
		}, null);
		
	}
 
	void second_notify()
	{
		
		// The camera stays locked while the player is pointed at the shop button.
		Config.field.lock_cam();
		current_dialog = NotifyDialog.show_dialog(new System.Collections.Hashtable{
			{"text", LanguageManager.get_key("tutorial_task4_text2")}, 
			{"no_lock", true},
			{"side", UIAnchor.Side.Bottom}
		});
		
		TutorialManager.show_arrow_for(Config.gui_manager.shop_panel.btn_shop.gameObject, 60f, 0f, 180f);
		TutorialManager.highlight_object(Config.gui_manager.shop_panel.btn_shop.gameObject, new UnityEngine.Rect(0f, 0f, 500f, 400f));
		Config.gui_manager.shop_panel.gameObject.SetActive(true);
		Config.gui_manager.resources_panel.gameObject.SetActive(true);
		Config.gui_manager.shop_panel.setup_button(Config.gui_manager.shop_panel.btn_shop, "on_tutorial_shop2", LanguageManager.get_key("hud_btn_shop"), "text");
		// Fires for every dialog; on_dialog_opened ignores everything except a BuildingShopDialog
		// and unsubscribes itself once one appears.
		Config.gui_manager.on_dialog_open += on_dialog_opened;
	}
	
	void on_dialog_opened(BaseDialog dlg) 
	{		
		if (dlg is BuildingShopDialog) 
		{
			// Closes the second hint and clears the reference so later null checks do not act on a
			// dialog that is already closed.
			current_dialog.close();
		    current_dialog = null;
						
			Config.gui_manager.shop_panel.gameObject.SetActive(false);
			BuildingShopDialog shop_dlg = dlg as BuildingShopDialog;
			// With the close button hidden, on_dialog_closed treats any closing of this shop as
			// the point where placement begins.
			shop_dlg.close_btn.gameObject.SetActive(false);			
			BuildingsDialogItem storage_dialog_item = shop_dlg.get_dialog_item("storage");
			TutorialManager.show_arrow_for(storage_dialog_item.gameObject, 112f, 0f, 180f);
			TutorialManager.highlight_object(storage_dialog_item.gameObject, new UnityEngine.Rect(0f, 0f, 450f, 500f));
			
			Config.gui_manager.on_dialog_open -= on_dialog_opened;			
			dlg.on_close += on_dialog_closed; 
			StatisticsManager.track_tutorial_step("Step 20 (shop_storage_init)");
		}
	}

	void on_dialog_closed(BaseDialog dlg)
	{
		if (dlg is BuildingShopDialog) 
		{
			dlg.on_close -= on_dialog_closed;
			// Moves the placement tool to cell 28,21, highlights a 2 by 2 area there and restricts
			// building to those coordinates.
			Config.field.tool.force_move(28, 21);
			TutorialManager.hide_hightlight();
			Config.field.highlight_cell.highlight_cells(28, 21, 2, 2);
			Config.field.lock_build_coords(28, 21, -1);
			TutorialManager.show_arrow_for(Config.field.highlight_cell, 0f, 50f, -90f);
			// The camera goes to the highlighted cell's position with its height forced to 0.5.
			UnityEngine.Vector3 up = Config.field.highlight_cell.transform.position;
			up.y = 0.5f;
			Config.field_camera.animate_move(up, 1.5f);
			Config.field.unlock_field();
			Config.gui_manager.disable_cancel_btn();
			// on_storage_build runs on every scene response and returns early until the buildsite
			// exists, so it stays subscribed across unrelated responses.
			Config.scene.on_response += on_storage_build;
		}
	}
	
	void on_storage_build()
	{
		// A null result means the storage buildsite has not been placed yet.
		ObjectBase storage_build = Config.field.get_object_buy_item_name(ObjectBase.class_baseclass_from_name("HumanStorageBuildsite").item_name);
		
		if (storage_build == null)
		{
			return;
		}
		
		StatisticsManager.track_tutorial_step("Step 21 (shop_storage_start)");
		Config.field.unlock_build_coords();
		Config.field.highlight_cell.hide();	
		// Swaps handlers so the next scene responses wait for the finished building instead of the
		// buildsite.
		Config.scene.on_response -= on_storage_build;
		Config.scene.on_response += on_storage_end;
		Config.field.lock_field();
		// Clicks the buildsite's own coordinates to select it. If no menu exists after that,
		// execute_tool is used to open one, and the arrow then points at its finish-build button.
		Config.field.tool.process_click(storage_build.x, storage_build.y);
		ObjectMenu menu = (storage_build as BuildingBase).get_menu();

		if (menu == null) 
		{
			storage_build.execute_tool();
			menu = (storage_build as BuildingBase).get_menu();
		}

		TutorialManager.show_arrow_for(menu.finish_build_btn.gameObject, 0f, 50f, -90f);
		TutorialManager.hide_hightlight();
		TutorialManager.highlight_object(menu.finish_build_btn.gameObject, new UnityEngine.Rect(0f, 0f, 300f, 500f));
	}
	
	void on_storage_end()
	{
		// Waits until a finished HumanStorage is on the field; a missing one leaves the handler
		// subscribed.
		ObjectBase storage = Config.field.get_object_buy_item_name((ObjectBase.class_baseclass_from_name("HumanStorage")).item_name);
				
		if (storage == null)
		{
			return;
		}
		StatisticsManager.track_tutorial_step("Step 22 (shop_storage_finish)");
		Config.scene.on_response -= on_storage_end;

		TutorialManager.hide_arrow();
		TutorialManager.hide_hightlight();
		current_dialog = NotifyDialog.show_dialog(new System.Collections.Hashtable{
			{"text", LanguageManager.get_key("tutorial_task4_text3")}, 
			{"on_close", (SimpleDelegate)on_go_collect_essence},
			{"animate", true},
			{"side", UIAnchor.Side.Bottom}
		});
	}
	
	void on_go_collect_essence()
	{
		// Allows collection on every ResourceCollect component under the game container.
		ResourceCollect[] rcs = Config.gui_manager.game_container.GetComponentsInChildren<ResourceCollect>();
		
		foreach (ResourceCollect rc in rcs)
		{
			rc.can_collect = true;
		}
		
		Config.field_camera.animate_move(new UnityEngine.Vector3(120f, 0.4f, 100f), 2f);
		current_dialog.close();
		current_dialog = NotifyDialog.show_dialog(new System.Collections.Hashtable{
			{"text", LanguageManager.get_key("tutorial_task4_text4")}, 
			{"no_lock", true},
			{"side", UIAnchor.Side.Bottom}
		});
		
		// Looks up the extractor whose resources the player is asked to collect.
		ObjectBase extractor = Config.field.get_object_buy_item_name(ExtractorBase.class_baseclass_from_name("HumanExtractor").item_name);
		
		// The field is unlocked, but the move tool's selection is then locked to the extractor
		// alone.
		Config.field.unlock_field();
		(Config.field.tool as NMoveTool).lock_selection(extractor);
		TutorialManager.show_arrow_for((extractor as ExtractorBase).icon, 0f, 50f, -90f);
		// Any later increase in money above this value counts as the collection.
		old_money = Config.app_user.money;
		Config.scene.on_response += on_pick;
		StatisticsManager.track_tutorial_step("Step 23 (essence_moved)");
	}
	
	void on_pick()
	{		
		// Only a strict increase advances the task; an equal or lower balance keeps the handler
		// waiting.
		if (old_money < Config.app_user.money)
		{
			TutorialManager.hide_arrow();
			Config.scene.on_response -= on_pick;
			current_dialog.close();
			current_dialog = NotifyDialog.show_dialog(new System.Collections.Hashtable{
				{"text", LanguageManager.get_key("tutorial_task4_text5")}, 
				{"on_close", (SimpleDelegate)hire_worker},
				{"side", UIAnchor.Side.Bottom}
			});
			
			(Config.field.tool as NMoveTool).unlock_selection();
			Config.field.lock_field();
		}
	}
	
	void hire_worker()
	{
		Config.field_camera.animate_move(new UnityEngine.Vector3(145f, 0.7f, 145f), 2);
		Config.gui_manager.top_panel.gameObject.SetActive(true);
		// The shield purchase is disabled so only the worker button is usable on the top panel.
		Config.gui_manager.top_panel.buy_shield.enabled = false;		
		current_dialog = NotifyDialog.show_dialog(new System.Collections.Hashtable{
			{"text", LanguageManager.get_key("tutorial_task4_text6")}, 
			{"no_lock", true},
			{"side", UIAnchor.Side.Bottom}
		});
		
		TutorialManager.show_arrow_for(Config.gui_manager.top_panel.buy_worker.gameObject, 0f, -30f, 90f);
		TutorialManager.highlight_object(Config.gui_manager.top_panel.buy_worker.gameObject, new UnityEngine.Rect(0f, 0f, 500f, 400f));
		Config.gui_manager.top_panel.setup_button(Config.gui_manager.top_panel.buy_worker, "on_tutorial_shop4");
		// Opening the gold shop and its init-complete event are both listened for, because
		// on_worker_dialog_inited falls back to the current dialog when the open event has not set
		// the field.
		Config.gui_manager.on_dialog_open += on_worker_dialog_opened;		
		TutorialManager.tutorial_event.addEventListener("gold_shop_dialog_init_complete", on_worker_dialog_inited);		
		StatisticsManager.track_tutorial_step("Step 24 (shop_worker_start)");
	}
	
	void on_worker_dialog_opened(BaseDialog dlg)
	{		
		if (dlg is GoldsShopDialog) 
		{
			current_dialog.close();
		    current_dialog = null;
			
			golds_shop_dialog = dlg as GoldsShopDialog;
			Config.gui_manager.on_dialog_open -= on_worker_dialog_opened;
			TutorialManager.hide_arrow();
			TutorialManager.hide_hightlight();			
		}
	}
	
	void on_worker_dialog_inited(SimpleEvent e)
	{
		// If the open event has not assigned the dialog yet, the current GUI dialog is taken and
		// the open listener is dropped here instead.
		if (!golds_shop_dialog)
		{
			golds_shop_dialog = Config.gui_manager.get_current_dialog() as GoldsShopDialog;
			Config.gui_manager.on_dialog_open -= on_worker_dialog_opened;
			if (current_dialog != null)
			{
				current_dialog.close();
			}
		}
		golds_shop_dialog.close_btn.gameObject.SetActive(false);
		// Shop item 1 is the one the player must buy, and item 0 has its collider disabled so it
		// cannot be clicked meanwhile.
		golds_dialog_item = golds_shop_dialog.get_shop_item(1) as TutorialGoldsDialogItem;		
		(golds_shop_dialog.get_shop_item(0)).collider.enabled = false;
		TutorialManager.tutorial_event.removeEventListener("gold_shop_dialog_init_complete", on_worker_dialog_inited);
		// Buying item 1 triggers on_spice_bought, which moves the guidance on to item 0.
		golds_dialog_item.on_buy += on_spice_bought;
		current_dialog = NotifyDialog.show_dialog(new System.Collections.Hashtable{
			{"text", LanguageManager.get_key("tutorial_task4_text7")}, 
			{"no_lock", true},
			{"side", UIAnchor.Side.Top}
		});
		
		TutorialManager.show_arrow_for(golds_dialog_item.gameObject, 112f, 0f, 180f);
		TutorialManager.hide_hightlight();
	}
	
	void on_spice_bought()
	{
		// Hides the bought item and makes item 0 clickable again, then points the arrow at it.
		golds_dialog_item.gameObject.SetActive(false);
		(golds_shop_dialog.get_shop_item(0)).collider.enabled = true;
		if (current_dialog != null)
		{
			current_dialog.close();
			current_dialog = null;
		}
		
		ShopDialogItem confirm = golds_shop_dialog.get_shop_item(0);
		TutorialManager.show_arrow_for(confirm.gameObject, 112f, 0f, 180f);
		TutorialManager.highlight_object(confirm.gameObject, new UnityEngine.Rect(0f, 0f, 450f, 500f));
		// Clears the highlight on the next dialog of any type that opens, then unsubscribes.
		Config.gui_manager.on_dialog_open += on_worker_confirm_dialog_opened;		
		golds_shop_dialog.on_close += on_worker_dialog_closed;		
	}
	
	void on_worker_confirm_dialog_opened(BaseDialog dlg)
	{
		TutorialManager.hide_hightlight();
		Config.gui_manager.on_dialog_open -= on_worker_confirm_dialog_opened;
	}
	
	void on_worker_dialog_closed(BaseDialog dlg) 
	{
		if (dlg is GoldsShopDialog) 
		{
			dlg.on_close -= on_worker_dialog_closed;
			// After the gold shop closes, the worker button is disabled so it cannot be used again
			// during the tutorial.
			Config.gui_manager.top_panel.buy_worker.enabled = false;
			TutorialManager.hide_arrow();
			// The task completes on the next scene response after the shop closes.
			Config.scene.on_response += end_task;
			StatisticsManager.track_tutorial_step("Step 25 (shop_worker_finish)");
		}
	}
	
	void end_task()
	{
		Config.scene.on_response -= end_task;
		// The skip listener is removed after completion is reported, and only in dev builds,
		// matching start.
		TutorialManager.task_complete(this);
		
		if(Config.is_dev)
		{
			TutorialManager.tutorial_event.removeEventListener("bt_skip_tutorials_clicked", on_skip_Task4);
		}
	}
	
	void on_skip_Task4(SimpleEvent e)
	{
		// Skipping only hides the dialog currently shown; the subscribed handlers are not removed
		// here.
		hide_current_dialog();
	}

}
