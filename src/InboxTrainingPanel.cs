/*
 * Builds a list of AttackListItem rows, one for each training from
 * AttackListManager.all_trainings, in a scroll view, once per instance. There is no rebuild path,
 * so the list holds the trainings present at the first init.
 */
using System.Collections.Generic;
using UnityEngine;

public class InboxTrainingPanel : BaseGuiElement
{
    private bool _inited = false; 
    public  UIGrid grid;
    public  UIScrollView view;
    public  UIScrollBar scroll_bar;

    List<AttackListItem> _list;

    public override void Start()
    {
        init();
    }

    public void init()
    {
        if (_inited)
            return;

        // The guard above makes the flag false here, so the toggle always sets it to true.
        _inited = !_inited;

        _list = new List<AttackListItem>();

        var prefab = ResourcesManager.GetPrefab("UIItems/AttackListItem") as GameObject;

        foreach (var item in AttackListManager.all_trainings())
        {
            GameObject obj = NGUITools.AddChild(grid.gameObject, prefab);
            var script = obj.GetComponent<AttackListItem>();
            script.init(item);

            _list.Add(script);
        }

        scroll_bar.gameObject.SetActive(_list.Count > 3);
        // A zero-delay Invoke runs the scroll reset after this call, and the more-than-three-rows
        // rule for the scroll bar is applied again then.
        Invoke("reset_position", 0.0f);
    }

    private void reset_position()
    {
        view.ResetPosition();

        scroll_bar.gameObject.SetActive(_list.Count > 3);
    }
}
