/*
 * Builds the inbox defence list once, in the same way as the attack panel, from
 * AttackListManager.all_defences. A counter label shows AttackListManager.attacks_count when it is
 * positive. update_message_counter hides the label and zeroes that count.
 */
using System.Collections.Generic;
using UnityEngine;

public class InboxDefencePanel : BaseGuiElement {
    public UIGrid grid;
    public UIScrollView view;
    bool _inited = false;
    public UIScrollBar scroll_bar;
    List<AttackListItem> _list;
    public GameObject counter;

    public override void Start() {
        init();
    }

    public void init() {
        if (_inited) {
            return;
        }

        _inited = true;

        _list = new List<AttackListItem>();

        GameObject look_list_inbox = ResourcesManager.GetPrefab("UIItems/AttackListItem") as GameObject;

        foreach (AttackListItemBase ali in AttackListManager.all_defences()) {
            GameObject tmp = NGUITools.AddChild(grid.gameObject, look_list_inbox);

            AttackListItem item = tmp.GetComponent<AttackListItem>();
            item.init(ali);
            _list.Add(item);
        }
        scroll_bar.gameObject.SetActive(_list.Count > 3);

        Invoke("reset_position", 0);

        // For a count of zero, init leaves the counter in whatever state it already had.
        if (AttackListManager.attacks_count > 0) {
            init_counter();
        }
    }

    private void reset_position() {
        view.ResetPosition();
        scroll_bar.gameObject.SetActive(_list.Count > 3);
    }

    public void init_counter() {
        counter.SetActive(true);
        // The counter object must carry a UILabel, or this line throws.
        counter.GetComponent<UILabel>().text = AttackListManager.attacks_count.ToString();
    }

    public void update_message_counter() {
        counter.SetActive(false);
        // Zeroing the count in AttackListManager affects every reader of it, so a later init no
        // longer shows the counter.
        AttackListManager.attacks_count = 0;
    }
}
