/*
 * Builds the inbox attack list once. The first init, from Start or an earlier direct call, adds
 * one AttackListItem per entry of AttackListManager.all_attacks under the grid; later calls return
 * early. The scroll bar is shown only for more than three items.
 */
using System.Collections.Generic;
using UnityEngine;

public class InboxAttackPanel : BaseGuiElement {
    public UIGrid grid;
    public UIScrollView view;
    bool _inited = false;
    public UIScrollBar scroll_bar;
    List<AttackListItem> _list;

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
        
        foreach (AttackListItemBase ali in AttackListManager.all_attacks()) {
            GameObject tmp = NGUITools.AddChild(grid.gameObject, look_list_inbox);
            
            AttackListItem item = tmp.GetComponent<AttackListItem>();
            item.init(ali);
            _list.Add(item);
        }
        scroll_bar.gameObject.SetActive(_list.Count > 3);

        // A zero-delay Invoke resets the scroll view on a later update instead of right after the
        // children were added. reset_position then applies scroll bar visibility again.
        Invoke("reset_position", 0);
    }

    private void reset_position() {
        view.ResetPosition();
        scroll_bar.gameObject.SetActive(_list.Count > 3);
    }
}
