/*
 * Builds and keeps the strip of selectable cells shown during an attack, plus a separate grid of
 * active buff cells. update_inventory fills the grid only while it is empty: heroes, then units,
 * then a clan cell, then attack scrolls. After that it only refreshes the existing cells, so
 * clear_inventory must run before the contents need rebuilding. A cell calls on_use, which sets
 * the field tool, fires on_unit_select and deselects every cell. Subclasses change which groups
 * appear and which tool is set through the virtual properties and set_tool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AttackUnitsPanel : BaseGuiElement 
{
	public UIButtonMessage end_battle_btn;
	
	public UIPanel panel;
	public UIScrollView view;
	public Collider drag_collider;
	public UIGrid grid;
	public UIGrid buff_grid;
	
	public SimpleDelegate on_unit_select;
	public SimpleDelegate on_panel_filled;
	
	public DestructionPanel destruction;
	public GameObject attack_data_panel;
	
	private List<UnitSelectorItem> _items;
	private List<BuffCell> _buff_items;

	/// <summary>
	/// The lists are created here rather than in Start, so buff and inventory calls made before
	/// Start still find them.
	/// </summary>
	public AttackUnitsPanel()
	{
		_items = new List<UnitSelectorItem>();
		_buff_items = new List<BuffCell>();
	}

	public override void Start()
	{
		Reposition();
	}
	
	public override void update_language()
	{
		// The end button is optional; panels without one skip all button handling.
		if(end_battle_btn != null)
		{			
			setup_button(end_battle_btn, "on_end_battle", LanguageManager.get_key("hud_btn_return_home"), "text");		
		}
	}
	
	virtual public void refresh()
	{
		if(attack_data_panel)
			attack_data_panel.SetActive(!Config.current_user.is_view_user);
		
		update_inventory();
		if(end_battle_btn != null)
		{
			if(Config.current_user.attacking)
			{
				setup_button(end_battle_btn, "on_end_battle", LanguageManager.get_key("hud_btn_end_battle"), "text");
			}
			else
			{
				setup_button(end_battle_btn, "on_end_battle", LanguageManager.get_key("hud_btn_return_home"), "text");		
			}
			
			if(Config.current_user.is_view_user)
			{
				// DontRequireReceiver means no error is raised when nothing on the button handles
				// refreshPosition.
				end_battle_btn.SendMessage("refreshPosition", SendMessageOptions.DontRequireReceiver);
			}
		}
		
		Reposition();
	}
	
	public void remove_buff(BuffData data)
	{
		// Only the first matching buff cell is removed; the method returns straight after.
		for(int i = 0; i < _buff_items.Count; i++ )
		{
			if(_buff_items[i].is_same_buff(data))
			{
				Destroy(_buff_items[i].gameObject);
				_buff_items.RemoveAt(i);
				buff_grid.Reposition();
				return;
			}
		}
	}
	
	public void add_buff(BuffData data)
	{
		GameObject prefab = ResourcesManager.GetPrefab( "UIItems/BuffCell") as GameObject;
		GameObject item = NGUITools.AddChild( buff_grid.gameObject, prefab );
		BuffCell buff_item = item.GetComponent<BuffCell>();
		buff_item.init(data);
		_buff_items.Add(buff_item);
		buff_grid.Reposition();
	}
	
	public void clear_inventory()
	{
		if(destruction)
		{
			destruction.reset();
		}
		
		foreach(UnitSelectorItem item in _items)
		{
			Destroy(item.gameObject);
			// Destroy takes effect later in the frame, so each cell is also detached now to keep
			// it out of the grid before it is gone.
			item.transform.parent = null;
		}
		
		_items.Clear();
		// Scrolls the view back to its start so the rebuilt strip is not left offset.
		view.SetDragAmount( 0, 0, false );
	}

	virtual public void update_inventory()
	{
		if(_items.Count == 0)
		{			
			GameObject prefab = ResourcesManager.GetPrefab( "UIItems/UnitSelectorItem") as GameObject;
			
			show_hero_item();
			
			add_user_items_to_panel(ItemsManager.all_units(), prefab);
			
			show_clan_item();
			
			show_scrolls_items();
			
			if(on_panel_filled != null)
			{
				on_panel_filled();
			}
		}
		else
		{
			foreach(UnitSelectorItem item in _items)
			{
				item.refresh();
			}
		}
		
		// The grid lays out its children on its next update, not during this call.
		grid.repositionNow = true;
	}
	
	void show_hero_item()
	{
		if(show_hero_attack)
		{
			GameObject prefab = ResourcesManager.GetPrefab( "UIItems/HeroSelectorItem") as GameObject;

			int i = 0;
			foreach(HeroItem hero in HeroesManager.user_heroes())
			{
				// Resting heroes get no cell.
				if(hero.is_resting)
					continue;
				GameObject item = NGUITools.AddChild( grid.gameObject, prefab );
				item.name = (i++).ToString();
				HeroAttackItem unit = item.GetComponent<HeroAttackItem>();
				unit.panel = this;
				unit.init(hero);
				_items.Add(unit);
			}
		}
	}
	
	void show_clan_item()
	{
		if(show_clan_attack)
		{
			GameObject prefab = ResourcesManager.GetPrefab( "UIItems/AttackClanItem") as GameObject;
			
			GameObject item = NGUITools.AddChild( grid.gameObject, prefab );
			item.name = "999";
			AttackClanItem unit = item.GetComponent<AttackClanItem>();
			unit.panel = this;
			// The clan cell is created without a user item.
			unit.init(null);
			_items.Add(unit);
		}
	}
	
	void show_scrolls_items()
	{
		if(show_scrolls)
		{
			GameObject prefab = ResourcesManager.GetPrefab( "UIItems/ScrollSelectorItem") as GameObject;
			add_user_items_to_panel(ItemsManager.get_scrolls_by_type(ItemsManager.ScrollType.attacking), prefab);
		}
	}	
	
	void add_user_items_to_panel(System.Collections.IEnumerable items, GameObject prefab)
	{
		foreach( UserItem item in items)
		{			
			// Items are skipped when their count, truncated to int, is zero or negative.
			if((int)item.count <= 0) continue;

			GameObject iteme = NGUITools.AddChild( grid.gameObject, prefab );
			// Unit and scroll cells are named by the base class's _sort_id. Hero cells are named
			// from i, and the clan cell is named 999.
			iteme.name = item.baseclass.get_param<int>("_sort_id").ToString();
			UnitSelectorItem unit = iteme.GetComponent<UnitSelectorItem>();
			unit.panel = this;
			unit.init(item);
			_items.Add(unit);
		}		
	}
	
	virtual protected bool show_clan_attack
	{
		get
		{
			// The clan cell appears only when the user has a clan and its donate_data is not
			// empty.
			return Config.app_user.has_clan && Config.app_user.ClanUser.donate_data.Count > 0;
		}
	}
	
	virtual protected bool show_scrolls
	{
		get
		{
			return true;
		}
	}
	
	virtual protected bool show_hero_attack
	{
		get
		{
			return HeroesManager.heroes_ready_to_attack();
		}
	}

	virtual protected void set_tool(UserItem uitem)
	{
		// Units get the attack tool, and every other item gets the none tool. In both cases the
		// user item is passed along in the hashtable.
		if(uitem.is_unit)
		{
			Config.field.set_tool("attack_tool", uitem.baseclass, new Hashtable() {{"user_item", uitem}});
		}
		else
		{
			Config.field.set_tool("none", uitem.baseclass, new Hashtable() {{"user_item", uitem}});
		}
	}

	public void on_use(UserItem uitem)
	{
		// A null item leaves the tool unchanged, but on_unit_select still fires and every cell is
		// still deselected.
		if(uitem != null)
		{
			set_tool(uitem);
		}
		
		if(on_unit_select != null)
		{
			on_unit_select();
		}
		
		foreach(UnitSelectorItem item in _items)
			item.selected = false;
	}
	
	private void on_end_battle()
	{		
		restore_end_btn_position();
		
		// Outside a real, ongoing attack the game goes home at once. Otherwise ending waits for
		// the player to confirm, and end_battle runs only on OK.
		if(!Config.current_user.attacking || !AttackManager.Instance.is_real_attack)
		{
			Config.scene.return_home();				
		}
		else
		{
			Hashtable data = new Hashtable();
			data.Add("title", LanguageManager.get_key("attack_alert_finish_battle_title"));
			data.Add("text", LanguageManager.get_key("attack_alert_finish_battle_text"));
			data.Add("on_ok", new SimpleDelegate(end_battle));
			data.Add("ok_label", LanguageManager.get_key("ok"));
			data.Add("cancel_label", LanguageManager.get_key("cancel"));
			AlertDialog.show_dialog(data);	
		}
		
		// The handler unsubscribes itself on the first scene response, so it runs once for each
		// subscription.
		Config.scene.on_response += clear_unneeded_assets;
	}
	
	private void clear_unneeded_assets()
	{
		ResourcesManager.unload_unused_assets();
		Config.scene.on_response -= clear_unneeded_assets;
	}

	public void view_user_mode()
	{
	}

	public void restore_end_btn_position()
	{
	}

	private void end_battle()
	{
		// Sets the attack time negative, so checks for a positive attack time no longer pass
		// before the scene ends the attack.
		Config.app_user.attack_time = -1;
		Config.scene.end_attack_user();
	}
	
	public void Reposition()
	{
		// The clip region is centred at half the width, 50 high, and is 200 high. For example, a
		// virtual width of 1024 with the next-user button shown becomes 874, giving a centre x of
		// 437.
		var width = Config.gui_manager.screen_virtual_width;
		if( Config.gui_manager.show_next_user_bt )
		{
			width -= 150;
		}
		
		panel.baseClipRegion = new Vector4(
			width/2,
			50,
			width,
			200);
	}

	public UnitSelectorItem get_unit_cell_by_tag(string tag)
	{
		// Returns the first cell whose item's base class tag matches, or null when none does.
		UnitSelectorItem result = _items.Find(delegate(UnitSelectorItem item) 
		                                      {
			return item.item.baseclass.tag == tag;
		});
		return result;
	}
	
	/// <summary>
	/// Every cell is disabled first, so afterwards the given cell is the only enabled one.
	/// </summary>
	public void disable_all_item_exept(UnitSelectorItem item)
	{
		foreach (UnitSelectorItem unit in _items)
		{
			unit.disabled = true;
		}
		item.disabled = false;
	}
	
	public void enable_all_items()
	{
		foreach (UnitSelectorItem unit in _items)
		{
			unit.disabled = false;
		}
	}
}
