/*
 * Runs a timed offer for buying the next worker. The offer is active only while the base timed
 * action is enabled and the goods list has an entry for one more than the user's max_workers.
 * refresh shows or hides the gold panel button to match, and disables the component once the offer
 * ends or the button is missing.
 */
using System.Collections;
using UnityEngine;

public class WorkersActionManager : TimedActionManager<WorkersActionManager>
{
    GameObject _btn_object;
    public void Awake()
    {
        _btn_object = Config.gui_manager.resources_panel.gold_action_container;
    }

    public override void init()
    {
        if(!TutorialManager.tutorial_active)
            WorkersActionManager.Instance.show_dialog();
    }

    public override void refresh()
    {
        if(!_btn_object)
        {
            this.enabled = false;
            return;
        }
        if(action_enabled)
        {
            if(!_btn_object.activeSelf)
                _btn_object.SetActive(true);
        }
        else
        {
            if(_btn_object.activeSelf)
                _btn_object.SetActive(false);
            this.enabled = false;
        }
    }
    
    string next_worker_key
    {
        get
        {
            // With max_workers 3, the key is "action_worker_4".
            return "action_worker_" + (Config.app_user.max_workers + 1).ToString();
        }
    }
    
    public override bool action_enabled
    {
        get
        {
            return base.action_enabled && SharedConfig.goods.ContainsKey(next_worker_key);
        }
    }
    
    public void show_dialog()
    {
        if(action_enabled)
        {
            Hashtable h = new Hashtable();
            h.Add("key", next_worker_key);
            GenericBaseDialog<WorkersActionDialog>.show_dialog(h);
        }
    }
}
