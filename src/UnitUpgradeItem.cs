/*
 * Reuses the units dialog entry to show a unit type's next upgrade: its level number, money cost,
 * or a lock when the factory level is too low. refresh reads the current upgrade level and asks
 * the reward manager for the cost drop of the next step. It then settles on no upgrades, max
 * level, factory lock or buyable. set_lock is replaced to show lock text and disable the buy
 * button.
 */
using System.Collections;
using UnityEngine;

public class UnitUpgradeItem : UnitsDialogItem
{
    public UILabel lock_text;
    public UISprite money_sprite;
    public UISprite money_ico;

    public UnitUpgradeItem()
    {
    }

    public override void refresh()
    {
        // An upgrade id of 0 means the type has no upgrade line. The cost widgets are hidden and
        // the method returns before any lookup.
        if (baseclass.upgrade_id == 0)
        {
            Debug.LogWarning(baseclass.item_name + " has no upgrades");
            this.money_sprite.gameObject.SetActive(false);
            this.money_ico.gameObject.SetActive(false);
            this.cost.gameObject.SetActive(false);
            this.lock_text.text = "No upgrades";
            return;
        }
        UserUpgrade up = UpgradesManager.get_upgrade(baseclass.upgrade_id);
        UpgradeBaseclass up_class = UpgradesList.get_by_id(baseclass.upgrade_id);

        // A missing upgrade record counts as level 0, so the label shows 1 and the drop key is
        // create_0.
        int current_level = up == null ? 0 : (int)up.level;

        int next_level_index = current_level + 1;

        counter.text = (current_level + 1).ToString();

        Hashtable next_level_drop = Config.reward_manager.get_drop("create_" + current_level, up_class.costs, 1.0f);
        lock_text.cachedGameObject.SetActive(false);
        lock_sprite.cachedGameObject.SetActive(false);
        hide_elements_container.SetActive(true);
        // A drop with no money entry is shown as max level.
        if (!next_level_drop.ContainsKey("money"))
        {
            cost.text = LanguageManager.get_key("unit_upgrade_dialog_max_level");
            cost.color = Color.white;
            return;
        }
        else
        {
            // For example, a required level of 5 against a factory at level 3 locks the entry with
            // a message naming the factory.
            int forbidden_level = up_class.get_required_level(next_level_index);
            if ((wnd as UnitSelectDialog).factory)
                if ((wnd as UnitSelectDialog).factory.base_class.level < forbidden_level)
                {
                    this.set_lock(true, LanguageManager.get_key("building_info_level_factory_req", forbidden_level, (wnd as UnitSelectDialog).factory.base_class.name));
                    return;
                }

            // Drop costs are negative, so the sign is flipped. The price turns red when it is
            // above the player's money.
            int _c = -(int)next_level_drop["money"];
            cost.text = StringHelper.format_cost(_c, " ");
            if (_c > Config.app_user.money)
                cost.color = Color.red;
            else cost.color = init_color;


            buy_btn.collider.enabled = true;
        }
    }

    /// <summary>
    /// Replaces the entry's details with the lock text and sprite, and turns off the buy button's
    /// collider.
    /// </summary>
    public override void set_lock(bool flag, string text = "")
    {
        hide_elements_container.SetActive(false);
        lock_text.text = text;
        lock_text.cachedGameObject.SetActive(true);
        lock_sprite.cachedGameObject.SetActive(true);
        buy_btn.collider.enabled = false;
    }
}
