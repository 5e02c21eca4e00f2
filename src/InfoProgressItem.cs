/*
 * Draws one stat row: a label with the current value, an optional green increase, and two overlaid
 * bars on a track 461 units wide. next_bar shows the current value, and current_bar, shown only
 * with an upgrade, shows the value after it. One overload scales the bars against a min to max
 * range and another against count out of total. init_armor_bars picks the range from the armor
 * thresholds.
 */
using UnityEngine;
using System;

public class InfoProgressItem : BaseGuiElement
{
    private const int BAR_MAX_WIDTH = 461;

    public  UILabel    key_label;
    public  UISprite   current_bar;
    public  UISprite   next_bar;
    public  UISprite   icon;

    UISprite icon_sprite;

    /// <summary>
    /// Shorthand for the range overload with no bonus text.
    /// </summary>
    public void init(bool has_upgrade, string key, float current_value, float new_value, float min, float max, string icon)
    {
        init(has_upgrade, key, current_value, new_value, min, max, string.Empty, icon);
    }

    public void init(bool has_upgrade, string key, float current_value, float new_value, float min, float max, string bonus, string icon)
    {
        // Values are rounded to one decimal; the increase is added only when an upgrade exists and
        // actually raises the value.
        key_label.text  = key + " [ffd800]" + StringHelper.format_cost(Math.Round(current_value, 1), " ");
        if (has_upgrade && (new_value > current_value))
            key_label.text += " [00FF00]+" + StringHelper.format_cost(Math.Round(new_value - current_value, 1), " ");

        key_label.text += bonus;

        this.icon.spriteName    = icon;
        this.icon.MakePixelPerfect();

        float percent;

        // Example: current 5, new 8, min 0, max 10 gives next_bar 230 and current_bar 368 wide.
        // Nothing clamps the ratio, so values outside the range give widths below 0 or above 461.
        percent = (current_value - min)/(max - min);
        next_bar.width = Mathf.FloorToInt(BAR_MAX_WIDTH * percent);

        if (has_upgrade)
        {
            percent = (new_value - min)/(max - min);
            current_bar.width = Mathf.FloorToInt(BAR_MAX_WIDTH * percent);
        }

        current_bar.cachedGameObject.SetActive(has_upgrade);
    }

    /// <summary>
    /// Variant where the bar shows count out of total and the upgrade adds the value difference to
    /// count; it takes no bonus text.
    /// </summary>
    public void init(bool has_upgrade, string key, float current_value, float new_value, float min, float count, float total, string icon)
    {
        key_label.text  = key + " [ffd800]" + StringHelper.format_cost(Math.Round(current_value, 1), " ");
        if (has_upgrade && (new_value > current_value))
            key_label.text += " [00FF00]+" + StringHelper.format_cost(Math.Round(new_value - current_value, 1), " ");

        this.icon.spriteName    = icon;
        this.icon.MakePixelPerfect();

        float percent;

        percent = (count - min)/(total - min);
        next_bar.width = Mathf.FloorToInt(BAR_MAX_WIDTH * percent);

        if (has_upgrade)
        {
            // Example: count 30, total 100, min 0, current 2, new 7 gives next_bar 138 and
            // current_bar FloorToInt(461 * 0.35) = 161.
            percent = (count + (new_value - current_value) - min)/(total - min);
            current_bar.width = Mathf.FloorToInt(BAR_MAX_WIDTH * percent);
        }

        current_bar.gameObject.SetActive(has_upgrade);
    }

    public void init_armor_bars(bool has_upgrade, string key, float current_value, float new_value, float min, string icon)
    {
        // Above normal armor, the scale runs up to SILVER_ARMOR_VALUE with no increase shown. The
        // upper bar is then forced visible at full width, with the steel sprite on the other bar,
        // whatever has_upgrade was.
        if (current_value > Config.NORMAL_ARMOR_VALUE)
        {
            init(false, key,
                current_value,
                Config.SILVER_ARMOR_VALUE,
                min,
                Config.SILVER_ARMOR_VALUE,
                string.Empty,
                icon);

            next_bar.spriteName = "bar_steel_fg";
            current_bar.alpha   = 1;
            current_bar.width   = BAR_MAX_WIDTH;
            current_bar.cachedGameObject.SetActive(true);
        }
        else
        {
            // At or below normal armor, the scale tops out at NORMAL_ARMOR_VALUE.
            init(has_upgrade, key,
                current_value,
                new_value,
                min,
                Config.NORMAL_ARMOR_VALUE,
                string.Empty,
                icon);
        }
    }
}
