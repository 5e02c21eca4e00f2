/*
 * Walks the player through one scripted chain of the tutorial: build barracks, train ten
 * HumanShoker units, fight a first battle with a healing-scroll lesson, return home and claim a
 * quest reward, then choose a name and open the build quest branch. Each step is a handler that
 * subscribes to one engine event (dialog open or close, scene response, tool selection, panel
 * event), checks for its own condition, unsubscribes itself and subscribes the next handler. The
 * handlers share the task's fields, chiefly current_dialog, barraks, attack_target and timer, so
 * they must run in that chain order. end_task releases the field and camera and reports completion
 * to TutorialManager.
 */
using System.Collections;
using UnityEngine;
using System;
public class Task5 : TutorialTask
{
	/// <summary>
	/// Player money read when the units shop opens; on_unit_buy_end measures spending against it.
	/// </summary>
	private long money_before_unitbuy;
	/// <summary>
	/// Total money the ten HumanShoker units must cost, derived from the reward manager's drop
	/// table in on_train_opened.
	/// </summary>
	private long money_for_10_shoker;
	private UnitsShopDialog units_dialog;
	private ChangeNameDialog change_name_dialog;
	private ObjectBase barraks;
	private AttackDialog attack_dialog;
	/// <summary>
	/// Set once the healing lesson begins, so the repeated deploy responses and delayed checks
	/// start it only once.
	/// </summary>
	private bool _heal_tutor_started;
	/// <summary>
	/// Marker prefab for the deploy spot; whether it exists also guards on_unit_select,
	/// on_scroll_selected and end_attack against running twice.
	/// </summary>
	private GameObject attack_target;
	/// <summary>
	/// Timer object that drives the deploy effect loop and the delayed battle checks; end_attack
	/// destroys it, which stops every pending call.
	/// </summary>
	private TaskTimer timer;
	/// <summary>
	/// Gold read when the quest list opens; a later rise in gold shows the reward was claimed.
	/// </summary>
	private int _old_gold;
	/// <summary>
	/// Non-building units frozen for the healing lesson, kept so on_scroll_deployed can turn their
	/// AI back on.
	/// </summary>
	private System.Collections.Generic.List<ObjectBase> _current_units = new System.Collections.Generic.List<ObjectBase>();
	
	public Task5()
	{
	}
	
	public override void  start()
	{
		// The skip hook is registered only in dev builds, and end_task removes it under the same
		// check.
		if (Config.is_dev)
		{
			TutorialManager.tutorial_event.addEventListener("bt_skip_tutorials_clicked", new EventDispatcherDelegate(this.on_skip_Task5));
		}
		// The field stays locked until the barracks site is to be placed, so the player can only
		// use the highlighted shop button.
		Config.field.lock_field();
		current_dialog = NotifyDialog.show_dialog(new Hashtable {
					{
						"text",
						LanguageManager.get_key("tutorial_task5_text1")
					},
					{
						"no_lock",
						true
					},
					{
						"man",
						true
					},
					{
						"animate",
						true
					},
					{
						"mirror",
						true
					},
					{
						"side",
						UIAnchor.Side.Bottom
					}
				});
		TutorialManager.show_arrow_for(Config.gui_manager.shop_panel.btn_shop.gameObject, 60f, 0f, 180f);
		TutorialManager.highlight_object(Config.gui_manager.shop_panel.btn_shop.gameObject, new Rect(0f, 0f, 500f, 400f));
		Config.gui_manager.shop_panel.gameObject.SetActive(true);
		Config.gui_manager.shop_panel.setup_button(Config.gui_manager.shop_panel.btn_shop, "on_tutorial_shop3");
		// Stays subscribed through unrelated dialogs; on_dialog_opened removes itself only when
		// the building shop appears.
		Config.gui_manager.on_dialog_open += on_dialog_opened;
	}
	
	private void  on_dialog_opened(BaseDialog dlg)
	{
		// Other dialogs are ignored and keep this handler subscribed.
		if (dlg is BuildingShopDialog)
		{
			this.current_dialog.close();
			this.current_dialog = null;
			BuildingShopDialog dialog = dlg as BuildingShopDialog;
			// Hiding the close button means the shop can only be left by picking an item, which is
			// what fires on_dialog_closed.
			dialog.close_btn.gameObject.SetActive(false);
			BuildingsDialogItem item = dialog.get_dialog_item("barraks");
			TutorialManager.show_arrow_for(item.gameObject, 112f, 0f, 180f);
			TutorialManager.highlight_object(item.gameObject, new Rect(0f, 0f, 450f, 500f));
			Config.gui_manager.on_dialog_open -= on_dialog_opened;
			// The close hook is placed on this dialog instance, so only its closing moves the
			// tutorial on.
			dlg.on_close += on_dialog_closed;
			StatisticsManager.track_tutorial_step("Step 26 (shop_barracks_init)");
		}
	}
	
