/*
 * Lets the player donate units to another user's chat request. The race's units are sorted by
 * _sort_id. Units with the hidden sort id, or units that DonateUnitItem.check rejects for the
 * line's free capacity, are skipped. Each remaining unit becomes a grid item. refresh counts the
 * viewer's donations recorded in the chat line, updates each item and the running total, and
 * closes the dialog once the configured maximum is reached.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DonateDialog : GenericBaseDialog<DonateDialog>
{	
	private const int HIDDEN_SORT_ID = 999;
	
	public UIButtonMessage close_btn;
	public UILabel title;
	public UILabel count;
	public UIGrid items_container;
	
	private List<DonateUnitItem> _items;
	private int _post_id;
	
	private ChatLine _line;
	
	new public static string get_prefab_path()
	{
		return "Dialogs/DonateDialog";
	}
	
	public override void init_dialog(Hashtable param)
	{
		setup_button(close_btn, "close");
		// post_id and chat_line must be present; unboxing a missing post_id to int throws.
		_post_id = (int)param["post_id"];
		_line = param["chat_line"] as ChatLine;
		_items = new List<DonateUnitItem>();

		title.text = LanguageManager.get_key("donate_dialog_title");
		
		var prefab = ResourcesManager.GetPrefab("UIItems/DonateUnitItem") as GameObject;

        Baseclass[] units = Shoppables.get_units_by_race(Config.app_user.race);

		var sorted = new List<Baseclass>(units);
		
		sorted.Sort((Baseclass u1, Baseclass u2) => {
			// Subtraction gives an ascending order by _sort_id.
			return u1.get_param<int>("_sort_id") - u2.get_param<int>("_sort_id");
		});
		
		foreach (var unit in sorted)
		{
			var sort_id = unit.get_param<int>("_sort_id");
			
			if (sort_id == HIDDEN_SORT_ID) continue;
			if (!DonateUnitItem.check (unit, _line.capacity_avaliable)) continue;
			
			GameObject go = NGUITools.AddChild(items_container.gameObject, prefab);
			go.name = sort_id.ToString();
			var item = go.GetComponent<DonateUnitItem>();

			item.init(unit, _post_id, _line.user_id);
			// The item shares the GameObject's name, which was just set to the sort id. That name
			// becomes a letter, so sort id 0 becomes "A" and sort id 2 becomes "C".
			item.name = ((char)('A'+int.Parse (item.name))).ToString ();
			_items.Add(item);
		}
		
		items_container.repositionNow = true;
		
		refresh();
	}
	
	public override void refresh()
	{
		string viewer = Config.viewer_id.ToString();
		ArrayList user_data = null;
		if (_line.donate_data.ContainsKey(viewer))
		{
			// Donations are keyed by the viewer id as a string; with no entry, every unit count
			// stays 0.
			user_data = _line.donate_data[viewer] as ArrayList;
		}
		
		int count = 0;
		Baseclass[] units = Shoppables.get_units_by_race(Config.app_user.race);
		foreach (var unit in units)
		{
			int unit_count = 0;
			if (user_data != null)
			{
				// Each entry is a list whose first element is a unit class id, and every match
				// counts one donated unit.
				foreach(ArrayList unit_id in user_data)
				{
					if ((int)unit_id[0] == unit.class_id)
					{
						unit_count++;
					}
				}
			}
			count += unit_count;
			
			DonateUnitItem item = _items.Find(it => it.unit_bc.class_id == unit.class_id);
			if (item != null) 
			{
				item.refresh(unit_count, _line.capacity_avaliable);
			}
		}

		this.count.text = count.ToString() + "/" + SharedConfig.max_donate_cnt.ToString();
		
		// Reaching the cap closes the dialog, which can happen during init_dialog's own refresh.
		if (count >= SharedConfig.max_donate_cnt)
		{
			close ();
		}
	}
	
	public override bool animate
	{
		get 
		{
			return true;
		}
	}
}
