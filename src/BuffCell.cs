/*
 * One active buff in the battle panel (AttackUnitsPanel.add_buff): the scroll's icon with the
 * seconds left, counted down from the effect's duration when the cell was made.
 */
using UnityEngine;

public class BuffCell : BaseGuiElement
{
    public IconInstaller icon;
    public UILabel time_label;

    BuffData _data;
    float _end_time;

    public void init(BuffData data)
    {
        _data = data;
        _end_time = Time.time + (data.effect != null ? data.effect.duration : 0f);
        if (data.scroll_class != null)
            icon.SetupIcon(data.scroll_class.shop_icon, Config.gui_manager.icons_atlas);
        Update();
    }

    public bool is_same_buff(BuffData data)
    {
        return _data == data;
    }

    public void Update()
    {
        if (time_label == null || _data == null)
            return;
        int left = Mathf.CeilToInt(Mathf.Max(0f, _end_time - Time.time));
        time_label.text = left > 0 ? StringHelper.seconds_to_time(left, 2) : string.Empty;
    }
}
