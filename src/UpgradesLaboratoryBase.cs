/*
 * Handles a building that researches unit upgrades one at a time. A running research is stored as
 * the upgrade id in extra_input, with end_time holding the seconds left. Player actions queue
 * commands, and the matching process_local_* methods check each one, charge costs and return new
 * building data, or skip the request. tick shows progress while time remains and queues tick once
 * time runs out.
 */
using UnityEngine;
using System.Collections;

public class UpgradesLaboratoryBase : BuildingBase
{


	private UnitsFactoryProgress _progress_upgrade;
	private int exp;


	#region building
	/// <summary>
	/// The research button appears only while the building itself is not upgrading. The finish
	/// button appears only during a research and is priced from the remaining time.
	/// </summary>
	public override bool execute_tool ()
	{
		base.execute_tool ();

		// Generate Main Menu
		if (_current_menu && !is_upgrading)
			_current_menu.add_research_button ();
		if (_current_menu && producing) 
			_current_menu.add_finish_produce_button (get_finish_gold_cost());

		return true;
	}
	#endregion

	#region showing

	/// <summary>
	/// param, when given, is an upgrade tag whose baseclass the selection dialog focuses.
	/// </summary>
	public override void show_window(object param = null) {
		Baseclass focus_unit = null;
		if (param != null)
			focus_unit = Shoppables.get_baseclass_by_tag (param.ToString ());

		Hashtable param_dict = new Hashtable ();
		param_dict.Add ("title", base_class.name);
		param_dict.Add ("description", LanguageManager.get_key ("units_research_dialog_description"));
		param_dict.Add ("on_select", new BaseclassCallbackDelegate (on_select));
		param_dict.Add ("prefab", ResourcesManager.GetPrefab ("UIItems/UpgradeUnitCell"));
		param_dict.Add ("object", this);
		param_dict.Add ("focus", focus_unit);

		UnitSelectDialog.show_dialog (param_dict);
	}

	private void on_select(Baseclass unit_baseclass) {
		Hashtable param_dict = new Hashtable ();
		param_dict.Add ("baseclass", unit_baseclass);
		param_dict.Add ("factory", this);
		// The info dialog offers an upgrade only while the unit is below its maximum upgrade
		// level.
		param_dict.Add ("upgrade", !UpgradesManager.is_max_upgrade_level(unit_baseclass.upgrade_id));
		
		UnitInfoDialog.show_dialog (param_dict);
	}
	#endregion

	#region server
	public void start_produce(Baseclass base_class) {
		Config.request_queue.add_queued_command ("start_produce", new Hashtable {
			{ "object_id", id },{ "item_id", base_class.upgrade_id }
		});
	}

	public void finish_produce() {
		// The gold amount is priced from end_time when the command is queued;
		// process_local_finish_produce checks it against the user's gold.
		Config.request_queue.add_queued_command ("finish_produce", new Hashtable { { "object_id", id },{ "gold", CostsManager.get_gold_for_seconds(end_time) }});
	}

	protected override void try_drop() {
		Config.request_queue.add_queued_command ("try_drop", new Hashtable { 
			{ "key", "destroy_lab_bld_chance" }, { "position", object_transform.position }
		});
	}

	public UpgradeBaseclass get_producing_upgrade() {
		// Returns null when no research is running; otherwise extra_input must parse as an int.
		if (!string.IsNullOrEmpty (extra_input)) {
			return UpgradesList.get_by_id (int.Parse (extra_input));
		}
		return null;
	}

	public bool producing {
		get { return !string.IsNullOrEmpty (extra_input); }
	}

	/// <summary>
	/// While research time remains, opens the progress bar once with the upgrade's icon and updates
	/// it. Once end_time reaches zero, closes the bar and queues tick on every call until
	/// extra_input is cleared.
	/// </summary>
	protected override void tick() {
		base.tick ();

		if (producing) {
			if (end_time <= 0) {
				if (_progress_upgrade != null) {
					_progress_upgrade.close ();
					_progress_upgrade = null;
				}
				Config.request_queue.add_queued_command ("tick", new Hashtable {
					{ "object_id", id }
				});
			} else {
				if (_progress_upgrade == null) {
					_progress_upgrade = Config.gui_manager.show_progress_for_factory(this);
					_progress_upgrade.upgrade_icon (get_producing_upgrade().shop_icon);
				}

				UpgradeBaseclass bc = get_producing_upgrade ();
				UserUpgrade uu = UpgradesManager.get_upgrade (bc.class_id);
				// Progress is measured against the stage the research leads to: the current level
				// plus one, or level 1 when the upgrade isn't owned yet, with progress as the
				// elapsed fraction of that stage's length.
				int current_level = uu != null ? (int)uu.level + 1 : 1;
				int total_level_time = bc.get_total_stage_length (current_level);

				progress = 1 - (end_time / total_level_time);
				_progress_upgrade.update_progress (progress, StringHelper.seconds_to_time(end_time));
			}
		} else {
			// With no research running, a bar still open is closed once end_time reaches zero.
			if (end_time <= 0 && _progress_upgrade != null) {
				_progress_upgrade.close ();
				_progress_upgrade = null;
			}
		}
	}

	public override bool is_busy {
		get {
			return is_upgrading || producing;
		}
	}
		
	#endregion

