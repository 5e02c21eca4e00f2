/*
 * Shows one queued unit with its count and cancels it through an index callback. A tap shorter
 * than 0.25 seconds cancels once on release. A held press cancels again and again from
 * FixedUpdate, with a shrinking delay. on_cancel does nothing while the linked scroll view is
 * dragging, so scrolling the queue cancels nothing. refresh updates the count and the index given
 * to the callback.
 */
using UnityEngine;

public class UnitsDialogProgressItem : BaseGuiElement
{
    public UISprite cancel_icon;
    public UILabel counter;
    public UISprite progress;
    public UILabel progress_timer;
    public Transform progress_container;
    public GameObject icon_container;

    public UIDragScrollView drag_scroll_view;


    private bool isHold = false;
    private float m_enableTIme = 0;
    private float _cancel_unit_timer = 0;

    [HideInInspector]
    public BaseDialog wnd;
    [HideInInspector]
    public Baseclass baseclass;
    private IndexCallbackDelegate _callback;
    private int _index;

    private float buy_speed;

    public UnitsDialogProgressItem()
    {
    }

    public bool IsHold
    {
        get{
            return isHold;
        }
        // Setting true records the press time. Setting false cancels once if the press lasted
        // under 0.25 seconds, then clears the time.
        set
        {
            if (value)
            {
                this.m_enableTIme = Time.time;
            }
            else
            {
                // A press at 10.0 released at 10.2 cancels one unit; released at 10.3, only
                // FixedUpdate repeats could have cancelled.
                if (Time.time - this.m_enableTIme < 0.25)
                {
                    on_cancel();
                }
                this.m_enableTIme = 0;
            }
            this.isHold = value;
        }
    }
    public void OnEnable()
    {
        IsHold = false;
    }

    private void FixedUpdate()
    {
        // Cancels first, then shortens the delay toward BUY_UNIT_DELAY_MIN, never below zero.
        if (IsHold == true && Time.time > _cancel_unit_timer + buy_speed)
        {
            on_cancel();
            if (buy_speed > Config.BUY_UNIT_DELAY_MIN)
                buy_speed = Mathf.Max(0f, buy_speed - Time.deltaTime);
        }
    }
    private void OnPress(bool isPressed)
    {
        // The timer starts at the press time, so the first held cancel waits a full
        // BUY_UNIT_DELAY_MAX.
        buy_speed = Config.BUY_UNIT_DELAY_MAX;
        _cancel_unit_timer = Time.time;
        IsHold = isPressed;
    }

    public void init(Baseclass bc, IndexCallbackDelegate callback, int count, int index)
    {
        baseclass = bc;
        _callback = callback;

        UISprite portrait = NGUITools.AddSprite(icon_container, Config.gui_manager.icons_atlas, baseclass.shop_icon);
        portrait.scale_reliative_width(180);
        portrait.pivot = UIWidget.Pivot.Bottom;
        refresh(count, index);
    }
    private void on_cancel()
    {
        // While dragging, the timer is not reset, so held cancels resume right after the drag
        // stops.
        if (drag_scroll_view.scrollView != null && drag_scroll_view.scrollView.isDragging) return;

        _cancel_unit_timer = Time.time;
        if (_callback != null)
            _callback(_index);
    }

    public void refresh(int count, int index)
    {
        counter.text = count.ToString();
        _index = index;
        // During the tutorial, the cancel icon and the collider are turned off, so the entry can't
        // be pressed.
        if (!TutorialManager.tutorial_active)
            return;
        cancel_icon.gameObject.SetActive(false);
        collider.enabled = false;
    }
}