	private void  on_dialog_closed(BaseDialog dlg)
	{
		if (dlg is BuildingShopDialog)
		{
			dlg.on_close -= on_dialog_closed;
			Config.gui_manager.shop_panel.gameObject.SetActive(false);
			TutorialManager.hide_hightlight();
			// Places the build tool at cell 19,24 and highlights a 4 by 4 area there, so the
			// barracks has one fixed spot; the battle marker later uses the same cell.
			Config.field.tool.force_move(19, 24);
			Config.field.highlight_cell.highlight_cells(19, 24, 4, 4);
			Config.field.lock_build_coords(19, 24, -1);
			TutorialManager.show_arrow_for(Config.field.highlight_cell, 0f, 50f, -90f);
			Vector3 pos = Config.field.highlight_cell.transform.position;
			// The camera target keeps the highlight's x and z but uses a fixed height of 0.5.
			pos.y = 0.5f;
			Config.field_camera.animate_move(pos, 1.5f);
			// The field is unlocked only after the tool is placed, so the player can confirm the
			// placement but not move around freely, and the cancel button is disabled.
			Config.field.unlock_field();
			Config.gui_manager.disable_cancel_btn();
			// Runs on every scene response from here on until a barracks build site exists.
			Config.scene.on_response += on_barraks_build;
		}
	}
	
	private void  on_barraks_build()
	{
		// Looks up the placed object by the item name of the HumanBarraksBuildsite base class;
		// until the server response creating it arrives this is null and the handler waits for the
		// next response.
		barraks = Config.field.get_object_buy_item_name(ObjectBase.class_baseclass_from_name("HumanBarraksBuildsite").item_name);
		if (barraks == null)
		{
			return;
		}
		StatisticsManager.track_tutorial_step("Step 27 (shop_barracks_start)");
		// The build handler is swapped for the finish handler before the field is locked again, so
		// the next responses wait for the finished barracks.
		Config.scene.on_response -= on_barraks_build;
		Config.scene.on_response += on_barraks_end;
		Config.field.highlight_cell.hide();
		Config.field.unlock_build_coords();
		Config.field.lock_field();
		// Clicks the site through the tool at its own coordinates to open its building menu; if no
		// menu comes back, execute_tool is called and the menu is fetched again.
		Config.field.tool.process_click(barraks.x, barraks.y);
		var menu = (barraks as BuildingBase).get_menu();
		if (menu == null)
		{
			barraks.execute_tool();
			menu = (barraks as BuildingBase).get_menu();
		}
		TutorialManager.show_arrow_for(menu.finish_build_btn.gameObject, 0f, 50f, -90f);
		TutorialManager.highlight_object(menu.finish_build_btn.gameObject, new Rect(0f, 0f, 300f, 500f));
	}
	
	private void  on_barraks_end()
	{
		// Same lookup as the build step but for HumanBarraks, so it matches only once construction
		// is finished.
		barraks = Config.field.get_object_buy_item_name(ObjectBase.class_baseclass_from_name("HumanBarraks").item_name);
		if (barraks == null)
		{
			return;
		}
		current_dialog = NotifyDialog.show_dialog(new Hashtable {
					{
						"text",
						LanguageManager.get_key("tutorial_task5_text2")
					},
					{
						"side",
						UIAnchor.Side.Bottom
					},
					{
						"animate",
						true
					},
					{
						"man",
						true
					},
					{
						"no_lock",
						true
					}
				});
		Config.field.unlock_field();
		// Resets the tool before the cast below; lock_selection then limits selection to the
		// barracks and on_select waits for the player to tap it.
		Config.field.set_tool("none");
		Config.scene.on_response -= on_barraks_end;
		TutorialManager.show_arrow_for(barraks.gameObject, 0f, 100f, -90f);
		TutorialManager.hide_hightlight();
		(Config.field.tool as NMoveTool).lock_selection(barraks);
		(Config.field.tool as NMoveTool).on_select += on_select_barack;
	}
	
