/*
 * Relic shop built on the grid shop: it supplies the item prefab, cell size and title, and sorts
 * the items by their _sort_id.
 */
using System;
using System.Collections;
using UnityEngine;

public class RelicsShopDialog : GridShopDialog<RelicsShopDialog> {
    
	public static string get_prefab_path() {
		return "Dialogs/RelicsShopDialog";
	}

    protected override GameObject get_item_prefab()
    {
        return ResourcesManager.GetPrefab("UIItems/BuyRelicDialogItem") as GameObject;
    }

    public override void init_dialog(Hashtable param)
    {
        // Set before base init, overwriting any title the caller passed.
        param["title"] = LanguageManager.get_key("shop_dialog_relics");
        base.init_dialog(param);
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
        get { return -148; }
    }

    protected override object[] sort( object[] content) {
        // content must actually be a Baseclass[], because the as cast yields null otherwise. It is
        // sorted in place in ascending order, e.g. ids 3, 1, 2 become 1, 2, 3, and Array.Sort does
        // not keep the order of equal ids.
        Array.Sort(content as Baseclass[], sort_f);
        return content;
    }

    private int sort_f(Baseclass a, Baseclass b) {
        int first_sort_id = a.get_param<int>("_sort_id");
        int second_sort_id = b.get_param<int>("_sort_id");

        if (first_sort_id > second_sort_id) return 1;
        if (first_sort_id < second_sort_id) return -1;

        return 0;
    }
}
