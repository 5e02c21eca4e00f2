/*
 * A building card of BuildingShopDialog (init gets the building's Baseclass). It shows the name,
 * the icon, the build cost (money, or gold when the building costs gold), the build time and how
 * many are on the field against the current HQ limit. A card whose limit is reached is greyed
 * with the reason: the HQ level that allows one more, or "maximum". Clicking buy starts placing
 * the building: the field gets the "nbuy" tool for this class and the shop closes.
 */
using System.Collections;
using UnityEngine;

public class BuildingsDialogItem : ShopDialogItem
{
    public Baseclass baseclass;

    string _description;
    bool _locked;
    string _lock_reason;

    public static string get_prefab_path()
    {
        return "UIItems/BuyBuildingDialogItem";
    }

    public override void init(object data)
    {
        baseclass = data as Baseclass;
        if (baseclass == null)
            return;

        title.text = baseclass.name;
        _description = baseclass.description;
        name = baseclass.item_name;

        setup_button(info, "on_info");
        icon_installer.SetupIcon(baseclass.shop_icon, Config.gui_manager.icons_atlas);

        int seconds = baseclass.stage_length;
        timer.text = seconds > 0 ? StringHelper.seconds_to_time(seconds, 4) : string.Empty;

        refresh();
    }

    public override bool isFocused(Baseclass compareTo)
    {
        return compareTo != null && baseclass != null && compareTo.tag == baseclass.tag;
    }

    public override void refresh()
    {
        if (baseclass == null)
            return;

        Hashtable drop = Config.reward_manager.get_drop("create", baseclass.costs);
        int gold = drop != null && drop.ContainsKey("gold") ? -int.Parse(drop["gold"].ToString()) : 0;
        int money = drop != null && drop.ContainsKey("money") ? -int.Parse(drop["money"].ToString()) : 0;
        bool by_gold = gold > 0;
        icon_gold.gameObject.SetActive(by_gold);
        icon_money.gameObject.SetActive(!by_gold);
        int price = by_gold ? gold : money;
        cost.text = StringHelper.format_cost(price, " ");
        cost.color = price > (by_gold ? (long)Config.app_user.gold : (long)Config.app_user.money) ? Color.red : Color.white;

        int count = FieldCacheManager.count(FieldCacheManager.TAG_CACHE, baseclass.tag);
        int limit = LimitationManager.get_limit(baseclass.tag);
        counter.text = count + "/" + limit;

        _lock_reason = null;
        if (baseclass.require_hg_level > LimitationManager.current_hg_level)
            _lock_reason = LanguageManager.get_key("bld_shop_dialog_upgrade_hall_first", baseclass.require_hg_level);
        else if (count >= limit)
            _lock_reason = limit_reason(count);

        _locked = _lock_reason != null;
        if (!_info_showed)
        {
            lock_text.text = _locked ? _lock_reason : string.Empty;
            set_lock(_locked);
        }
    }

    /// <summary>
    /// Looks through the next HQ levels for the first whose limit for this tag is above count.
    /// </summary>
    string limit_reason(int count)
    {
        ObjectBase hq = LimitationManager.hq;
        if (hq != null)
        {
            int level = LimitationManager.current_hg_level + 1;
            for (Baseclass bc = ObjectBase.class_level_baseclass(hq.base_class, level); bc != null;
                 bc = ObjectBase.class_level_baseclass(hq.base_class, ++level))
            {
                Hashtable limits = bc.get_param<Hashtable>("_limitations");
                if (limits != null && limits.ContainsKey(baseclass.tag) && int.Parse(limits[baseclass.tag].ToString()) > count)
                    return LanguageManager.get_key(count == 0 ? "bld_shop_dialog_upgrade_hall_first" : "bld_shop_dialog_upgrade_hall", level);
            }
        }
        return LanguageManager.get_key("bld_shop_dialog_max_count");
    }

    protected override void on_info()
    {
        base.on_info();
        lock_text.text = _description;
    }

    protected override void hide_info()
    {
        base.hide_info();
        refresh();
    }

    protected override void buy()
    {
        if (baseclass == null)
            return;
        refresh();
        if (_locked)
        {
            Config.gui_manager.spawn_error_text(_lock_reason);
            return;
        }

        // The tool is in place before the shop closes, so close handlers (the tutorial) see it.
        Config.field.set_tool("nbuy", baseclass);
        if (wnd != null)
            wnd.close_all();
    }
}
