/*
 * Building shop grid: gives GridShopDialog its prefab, item prefab and cell size, orders the
 * building baseclasses by their "_sort_id" parameter, and finds a shown item by building tag.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shop dialog
/// </summary>
public class BuildingShopDialog : GridShopDialog<BuildingShopDialog>
{
	public static string get_prefab_path()
	{
		return "Dialogs/BuildsShopDialog";
	}

	protected override GameObject get_item_prefab()
	{
		return ResourcesManager.GetPrefab ("UIItems/BuyBuildingDialogItem") as GameObject;
	}

	public override int item_width 
	{
		get { return 236; }
	}
	public override int item_height 
	{
		get { return 305; }
	}
	public override int margin_height 
	{
		get {return -148; }
	}

	public BuildingsDialogItem get_dialog_item(string building_tag)
	{
		// Returns null when no item has the tag; every item must be a BuildingsDialogItem, or the
		// cast yields null and reading baseclass throws.
		return _items.Find(item => (item as BuildingsDialogItem).baseclass.tag == building_tag) as BuildingsDialogItem;
	}

	protected override object [] sort(object [] content)
	{
		// content must be a Baseclass array, or the cast gives null and the List constructor
		// throws. Sorting is ascending, e.g. ids 3,1,2 become 1,2,3; List.Sort is unstable, so
		// equal ids may come in any order.
		List<Baseclass> lst = new List<Baseclass>(content as Baseclass[]);
		lst.Sort(delegate (Baseclass u1, Baseclass u2)
		         {
			int sid1 = u1.get_param<int>("_sort_id");
			int sid2 = u2.get_param<int>("_sort_id");
			return sid1.CompareTo(sid2);
		});
		return lst.ToArray();
	}
}
