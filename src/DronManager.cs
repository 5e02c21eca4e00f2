/*
 * Keeps a list of drones and tops it up to a target count taken from the HQ level, clamped to
 * 4..10. A clear only empties the list; it does not destroy the drone objects.
 */
using System.Collections.Generic;
using UnityEngine;

public class DronManager
{
    static List<DronBase> _drons = new List<DronBase>();
    public static void AddDrons(bool is_clear_needed = false)
    {
        if (is_clear_needed)
        {
            _drons.Clear();
        }

        CreateDrons();
    }

    static void CreateDrons()
    {
        // HQ level 2 gives 4 drones, 7 gives 7, 12 gives 10.
        double drons_amount = Mathf.Clamp((LimitationManager.current_hg_level), 4, 10);
        // Starting from the current count means repeated calls only add the missing drones.
        for (int i = _drons.Count; i < drons_amount; i++)
        {
            _drons.Add(CreateDron());
        }
    }

    static DronBase CreateDron ()
    {
        DronBase dron = null;
        Baseclass shoppabe = Shoppables.get_by_id(1031);
        dron = (DronBase)shoppabe.get_new_instance();
        ParentManager.set_objects_parent(dron.transform);
        dron.load_prefab();
        dron.init();

        return dron;
    }
}