	#region local
	/// <summary>
	/// Rejects a second research while one is running. Otherwise it charges the costs under the key
	/// create_&lt;level&gt;, where level is the owned level or 0, so a first research uses create_0
	/// and lasts the stage length of level 1.
	/// </summary>
	public override Hashtable process_local_start_produce (Hashtable json, RequestData RequestData)
	{
		// if lab busy
		if (producing) {
			RequestData.skip ();
			return null;
		}

		Hashtable data = to_json_data ();
		int item_id = (int)RequestData.data ["item_id"];
		UpgradeBaseclass bc = UpgradesList.get_by_id (item_id);
		UserUpgrade uu = UpgradesManager.get_upgrade (item_id);
		int current_level = uu != null ? (int)uu.level : 0;

		Hashtable remove_errors;
		Hashtable remove_jsons = Config.reward_manager.process_reward ("create_" + current_level, bc.costs, json, out remove_errors);
		// A null result means the costs couldn't be paid, so the errors are reported and the
		// request is skipped with no data change.
		if (remove_jsons == null) {
			Config.reward_manager.process_errors (remove_errors, RequestData);
			RequestData.skip ();
			return null;
		}

		// change data
		data ["end_time"] = bc.get_total_stage_length(current_level + 1);
		data ["extra_input"] = item_id;

		// On mobile, a local notification is scheduled for the same duration, keyed by the
		// upgrade's class id.
		if (Config.is_mobile) {
			MonoSingleton<NotificationManager>.Instance.schedule_local_notification (bc.get_total_stage_length (current_level + 1),
				LanguageManager.get_key ("notification_unit_is_upgraded"), bc.class_id, CalendarUnit.Era, 2);
		}

		return data;
	}

	/// <summary>
	/// Finishes a research for gold. It shows the no-gold dialog and skips when nothing is
	/// researching or the gold is short. Otherwise it takes the gold, grants the upgrade, awards
	/// experience, tracks the spend, and clears end_time and extra_input.
	/// </summary>
	public override Hashtable process_local_finish_produce (Hashtable json, RequestData RequestData)
	{
		// get args
		int gold_cost = (int)RequestData.data ["gold"];
		// prevalidate
		if (!producing || (int)Config.app_user.gold < gold_cost) {
			Hashtable p = new Hashtable ();
			p.Add ("timer", new NoGoldTimerDelegate (get_upgrade_timeleft));
			p.Add ("object", this);

			NoGoldDialog.show_dialog (p);

			RequestData.skip ();
			return null;
		}

		RtsHash.add_user_gold (json, -gold_cost);

		int item_id = int.Parse (extra_input);
		UpgradesManager.add_upgrade (json, item_id);

		// calculate exp
		UserUpgrade uu = UpgradesManager.get_upgrade (item_id);
		// Experience is priced from the full stage length of the level read after add_upgrade plus
		// one, or level 1 when there is no record.
		int current_level = uu != null ? (int)uu.level + 1 : 1;
		exp = CostsManager.get_exp_for_seconds (UpgradesList.get_by_id (item_id).get_total_stage_length(current_level));

		UpgradeBaseclass up = UpgradesList.get_by_id (item_id);

		RtsHash.add_user_exp (json, exp);
		Config.gui_manager.spawn_float_text_world ("+" + exp.ToString (), object_transform.position, Config.c_exp, 20);

		on_reseach_finish( UpgradesList.get_by_id (item_id), current_level + 1);

		// track expense
		StatisticsManager.track_use_gold ("Finish lab upgrade:" + base_class.item_name + ":" + up.get_param<string>("_item_name"), "Level " + current_level, gold_cost);
		Hashtable result = to_json_data ();
		result ["end_time"] = 0;
		result ["extra_input"] = string.Empty;

		if (Config.is_mobile) {
			MonoSingleton<NotificationManager>.Instance.cancel_local_notification (item_id);
		}

		return result;
	}
		
	/// <summary>
	/// Completes a research whose timer has run out, as queued by tick; in any other state it skips
	/// the request and returns null.
	/// </summary>
	public override Hashtable process_local_tick (Hashtable json, RequestData RequestData)
	{
		Hashtable result = to_json_data ();

		if (producing && end_time <= 0) {
			int item_id = int.Parse (extra_input);
			UpgradesManager.add_upgrade (json, item_id);

			UserUpgrade uu = UpgradesManager.get_upgrade (item_id);
			int current_level = uu != null ? (int)uu.level + 1 : 1;
			// The level used to price experience is capped at max_level - 1; with max_level 5 and
			// owned level 4, the level 5 becomes 4.
			if (uu != null && current_level >= uu.baseclass.max_level)
				current_level = uu.baseclass.max_level - 1;

			int exp_amount = CostsManager.get_exp_for_seconds (UpgradesList.get_by_id (item_id).get_total_stage_length(current_level));
			RtsHash.add_user_exp (json, exp_amount);
			Config.gui_manager.spawn_float_text_world ("+" + exp_amount.ToString (), object_transform.position, Config.c_exp, 20);

			on_reseach_finish (UpgradesList.get_by_id (item_id), current_level + 1);
			result ["end_time"] = 0;
			result ["extra_input"] = string.Empty;
		} else {
			RequestData.skip ();
			result = null;
		}

		return result;

	}
	#endregion

	#region levelup
	private void on_reseach_finish(UpgradeBaseclass bc, int level) {
		if (Config.is_mobile)
			return;
	}

    protected override void play_select_sound() {
        MonoSingleton<SoundManager>.Instance.play("select_military_building", object_transform.position);
    }
    #endregion
    /// <summary>
    /// During a research, a speedup works only if the user's gold covers the price of the remaining
    /// time, and then finish_produce is queued; otherwise it returns false. With no research, the
    /// base rule applies.
    /// </summary>
    protected override bool check_speedup()
    {
        if (producing)
        {
            int cost = CostsManager.get_gold_for_seconds(end_time);
            if (cost <= (int)Config.app_user.gold)
            {
                finish_produce();
                return true;
            }

        }
        else
            return (base.check_speedup());
        return false;
    }
    
}