	private void  on_select_barack(ObjectBase obj)
	{
		// Taps on any other object are ignored and keep the handler subscribed.
		if (obj == barraks)
		{
			current_dialog.close();
			current_dialog = NotifyDialog.show_dialog(new Hashtable {
						{
							"text",
							LanguageManager.get_key("tutorial_task5_text3")
						},
						{
							"side",
							UIAnchor.Side.Center
						},
						{
							"animate",
							true
						},
						{
							"man",
							true
						},
						{
							"no_lock",
							true
						},
						{
							"mirror",
							"true"
						}
					});
			Config.field.lock_field();
			// Moves the camera to a fixed point over two seconds while the field is locked.
			Config.field_camera.animate_move(new Vector3(145, 0.6f, 145), 2);
			(Config.field.tool as NMoveTool).on_select -= on_select_barack;
			var menu = (barraks as BuildingBase).get_menu();
			// The upgrade button is hidden so train is the only path forward from the building
			// menu.
			menu.upgrade_btn.gameObject.SetActive(false);
			TutorialManager.show_arrow_for(menu.train_btn, 0f, 50f, -90f);
			TutorialManager.highlight_object(menu.train_btn.gameObject, new Rect(0f, 0f, 300f, 500f));
			Config.gui_manager.on_dialog_open += on_train_opened;
		}
	}
	
	private void  on_train_opened(BaseDialog dlg)
	{
		if (dlg is UnitsShopDialog)
		{
			current_dialog.close();
			current_dialog = NotifyDialog.show_dialog(new Hashtable {
						{
							"text",
							LanguageManager.get_key("tutorial_task5_text3")
						},
						{
							"side",
							UIAnchor.Side.Bottom
						},
						{
							"man",
							true
						},
						{
							"no_lock",
							true
						},
						{
							"mirror",
							"true"
						}
					});
			// Activates the new notice after it is shown, with the units shop already open.
			if (current_dialog != null)
			{
				current_dialog.activate();
			}
			units_dialog = dlg as UnitsShopDialog;
			units_dialog.close_btn.gameObject.SetActive(false);
			// Caps production at 20 inside the tutorial shop.
			units_dialog.set_produce_limit(20);
			Config.gui_manager.on_dialog_open -= on_train_opened;
			UnitsDialogItem item = units_dialog.get_unit_cell("unit1");
			TutorialManager.show_arrow_for(item.gameObject, 96f, 0f, 180f);
			TutorialManager.highlight_object(item.gameObject, new Rect(0f, 0f, 400f, 400f));
			money_before_unitbuy = Config.app_user.money;
			Hashtable shoker_hash = Config.reward_manager.get_drop("create_0", HumanShokerBase._base_class.costs, 1f);
			// The drop's money entry is cast to int, negated and multiplied by ten; for example a
			// money entry of -50 gives 500, the spend that ten units require.
			money_for_10_shoker = -((int)shoker_hash ["money"]) * 10;
			Config.scene.on_response += on_unit_buy_end;
			// The full-screen background is turned on while the unit cell is highlighted.
			Config.gui_manager.fullScreenBackground.SetActive(true);
		}
	}
	
	private void  on_unit_buy_end()
	{
		// Spending is the money read at shop opening minus current money; with 1000 before and 500
		// now, 500 spent meets a target of 500 and the step advances, while smaller spends wait
		// for the next response.
		if ((money_before_unitbuy - Config.app_user.money) >= money_for_10_shoker)
		{
			// Locks the shop items once the spend is reached, and locks them again on each
			// response in on_finish_units.
			units_dialog.lock_all_items();
			Config.scene.on_response -= on_unit_buy_end;
			GameObject btn = units_dialog.end_btn.gameObject;
			current_dialog.close();
			current_dialog = NotifyDialog.show_dialog(new Hashtable {
						{
							"text",
							LanguageManager.get_key("tutorial_task5_text3")
						},
						{
							"side",
							UIAnchor.Side.Bottom
						},
						{
							"man",
							true
						},
						{
							"no_lock",
							true
						}
					});
			TutorialManager.show_arrow_for(btn, -95f, 0f, 0f);
			TutorialManager.highlight_object(btn, new Rect(0f, 0f, 400f, 300f));
			Config.gui_manager.fullScreenBackground.gameObject.SetActive(true);
			// The end button path is confirmed by the item count, not by money, in
			// on_finish_units.
			Config.scene.on_response += on_finish_units;
		}
	}
	
	private void  on_finish_units()
	{
		// Reads the inventory entry for HumanShoker; a null entry or a count below 10 keeps
		// waiting on later responses.
		UserItem unit_count_check = ItemsManager.by_id(ObjectBase.class_baseclass_from_name("HumanShoker").class_id);
		units_dialog.lock_all_items();
		if (unit_count_check != null && unit_count_check.count >= 10)
		{
			StatisticsManager.track_tutorial_step("Step 29 (shop_units_finish)");
			Config.scene.on_response -= on_finish_units;
			units_dialog.close();
			TutorialManager.hide_arrow();
			TutorialManager.hide_hightlight();
			current_dialog.close();
			// Closing this notice is what starts the attack lesson, through its on_close delegate.
			current_dialog = NotifyDialog.show_dialog(new Hashtable {
						{
							"text",
							LanguageManager.get_key("tutorial_task5_text4")
						},
						{
							"on_close",
							new SimpleDelegate(on_go_attack)
						},
						{
							"animate",
							true
						},
						{
							"side",
							UIAnchor.Side.Bottom
						}
					});
		}
	}
	
