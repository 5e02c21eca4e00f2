/*
 * Shows one owned unit item for the owning panel: its icon, count including queued units, deploy
 * size and a selectable background. init stores the item, then sets up the icon, refresh and the
 * tooltip in that order, since each of them reads user_item. A click, wired in Start to on_use,
 * hands the item to panel and marks this entry selected. refresh clears the selection once the
 * count is zero.
 */
using System;
using UnityEngine;

public class UnitSelectorItem : BaseGuiElement
{
    public UILabel count;
    public UIButtonMessage use_btn;
    public UISprite background;
    [HideInInspector]
    public AttackUnitsPanel panel;
    protected UserItem user_item;
    public IconInstaller icon_sprite;

    public GameObject size_container;
    public UILabel size_label;

    private bool m_selected = false;
    
    [HideInInspector]
    public bool disabled = false;

    public UnitSelectorItem()
    {


    }

    public override void Start()
    {
        setup_button(use_btn, "on_use");
    }

    public virtual void init(UserItem user_item)
    {
        this.user_item = user_item;
        init_icon();
        refresh();
        init_tooltip();
    }
    protected virtual void init_tooltip()
    {
        setup_tooltip(use_btn.gameObject, user_item.baseclass.name, TooltipType.String);
    }

    /// <summary>
    /// Subclasses may override this width; init_icon passes it to reliativeWidth.
    /// </summary>
    protected virtual float icon_width { get { return 118; } }
   
    protected virtual void init_icon()
    {
        icon_sprite.IconPivot = UIWidget.Pivot.Bottom;
        icon_sprite.depth = 1;
        icon_sprite.reliativeWidth = icon_width;
        icon_sprite.SetupIcon(user_item.baseclass.shop_icon, Config.gui_manager.icons_atlas);
    }

	public virtual void refresh()
	{
        count.text = user_item.count_with_queue + "x";

        // The icon fades to 20% opacity when no units are left, queued ones included.
        icon_sprite.alpha = (user_item.count_with_queue == 0 ? 0.2f : 1f);

        if (user_item.count == 0)
            selected = false;

        // The size badge shows only in deploy mode with a nonzero count; a count of 3 outside
        // deploy mode hides it.
        if (user_item.count == 0 || Config.mode != StageMode.MODE_DEPLOY)
            size_container.gameObject.SetActive(false);
        else
        {
            size_container.gameObject.SetActive(true);
            size_label.text = user_item.baseclass.size.ToString();
        }
	}

    /// <summary>
    /// Clicks do nothing when no units remain, queue included, or when disabled is set.
    /// </summary>
    protected virtual void on_use()
    {
        if (user_item.count_with_queue <= 0 || disabled == true)
            return;
        panel.on_use(user_item);
        this.selected = true;
    }

    /// <summary>
    /// Setting swaps the background sprite between the selected and normal names; reading returns
    /// the stored flag.
    /// </summary>
    public virtual bool selected
    {
        set
        {
            m_selected = value;
            if (value == true)
                background.spriteName = "win_dialog_unit_bg_selected";
            else
                background.spriteName = "win_dialog_unit_bg";
        }
        get
        {
            return m_selected;
        }
    }

    public UserItem item { get { return this.user_item; } }
}
