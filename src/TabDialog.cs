/*
 * Base for full-screen tabbed dialogs. show_tab activates one panel, chosen by index or by
 * reference, and then calls refresh. set_active_btn separately highlights the matching tab button.
 * A subclass switching tabs calls both methods so that the panels and the buttons stay in step.
 */
using UnityEngine;

public class TabDialog<T> : GenericBaseDialog<T> where T : BaseDialog
{
    public UIButtonMessage close_btn;
    public UIButtonMessage[] tabs_btns;
    public UIPanel[] tabs_panels;

    protected virtual void show_tab(int index)
    {
        // An index outside the array hides every panel.
        for(int i = 0; i < tabs_panels.Length; i++)
            tabs_panels[i].cachedGameObject.SetActive((i == index));
        refresh();
    }

    protected virtual void show_tab(UIPanel panel)
    {
        // A panel that is not in tabs_panels likewise leaves every panel hidden.
        for(int i = 0; i < tabs_panels.Length; i++)
            tabs_panels[i].cachedGameObject.SetActive(tabs_panels[i] == panel);
        refresh();
    }

    protected virtual void set_active_btn(int index)
    {
        for(int i = 0; i < tabs_btns.Length; i++)
        {
            bool is_active                  = (i==index);
            // Each tab button needs child objects "bg" and "btn"; the null checks below only cover
            // those children lacking a UISprite.
            UISprite bg_sprite              = tabs_btns[i].transform.Find("bg").GetComponent<UISprite>();
            UISprite btn_sprite             = tabs_btns[i].transform.Find("btn").GetComponent<UISprite>();
            
            // The "bg" child is visible only on the active tab, whose "btn" sprite turns blue
            // while the others use the disabled sprite.
            if(bg_sprite != null)
                bg_sprite.cachedGameObject.SetActive(is_active); 
            if(btn_sprite != null)
                btn_sprite.spriteName = (is_active) ? "button_hud_blue" : "button_hud_disabled"; 
        }
    }

    public override bool IsFullScreen
    {
        get
        {
            return true;
        }
    }
}