	private void  on_go_attack()
	{
		this.current_dialog.close();
		current_dialog = NotifyDialog.show_dialog(new Hashtable {
					{
						"text",
						LanguageManager.get_key("tutorial_task5_text5")
					},
					{
						"no_lock",
						true
					},
					{
						"animate",
						true
					},
					{
						"man",
						true
					},
					{
						"side",
						UIAnchor.Side.Bottom
					}
				});
		Config.gui_manager.bottom_right_panel.gameObject.SetActive(true);
		// Turns on the bottom right panel and sets the attack button up with its tutorial action
		// name before pointing at it.
		Config.gui_manager.bottom_right_panel.setup_button(Config.gui_manager.bottom_right_panel.btn_attack, "on_tutorial_attack2");
		TutorialManager.show_arrow_for(Config.gui_manager.bottom_right_panel.btn_attack.gameObject, -60f, 0f, 0f);
		TutorialManager.highlight_object(Config.gui_manager.bottom_right_panel.btn_attack.gameObject, new Rect(0f, 0f, 500f, 400f));
		Config.gui_manager.on_dialog_open += on_attack_open;
	}
	
	private void  on_attack_open(BaseDialog dlg)
	{
		// Unrelated dialogs pass through and leave this handler subscribed.
		if (dlg is AttackDialog)
		{
			Config.gui_manager.on_dialog_open -= on_attack_open;
			Config.gui_manager.bottom_right_panel.gameObject.SetActive(false);
			attack_dialog = dlg as AttackDialog;
			attack_dialog.close_btn.gameObject.SetActive(false);
			// Disabling the scroll view keeps the first PvE entry in place under the arrow.
			attack_dialog.panel.GetComponent<UIScrollView>().enabled = false;
			current_dialog = NotifyDialog.show_dialog(new Hashtable {
						{
							"text",
							LanguageManager.get_key("tutorial_task5_text6")
						},
						{
							"no_lock",
							true
						},
						{
							"side",
							UIAnchor.Side.Center
						}
					});
			attack_dialog.activate();
			PveDialogItem item = attack_dialog.get_pve_item_by_number(1);
			TutorialManager.show_arrow_for(item.gameObject, 0f, 50f, -90f);
			TutorialManager.highlight_object(item.gameObject, new Rect(0f, 0f, 200f, 200f));
			// Waits for the player to pick a map before pointing at the attack button.
			attack_dialog.on_pve_select += on_map_choose;
			Config.gui_manager.fullScreenBackground.gameObject.SetActive(true);
		}
	}
	
	private void  on_map_choose()
	{
		attack_dialog.on_pve_select -= on_map_choose;
		// Moves the guide to the attack button of the dialog and waits for the attack units panel
		// to be filled.
		TutorialManager.show_arrow_for(attack_dialog.attack.gameObject, 0f, 60f, -90f);
		TutorialManager.highlight_object(attack_dialog.attack.gameObject, new Rect(0f, 0f, 300f, 200f));
		Config.gui_manager.attack_units_panel.on_panel_filled += on_user_changed;
		StatisticsManager.track_tutorial_step("Step 30 (battle_start)");
	}
	
	private void  on_user_changed()
	{
		// The panel-filled event only matters once the current user is no longer the player, so
		// the handler keeps waiting until then.
		if (!Config.is_player_user())
		{
			if (current_dialog != null)
			{
				current_dialog.close();
			}
			Config.gui_manager.top_panel.gameObject.SetActive(false);
			Config.gui_manager.attack_units_panel.gameObject.SetActive(true);
			Config.gui_manager.bottom_right_panel.gameObject.SetActive(false);
			Config.gui_manager.attack_bottom_panel.gameObject.SetActive(false);
			Config.gui_manager.attack_units_panel.on_panel_filled -= on_user_changed;
			// Only the unit1 cell is left usable, so the first deploy is a HumanShoker unit.
			UnitSelectorItem sel_1 = Config.gui_manager.attack_units_panel.get_unit_cell_by_tag("unit1");
			TutorialManager.show_arrow_for(sel_1.gameObject, 0f, 65f, -90f);
			TutorialManager.highlight_object(sel_1.gameObject, new Rect(0f, 0f, 300f, 300f));
			Config.gui_manager.attack_units_panel.disable_all_item_exept(sel_1);
			Config.gui_manager.attack_units_panel.on_unit_select += on_unit_select;
		}
	}
	
