/*
 * A premium colour swatch: like ColorItem, with a gold price label. A click asks to confirm the
 * price in BuyDialog and only then applies the colour.
 */
using System.Collections;
using UnityEngine;

public class GreedyColorItem : ColorItem
{
    public UILabel price_label;

    protected override void on_click()
    {
        int price;
        int.TryParse(price_label.text, out price);
        Hashtable d = new Hashtable();
        d.Add("title", LanguageManager.get_key("color_pick_prem_colors"));
        d.Add("description", string.Empty);
        d.Add("cost", price);
        d.Add("icon", string.Empty);
        d.Add("callback", new SimpleDelegate(on_buy_confirmed));
        GenericBaseDialog<BuyDialog>.show_dialog(d);
    }

    void on_buy_confirmed()
    {
        ColorPicker.color_change(color.color, bg);
    }
}
