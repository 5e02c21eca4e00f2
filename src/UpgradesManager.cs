/*
 * Keeps two static tables from upgrade id to UserUpgrade. The player's own table is merged by
 * load_upgrades, and the viewed player's table is replaced whole by load_current_upgrades. Lookups
 * take player 0 for the own table and 1 for the viewed one. A missing entry reads as level 1 with
 * skill index 0.
 */
using System.Collections;
using UnityEngine;

//Usage:
//1)Upload upgrades
//2)Upload current upgrades(if you need it)
//Get for each unit upgrade level and skill current index
public class UpgradesManager
{
    /// <summary>
    /// Tables are made once here; reset clears them in place.
    /// </summary>
    static UpgradesManager()
    {
        _id_to_upgrade = new Hashtable();
        _id_to_current_upgrade = new Hashtable();
    }

    public static void reset()
    {
        _id_to_upgrade.Clear();
        _id_to_current_upgrade.Clear();
    }

    /// <summary>
    /// Updates existing entries in place and adds new ones; ids absent from the list keep their old
    /// data.
    /// </summary>
    public static void load_upgrades(ArrayList upgrades)
    {
        for (int i = 0; i < upgrades.Count; i++)
        {
            Hashtable upgrade = upgrades[i] as Hashtable;

            int upgrade_id = int.Parse(upgrade["upgrade_id"].ToString());

            UserUpgrade userUpgrade = null;
            if (_id_to_upgrade.ContainsKey(upgrade_id))
            {
                userUpgrade = _id_to_upgrade[upgrade_id] as UserUpgrade;
            }
            else
            {
                userUpgrade = new UserUpgrade(upgrade_id);
                _id_to_upgrade[upgrade_id] = userUpgrade;
            }

            userUpgrade.from_json_data(upgrade);
        }
    }

    /// <summary>
    /// Raises by one the level of the given upgrade inside data's upgrades list. When the list
    /// lacks that id, an entry is copied from the stored UserUpgrade or started at level 0, then
    /// appended, so a fresh id ends at level 1. Always returns true.
    /// </summary>
    public static bool add_upgrade(Hashtable data, int upgrade_id)
    {
        var upgrades = data["upgrades"] as ArrayList;
        Hashtable upgrade = null;
        var contains = false;
        for (int i = 0; i < upgrades.Count; i++)
        {
            Hashtable u = upgrades[i] as Hashtable;
            int id = int.Parse(u["upgrade_id"].ToString());
            if (id == upgrade_id)
            {
                upgrade = u;
                contains = true;
                break;
            }
        }
        if (!contains)
        {
            if (UpgradesManager._id_to_upgrade.ContainsKey(upgrade_id))
                upgrade = (UpgradesManager._id_to_upgrade[upgrade_id] as UserUpgrade).to_json_data();
            else
            {
                upgrade = new Hashtable();
                upgrade["upgrade_id"] = upgrade_id;
                upgrade["level"] = 0;
                upgrade["skill_index"] = 0;
            }
        }
        
        upgrade["level"] = int.Parse(upgrade["level"].ToString()) + 1;
        if (!contains)
        {
            upgrades.Add(upgrade);
        }

        return true;
    }

    //Shows if player has unit with level high enough to select any skill(including skill with first index)
    public static bool has_any_skill()
    {
        // Each _skills value is compared as the unit level that unlocks that skill; e.g. a unit at
        // level 3 with a value of 2 makes this true.
        Baseclass[] arr = Shoppables.get_units_by_race(Config.app_user.race);
        foreach (Baseclass bc in arr)
        {
            Hashtable table = bc.get_param<Hashtable>("_skills");
            foreach (DictionaryEntry item in table)
            {
                int unitLevel = int.Parse(item.Value.ToString());
                if (unitLevel <= get_unit_level(bc))
                    return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same test for one unit, always against the player's own levels.
    /// </summary>
    public static bool unit_has_any_skill(UserItem unit)
    {
        Hashtable table = unit.baseclass.get_param<Hashtable>("_skills");
        foreach (DictionaryEntry item in table)
        {
            int unitLevel = int.Parse(item.Value.ToString());
            if (unitLevel <= get_unit_level(unit.baseclass))
                return true;
        }
        return false;
    }

    //player = 0 - your level; 1 - current level
    public static UserUpgrade get_upgrade(int upgrade_id, int player = 0)
    {
        // Any player value other than 1 reads the own table.
        if (player == 1)
            return _id_to_current_upgrade.ContainsKey(upgrade_id) ? _id_to_current_upgrade[upgrade_id] as UserUpgrade : null;
        return _id_to_upgrade.ContainsKey(upgrade_id) ? _id_to_upgrade[upgrade_id] as UserUpgrade : null;
    }

    /// <summary>
    /// Stored levels count from 0, so a stored level 2 gives unit level 3; with no entry the unit
    /// is level 1.
    /// </summary>
    public static int get_unit_level(Baseclass bc, int player = 0)
    {
        UserUpgrade userUpgrade = get_upgrade(bc.upgrade_id, player);
        return userUpgrade != null ? userUpgrade.level + 1 : 1;
    }

    public static void load_current_upgrades(ArrayList upgrades)
    {
        // Replaced rather than cleared, so each call fully overwrites the viewed player's
        // upgrades.
        _id_to_current_upgrade = new Hashtable();
        for (int i = 0; i < upgrades.Count; i++)
        {
            Hashtable upgrade = upgrades[i] as Hashtable;

            int upgrade_id = int.Parse(upgrade["upgrade_id"].ToString());

            UserUpgrade userUpgrade = new UserUpgrade(upgrade_id);
            _id_to_current_upgrade[upgrade_id] = userUpgrade;
            userUpgrade.from_json_data(upgrade);
        }
    }

    //player = 0 - your upgrades; 1 - current upgrades
    public static bool is_max_upgrade_level(int upgrade_id, int player = 0)
    {
        // A missing upgrade counts as not at max; the stored level is compared directly with
        // max_level.
        UserUpgrade userUpgrade = get_upgrade(upgrade_id, player);
        if (userUpgrade == null)
            return false;
        return userUpgrade.level >= userUpgrade.baseclass.max_level;
    }

    public static int get_selected_skill_index(int upgrade_id, int player = 0)
    {
        // Index 0 is returned when no upgrade is stored.
        UserUpgrade userUpgrade = get_upgrade(upgrade_id, player);
        if (userUpgrade != null)
            return userUpgrade.skill_index;
        return 0;
    }

    private static Hashtable _id_to_upgrade;

    private static Hashtable _id_to_current_upgrade;
}