	private void  on_unit_select()
	{
		// Unsubscribes before the guard, so a second select never re-enters even when a marker
		// already exists.
		Config.gui_manager.attack_units_panel.on_unit_select -= on_unit_select;
		if (attack_target)
		{
			return;
		}
		TutorialManager.hide_arrow();
		TutorialManager.hide_hightlight();
		Config.field.unlock_field();
		// Three listeners start together: deploy responses, the return home and the win dialog.
		Config.scene.on_response += on_unit_deployed;
		Config.scene.on_response += on_return_home;
		Config.gui_manager.on_dialog_open += on_win_dialog;
		attack_target = ResourcesManager.GetInstatinatedPrefab("Prefubs/Misc/deploy_target");
		// The marker sits on cell 19,24, the same cell the barracks was placed on, converted to
		// world units by CELL_SIZE, and build coords there are locked.
		attack_target.transform.position = new Vector3(19 * Config.CELL_SIZE, 0, 24 * Config.CELL_SIZE);
		Config.field.lock_build_coords(19, 24, 2);
		timer = new GameObject("WarTask1Timer").AddComponent<TaskTimer>();
		// Starts the effect loop one second after the marker appears.
		timer.call_after(new SimpleDelegate(this.restart_play), 1.0f);
		TutorialManager.show_arrow_for(attack_target, 0f, 100f, -90f);
	}
	
	private void  play_deploy_effect()
	{
		AutoDestroyEffect effect = EffectsManager.Instance.spawn_effect("Prefubs/Misc/deploy_effect", 0.6f);
		// Scatters the effect around the marker: a random unit-sphere point scaled by 5 in x and z
		// and 0 in y gives a flat offset of up to 5 units.
		effect.cachedTransform.position = attack_target.transform.position + Vector3.Scale(UnityEngine.Random.onUnitSphere, new Vector3(5, 0, 5));
	}
	
	private void  restart_play()
	{
		// Plays five effects 0.3 seconds apart, then schedules itself again after four seconds, so
		// the loop runs until end_attack destroys the timer.
		timer.call_after(new SimpleDelegate(this.play_deploy_effect), 0f);
		timer.call_after(new SimpleDelegate(this.play_deploy_effect), 0.3f);
		timer.call_after(new SimpleDelegate(this.play_deploy_effect), 0.6f);
		timer.call_after(new SimpleDelegate(this.play_deploy_effect), 0.9f);
		timer.call_after(new SimpleDelegate(this.play_deploy_effect), 1.2f);
		timer.call_after(new SimpleDelegate(this.restart_play), 4.0f);
	}
	
	private void  on_win_dialog(BaseDialog dlg)
	{
		if (dlg is WinDialog)
		{
			end_attack();
		}
	}
	
	private void  on_unit_deployed()
	{
		// Each deploy response schedules a damage check 1.5 seconds later until the healing lesson
		// starts; when the inventory holds no HumanShoker entry, the attack markers are cleared.
		UserItem unit_count_check = ItemsManager.by_id(ObjectBase.class_baseclass_from_name("HumanShoker").class_id);
		if (!_heal_tutor_started)
		{
			timer.call_after(new SimpleDelegate(check_damaged_unit), 1.5f);
		}
		if (unit_count_check == null)
		{
			end_attack();
		}
	}
	
	private void  check_damaged_unit()
	{
		if (_heal_tutor_started)
		{
			return;
		}
		Config.field.lock_field();
		// Searches all distances in the first player layer only; the mask is one bit, so a layer
		// of 8 gives 256. The first unit below full hitpoints starts the lesson and stops the
		// search.
		foreach (ObjectBase obj in ObjectsInRadiusManager.objects_in_radius_physics_mask(Vector3.zero, float.MaxValue, (1 << Config.PLAYER_LAYERS [0])))
		{
			if (obj.attributes.hitpoints < obj.attributes.max_hitpoints.value)
			{
				_heal_tutor_started = true;
				process_damaged_units();
				break;
			}
		}
	}
	
	private void  process_damaged_units()
	{
		Config.field.set_tool("none");
		// Units are frozen half a second after the healing notice appears.
		timer.call_after(new SimpleDelegate(stop_all_units), 0.5f);
		current_dialog = NotifyDialog.show_dialog(new Hashtable {
					{
						"text",
						LanguageManager.get_key("tutorial_task5_text7")
					},
					{
						"no_lock",
						true
					},
					{
						"side",
						UIAnchor.Side.Center
					}
				});
		Config.gui_manager.attack_units_panel.on_unit_select += on_scroll_selected;
	}
	
