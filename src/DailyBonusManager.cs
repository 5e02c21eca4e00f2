/*
 * Places up to three daily bonus objects on the field and removes them once the user can no longer
 * claim them. create_or_refresh_bonuses returns early during the tutorial or off the player's own
 * base. Otherwise it calls create_bonus for each configured key, passing a seed and a fixed
 * negative id. _bonuses_on_field remembers the object placed per key, so repeated refreshes
 * neither duplicate nor forget it.
 */
using sd4;
using sd4.dialogs;
using System.Collections;
using UnityEngine;

public class DailyBonusManager
{
    /// <summary>
    /// An entry counts as live only while its Component still compares non-null, so a destroyed
    /// object lets a new one be placed.
    /// </summary>
    private static Hashtable _bonuses_on_field = new Hashtable();

    public static void create_or_refresh_bonuses()
    {
        if (TutorialManager.tutorial_active || !Config.is_player_user())
            return;

        // The seed depends only on user id, level and slot, so the same user at the same level
        // gets the same positions each time.
        create_bonus("bonus_1", (SharedConfig.daily_bonuses["bonus_1"] as Hashtable), Config.app_user.id + (int)Config.app_user.level + 1, -1);
        create_bonus("bonus_2", (SharedConfig.daily_bonuses["bonus_2"] as Hashtable), Config.app_user.id + (int)Config.app_user.level + 2, -2);
        create_bonus("bonus_3", (SharedConfig.daily_bonuses["bonus_3"] as Hashtable), Config.app_user.id + (int)Config.app_user.level + 3, -3);
    }

    private static void create_bonus(string key, Hashtable data, int seed, int id = 0)
    {
        RewardData reward = (RewardData)data["reward"];
        string building_name = (string)data["item"];

        // An existing live object is never replaced here; it is only removed once the bonus can no
        // longer be claimed.
        if (_bonuses_on_field.ContainsKey(key) && ((_bonuses_on_field[key] as Component) != null))
        {
            // remove only
            if (!Config.app_user.can_get_bonus(key))
            {
                (_bonuses_on_field[key] as ObjectBase).suicide();
            }
        }
        else if (Config.app_user.can_get_bonus(key))
        {
            // create new one
            Random.seed = seed;

            // The global Random was just reseeded, so the tries repeat; one try per interior cell,
            // for example 36*36 = 1296 on a 40x40 field. If all fail, no bonus is placed.
            int attempts = (SharedConfig.field_width - 4) * (SharedConfig.field_height - 4);
            while (attempts-- > 0)
            {
                // The int Range upper bound is exclusive, keeping tx within 2..width-3 and off the
                // two-cell border.
                int tx = Random.Range(2, SharedConfig.field_width - 2);
                int ty = Random.Range(2, SharedConfig.field_height - 2);

                if (Config.field.can_place(tx, ty, AddObjectDlag.CHECH_BUILD_ZONE))
                {
                    Baseclass res_class = ObjectBase.class_baseclass_from_name(building_name);

                    if (res_class == null)
                    {
                        return;
                    }
                    ObjectBase resource = res_class.get_new_instance() as ObjectBase;
                    resource.id = id;

                    // The type check runs after instancing; on failure the new instance is never
                    // added to the field.
                    if (!(resource is BonusObjectBase))
                    {
                        Debug.LogError("Bonus " + building_name + " must be inherited from BonusObjectBase");
                        return;
                    }

                    resource.set_position(tx, ty);
                    Config.field.add_object(resource, AddObjectDlag.CHECH_BUILD_ZONE);
                    (resource as BonusObjectBase).set_bonus_data(key, reward);
                    // Recorded so the next refresh sees it and can remove it.
                    _bonuses_on_field[key] = resource;
                    break;
                }
            }
        }
    }
}
