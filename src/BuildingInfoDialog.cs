/*
 * Shows one building's details: init_dialog reads the baseclass, the placed object and the upgrade
 * flag from param, then picks a GenericBuildingInfo subtype by baseclass tag that fills the title,
 * bars and parameter rows through setup_bar and setup_param and is refreshed every frame from
 * Update. Start wires the buttons and calls show_model, which spawns a 3D preview that the
 * scroller spins and that is removed when the dialog closes or is destroyed. on_upgrade queues an
 * upgrade request, first going through the no-worker dialog when no worker is free. show_model and
 * Update use baseclass and _info_panel, so init_dialog must run before Start and the first Update.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Baseclass info.
/// </summary>
public class BuildingInfoDialog : GenericBaseDialog<BuildingInfoDialog>
{
	public UIButtonMessage close_btn;
	public UIButtonMessage buy_btn;
	public UIButtonMessage back_btn;
	public UISprite back_btn_bg;
	public UISprite hero_rank_icon;
	public UISprite upgrade_btn_bg;

	public UnitInfoScroll scroller;
	
	public Transform pararm1;
	public Transform pararm2;
	public Transform pararm3;

	public UILabel time_label;
	public UILabel time_value;
	public UILabel title;
	public UILabel desc_title;
	public UILabel description_label;
	public UILabel hq_level_require;
	public UILabel hero_level_require;
	public UIGrid items_container;
	public UIGrid items_container2;
	public UIGrid progress_container;
	public UIGrid dev_button_grid;

	/// <summary>
	/// Controls whether the upgrade time and buy button show, is passed to every progress bar, and
	/// picks the preview prefab in show_model.
	/// </summary>
	public bool has_upgrade;

	public static string get_prefab_path()
	{
		return "Dialogs/BuildingInfoDialog";
	}

	protected	Baseclass				baseclass;
	protected	UpgradesLaboratoryBase	_factory = null;
	protected	BuildingBase			_object;
	/// <summary>
	/// Filled through the out parameter of WorkerManager.NoWorkerDialog and read later by
	/// start_new_build.
	/// </summary>
	private		ObjectBase				_bld_to_upgrade = null;
	private		Transform				_unit_object;
	private		Rotator					_unit_rotator;
	private		GenericBuildingInfo		_info_panel;

	public override void Start()
	{
		base.Start();
		setup_button(close_btn, "close_all");
		setup_button(buy_btn, "on_upgrade");

		time_label.text = LanguageManager.get_key("building_info_dialog_upgrade_time");

		// back to info dialog (if has open more then one dialog)
		if (Config.gui_manager.shown_dialog_count > 1)
		{
			setup_button(back_btn, "back");
		}
		else 
		{
			back_btn.gameObject.SetActive(false);
			back_btn_bg.gameObject.SetActive(false);
		}
		
		show_model();
	}

	public override void init_dialog(Hashtable param)
	{
		baseclass = param["baseclass"] as Baseclass;
		_object = param["object"] as BuildingBase;
		// Unboxing cast: throws if "upgrade" is missing or not a bool.
		has_upgrade = (bool)param["upgrade"];

		desc_title.text = LanguageManager.get_key("building_info_dialog_description_label");

		// Unknown tags fall back to GenericBuildingInfo; only some panel types receive the placed
		// object.
		switch (baseclass.tag)
		{
			case "extractor":
				_info_panel = new ExtractorBuildingInfo(this, baseclass, _object);
				break;
			case "storage":
				_info_panel = new StorageBuildingInfo(this, baseclass, _object);
				break;
			case "stash":
				_info_panel = new StashBuildingInfo(this, baseclass);
				break;
			case "turret1":
			case "turret2":
			case "turret3":
				_info_panel = new GunBuildingInfo(this, baseclass);
				break;
			case "turret4":
			case "turret5":
			case "turret6":
				_info_panel = new GunBuildingInfo(this, baseclass);
				break;
			case "turret7":
				_info_panel = new GunBuildingInfo(this, baseclass);
				break;
			case "turret8":
				_info_panel = new GunBuildingInfo(this, baseclass);
				break;
			case "barraks":
			case "factory":
				_info_panel = new BarrackInfo(this, baseclass);
				break;
			case "hg":
				_info_panel = new HqBuildingInfo(this, baseclass, _object);
				break;
			case "camp":
				_info_panel = new CampBuildingInfo(this, baseclass);
				break;
			case "clan_hall":
				_info_panel = new ClanHallBuildingInfo(this, baseclass);
				break;
			case "trap3":
			case "trap2":
			case "trap1":
				_info_panel = new TrapInfo(this, baseclass, _object);
				break;
			default:
				_info_panel = new GenericBuildingInfo(this, baseclass);
				break;
		}

		// These follow has_upgrade first, and refresh_requirments below may hide buy_btn again, so
		// this order must be kept.
		time_label.gameObject.SetActive(has_upgrade);
		time_value.gameObject.SetActive(has_upgrade);
		buy_btn.gameObject.SetActive(has_upgrade);
		
		refresh_requirments();
		_info_panel.show_title();
		_info_panel.set_param();
		
		// Level-setting buttons appear only in dev builds, for a player user or in editor mode,
		// and only for a placed object that is not busy.
		if (Config.is_dev && (Config.is_player_user() || Config.mode == RUNNING_MODE.EDITOR) && _object != null && ! _object.is_busy)
			init_dev_buttons();

		// Only the presence of "hide_back" matters, not its value.
		if (param.ContainsKey("hide_back"))
		{
			back_btn.gameObject.SetActive(false);
			back_btn_bg.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Hides the buy button when the HQ level is below the next level's requirement or when no next
	/// level exists (the building is at max level). Otherwise it checks the hero level through the
	/// reward manager and writes the money cost onto the button.
	/// </summary>
	private void refresh_requirments()
	{
		if (Config.is_player_user() && LimitationManager.current_hg_level < _info_panel.NextLevelUpgradeHqRequire)
		{
			hq_level_require.text = LanguageManager.get_key ("building_info_dialog_hq_require", _info_panel.NextLevelUpgradeHqRequire);
			hq_level_require.cachedGameObject.SetActive(true);
			UILabel backet_buy_btn = buy_btn.GetComponentInChildren<UILabel>();
			if (backet_buy_btn != null)
				{
					backet_buy_btn.color = Color.red;
				}
			buy_btn.gameObject.SetActive(false); // hide buy button if HQ level to low
		}
		else 
		{
			hq_level_require.cachedGameObject.SetActive(false);
		}

		// hide upgrade button if object can't be updated
		Baseclass next_level_baseclass = ObjectBase.class_level_baseclass(baseclass, _info_panel.CurrentLevel + 1);
		if (next_level_baseclass == null)
		{
			hero_level_require.gameObject.SetActive(false);
			buy_btn.gameObject.SetActive(false);
			return;
		}

		// Get the information for userlevel and adjust the text from it
		Hashtable errors_hero_level = Config.reward_manager.get_errors("create", next_level_baseclass.costs, 1f);
		Hashtable overall_costs = Config.reward_manager.get_drop("create", next_level_baseclass.costs, 1f);
		if (errors_hero_level.ContainsKey("level"))
		{
			// Drop values are negative costs, so negation gives the positive level; a drop "level"
			// of -12 means level 12 is needed and the icon becomes "human_rank_" plus the rank for
			// level 12.
			int needed_level = -int.Parse(overall_costs["level"].ToString());
			
			upgrade_btn_bg.color = new Color32 (180, 125, 90, 255);

			// UPGRADE BUTTON HERO RANK REQUIREMENT
			hero_level_require.gameObject.SetActive(true);
			hero_level_require.text = LanguageManager.get_key("not_enough_lvl_to_update", needed_level);
			hero_rank_icon.spriteName = "human_rank_" + User.rank_by_level(needed_level);
			hero_rank_icon.MakePixelPerfect();
		}
		else
			hero_level_require.gameObject.SetActive(false);

		// The "money" drop must be a boxed int; it is negated to a positive amount before
		// formatting.
		update_button_text (buy_btn, StringHelper.format_cost(-(int)overall_costs["money"], " "), "text");

	}

	private void init_dev_buttons()
	{
		GameObject dev_btn_prefab = ResourcesManager.GetPrefab ("UIItems/button") as GameObject;
		// At most 10 buttons, stopping at the first level with no baseclass; each button's name
		// holds its level, which on_dev_set_level reads back.
		for (int i = 0; i < 10; i++)
		{
			Baseclass level_one = ObjectBase.class_level_baseclass(_object.base_class, i + 1);
			if (level_one == null)
				break;
			GameObject dev_btn = NGUITools.AddChild(dev_button_grid.gameObject, dev_btn_prefab);
			dev_btn.name = (i + 1).ToString();
			setup_button(dev_btn.GetComponent<UIButtonMessage>(), "on_dev_set_level", (i + 1).ToString(), "text");
		}
		dev_button_grid.Reposition();
	}

	private void on_dev_set_level(GameObject sender)
	{
		// Parses the level stored in the button's name by init_dev_buttons.
		_object.dev_set_level(int.Parse(sender.name));
		close_all();
	}

	private void show_model()
	{
		// The configured preview scale is enlarged by 10%; e.g. 2 becomes 2.2.
		float scale = baseclass.get_param<float>("_preview_scale") * 1.1f;
		string prefab_path = baseclass.get_param<string>("_preview_prefab_path");
		// Prefab choice: an explicit preview path, else the building's own prefab, else, when
		// upgrading and produce names a known class, that class's prefab.
		if (string.IsNullOrEmpty(prefab_path))
		{
			prefab_path = baseclass.prefab_path;
			if (has_upgrade)
			{
				Baseclass baseclass_to_produce = ObjectBase.class_baseclass_from_name(baseclass.produce);
				if (baseclass_to_produce != null)
				{
					prefab_path = baseclass_to_produce.prefab_path;
				}
			}
		}
		_unit_object = (ResourcesManager.GetInstatinatedPrefab(prefab_path)).transform;
		_unit_object.localScale = new Vector3(scale, scale, scale);
		_unit_object.rotation = Quaternion.Euler(0, 125, 0); // default angle
		
		_unit_rotator = _unit_object.gameObject.AddComponent<Rotator>();
		_unit_rotator.angle = new Vector3(0, 10, 0);

		// Models with a Prefab component load later, so material setup waits for on_load; others
		// are set up at once.
		Prefab unit_prefab = _unit_object.GetComponent<Prefab> ();
		if (unit_prefab != null) 
		{
			unit_prefab.on_load = init_preview;
		}
		else
		{
			init_preview();
		}
		
		Vector2 offset = new Vector2(0, -160);
		Config.gui_3d_manager.set_cam_center_at(284, 110);
		// The fixed camera center and the 160-unit downward offset place the model over the
		// scroller.
		Config.gui_3d_manager.add_object_at(_unit_object, scroller.transform, offset, UIAnchor.Side.Center);
		
		
		// remove this model when dialog closes
		on_close += remove_unit_object;
		
		scroller.on_scroll += on_unit_scroll;
		
		on_active += delegate (BaseDialog dlg) 
		{
			_unit_object.gameObject.SetActive(true);
		};
		
		on_hide += delegate (BaseDialog dlg) 
		{
			_unit_object.gameObject.SetActive(false);
		};
	}

	private void	init_preview()
	{
		// Walls get a WallPreview mesh with argument 1 when upgrading and 0 otherwise; other
		// models get material set 1.
		if (_object && _object.is_wall)
		{
			WallPreview wp = _unit_object.GetComponent<WallPreview> ();
			wp.init_preview_mesh (_object, has_upgrade ? 1 : 0);
		}
		else
		{
			MaterialsManager.set_materials_for_transform(_unit_object, 1);
		}
	}

	private void on_unit_scroll(float delta)
	{
		// Scroll input is divided by 4 before it reaches the rotator; a delta of 40 adds a force
		// of 10.
		_unit_rotator.add_force(delta / 4);
	}
	
	/// <summary>
	/// Takes the model out of the 3D GUI manager before destroying it.
	/// </summary>
	private void remove_unit_object(BaseDialog dlg)
	{
		Config.gui_3d_manager.remove_object (_unit_object);
		Destroy(_unit_object.gameObject);
	}
	
	/// <summary>
	/// show model after close animation
	/// </summary>
	public override void OnCompleteAnim()
	{
		_unit_object.gameObject.SetActive(true);
	}

	/// <summary>
	/// Each call adds a new progress row to progress_container and repositions the grid.
	/// </summary>
	public void setup_bar(Transform param_parent, string key, float current_value, float new_value, float min, float max, string icon)
	{
		GameObject item_prefab = ResourcesManager.GetPrefab ("UIItems/InfoProgressItem") as GameObject;
		GameObject item = NGUITools.AddChild(progress_container.gameObject, item_prefab);
		InfoProgressItem dialog_item = item.GetComponent<InfoProgressItem>();
		dialog_item.init(has_upgrade, key, current_value, new_value, min, max, icon);
		progress_container.Reposition();
	}

	/// <summary>
	/// Returns the row so callers can update it later with refresh_bar instead of adding another
	/// row.
	/// </summary>
	public InfoProgressItem setup_bar(Transform param_parent, string key, float current_value, float new_value, float min, float count, float total, string icon)
	{
		GameObject item_prefab = ResourcesManager.GetPrefab ("UIItems/InfoProgressItem") as GameObject;
		GameObject item = NGUITools.AddChild(progress_container.gameObject, item_prefab);
		InfoProgressItem dialog_item = item.GetComponent<InfoProgressItem>();
		dialog_item.init(has_upgrade, key, current_value, new_value, min, count, total, icon);
		progress_container.Reposition();
		return dialog_item;
	}

	/// <summary>
	/// Re-initialises an existing row in place; no row is added.
	/// </summary>
	public void refresh_bar(InfoProgressItem dialog_item, string key, float current_value, float new_value, float min, float count, float total, string icon)
	{
		dialog_item.init(has_upgrade, key, current_value, new_value, min, count, total, icon);
	}

	/// <summary>
	/// param_parent must have children named "param_key_1" and "param_value_1", or Find returns
	/// null and GetComponent throws.
	/// </summary>
	public void setup_param(Transform param_parent, string key, string value)
	{
		param_parent.gameObject.SetActive(true);
		UILabel key_label = param_parent.Find ("param_key_1").GetComponent<UILabel>();
		UILabel value_label = param_parent.Find ("param_value_1").GetComponent<UILabel>();

		key_label.text = key;
		value_label.text = value;
	}

	/// <summary>
	/// Returns silently when there is no placed object or the hero level is too low. With no free
	/// worker, start_new_build is handed on as the continuation; otherwise the upgrade is queued
	/// and all dialogs close.
	/// </summary>
	protected void on_upgrade()
	{
		if (!_object) return;

		Baseclass next_level_baseclass = ObjectBase.class_level_baseclass(baseclass, _info_panel.CurrentLevel + 1);

		// Get the information for userlevel and adjust the text from it
		Hashtable errors_hero_level = Config.reward_manager.get_errors("create", next_level_baseclass.costs, 1f);
		if (errors_hero_level.ContainsKey("level"))
		{
			return;
		}

		if (!Config.app_user.is_worker_awailable)
		{
			WorkerManager.NoWorkerDialog(start_new_build, out _bld_to_upgrade);
			return;
		}

		Config.request_queue.add_queued_command("upgrade", new Hashtable{
			{ "object_id", _object.id }
		});
		close_all();
	}

	private void start_new_build()
	{
		// If the building holding the worker still has build time left, it is finished with gold
		// first, queued before the upgrade so the worker is free when the upgrade runs.
		if (_bld_to_upgrade.end_time > 0)
		{
			Config.request_queue.add_queued_command("finish_build", new Hashtable{
				{ "object_id", _bld_to_upgrade.id },
				{ "gold", CostsManager.get_gold_for_seconds(_bld_to_upgrade.end_time) }
			});
		}
		Config.request_queue.add_queued_command("upgrade", new Hashtable{
			{ "object_id", _object.id }
		});
		Config.field.set_tool("none");
	}

	/// <summary>
	/// if we closing dialog in mid - remove loaded model
	/// </summary>
	void OnDestroy()
	{
		// Removes the model on destruction paths that never fired on_close.
		if (_unit_object != null)
		{
			remove_unit_object(this);
		}
	}

	/// <summary>
	/// setup info about building. all difference defined in extended class per building
	/// </summary>
	public void Update()
	{
		// The panel refreshes every frame, so its values stay current while the dialog is open.
		_info_panel.refresh();
	}

	public override bool IsFullScreen
	{
		get
		{
			return true;
		}
	}

	/// <summary>
	/// Closes only this dialog, returning to the one beneath, unlike close_btn, which closes all.
	/// </summary>
	private void back()
	{
		close ();
	}
}