	private void  stop_all_units()
	{

		// Clearing the marker first is needed: on_scroll_selected returns while attack_target
		// exists. It also destroys the timer and drops the deploy and win listeners.
		end_attack();
		UnitSelectorItem scroll_sel = Config.gui_manager.attack_units_panel.get_unit_cell_by_tag("scroll");
		TutorialManager.show_arrow_for(scroll_sel.gameObject, 0f, 65f, -90f);
		TutorialManager.highlight_object(scroll_sel.gameObject, new Rect(0f, 0f, 300f, 300f));
		Config.gui_manager.attack_units_panel.disable_all_item_exept(scroll_sel);
		// A mask of -1 covers every layer, so both sides' non-building units lose AI, animation,
		// movement and target, and are stored for restart.
		foreach(ObjectBase obj in ObjectsInRadiusManager.objects_in_radius_physics_mask(Vector3.zero, float.MaxValue, -1))
		{
			if (!obj.is_building)
			{
				obj.ai.enabled = false;
				obj.stop_cast_animation();
				obj.stop(true);
				obj.ai.current_target = null;
				_current_units.Add(obj);
			}
		}
	}
	
	private void  on_scroll_selected()
	{
		// If a marker is still there, the scroll selection is ignored and the handler stays
		// subscribed.
		if (attack_target)
		{
			return;
		}
		Config.gui_manager.attack_units_panel.on_unit_select -= on_scroll_selected;
		if (current_dialog != null)
		{
			current_dialog.close();
		}
		Config.field.unlock_field();
		TutorialManager.hide_hightlight();
		// A fresh marker is made on the same 19,24 cell to show where the scroll goes.
		attack_target = ResourcesManager.GetInstatinatedPrefab("Prefubs/Misc/deploy_target");
		attack_target.transform.position = new Vector3(19 * Config.CELL_SIZE, 0, 24 * Config.CELL_SIZE);
		current_dialog = NotifyDialog.show_dialog(new Hashtable {
					{
						"text",
						LanguageManager.get_key("tutorial_task5_text7")
					},
					{
						"no_lock",
						true
					},
					{
						"side",
						UIAnchor.Side.BottomRight
					}
				});
		TutorialManager.show_arrow_for(attack_target, 0f, 100f, -90f);
		Config.scene.on_response += on_response;
	}
	
	/// <summary>
	/// Skips exactly one scene response, then hands the next one to on_scroll_deployed.
	/// </summary>
	private void  on_response()
	{
		Config.scene.on_response -= on_response;
		Config.scene.on_response += on_scroll_deployed;
	}
	
	private void  on_scroll_deployed()
	{
		Config.scene.on_response -= on_scroll_deployed;
		foreach(ObjectBase obj in _current_units)
		{
			// The bool check skips units destroyed during the pause, so only living units get
			// their AI back.
			if ((bool)obj)
			{
				obj.ai.enabled = true;
			}
		}
		if (current_dialog != null)
		{
			current_dialog.close();
		}
		Config.gui_manager.attack_units_panel.enable_all_items();
		TutorialManager.hide_arrow();
		// The marker is destroyed here directly, and the panel items are re-enabled for the rest
		// of the battle.
		UnityEngine.Object.Destroy(attack_target);
		Config.field.unlock_field();
	}

	private void  end_attack()
	{
		// Runs only while a marker exists, so the many callers (win dialog, empty inventory, unit
		// freeze, return home) clean up once per marker.
		if ((bool)(UnityEngine.Object)attack_target)
		{
			Config.scene.on_response -= on_unit_deployed;
			Config.gui_manager.on_dialog_open -= on_win_dialog;
			TutorialManager.hide_arrow();
			UnityEngine.Object.Destroy(timer.gameObject);
			UnityEngine.Object.Destroy(attack_target);
			Config.field.unlock_build_coords();
		}
	}
	
