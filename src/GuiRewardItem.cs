/*
 * Shows one reward count with its resource icon and tooltip for "money", "exp" or "gold". Any
 * other name keeps the current sprite and gets no tooltip. The icon is then resized to scale times
 * its pixel-perfect width.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuiRewardItem : BaseGuiElement {
    public UILabel count_label;
    public UISprite icon;

    static Dictionary<string, int> mn;
    public void init(string reward_name, int count, float scale = 1) {
        count_label.text = count.ToString();

        bool small = false;
        string tooltip_text = string.Empty;
        // A scale of 0.5 or less picks the small sprite and doubles the factor: 0.5 becomes 1.0
        // and 0.25 becomes 0.5. Any larger scale uses the large sprite at the given factor.
        if (scale <= 0.5f) {
            scale *= 2;
            small = true;
        }
        switch (reward_name) {
            case "money":
                icon.spriteName = small ? "icon_hud_money" : "icon_hud_money_large";
                tooltip_text = LanguageManager.get_key("resource_money");
                break;
            case "exp":
                icon.spriteName = small ? "icon_hud_exp" : "icon_hud_exp_large";
                tooltip_text = LanguageManager.get_key("resource_experience");
                break;
            case "gold":
                icon.spriteName = small ? "icon_hud_gold" : "icon_hud_gold_large";
                tooltip_text = LanguageManager.get_key("resource_gold");
                break;
        }

        if(!string.IsNullOrEmpty(tooltip_text)) {
            setup_tooltip(icon.gameObject, tooltip_text);
        }
        icon.MakePixelPerfect();
        icon.scale_reliative_width(icon.width * scale);
    }
}
