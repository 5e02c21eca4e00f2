/*
 * Fits the slide-out chat to the screen height. resize stretches the background and the clip
 * region of both message panels to the virtual screen height minus the margins (the common tab
 * also keeps room for the input line); reset_panel_position scrolls both lists back to their
 * start; common_chat_mode picks which tab's list that applies to and refits.
 */
using UnityEngine;

public class ChatResizer : MonoBehaviour
{
    public Transform content_transform;
    public UISprite background;
    public UIPanel common_panel;
    public UIPanel clan_panel;
    public UIScrollView common_view;
    public UIScrollView clan_view;

    public float width = 300f;
    public float top_margin = 60f;
    public float bottom_margin = 20f;
    public float input_height = 50f;

    bool _common = true;

    public void common_chat_mode(bool common)
    {
        _common = common;
        resize();
    }

    public void resize()
    {
        float screen_h = Config.gui_manager != null ? Config.gui_manager.screen_virtual_height : Screen.height;
        float h = Mathf.Max(100f, screen_h - top_margin - bottom_margin);
        if (background != null)
            background.height = Mathf.RoundToInt(h);

        // Panels grow downward from the top margin; the input line sits under the messages.
        float list_h = Mathf.Max(50f, h - input_height);
        set_clip(common_panel, list_h);
        set_clip(clan_panel, list_h);
    }

    void set_clip(UIPanel panel, float h)
    {
        if (panel == null)
            return;
        panel.baseClipRegion = new Vector4(width / 2f, -h / 2f, width, h);
    }

    public void reset_panel_position()
    {
        UIScrollView view = _common ? common_view : clan_view;
        if (view != null && view.gameObject.activeInHierarchy)
            view.ResetPosition();
    }
}