	private void  on_return_home()
	{
		// Every scene response reaches this handler during battle, but it acts only once the
		// current user is the player again, meaning back at home.
		if (Config.is_player_user())
		{
			Config.gui_manager.attack_rb_panel.gameObject.SetActive(false);
			Config.gui_manager.attack_top_panel.gameObject.SetActive(false);
			Config.gui_manager.attack_player_panel.gameObject.SetActive(false);
			Config.gui_manager.attack_units_panel.gameObject.SetActive(false);
			Config.gui_manager.attack_bottom_panel.gameObject.SetActive(false);
			Config.gui_manager.shop_panel.gameObject.SetActive(true);
			Config.gui_manager.shop_panel.btn_achievments.gameObject.SetActive(true);
			// The shop button is shown but disabled, so the achievements button is the only
			// target.
			Config.gui_manager.shop_panel.btn_shop.enabled = false;
			Config.gui_manager.player_panel.gameObject.SetActive(true);
			Config.gui_manager.top_panel.gameObject.SetActive(true);
			// Reports completion through the request queue; the quest dialog hook is only
			// registered in its callback.
			Config.request_queue.add_queued_command("tutorial_complite", null, on_toturial_completed);
			foreach(UserItem item in ItemsManager.all_units())
			{
				if (item.baseclass.item_name == "TutorialHumanDamastor")
				{
					// Each TutorialHumanDamastor unit in the inventory is used up with its whole
					// count.
					Config.request_queue.add_queued_command("use_item", new Hashtable {
								{
									"item_id",
									item.baseclass.class_id
								},
								{
									"item_count",
									(int)item.count
								}
							});
				}
			}
			StatisticsManager.track_tutorial_step("Step 31 (battle_finished)");
			end_attack();
			Config.scene.on_response -= on_return_home;
			Config.field.lock_field();
			current_dialog = NotifyDialog.show_dialog(new Hashtable {
						{
							"text",
							LanguageManager.get_key("tutorial_task5_text8")
						},
						{
							"side",
							UIAnchor.Side.Bottom
						},
						{
							"no_lock",
							true
						},
						{
							"man",
							true
						},
						{
							"animate",
							true
						},
						{
							"mirror",
							true
						}
					});
			TutorialManager.highlight_object(Config.gui_manager.shop_panel.btn_achievments.gameObject, new Rect(0f, 0f, 300f, 200f));
			TutorialManager.show_arrow_for(Config.gui_manager.shop_panel.btn_achievments.gameObject, 40f, 40f, 225f);
		}
	}
	
	private void  on_toturial_completed()
	{
		// Until this callback runs, opening the quest list does not advance the tutorial.
		Config.gui_manager.on_dialog_open += on_quest_opened;
	}
	
	private void  on_quest_opened(BaseDialog dlg)
	{
		if (dlg is QuestListDialog)
		{
			Config.gui_manager.on_dialog_open -= on_quest_opened;
			this.current_dialog.close();
			current_dialog = NotifyDialog.show_dialog(new Hashtable {
						{
							"text",
							LanguageManager.get_key("tutorial_task5_text8")
						},
						{
							"side", UIAnchor.Side.Bottom
						},
						{
							"no_lock",
							true
						},
						{
							"man",
							true
						}
					});
			var dlg_1 = dlg as QuestListDialog;
			// Close, challenge and view controls are disabled and the scroller hidden, leaving the
			// reward button of the quest in group "playboy" as the only action.
			dlg_1.close_btn.enabled = false;
			dlg_1.challenge_friends_btn.enabled = false;
			dlg_1.view.enabled = false;
			dlg_1.scroller_container.gameObject.SetActive(false);
			Config.gui_manager.fullScreenBackground.gameObject.SetActive(true);
			QuestItem item = dlg_1.get_quest_item_by_group("playboy");
			TutorialManager.highlight_object(item.get_reward_btn.gameObject, new Rect(0f, 0f, 610f, 330f));
			TutorialManager.show_arrow_for(item.get_reward_btn.gameObject, -80f, 0f, 0f);
			_old_gold = (int)Config.app_user.gold;
			Config.scene.on_response += on_quest_accepted;
		}
	}
	
	private void  on_quest_accepted()
	{
		// Gold is compared as int against the value read when the list opened; from 10 to 15
		// passes, while an unchanged 10 keeps waiting.
		if ((int)Config.app_user.gold > _old_gold)
		{
			TutorialManager.hide_hightlight();
			TutorialManager.hide_arrow();
			Config.scene.on_response -= on_quest_accepted;
			StatisticsManager.track_tutorial_step("Step 32 (achievment_received)");
			on_finishing_tutorial();
		}
	}
	
	private void  on_post_send(BaseDialog dlg)
	{
		if (dlg is WallPostDialog)
		{
			// Disables the post's close button and points at its ok button, then waits for the
			// post dialog to close.
			Config.gui_manager.on_dialog_open -= on_post_send;
			(dlg as WallPostDialog).close_btn.enabled = false;

			TutorialManager.highlight_object((dlg as WallPostDialog).ok_btn.gameObject, new Rect(0f, 0f, 500f, 500f));
			TutorialManager.show_arrow_for((dlg as WallPostDialog).ok_btn.gameObject, 150f, 0f, 180f);

			Config.gui_manager.on_dialog_close += on_post_closed;
		}
	}
	
