/*
 * Extends the gold shop item with a bonus label, an optional sticker, a gift icon and discount
 * pricing. init reads the param table that base.init fills, so base.init must run first. refresh
 * shows the struck-out old price and the new price only while a discount applies and info mode is
 * off. on_info sets info mode and hide_info clears it, then calls refresh to restore the price
 * widgets.
 */
using System.Collections;
using UnityEngine;

public class GoldsBonusDialogItem : GoldsDialogItem {

    public UILabel bonus_price;

    public UISprite gift_icon;
    public UILabel new_price;
    public GameObject red_line;
    public GameObject free_spice;
    public UISprite sticker;
    public GameObject glow;

    private bool _info_mode;
  
    private bool has_gift;

    public override void init(object data) {
        base.init(data);

        // The cast throws if "bonus" is missing or is not a boxed int.
        int bonus = (int)param["bonus"];
        if (param.ContainsKey("sticker")) {
            sticker.spriteName = param["sticker"].ToString();
            sticker.MakePixelPerfect();
        } else {
            glow.SetActive(false);
            sticker.gameObject.SetActive(false);
        }

        if (bonus == 0) {
            bonus_price.gameObject.SetActive(false);
        } else {
            bonus_price.text = LanguageManager.get_key("gold_bonus_price", new object[] { bonus.ToString() });
        }

        Hashtable bonus_drop = Config.reward_manager.get_drop("create",
                                                              param["reward"] as RewardData);
        // Only the first non-gold drop entry whose name resolves to a Baseclass sets has_gift and
        // builds the tooltip from its amount and class name. If no entry resolves, has_gift stays
        // false and refresh hides the gift icon.
        foreach (DictionaryEntry entry in bonus_drop) {
            if (entry.Key.ToString() != "gold") {
                Baseclass bc = ObjectBase.class_baseclass_from_name(entry.Key.ToString());
                if (bc != null) {
                    has_gift = true;
                    setup_tooltip(gift_icon.gameObject,
                        LanguageManager.get_key("shop_donation_reward_tooltip", new object[] { entry.Value.ToString(), bc.name })
                    );
                    break;
                }
            }
        }
    }

    public override void refresh() {
        base.refresh();

        gift_icon.gameObject.SetActive(has_gift);
        if (!has_discount) {
            new_price.gameObject.SetActive(false);
            red_line.SetActive(false);
        } else {
            // has_discount is already true here, so both flags reduce to !_info_mode.
            new_price.gameObject.SetActive(has_discount && !_info_mode);
            red_line.SetActive(has_discount && !_info_mode);
            new_price.text = current_price.ToString("0.##");
        }

        cost.text = cost_label;

        // This is an exact float comparison: an old_price of exactly 0 replaces the cost label and
        // currency icon with the free marker.
        bool is_free = old_price == 0;
        free_spice.SetActive(is_free);
        cost.gameObject.SetActive(!is_free);
        currency_icon.gameObject.SetActive(!is_free);
    }

    protected override void on_info() {
        base.on_info();

        _info_mode = true;
        bonus_price.gameObject.SetActive(false);
        new_price.gameObject.SetActive(false);
        red_line.gameObject.SetActive(false);
    }

    protected override void hide_info() {
        base.hide_info();

        _info_mode = false;
        if ((int)param["bonus"] > 0) {
            bonus_price.gameObject.SetActive(true);
        }

        cost.gameObject.SetActive(true);
        refresh();
    }

    private bool has_discount {
        // object.Equals compares the boxed values, so an int 100 matches an int 100, but an int
        // and a string with the same digits do not match.
        get { return !object.Equals(param["old_price"], param["price"]) && MonoSingleton<GoldsActionManager>.Instance.action_enabled; }
    }

    protected override string cost_label {
        // With a discount the cost label shows the old price and new_price shows current_price.
        // For example, old_price 10 and price 7 with the action on give cost "10" and new_price
        // "7".
        get { return has_discount ? old_price.ToString() : current_price.ToString(); }
    }
}
