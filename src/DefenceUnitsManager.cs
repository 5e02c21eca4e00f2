/*
 * Keeps the defence units on the field in step with a comma-separated list of "class_id:x:y" keys.
 * update_defence_units marks every known unit for removal, then clears the mark on units whose key
 * is still listed and spawns units for new keys. It then destroys whatever is still marked and
 * recounts total_size and defence_count. check_positions moves units that sit inside another
 * object and, on the player's own base, rebuilds the key list and queues a save. _current_units
 * holds the last applied string, so an identical string is a no-op.
 */
using sd4;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DefenceUnitsManager
{
    private static List<DefenceUnitData> _units = new List<DefenceUnitData>();
    private static string _current_units;
    /// <summary>
    /// Reused on every defence_units call, so callers get the same instance, overwritten by the
    /// next call.
    /// </summary>
    private static Dictionary<Baseclass, int> _counted_units = new Dictionary<Baseclass, int>();
    public static int total_size;
    public static int defence_count;
    
    public static void update_defence_units(string data)
    {
        if (data == _current_units)
            return;

        total_size = 0;
        defence_count = 0;

        foreach (DefenceUnitData unit_data in _units)
        {
            // Mark-and-sweep: anything not claimed by a key below is destroyed in the final loop.
            unit_data.do_remove = true;
        }

        if (!string.IsNullOrEmpty(data))
        {
            string[] units = data.Split(',');

            foreach(string key in units)
            {
                bool found = false;
                foreach (DefenceUnitData unit_data in _units)
                {
                    // Requiring do_remove lets duplicate keys each claim a separate unit;
                    // "5:10:10,5:10:10" with one existing match spawns exactly one more.
                    if (unit_data.key == key && unit_data.do_remove)
                    {
                        unit_data.do_remove = false;
                        found = true;
                        break;
                    }
                }

                if (found)
                    continue;

                string[] values = key.Split(':');
                int class_id = int.Parse(values[0]);
                int x = int.Parse(values[1]);
                int y = int.Parse(values[2]);
                Baseclass class_unit = Shoppables.get_by_id(class_id);
                UnitBase unit = class_unit.get_new_instance() as UnitBase;
                unit.player = 1;
                // Key coordinates are scaled by 0.2, so "7:15:20" lands at (3, 4).
                unit.set_position(x * 0.2f, y * 0.2f);

                if (Config.is_player_user())
                {
                    unit.gameObject.AddComponent<UnitIdleAnimation>();
                }
                Config.field.add_object(unit, AddObjectDlag.CHECH_PLAY_ZONE);
                ParentManager.set_objects_parent(unit.object_transform);
                _units.Add(new DefenceUnitData(unit, key));

            }
        }

        for(int i = 0; i < _units.Count; ++i)
        {
            DefenceUnitData unit_data = _units[i];
            if (unit_data.do_remove)
            {
                // Unity's null check skips units already destroyed elsewhere, but their entry is
                // still dropped.
                if (unit_data.unit)
                {
                    Config.field.remove_object(unit_data.unit);   // a unit the field's clear already destroyed is no longer on it
                    unit_data.unit.deactivate();
                    GameObject.Destroy(unit_data.unit.gameObject);
                }

                _units.Remove(unit_data);
                // Remove shifts later items down, so stepping back keeps the next entry from being
                // skipped.
                --i;
            }
            else
            {
                // The totals count only units that survived the sweep.
                total_size += unit_data.unit.base_class.size;
                ++defence_count;
            }
        }

        _current_units = data;
    }

    public static void clear()
    {
        total_size = 0;
        defence_count = 0;
        foreach (DefenceUnitData unit_data in _units)
        {
            if (unit_data.unit)
            {
                GameObject.Destroy(unit_data.unit.gameObject);
            }
        }

        // Emptying the cache makes the next update rebuild even from the previous string.
        _current_units = string.Empty;
        _units.Clear();
    }

    public static Dictionary<Baseclass, int> defence_units()
    {
        _counted_units.Clear();
        foreach(DefenceUnitData data in _units)
        {
            // Every listed unit must still exist here, since its base_class is read with no null
            // check.
            Baseclass unit_class = data.unit.base_class;
            if (_counted_units.ContainsKey(unit_class))
                ++_counted_units[unit_class];
            else
                _counted_units.Add(unit_class, 1);
        }

        return _counted_units;
    }

    public static void check_positions()
    {
        bool refresh_needed = false;
        List<string> definition_keys_list = new List<string>();

        foreach (DefenceUnitData unit_data in _units)
        {
            if(unit_data.unit)
            {
                ObjectBase obj = Config.field.get_object_at(unit_data.unit.x, unit_data.unit.y, false);
                // A unit counts as misplaced when the object at its cell contains its world
                // position.
                if ((obj != null) 
                    && obj.bounds.Contains(unit_data.unit.object_transform.position))
                {
                    Debug.Log("WRONG POSITION " + unit_data.unit);
                    Vector3 new_position = Config.field.get_nearest_empty_point(unit_data.unit.object_transform.position);
                    (unit_data.unit as UnitBase).go_to_without_pathfinding(new_position);
                    // The AI is switched off only when viewing one's own base outside the
                    // tutorial.
                    if (Config.app_user.user_id == Config.current_user.user_id && !TutorialManager.tutorial_active)
                    {
                        (unit_data.unit as UnitBase).ai_off();
                    }

                    // The new key stores these rounded-up world coordinates, while the unit's cell
                    // is that value divided by CELL_SIZE.
                    int real_x = Mathf.CeilToInt(new_position.x);
                    int real_y = Mathf.CeilToInt(new_position.z);
                    unit_data.unit.x = real_x / Config.CELL_SIZE;
                    unit_data.unit.y = real_y / Config.CELL_SIZE;
                    refresh_needed = true;
                    definition_keys_list.Add(unit_data.unit.base_class.class_id + ":" + real_x + ":" + real_y);
                }
                else
                {
                    // Units left in place keep their original key unchanged.
                    definition_keys_list.Add(unit_data.key);
                }
            }
        }

        // The string is rebuilt only if something moved, and destroyed units are left out of it.
        if (refresh_needed && Config.is_player_user())
        {
            _current_units = string.Join(",",definition_keys_list.ToArray());
            Config.app_user.defence_units = _current_units;
            Config.request_queue.add_queued_command("save_defence", new Hashtable(){{"units", _current_units}});
        }
    }
}