	private void  on_post_closed(BaseDialog dlg)
	{
		if (dlg is WallPostDialog)
		{
			Config.gui_manager.on_dialog_close -= on_post_closed;
			TutorialManager.hide_hightlight();
			TutorialManager.hide_arrow();
			// Closing this notice leads to on_finishing_tutorial through its on_close delegate.
			current_dialog = NotifyDialog.show_dialog(new Hashtable {
						{
							"text",
							LanguageManager.get_key("tutorial_task5_text9")
						},
						{
							"on_close",
							new SimpleDelegate(on_finishing_tutorial)
						},
						{
							"side",
							UIAnchor.Side.Bottom
						},
						{
							"man",
							true
						}
					});
		}
	}
	
	private void  on_finishing_tutorial()
	{
		// Does nothing unless the current user is the player, and closes every open dialog before
		// the final notice.
		if (Config.is_player_user())
		{
			Config.gui_manager.close_all_dialogs();
			current_dialog = NotifyDialog.show_dialog(new Hashtable {
						{
							"text",
							LanguageManager.get_key("tutorial_task5_text10")
						},
						{
							"on_close",
							new SimpleDelegate(on_change_name)
						},
						{
							"animate",
							true
						},
						{
							"side",
							UIAnchor.Side.Bottom
						}
					});
		}
	}
	
	private void  on_change_name()
	{
		current_dialog.close();
		// The first flag is passed to the name dialog, and its close button is hidden, so the only
		// exit is finishing the name change.
		current_dialog = ChangeNameDialog.show_dialog(new Hashtable {
					{
						"first",
						true
					}
				});
		change_name_dialog = current_dialog as ChangeNameDialog;
		change_name_dialog.close_btn.gameObject.SetActive(false);
		Config.gui_manager.on_dialog_close += on_name_changed;
		StatisticsManager.track_tutorial_step("Step 33 Change Name");
	}
	
	private void  on_name_changed(BaseDialog dlg)
	{
		// Closings of other dialogs are ignored and leave the handler subscribed.
		if (!(dlg is ChangeNameDialog))
		{
			return;
		}
		Config.gui_manager.on_dialog_close -= on_name_changed;
		current_dialog = NotifyDialog.show_dialog(new Hashtable {
					{
						"text",
						LanguageManager.get_key("tutorial_task5_text11")
					},
					{
						"animate",
						true
					},
					{
						"side",
						UIAnchor.Side.Bottom
					},
					{
						"no_lock",
						true
					}
				});
		Config.gui_manager.quest_panel.gameObject.SetActive(true);
		Config.gui_manager.quest_panel.ItemsEnabled = true;
		// Quests start after the quest panel is enabled, and the build branch item is then looked
		// up on that panel.
		QuestManager.try_start_quests();
		var build_branch = Config.gui_manager.quest_panel.GetItemByBranchName("build_branch");

		if (build_branch != null)
		{
			build_branch.on_click += on_branch_quest_click;
			TutorialManager.show_arrow_for(build_branch.gameObject, 40f, 0f, 180f);
			TutorialManager.highlight_object(build_branch.gameObject, new Rect(0f, 0f, 120f, 120f));
		}
		else
		{
			// Without the branch item the task ends at once instead of waiting for a click.
			Debug.LogError("Quest branch not found!!!");
			end_task();
		}
	}
	
	private void  on_branch_quest_click(GameObject sender)
	{
		var item = sender.GetComponent<BranchQuestItem>();
		// Unsubscribes from the clicked item itself, found through its BranchQuestItem component.
		item.on_click -= on_branch_quest_click;
		end_task();
	}
	
	private void  end_task()
	{
		if (current_dialog != null)
		{
			current_dialog.close();
		}
		TutorialManager.hide_arrow();
		TutorialManager.hide_hightlight();
		// Releases the camera and field locks and then reports completion, so later tutorial tasks
		// start with a free field.
		Config.field.unlock_cam();
		Config.field.unlock_field();
		TutorialManager.task_complete(this);
		if (Config.is_dev)
		{
			TutorialManager.tutorial_event.removeEventListener("bt_skip_tutorials_clicked", new EventDispatcherDelegate(on_skip_Task5));
		}
	}
	
	private void  on_skip_Task5(SimpleEvent e)
	{
		// Dev-only skip: hides the notice and sets the tool and panel delegate fields to null,
		// which drops every subscriber, not just this task's; it does not call end_task.
		hide_current_dialog();
		(Config.field.tool as NMoveTool).on_select = null;
		Config.gui_manager.attack_units_panel.on_panel_filled = null;
		Config.gui_manager.attack_units_panel.on_unit_select = null;
	}
}
