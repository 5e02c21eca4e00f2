/*
 * The "buy gold" button of the special-offers event page: Init takes the event data, and a click
 * opens the gold shop with only the gold packs (the offer applies to them).
 */
using System.Collections;
using UnityEngine;

public class BuyGoldEventsDialog : BaseGuiElement
{
    public UIButtonMessage buy_btn;
    public UILabel label;

    Hashtable _data;

    public void Init(Hashtable data)
    {
        _data = data;
        if (buy_btn == null)
            buy_btn = GetComponent<UIButtonMessage>();
        if (label != null)
            label.text = LanguageManager.get_key("shop_dialog_premium");
        setup_button(buy_btn, "on_buy");
    }

    void on_buy()
    {
        Config.gui_manager.close_all_dialogs();
        GenericBaseDialog<GoldsShopDialog>.show_dialog(new Hashtable() { { "gold_only", true } });
    }
}
