/*
 * A generic base for horizontally scrolled shop dialogs. init_dialog creates one ShopDialogItem
 * per entry of param "content" from the subclass's get_item_prefab, and refresh updates the money
 * and gold labels and every item. Scrolling is animated: the arrow buttons or a "focus" target set
 * scroll_amount, and Update moves the horizontal scroll bar toward it in steps of scroll_value.
 * Update then mirrors the bar value into real_value, which scroll_check uses to show or hide the
 * arrows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShopDialogBase<T> : GenericBaseDialog<T> where T : BaseDialog
{
    public UIButtonMessage close_btn;
    public UIButtonMessage back_btn;
    public UISprite back_btn_bg;

    public UILabel title;
    public UILabel gold;
    public UILabel money;

    public UIGrid items_container;

    protected List<ShopDialogItem> _items;

    public UIButtonMessage btn_left;
    public UIButtonMessage btn_right;
    public UIScrollView view;

    public virtual int ItemsVisible { get { return items_visible; } }

    /// <summary>
    /// The default number of visible items; it is used in the scroll maths and the arrow threshold.
    /// </summary>
    protected int items_visible = 4;

    /// <summary>
    /// The scroll bar fraction per item, 1 / (content_count - items_visible). For example, 12 items
    /// with 4 visible gives 0.125.
    /// </summary>
    protected float scroll_value;
    /// <summary>
    /// The signed distance still to scroll, where a positive value moves right. Update consumes it,
    /// and the arrow handlers start a move only when it is 0.
    /// </summary>
    protected float scroll_amount;
    protected int content_count;
    /// <summary>
    /// Moves three scroll_value steps per second.
    /// </summary>
    static float scroll_speed = 3f;

    private bool _hide_right_scroll;

    public override void Start()
    {
        base.Start();
        setup_button(close_btn, "close_all");
        // The back button is wired only when this dialog is stacked on another one; otherwise both
        // it and its background are hidden.
        if (Config.gui_manager.shown_dialog_count > 1)
        {
            setup_button(back_btn, "back");
        }
        else if (back_btn_bg)
        {
            back_btn.gameObject.SetActive(false);
            back_btn_bg.gameObject.SetActive(false);
        }

        // Any tutorial arrow shown for a focused item is removed when the dialog closes.
        on_close += hide_hint_arrow;

        if (btn_left != null && btn_right != null)
        {
            setup_button(btn_left, "on_scroll_left");
            setup_button(btn_right, "on_scroll_right");
        }
    }

    public override void init_dialog(Hashtable param)
    {
        title.text = LanguageManager.get_key("bld_shop_dialog_title");

        

        _items = new List<ShopDialogItem>();
        GameObject item_prefab = get_item_prefab();
        if (param.ContainsKey("hide_back"))
        {
            back_btn.gameObject.SetActive(false);
            back_btn_bg.gameObject.SetActive(false);
        }
        if (param.ContainsKey("hide_close"))
        {
            close_btn.gameObject.SetActive(false);
        }
        // Content that is not an object array returns here, leaving _items empty and skipping
        // refresh.
        var content = param["content"] as object[];
        if (content == null)
        {
            return;
        }
        if (content != null)
        {
            content_count = (param["content"] as object[]).Length;
            scroll_value = 1f / (content_count - items_visible);
        }

        // The arrows are hidden when the content is at most twice the visible count. For example,
        // 8 items with 4 visible hides them and 9 keeps them; Update uses the same threshold.
        if (content_count * 0.5f <= items_visible)
        {
            hide_arrow();
        }
        Baseclass focused_item = null;
        if (param.ContainsKey("focus"))
        {
            focused_item = param["focus"] as Baseclass;
        }
        foreach (var i in content)
        {
            GameObject child = NGUITools.AddChild(items_container.gameObject, item_prefab);
            ShopDialogItem item = child.GetComponent<ShopDialogItem>();
            // Each item gets its back reference before init runs.
            item.wnd = this;
            item.init(i);
            _items.Add(item);

        }
        items_container.Reposition();
        refresh();

        if (focused_item != null)
        {
            int index = 0;
            foreach (Transform child in items_container.transform)
            {
                // The index is counted from 1 in transform order, which after Reposition follows
                // the grid order.
                index++;
                ShopDialogItem item = child.GetComponent<ShopDialogItem>();
                if (item.isFocused(focused_item))
                {
                    TutorialManager.show_arrow_for(item.gameObject, 0, 70, -90, 2);
                    break;
                }
            }
            float denominator = content_count - 3;
            if (denominator > 0)
            {
                // With 10 items and the 7th focused, the target is max(0, 7 - 3) / 7, about 0.571.
                // Items among the first three need no scroll.
                scroll_amount = Mathf.Max(0, index - 3) / denominator;
            }
        }
    }

    /// <summary>
    /// The default parameter lets this method serve as an on_close handler.
    /// </summary>
    private void hide_hint_arrow(BaseDialog dlg = null)
    {
        TutorialManager.hide_arrow();
    }

    public void hide_arrow()
    {
        if (btn_left)
        {
            btn_left.gameObject.SetActive(false);
            btn_right.gameObject.SetActive(false);
        }
    }

    protected virtual GameObject get_item_prefab()
    {
        return null;
    }

    private void back()
    {
        close();
    }

    public override void refresh() {
        money.text = StringHelper.format_cost(Config.app_user.money, " ");
        gold.text = StringHelper.format_cost(Config.app_user.gold, " ");

        if (_items != null)
        {
            foreach (ShopDialogItem i in _items)
            {
                i.refresh();
            }
        }
    }

    protected virtual void Update()
    {
        if (scroll_amount != 0)
        {
            // A step is 3 × scroll_value × direction × deltaTime. For example, 0.125 at 0.02 s
            // gives 0.0075, clamped to the remaining amount so the move does not overshoot.
            float offset = scroll_speed * scroll_value * Mathf.Sign(scroll_amount) * Time.deltaTime;
            if ((Mathf.Abs(scroll_amount) - Mathf.Abs(offset)) < 0)
            {
                offset = scroll_amount;
            }
            view.horizontalScrollBar.value += offset;
            // Reaching either end of the bar exactly stops the scroll, even if some amount
            // remains.
            if (view.horizontalScrollBar.value == 1 || view.horizontalScrollBar.value == 0)
            {
                scroll_amount = 0;
            }
            else
            {
                scroll_amount -= offset;
            }
            view.horizontalScrollBar.real_value = view.horizontalScrollBar.value;
        }
        if (content_count * 0.5f > items_visible)
        {
            scroll_check();
        }
    }

    //для перемотки по tutorial_arrow_target
    //UIScrollView перекладывает значения UIScrollBar.Foreground в value, потом отнимает последнее от себя. setter после этого не вызывается.
    //До прихода value в UIScrollBar, setter выполняется, и вызывается его onChange. Обработчик сэта OnScrollBarChange в UIScrollView игнорируется.
    //Таким образом ScrollView двигается, но ForeGround двигается в большую сторону. setter UIScrollBar не вызывается, и ничего не пересчитывается.
    //Завёл еще одну переменную, в которую кладу нормальное значение
    protected void scroll_check()
    {
        if (view.horizontalScrollBar.real_value >= 1)
        {
            btn_right.gameObject.SetActive(false);
        }
        else
        {
            btn_right.gameObject.SetActive(true);
        }
        if (view.horizontalScrollBar.real_value < 0.01f)
        {
            btn_left.gameObject.SetActive(false);
        }
        else
        {
            btn_left.gameObject.SetActive(true);
        }
    }

    public virtual void on_scroll_right()
    {
        if (scroll_amount == 0)
        {
            // Snaps to the next multiple of scroll_value. With a step of 0.125, 0.3 moves to
            // 0.375, while 0.36 (past three quarters of a step) skips ahead to 0.5.
            float to_multiple = view.horizontalScrollBar.value % (scroll_value);
            scroll_amount += scroll_value + ((to_multiple > scroll_value * 0.75f) ? scroll_value - to_multiple : -to_multiple);
        }
    }

    public virtual void on_scroll_left()
    {
        if (scroll_amount == 0)
        {
            float to_multiple = view.horizontalScrollBar.value % (scroll_value);
            // Snaps to the previous multiple. With a step of 0.125, 0.3 goes to 0.25, while 0.26
            // (within a quarter step) goes back a full step to 0.125.
            scroll_amount -= (to_multiple < scroll_value * 0.25f ? (scroll_value) + to_multiple : to_multiple);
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
