/*
 * Previous/next arrow buttons for a scroll view that shows visible_items cells of a grid at a time.
 * refresh recounts the grid's active cells, goes back to the start and shows an arrow only when
 * there is something to scroll to on that side; each click moves the view by one cell.
 */
using UnityEngine;

public class ButtonsScroller : BaseGuiElement
{
    public UIScrollView view;
    public UIGrid grid;
    public UIButtonMessage btn_prev;
    public UIButtonMessage btn_next;
    public int visible_items = 4;
    public bool vertical = false;

    int _count;
    int _first;

    public override void Start()
    {
        setup_button(btn_prev, "on_prev");
        setup_button(btn_next, "on_next");
        refresh();
    }

    public void refresh()
    {
        _count = 0;
        if (grid != null)
        {
            foreach (Transform child in grid.transform)
            {
                if (child.gameObject.activeSelf)
                    _count++;
            }
        }
        _first = 0;
        if (view != null)
            view.ResetPosition();
        update_buttons();
    }

    int max_first
    {
        get { return Mathf.Max(0, _count - visible_items); }
    }

    void on_prev()
    {
        scroll_to(_first - 1);
    }

    void on_next()
    {
        scroll_to(_first + 1);
    }

    void scroll_to(int first)
    {
        _first = Mathf.Clamp(first, 0, max_first);
        if (view != null && max_first > 0)
        {
            float amount = (float)_first / max_first;
            if (vertical)
                view.SetDragAmount(0f, amount, false);
            else
                view.SetDragAmount(amount, 0f, false);
        }
        update_buttons();
    }

    void update_buttons()
    {
        if (btn_prev != null)
            btn_prev.gameObject.SetActive(_first > 0);
        if (btn_next != null)
            btn_next.gameObject.SetActive(_first < max_first);
    }
}
