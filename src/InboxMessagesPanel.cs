/*
 * Builds the inbox list, one InboxListItem row per message from InboxManager.sorter_items, added
 * under the grid in that order. init runs once, until update_inbox clears the flag, destroys the
 * rows and builds them again. Each row reports its own removal through on_destroy, which
 * repositions the grid and the scroll view. When the unread count is positive, init also queues
 * reset_msg_count and shows the counter.
 */
using System.Collections.Generic;
using P31;
using UnityEngine;

public class InboxMessagesPanel : BaseGuiElement
{
    /// <summary>
    /// Guards init so that Start and explicit calls build the list only once.
    /// </summary>
    private bool _inited = false; 
    public  UIGrid grid;
	public  UIScrollView view;
    public  UILabel no_messages_label;
    public  UIScrollBar scroll_bar;
    public  GameObject counter;

    List<InboxListItem> _list;

    public override void Start()
    {
        no_messages_label.text = LanguageManager.get_key("inbox_no_messages");
        init();
    }

    public void init()
    {
        if (_inited)
            return;

        _inited = true;

        _list = new List<InboxListItem>();

        var prefab = ResourcesManager.GetPrefab("UIItems/InboxListItem") as GameObject;

        foreach (var item in InboxManager.sorter_items())
        {
            var obj = NGUITools.AddChild(grid.gameObject, prefab);
            ((GameObject)obj).name = (int.MaxValue - item.time).ToString();

            var script = ((GameObject)obj).GetComponent<InboxListItem>();

            script.init(item);
            script.on_destroy += on_item_destroyed;

            _list.Add(script);
        }

        no_messages_label.cachedGameObject.SetActive(_list.Count == 0);
		// The scroll bar is shown only for more than three rows.
		scroll_bar.gameObject.SetActive(_list.Count > 3);
        // A zero-delay Invoke runs the scroll reset after this call returns, and reset_position
        // checks the scroll bar again at that point.
        Invoke("reset_position", 0.0f);

        //update massage counter
        if (InboxManager.massage_count > 0)
        {
            Config.request_queue.add_queued_command(
                        "reset_msg_count");

            // The counter shows the number of rows built, not massage_count.
            init_counter();
        }
    }

    private void reset_position()
    {
        view.ResetPosition();

        scroll_bar.gameObject.SetActive(_list.Count > 3);
    }

    public void init_counter()
    {
        counter.SetActive(true);
        counter.GetComponent<UILabel>().text = _list.Count.ToString();
    }

    public void update_message_counter()
    {
        counter.SetActive(false);
        // Hides the counter and zeroes the local count; this sends nothing to the server.
        InboxManager.massage_count = 0;
    }

    private void on_item_destroyed()
    {
        grid.Reposition();
        reset_position();
    }

    public void update_inbox()
    {
        if (!_inited)
            return;

        // Clearing the flag is what lets the final init build the list again; Destroy removes the
        // old rows only at the end of the frame.
        _inited = false;

        foreach (var item in _list)
        {
            GameObject.Destroy(item.gameObject);
        }

        _list.Clear();

        init();
    }
}
