/*
 * Runs the full-screen training screen of a unit factory, with one cell per unit the factory line
 * can make and a row of progress cells that mirrors the factory's production queue. Buying or
 * cancelling does not touch the factory directly. Instead it adds start_produce or cancel_produce
 * commands to the shared request queue, so the size checks add the sizes of commands still waiting
 * there to the factory's own queue length. init_dialog must run before Start, since Start reads
 * the factory stored there. refresh rebuilds the queue cells, labels and locks, and refresh_time
 * updates the timers, the progress bar and the finish button.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UnitsShopDialog : GenericBaseDialog<UnitsShopDialog>
{
	public UIButtonMessage close_btn;
	public UIButtonMessage end_btn;
	public UIButtonMessage next_building_btn;
	public UIButtonMessage prev_building_btn;

	public UIGrid items_container;
	public UIGrid progress_items_container;

	public UILabel title;
	public UILabel time_label;
	public UILabel time_value;
	public UILabel end_label;
	public UILabel status_label;
	public UILabel total_capacity;
	public UILabel label_money;
	public UILabel label_gold;
	
	public UIScrollView view;
	public UISprite end_btn_bg;
	public UISprite end_btn_icon;

	/// <summary>
	/// Set from the object param in init_dialog; the other methods read it without a null check.
	/// </summary>
	private UnitsFactoryBase	_factory;
	private List<UnitsDialogItem> 			_items;
	private List<UnitsDialogProgressItem> 	_process_items;

	/// <summary>
	/// Largest total unit size the factory queue may hold; it starts as the factory's capacity and
	/// can be replaced through set_produce_limit.
	/// </summary>
	private int produce_limit;
	/// <summary>
	/// Total army capacity read in Start and used only in the total label.
	/// </summary>
	private int capacity;

	private Baseclass			_bc_to_focus;

	public static string get_prefab_path ()
	{
		return "Dialogs/BuyUnitsDialog";
	}

	public override void Start()
	{
		base.Start();

		setup_button(close_btn, "close");

        // The building switch buttons stay hidden while a PvP tournament is running.
        bool no_tournament = (PVPTask.instance == null || !PVPTask.instance.isStarted);
		if (Config.@field.get_next_production_building(_factory.base_class, _factory.id) != null && no_tournament)
		{
			setup_button(next_building_btn, "next_building");
			setup_button(prev_building_btn, "prev_building");
		}
		else
		{
			next_building_btn.gameObject.SetActive(false);
			prev_building_btn.gameObject.SetActive(false);
		}

		status_label.text = LanguageManager.get_key("building_info_dialog_train_hint");
		time_label.text = LanguageManager.get_key("bld_units_shop_time");
		end_label.text = LanguageManager.get_key("bld_units_shop_finish_now");

		capacity = UnitsCapacityManager.get_total_units_capacity();

		refresh();
		Invoke("focus_item", 0);

        // When the PvP task is stopped but not finished, it is told that the training screen
        // opened, both now and each time the dialog becomes active again.
        if (PVPTask.instance != null && PVPTask.instance.isStoped && !PVPTask.instance.finished)
        {
            PVPTask.instance.on_train_opened(this);
            on_active += PVPTask.instance.on_train_opened;
            PVPTask.instance.isNotFirstTime = true;
        }
	}

	void focus_item()
	{
		if (_bc_to_focus != null)
		{
			foreach (UnitsDialogItem item in _items)
			{
				if (item.isFocused(_bc_to_focus))
				{
					TutorialManager.show_arrow_for(item.gameObject, 0, 70, -90, 2);
					break;
				}
			}
        }        
    }

	public override void init_dialog(Hashtable param)
	{
		_items = new List<UnitsDialogItem>();
		_process_items = new List<UnitsDialogProgressItem>();

		_factory = param["object"] as UnitsFactoryBase;

		produce_limit = (_factory.base_class).capacity;
		
		title.text = LanguageManager.get_key("bld_units_shop_title", 0, produce_limit);
		total_capacity.text = LanguageManager.get_key("building_info_dialog_train_total", UnitsCapacityManager.get_total_units_size(), capacity);
		
		GameObject prefab = ResourcesManager.GetPrefab("UIItems/UnitCell") as GameObject;
		
		// Cells come from the max-level production list, so units the current level cannot make
		// still get a cell, which refresh_items then locks.
		string[] production = _factory.base_class.max_level().get_param<string[]>("_units_produce");
		for (int i = 0; i < production.Length; i++)
		{
			GameObject go = NGUITools.AddChild(items_container.gameObject, prefab);
			UnitsDialogItem item = go.GetComponent<UnitsDialogItem>();
			item.wnd = this;
			item.init(ObjectBase.class_baseclass_from_name(production[i]), on_buy_unit);
			_items.Add(item);
		}
		
		items_container.Reposition();

		if (param.ContainsKey("focus") && param["focus"] != null)
		{
			_bc_to_focus = param["focus"] as Baseclass;
		}
	}
	
	/// <summary>
	/// Refreshes every cell and locks those whose unit is missing from the current level's
	/// _units_produce, showing the factory level that unlocks the unit and hiding the counter.
	/// </summary>
	void refresh_items()
	{
		string[] units = _factory.base_class.get_param<string[]>("_units_produce");
       
        foreach (UnitsDialogItem item in _items)
		{
			item.refresh();
			if (!units.Contains(item.baseclass.item_name))
			{
				item.set_lock(true, string.Empty);
				item.require.text = LanguageManager.get_key("building_info_level_factory_req",
                                                    get_reguired_level(item.baseclass.item_name).ToString(),
					                                _factory.base_class.name);

				item.require.gameObject.SetActive(true);
				item.counter.gameObject.SetActive(false);
			}
			else
			{
				item.set_lock(false, string.Empty);
			}
		}
	}

	/// <summary>
	/// Follows the chain of produce names from the factory's next class onward and returns the
	/// level of the first class whose _units_produce contains the unit.
	/// </summary>
	int get_reguired_level(string unit)
	{
		Baseclass current_building = ObjectBase.class_baseclass_from_name(_factory.base_class.produce);
		for (; current_building != null; current_building = ObjectBase.class_baseclass_from_name(current_building.produce))
		{
			string[] units = current_building.get_param<string[]>("_units_produce");
			if (units.Contains(unit))
				break;
		}
		return current_building.level;
	}

	public void set_produce_limit(int limit)
	{
		produce_limit = limit;
	}

	private void on_buy_unit(Baseclass bc)
    {        
		// Adds up the sizes of start_produce commands for this factory that are still waiting in
		// the request queue.
		int comands_count = 0;
		int comands_size = 0;
		Config.request_queue.with_commands("start_produce", delegate(RequestData r)
		{
				if ((int)r.data["object_id"] != _factory.id)
					return;
				Baseclass bc0 = Shoppables.get_by_id((int)r.data["item_id"]);
				comands_count++;
				comands_size += bc0.size;
		});
		
		// Example: a queue length of 8, a waiting size of 3 and a new unit of size 2 against a
		// limit of 12 give 13, which is over the limit, so the error text appears and nothing is
		// queued.
		if (_factory.get_total_queue_length() + bc.size + comands_size > produce_limit)
		{
			Config.gui_manager.spawn_float_text(LanguageManager.get_key("produce_queue_error"), new Vector3(), Color.red);
			return;
		}
		
		Config.request_queue.add_queued_command("start_produce", new Hashtable(){{"object_id", _factory.id}, {"item_id", bc.class_id}});

        refresh_time();
    }

    private void on_cancel_unit(int index)
    {
		// index is the queue position that the progress cell received in its init or refresh.
		Config.request_queue.add_queued_command("cancel_produce", new Hashtable(){{"object_id", _factory.id}, {"index", index}});

        refresh_time();
    }

    private void on_finish()
    {
		// If a finish_produce for this factory is already waiting, the loading indicator comes up;
		// refresh hides it once the factory stops producing.
		Config.request_queue.with_commands("finish_produce", delegate(RequestData r)
		{
            if ((int)r.data["object_id"] == _factory.id)
            {
                Config.gui_manager.toggle_loading(true);
            }
        });  
		
		_factory.finish_produce();
	}

    public override void refresh()
    {       
		refresh_time();
		
		if (_factory.producing)
		{
			end_label.gameObject.SetActive(true);
			end_btn.gameObject.SetActive(true);
		}
		else
		{
            Config.gui_manager.toggle_loading(false);
            end_label.gameObject.SetActive(false);
			end_btn.gameObject.SetActive(false);
		}

		label_money.text = StringHelper.format_cost((long)Config.app_user.money, " ");
		label_gold.text = StringHelper.format_cost((int)Config.app_user.gold, " ");
		
		int[][] items = _factory.get_extra_input();

		// Removes progress cells that no longer match the queue entry at the same index, and steps
		// i back so the cell that moved into that slot is checked too. Example: queue ids A, B
		// against cells A, C, B removes C, and then B at index 1 matches.
		for (int i = 0; i < _process_items.Count; ++i)
		{
			if (i >= items.Length || items[i][0] != _process_items[i].baseclass.class_id)
			{
				UnitsDialogProgressItem item = _process_items[i];
				item.gameObject.SetActive(false);
				NGUITools.Destroy(item.gameObject);
				_process_items.RemoveAt(i);
				i--;
			}
		}
		
		GameObject prefab = ResourcesManager.GetPrefab("UIItems/UnitsProgressCell") as GameObject;
		
		// Cells that match get the new count and index, and queue entries beyond the existing
		// cells get new cells.
		for (int i = 0; i < items.Length; ++i)
		{
			if (i < _process_items.Count)
			{
				UnitsDialogProgressItem item = _process_items[i];
				item.refresh(items[i][1], i);
                // Names count down from the queue length, and the grid's alphabetic sort orders
                // cells by these names; with three entries the names are 3, 2 and 1.
                item.transform.name = (items.Length - i).ToString();
			}
			else
			{
				GameObject go = NGUITools.AddChild(progress_items_container.gameObject, prefab);
				UnitsDialogProgressItem item = go.GetComponent<UnitsDialogProgressItem>();
				item.wnd = this;
                item.transform.name = (items.Length - i).ToString();
                item.init(Shoppables.get_by_id(items[i    ][0]), on_cancel_unit ,items[i][1], i);
				_process_items.Add(item);
			}
		}
		
		progress_items_container.sorting = UIGrid.Sorting.Alphabetic;
		progress_items_container.repositionNow = true;
		
		// Only the first cell, the unit now in production, shows its progress bar.
		if (_process_items.Count > 0)
		{
			_process_items[0].progress_container.gameObject.SetActive(true);
		}
      
        foreach (UnitsDialogItem item in _items)
		{
			item.refresh();
		}
		
		title.text = LanguageManager.get_key("bld_units_shop_title", _factory.get_total_queue_length(), _factory.base_class.capacity);
		total_capacity.text = LanguageManager.get_key("building_info_dialog_train_total", UnitsCapacityManager.get_total_units_size(), capacity);

		// refresh_items refreshes every cell once more before it sets the locks.
		refresh_items();
    }

	/// <summary>
	/// Turns off every buy button and applies each cell's tutorial lock.
	/// </summary>
	public void lock_all_items()
	{
        	foreach (UnitsDialogItem item in _items)
		{
			item.buy_btn.enabled = false;
			item.tutorial_lock();
		}
	}

	public void refresh_time()
	{
	
		if (_factory.producing)
		{	
			// The finish button shows a gold price only when the current unit can be produced and
			// speeding up is allowed; otherwise its label is empty and it is greyed out.
			bool can_speed_up = _factory.can_produce_current_unit && _factory.CanSpeedUp;
			setup_button (end_btn, "on_finish",
						(can_speed_up) ? CostsManager.get_gold_for_seconds_units (_factory.produce_end_time).ToString () : string.Empty, "text");
			enable_end_btn(can_speed_up);
		}
		
		// A time left of zero or less means production has stalled. The status hint then switches
		// to the full text while producing, and the timers show a dash or the stopped text.
		bool production_stopped = _factory.unit_produce_time_left <= 0;

		status_label.text = _factory.producing && production_stopped ? LanguageManager.get_key("building_info_dialog_train_hint_full") : LanguageManager.get_key("building_info_dialog_train_hint");

		time_value.text = !production_stopped ? StringHelper.seconds_to_time(_factory.total_end_time, 2) : "-";

		int bar_width_min = 5;
		int bar_width_max = 179;
		
		if (_process_items.Count > 0)
		{
			_process_items[0].progress_timer.text = !production_stopped ? StringHelper.seconds_to_time(_factory.unit_produce_time_left, 2) : LanguageManager.get_key("barrack_production_stopped");
			// The bar width runs from 5 to 179 pixels with progress; a progress of 0.5 gives 5 +
			// 174 × 0.5 = 92.
			_process_items[0].progress.width = Mathf.RoundToInt(bar_width_min + (bar_width_max-bar_width_min) * _factory.progress);
		}
	}
	
	public void next_building()
	{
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
	
	public void enable_end_btn(bool enabled)
	{
		// Greying the button does not stop taps, so its collider is switched as well.
		end_btn_bg.color = enabled ? Color.white : Color.grey;
        end_btn_icon.color = enabled ? Color.white : Color.grey;
		end_btn.collider.enabled = enabled;
	}
	
	/// <summary>
	/// True when the unit fits in the factory queue, counting waiting start_produce commands, and
	/// also fits in the army capacity as measured by living units.
	/// </summary>
	public bool should_order_more(Baseclass unit)
	{
		int comands_size = 0;
		Config.request_queue.with_commands("start_produce", delegate(RequestData r)
		                                                    {
		       															int object_id = (int)r.data["object_id"]; 
		      															if (object_id == factory.id)
		               													{
		                   														Baseclass bc = Shoppables.get_by_id ((int)r.data ["item_id"]);
																				comands_size += bc.size;
		                   													}
		                       											});
		int total_queue_lenght = _factory.get_total_queue_length() + comands_size;
		return !((total_queue_lenght + unit.size) > produce_limit ||
				(UnitsCapacityManager.get_total_alive_units_size() + unit.size) > UnitsCapacityManager.get_total_units_capacity());
	}
	
	public UnitsFactoryBase factory
	{
		get
		{
			return _factory;
		}
	}
	
	public override bool IsFullScreen	{ get { return true; } }
	
	public UnitsDialogItem get_unit_cell(string unit_tag)
	{
		// Returns the first cell whose unit tag matches, or null if none does.
		return _items.Find(delegate(UnitsDialogItem item)
		{
			return item.baseclass.tag == unit_tag;
		});
	}
}
