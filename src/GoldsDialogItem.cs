/*
 * Shop item for one gold package, built from a DictionaryEntry. Its key is the goods key that buy
 * sends to MonetizationManager, and its value is a Hashtable of display settings. init takes the
 * gold amount from the "create" drop of the reward, then fills the title, cost, currency and shop
 * icons. on_info and hide_info switch lock_text between the description and empty. current_price
 * follows whether the gold action is enabled.
 */
using System.Collections;
using UnityEngine;

public class GoldsDialogItem : ShopDialogItem {
    public UISprite currency_icon;

    protected string _key;
    protected int _cost;
    protected string _name;
    protected string _description;
    protected Hashtable param;
    private string _buy_dialog_button_icon;
    private string _shop_icon;

    public override void init(object data) {
        // Unboxing throws InvalidCastException when data is not a DictionaryEntry.
        var kvp = (DictionaryEntry)data;
        _key = kvp.Key.ToString();
        param = kvp.Value as Hashtable;
        Hashtable good_drop = Config.reward_manager.get_drop("create",
                                                             param["reward"] as RewardData);

        currency_icon.spriteName = param["currency_icon"].ToString();
        // If the drop has no "gold" entry, unboxing null to int throws.
        _cost = (int)good_drop["gold"];
        _description = LanguageManager.get_key(param["description"].ToString());
        _name = LanguageManager.get_key("buy_spice_dialog", new object[] {
            LanguageManager.get_key(param["name"].ToString()),
        });

        title.text = LanguageManager.get_key(param["name"].ToString(), _cost);

        cost.text = cost_label;
        _buy_dialog_button_icon = "vk_icon";
        lock_text.text = string.Empty;

        setup_button(info, "on_info");

        _shop_icon = param["shop_icon"].ToString();
        icon_installer.SetupIcon(_shop_icon, Config.gui_manager.bonus_atlas);

        // Larger gold amounts get smaller names. Cost 500 gives "gold_2147483147" and cost 100
        // gives "gold_2147483547". With equal digit counts, ordering by name puts larger packages
        // first.
        name = "gold_" + (int.MaxValue - _cost);
    }

    protected override void on_info() {
        base.on_info();

        lock_text.text = _description;
    }

    protected override void hide_info() {
        base.hide_info();
        lock_text.text = string.Empty;
    }

    protected float current_price {
        get {
            // Parsing the ToString result accepts a price stored either as a number or as a
            // string. float.Parse uses the current culture.
            return MonoSingleton<GoldsActionManager>.Instance.action_enabled ?
                float.Parse(param["price"].ToString()) :
                float.Parse(param["old_price"].ToString());
        }
    }

    protected  float old_price {
        get { 
            return float.Parse(param["old_price"].ToString());
        }
    }

    protected override void buy() {
        Singleton<MonetizationManager>.Instance.buy_good(_key);
    }

    protected virtual string cost_label {
        get { return param["price"].ToString(); }
    }
}
