/*
 * Lists every non-deleted clan from ClanManager and reloads the list for a name search. When the
 * list is not loaded yet, OnEnable subscribes FillPanel to ClanManager.OnClanListLoaded and
 * requests the list. FillPanel unsubscribes itself, so each request fills the grid once. Scrolling
 * is reset after each fill, deferred to Update if Start has not run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Extensions;

public class ClanListPanel : MonoBehaviour{
    public UIGrid items_container;
    public UIScrollView view;
    public UIPanel panelClip;
    public TweenAlpha fade_effect;
    
    [SerializeField]
    ClanDialog _dialog;

    List<ClanListItem> clans_list;

    ClanSearchItem clan_search_item;

    bool mStarted;
    bool reset_position_now;

    public bool is_loading;
    
    void Start() {
        clan_search_item = gameObject.GetComponentInChildren<ClanSearchItem>();
        clan_search_item.init(this);
        mStarted = true;

    }

    void FillPanel() {
        // Unsubscribing first means a later list load refills the grid only if a new request
        // subscribes again.
        ClanManager.OnClanListLoaded -= FillPanel;
        GameObject pref  = (GameObject)ResourcesManager.GetPrefab("UIItems/ClanListItem");
        clans_list = new List<ClanListItem>();
        if (items_container != null) {
            // NGUITools.Destroy detaches each child before destroying it, so childCount drops and
            // the loop ends.
            while (items_container.transform.childCount > 0) {
                Transform t = items_container.transform.GetChild(0);
                NGUITools.Destroy(t.gameObject);
            }
        }
        int i = 1;
            foreach (ClanItemBase item in ClanManager.all_clans()) {
                if (item.IsDeleted) continue;

                GameObject go = NGUITools.AddChild(items_container.gameObject, pref);
                ClanListItem list_item = go.GetComponent<ClanListItem>();
                clans_list.Add(list_item);
                // Index counts only listed clans, from 1: with clans A, deleted B and C, A gets 1
                // and C gets 2.
                item.Index = i++;

                list_item.init(item, _dialog);
            }
        reset_position();

        _dialog.is_loading = false;
        Fade(true);
        is_loading = false;
    }

    void Update() {
        if (reset_position_now) {
            reset_position_now = false;
            reset_position();
        }
    }

    public void OnEnable() {
        if (is_loading) {
            // The loading indicator is shown again if the panel reopens while a load is still
            // pending.
            Config.gui_manager.toggle_loading(true);
        }

        if (ClanManager.loaded) {
            FillPanel();
        } else {
            _dialog.is_loading = true;

            ClanManager.OnClanListLoaded += FillPanel;
            ClanManager.update_clan_list();
            is_loading = true;
        }
    }

    public void OnDisable() {
        fade_effect.ResetToBeginning();
        // Unsubscribing here keeps a pending load from filling a disabled panel.
        ClanManager.OnClanListLoaded -= FillPanel;
    }

    public void FilterClanItems(string filter_name) {
        // Searches are ignored while a load is in progress. An empty filter skips the name check
        // and goes to update_clan_list as is.
        if (is_loading) {
            return;
        }
        if(!string.IsNullOrEmpty(filter_name) && !Regex.IsMatch(filter_name, SharedConfig.clan_ex)){
            Hashtable dlg_params = new Hashtable();
            dlg_params.Add("title", LanguageManager.get_key("error"));
            dlg_params.Add("text", LanguageManager.get_key("clan_dialog_error_name"));
            AlertDialog.show_dialog(dlg_params);
            return;
        }
        _dialog.is_loading = true;
        Fade(false);

        ClanManager.OnClanListLoaded += FillPanel;
        ClanManager.update_clan_list(filter_name);
    }

    void reset_position() {
        // Before Start, repositioning is only flagged and then runs from the next Update.
        if (!mStarted) {
            reset_position_now = true;
            return;
        }
        items_container.Reposition();
        view.ResetPosition();
        view.refresh_scrollbar();
    }
    
    void Fade(bool fade_in) {
        if (_dialog.gameObject.activeSelf) {
            fade_effect.value = fade_in ? 0 : 1;
            fade_effect.Play(fade_in);    
        }
    }
}
