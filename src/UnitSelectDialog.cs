/*
 * Shows a full-screen list of units to pick for an upgrade laboratory, or for the player's race
 * when no laboratory is passed, and hands the picked unit to a caller callback. init_dialog builds
 * one cell per unit, locks cells for units not yet available and remembers an optional unit to
 * point at. Start then relies on the laboratory stored there to decide whether building-switch
 * buttons appear. refresh swaps between an upgrade-in-progress panel and an info panel, and Update
 * keeps the remaining time and the gold price of finishing current each frame. A selection is
 * refused while the laboratory is busy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class UnitSelectDialog : GenericBaseDialog<UnitSelectDialog>
{
	public UIButtonMessage close_btn;
	public UIButtonMessage next_building_btn;
	public UIButtonMessage prev_building_btn;
	public UIButtonMessage finish_btn;
	
	public GameObject upgrade_container;
	public GameObject info_container;
	public UIGrid items_container;

	public UILabel title;
	public UILabel description;
	
	public UILabel upgrade_label;
	public UILabel upgrade_value;
	public UILabel end_label;
	public UILabel time_label;
	public UILabel time_value;
	public UILabel gold;
	public UILabel money;
	
	public IconInstaller upgrade_icon;
	
	private List<UnitsDialogItem> _items;
	/// <summary>
	/// Caller's callback, reached only through on_select once the busy check passes.
	/// </summary>
	private BaseclassCallbackDelegate _on_select;
	/// <summary>
	/// Unit whose cell gets a tutorial arrow in focus_item; set only when the params carry a
	/// non-null focus entry.
	/// </summary>
	private Baseclass _bc_to_focus;
	/// <summary>
	/// Null when the dialog was opened without a laboratory; Unity's boolean test on it then turns
	/// off every laboratory-only branch.
	/// </summary>
	[HideInInspector]
	private UpgradesLaboratoryBase _factory;

	public static string get_prefab_path()
	{
		return "Dialogs/UnitSelectDialog";
	}

	public override void Start()
	{
		base.Start();
		upgrade_label.text = LanguageManager.get_key("unit_upgrade_dialog_upgrade_text");
		time_label.text = LanguageManager.get_key("bld_units_shop_time");
		end_label.text = LanguageManager.get_key("bld_units_shop_finish_now");

		setup_button(close_btn, "close");

		// Switch buttons appear only if another production building of the same kind follows this
		// one on the field.
		if (_factory && Config.@field.get_next_production_building(_factory.base_class, _factory.id) != null)
		{
			setup_button(next_building_btn, "next_building");
			setup_button(prev_building_btn, "prev_building");
		}
		else
		{
			next_building_btn.gameObject.SetActive(false);
			prev_building_btn.gameObject.SetActive(false);
		}
		// A zero-delay Invoke runs focus_item on a later update instead of inside Start.
		Invoke("focus_item", 0);
	}
    void focus_item()
    {
        if (_bc_to_focus != null)
        {
            foreach (UnitsDialogItem item in _items)
            {
                // Only the first matching cell gets the arrow.
                if (item.isFocused(_bc_to_focus))
                {
                    TutorialManager.show_arrow_for(item.gameObject, 0, 70, -90, 2);
                    break;
                }
            }
        }        
    }

	public UpgradesLaboratoryBase factory
	{
		get
		{
			return _factory;
		}
	}
	
	protected virtual GameObject get_prefab()
	{
		return null;
	}

	public override void init_dialog(Hashtable param)
	{
		title.text = param["title"].ToString();
		description.text = param["description"].ToString();
		_on_select = param["on_select"] as BaseclassCallbackDelegate;
		
		_items = new List<UnitsDialogItem>();

		GameObject prefab = param["prefab"] as GameObject;
		
		_factory = param["object"] as UpgradesLaboratoryBase;

		List<string> unit_names;
		if (_factory != null)
		{
			// With a laboratory the list is its own _units_produce parameter; without one it is
			// every shop unit of the user's race.
			unit_names = new List<string>(_factory.base_class.get_param<string[]>("_units_produce"));
		}
		else
		{
			unit_names = new List<string>();

			foreach (Baseclass i in Shoppables.get_units_by_race(Config.app_user.race))
			{
				unit_names.Add(i.item_name);
			}
		}
		
		List<Baseclass> units = unit_names.ConvertAll(ObjectBase.class_baseclass_from_name);
		List<Baseclass> available_units = UnitsCapacityManager.get_available_units();
		
		foreach (Baseclass unit in units)
		{
			GameObject go = NGUITools.AddChild(items_container.gameObject, prefab);
			UnitsDialogItem item = go.GetComponent<UnitsDialogItem>();
			item.wnd = this;
			item.init(unit, on_select);
			
			// For a unit that is not yet available, scans all shop classes for the first one whose
			// name lacks Lab and whose _units_produce lists this unit, and puts that class's level
			// and name into the lock text.
			if (factory && !available_units.Contains(unit))
			{
				Baseclass building = null;
				foreach (Baseclass i in Shoppables.id_to_baseclass.Values)
				{
					if (i.item_name.Contains("Lab"))
						continue;

					// Ends the scan on the next non-Lab class after a producer has been found.
					if (building != null)
						break;
					
					object production = i.get_param<object>("_units_produce");
					if (production != null)
					{
						foreach (string j in (string[])production)
						{
							if (j == unit.item_name)
							{
								building = i;
								break;
							}
						}
					}
						
				}
				
				item.set_lock(true, string.Format(LanguageManager.get_key("building_info_level_factory_req"), building.level, building.name));
			}
			
			_items.Add(item);
		}
		
		items_container.Reposition();
		
		if (param.ContainsKey("focus") && param["focus"] != null)
		{
			_bc_to_focus = param["focus"] as Baseclass;
		}
		
		refresh();
	}

	public override void refresh()
	{
		money.text = StringHelper.format_cost((long)Config.app_user.money, " ");
		gold.text = StringHelper.format_cost((int)Config.app_user.gold, " ");
		
		// While the laboratory is producing, the upgrade panel replaces the info panel and shows
		// the unit named by the running upgrade's _item_class parameter.
		if (_factory && _factory.producing)
		{
			upgrade_container.SetActive(true);
			info_container.SetActive(false);
			
			UpgradeBaseclass process = _factory.get_producing_upgrade();
			Baseclass unit = ObjectBase.class_baseclass_from_name(process.get_param<string>("_item_class"));
			
			// Shows the level the upgrade leads to, so a unit now at level 2 reads as 3.
			upgrade_value.text = LanguageManager.get_key("unit_upgrade_dialog_upgrade_value",
					unit.name,
					(UpgradesManager.get_unit_level(unit) + 1));
			
			upgrade_icon.IconPivot = UIWidget.Pivot.Bottom;
			upgrade_icon.PixelPrefect();
			upgrade_icon.depth = 2;
			upgrade_icon.SetupIcon(unit.shop_icon, Config.gui_manager.icons_atlas);
		}
		else
		{
			upgrade_container.SetActive(false);
			info_container.SetActive(true);
		}
		
		// Locked cells keep the lock text set in init_dialog and are not refreshed.
		_items.ForEach(delegate(UnitsDialogItem item)
		{
			if (!item.IsLocked)
			{
				item.refresh();
			}
		});
	}
	
	
	public void Update()
	{
		// Runs every frame, and the finish button is rebuilt each time so its gold price follows
		// end_time as it counts down.
		if (_factory && _factory.producing)
		{
			time_value.text = StringHelper.seconds_to_time(_factory.end_time, 4);
			setup_button(finish_btn, "finish_produce", CostsManager.get_gold_for_seconds(_factory.end_time).ToString(), "text");
		}
	}
	
	private void finish_produce()
	{
		_factory.finish_produce();
	}
	
	private void on_select(Baseclass bc)
	{
		// While an upgrade runs, a pick shows an error text and never reaches the caller.
		if (_factory && _factory.producing)
		{
			Config.gui_manager.spawn_error_text(LanguageManager.get_key("unit_upgrade_dialog_busy"));
			return;
		}
		
		_on_select(bc);
	}
	
	public void next_building()
	{
		// Opens the next production building of the same kind and closes this dialog;
		// prev_building does the same in the other direction.
		ObjectBase next_building = Config.@field.get_next_production_building(_factory.base_class, _factory.id);
		(next_building as BuildingBase).show_window();
		close();
	}
	
	public void prev_building()
	{
		ObjectBase next_building = Config.@field.get_prev_production_building(_factory.base_class, _factory.id);
		(next_building as BuildingBase).show_window();
		close();
	}
	
	override public bool IsFullScreen	{ get { return true; } }
}
