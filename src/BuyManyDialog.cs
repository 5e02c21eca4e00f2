/*
 * Purchase dialog for several units of one item: it wraps the caller's Action<int> callback so it
 * receives the chosen count, copies matching param entries into writable private properties by
 * reflection, and limits the number selector to what free inventory space can hold. Price and stat
 * labels update from the selection. on_buy checks slot space first and offers more slots when it
 * falls short.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;

public class BuyManyDialog : BuyDialog
{
	public	UILabel	price;
	public	UILabel	description;
	public	UILabel	values;
	public	NumberSelectorDialog	selector;

	private int	_item_id = 0;
	
	/// <summary>
	/// Built once per type: writable non-public instance properties declared on this class, keyed
	/// by name. Only properties count, so item_id is listed but _item_id is not.
	/// </summary>
	private static Dictionary<string,PropertyInfo> current_class_info = new Func<Dictionary<string,PropertyInfo>>(() =>
	{
		var type = typeof(BuyManyDialog);
		var dict = new Dictionary<string, PropertyInfo>();
		foreach(var prop in type.GetProperties(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
		{
			if (prop.CanWrite)
				dict.Add(prop.Name, prop);
		}
		return dict;
	})();
	
	/// <summary>
	/// Assigns only for a known name and a compatible value type; e.g. "item_id" with a boxed int
	/// sets it, while a string logs a warning. A null value throws on GetType.
	/// </summary>
	private void AssignValue(string name, object value)
	{
		if (name != null && BuyManyDialog.current_class_info.ContainsKey(name))
		{
			if (BuyManyDialog.current_class_info[name].PropertyType.IsAssignableFrom(value.GetType()))
				BuyManyDialog.current_class_info[name].SetValue(this, value, null);
			else
				UnityEngine.Debug.LogWarning(string.Format("Incompartible types. Attempt to assign {0} to {1}, skipping.", value.GetType(), BuyManyDialog.current_class_info[name].PropertyType));
		}
	}

	private int item_id
	{
		get { return _item_id; }
		set { _item_id = value; }
	}

	protected Baseclass base_item
	{
		get { return Shoppables.get_by_id(item_id); }
	}
	
	protected override void on_buy()
	{
		// Free room in existing stacks of this item is subtracted first; e.g. 25 requested with
		// one stack of 10 holding 4 leaves 19, and with stack size 10 that needs ceil(1.9) = 2 new
		// slots.
		int value = selector.current_value;
		
		List<InventoryItem> inventory = ItemsManager.get_inventory ();
		foreach (InventoryItem inv_item in inventory)
		{
			if (inv_item.user_item.item_id == item_id)
			{
				value -= inv_item.user_item.stack - (int)inv_item.count;
			}
		}
		int count_items = (int)UnityEngine.Mathf.Ceil (value / (float)base_item.stack);
		// When slots fall short, a slot purchase is offered with on_buy as the retry; the amount
		// is size + 12 − (used + needed), clamped to 0..12, e.g. 20 + 12 − (18 + 4) = 10.
		if ((int)Config.app_user.inventory_size < ItemsManager.get_inventory ().Count + count_items)
		{
			ItemsManager.BuySlotQuery ((SimpleDelegate)(on_buy), "increase_inventory_size_pending_rewarded_desc", "increase_inventory_size_pending_title", UnityEngine.Mathf.Clamp ((int)Config.current_user.inventory_size + 12 - (ItemsManager.get_inventory ().Count + count_items), 0, 12));
		}
		else
		{
			base.on_buy();
		}
	}
	
	public override void init_dialog(Hashtable param)
	{
		if (param.ContainsKey("callback"))
		{
			// overwrite callback
			Action<int> purchasing_callback = param["callback"] as Action<int>;
			// The wrapper must be in place before base.init_dialog stores the callback, and it
			// reads the selector when the purchase happens. A callback that is not Action<int>
			// becomes null and the wrapper throws when invoked.
			param["callback"] = new SimpleDelegate(() =>
			                                       {
				purchasing_callback(selector.current_value);
			});
			
		}
		base.init_dialog(param);
		Hashtable hash = new Hashtable();
		foreach (var key in param.Keys)
		{
			AssignValue(key.ToString(), param[key]);
		}

		// item_id is only valid here because AssignValue has just copied it from param.
		Baseclass bc = Shoppables.get_by_id(item_id);
		
		hash.Add("min_value", 1);
		List<InventoryItem> inv = ItemsManager.get_inventory();
		// 12 extra slots are counted when the shared config has a Hashtable for this inventory
		// size. Each item then takes ceil(count/stack) slots, and the rest times the stack size is
		// the maximum; e.g. 20 slots with 15 used and stack 10 allows 50.
		int slots = SharedConfig.inventory_slots["inventory_" + Config.app_user.inventory_size] is Hashtable ? (int)Config.app_user.inventory_size + 12 : (int)Config.app_user.inventory_size;
		foreach (InventoryItem ii in inv)
		{
			slots -= UnityEngine.Mathf.CeilToInt((float)(int)ii.count / ii.user_item.stack);
		}
		slots *= bc.stack;
		hash.Add("max_value", slots); 
		
		List<Hashtable> scroll_help = SkillHelper.get_scroll_help(bc);
		description.text = String.Empty;
		values.text = String.Empty;

		// Entry 0 of the scroll help is skipped; each later entry adds a title line and a value
		// line coloured by its own colour or 00F4FF.
		for (int i = 1; i < scroll_help.Count; i++)
		{
			description.text += scroll_help[i]["title"].ToString() + "\n";
			String value_color = scroll_help[i].ContainsKey("color") ? "[" + NGUIText.EncodeColor((UnityEngine.Color)scroll_help[i]["color"]) + "]" : "[00F4FF]";
			values.text += value_color + scroll_help[i]["value"].ToString() + "[-]\n";
		}
		
		hash.Add("number_changed", new Action(() =>
		{
			// Price is the gold cost times the selected count, e.g. 30 × 4 = 120.
			price.text = (Shoppables.get_by_id(item_id).cost_gold * selector.current_value).ToString();
		}));
		
		selector.init_dialog(hash);

		// Forces a count of 1 and hides the selector.
		if (param.ContainsKey("disable_selector") && (bool)param["disable_selector"])
		{
			selector.current_value = 1;
			selector.gameObject.SetActive(false);
		}
	}
}
