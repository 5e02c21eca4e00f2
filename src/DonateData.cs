/*
 * Pairs a shop item id with a level; the constructor clamps the level to the item's upgrade
 * maximum.
 */
using UnityEngine;

public class DonateData
{
    public int item_id;
    int _level;
    public DonateData(int item_id, int level)
    {
        this.item_id = item_id;
        _level = level;
        fix_level();
    }

    void fix_level()
    {
        var item = Shoppables.get_by_id(item_id);

        // Clamps only items that have an upgrade; for example, level 9 with a maximum of 5 becomes
        // 5.
        if (item.upgrade_id > 0)
        {
            var upgrade = UpgradesList.get_by_id(item.upgrade_id);
            _level = Mathf.Min(_level, upgrade.max_level);
        }
    }

    public int level
    {
        get
        {
            return _level;
        }
    }
}
