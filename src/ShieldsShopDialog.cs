/*
 * A shield shop built on GridShopDialog. init_dialog copies the SharedConfig.shields entries into
 * an array, stamps each shield's table with its cooldown end time from ItemsCooldownManager, and
 * passes the array to the base as "content" with a localized title. The overrides set the item
 * cell size and margin used by the grid layout.
 */
using System;
using System.Collections;
using UnityEngine;

public class ShieldsShopDialog : GridShopDialog<ShieldsShopDialog>
{
    public static string get_prefab_path()
    {
        return "Dialogs/ShieldShopDialog";
    }

    protected override GameObject get_item_prefab()
    {
        return ResourcesManager.GetPrefab("UIItems/ShieldDialogItem") as GameObject;
    }

    public override void init_dialog(Hashtable param)
    {
        
        object[] shields_clone = new object[SharedConfig.shields.Count];
        // CopyTo copies the DictionaryEntry pairs, but their Hashtable values are shared
        // references, so the writes below land in the config tables themselves.
        SharedConfig.shields.CopyTo(shields_clone, 0);

        foreach (DictionaryEntry de in shields_clone)
        {
            Hashtable ht = de.Value as Hashtable;
            // ToString before parsing accepts the id whether it is stored as a number or as a
            // string.
            ht["cooldown_end_time"] = ItemsCooldownManager.get_value(int.Parse(ht["id"].ToString()));
        }

        Hashtable full = new Hashtable();
        full.Add("content", shields_clone);
        full.Add("title", LanguageManager.get_key("shop_dialog_sheild"));

        base.init_dialog(full);
    }

    public override int item_width
    {
        get
        {
            return 236;
        }
    }

    public override int item_height
    {
        get
        {
            return 305;
        }
    }

    public override int margin_height
    {
        get
        {
            return -148;
        }
    }
}
