/*
 * Shows one clan's details, member list and medals, and runs the join, leave, edit and dissolve
 * actions from them. clan_info_recieved fills every label and list from a ClanInfoBase and stores
 * it in _clan. It also picks the action button's text and visibility from the app user's clan id
 * and post. The action methods queue server commands through Config.request_queue, set the shared
 * ClanDialog.is_loading flag and fade the panel out, and their callbacks route back through the
 * dialog to show panels again. Most methods read _clan, so clan_info_recieved must have run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClanInfoPanel : BaseGuiElement {
    public UILabel clan_points_label;
    public UILabel clan_members_cnt_label;
    public UILabel clan_type_label;
    public UILabel clan_min_rank_label;
    public UILabel clan_action_label;

    public UILabel clan_name;
    public UILabel clan_points;
    public UILabel clan_members_cnt;
    public UILabel clan_type;
    public UILabel clan_min_rank;
    public UILabel clan_description;

    public UIGrid items_container;
    public UIGrid medals_grid;
    public UIButtonMessage join_button;
    public UIButtonMessage dissolution_button;
    public ClanIcon icon;

    public TweenAlpha fade_effect;

    private ClanInfoBase _clan;
    public UIScrollView view;
    [SerializeField]
    public ClanDialog _dialog;

    public override void Start() {
        clan_points_label.text = LanguageManager.get_key("clan_info_points");
        clan_members_cnt_label.text = LanguageManager.get_key("clan_info_members", string.Empty);
        clan_type_label.text = LanguageManager.get_key("clan_info_type");
        clan_min_rank_label.text = LanguageManager.get_key("clan_info_min_rank");

        // When the dialog is already loading, the tween is stopped at value 0 so the panel stays
        // hidden until a received clan fades it in.
        if (_dialog.is_loading) {
            fade_effect.enabled = false;
            fade_effect.value = 0.0f;
        }
    }

    /// <summary>
    /// Without search context, a deleted clan closes the dialog instead of returning to a search or
    /// create panel.
    /// </summary>
    public void clan_info_recieved(ClanInfoBase info) {
        clan_info_recieved(info, false);
    }

    public void clan_info_recieved(ClanInfoBase info, bool is_from_search) {
        _clan = info;
        // is_from_search matters only for deleted clans: false closes the dialog, while true opens
        // the create panel if the deleted clan has the user's clan id and the search panel
        // otherwise.
        if (info.Clan.IsDeleted) {
            _dialog.is_loading = false;
            Config.gui_manager.spawn_notice_text(LanguageManager.get_key("clan_no_with_id"), Color.yellow);
            if (!is_from_search) {
                _dialog.close();
            } else {
                if (info.Clan.Id == Config.app_user.clan_id) {
                    _dialog.OnCreateClan();    
                } else {
                    _dialog.OnSearchClan();
                }
            }
            return;
        }else
        {
            clan_name.text = _clan.Clan.Name;
            clan_points.text = _clan.Clan.TotalScore.ToString();

            clan_type.text = LanguageManager.get_key(_clan.Clan.Type);
            clan_members_cnt.text = string.Format("{0}/{1}", _clan.Clan.MembersCnt, _clan.Clan.MembersMax);
            clan_description.text = _clan.Clan.Description;
            clan_min_rank.text = _clan.Clan.MinRank.ToString();
            
            // The dissolution button is hidden on every fill and only turned back on by the
            // master-and-sole-member check below.
            dissolution_button.gameObject.SetActive(false);
            icon.icon = info.Clan.Icon;
            
            // self_info stays null unless the user's clan id matches this clan and the Members map
            // holds their user id.
            ClanUserBase self_info = null;
            if (Config.app_user.clan_id == _clan.Clan.Id
                && _clan.Members.ContainsKey(Config.app_user.user_id)) {
                self_info = _clan.Members[Config.app_user.user_id];
            }

            // Later checks override earlier ones: join by default, leave in the user's own clan,
            // edit for its master, and request for a clanless user viewing a request clan. For
            // example, a clanless user on a request clan sees request with the button shown, while
            // a member of another clan gets the button hidden.
            string action_text = LanguageManager.get_key("clan_join");
            join_button.gameObject.SetActive(true);
            if (Config.app_user.clan_id != 0
                && Config.app_user.clan_id == _clan.Clan.Id) {
                action_text = LanguageManager.get_key("clan_leave");
            }
            if (Config.app_user.clan_id != 0
                && Config.app_user.clan_id != _clan.Clan.Id) {
                join_button.gameObject.SetActive(false);
            }

            if (self_info != null
                && Config.app_user.clan_id == _clan.Clan.Id
                && self_info.PostValue == ClanUserBase.clan_posts.master) {
                action_text = LanguageManager.get_key("clan_edit");
            }
            if (Config.app_user.clan_id == 0
                && _clan.Clan.TypeValue == "request") {
                action_text = LanguageManager.get_key("clan_request");
            }
            // Dissolution is offered only to a master who is the clan's only member.
            if (self_info != null && Config.app_user.clan_id == _clan.Clan.Id
                && self_info.PostValue == ClanUserBase.clan_posts.master
                && _clan.Members.Count == 1) {
                dissolution_button.gameObject.SetActive(true);
                setup_button(dissolution_button, "OnClanDissolution", LanguageManager.get_key("clan_dissolution"), "text");
            }
            clan_action_label.text = action_text;
            // The button always calls DoClanAction, which chooses by the app user's own clan
            // state, not by the text picked here.
            setup_button(join_button, "DoClanAction");

            if (items_container != null) {
                // DestroyImmediate removes the child at once, so childCount drops on each pass; a
                // deferred Destroy would leave the count unchanged and the loop would not end.
                while (items_container.transform.childCount > 0) {
                    Transform t = items_container.transform.GetChild(0);
                    DestroyImmediate(t.gameObject);
                }
                items_container.Reposition();
            }
            // Members are numbered from 1 in the order the Members dictionary enumerates them.
            int i = 1;
            GameObject pref  = (GameObject)ResourcesManager.GetPrefab("UIItems/ClanUserItem");
            foreach (KeyValuePair<string, ClanUserBase> pair in _clan.Members) {
                GameObject go = NGUITools.AddChild(items_container.gameObject, pref);
                ClanUserItem item = go.GetComponent<ClanUserItem>();
                item.init(pair.Value, i++, this);
            }
            items_container.repositionNow = true;
            view.ResetPosition();
            
            // A deferred Destroy works here because the loop walks the children instead of testing
            // childCount.
            foreach (Transform t in medals_grid.transform) {
                Destroy(t.gameObject);
            }
            if (_clan.Clan.Medals != null) {
                UIAtlas atlas = Config.gui_manager.icons_atlas;
                string sprite_name_pref = "clan_place_";
                // Each medal entry holds a place in slot 0, used in the sprite name, and a count
                // in slot 1, so an entry of {2, 3} adds three clan_place_2 sprites. The member
                // counter i is reused for the count.
                foreach (int[] medal in _clan.Clan.Medals) {
                    for (i = 0; i < medal[1]; i++) {
                        UISprite medal_icon = NGUITools.AddSprite(medals_grid.gameObject, 
                                                                  atlas, 
                                                                  sprite_name_pref + medal[0]);
                        medal_icon.depth = 3;
                        Vector3 pos = medal_icon.transform.localPosition;
                        pos.z = 1;
                        medal_icon.transform.localPosition = pos;
                        medal_icon.MakePixelPerfect();
                    }
                }
                medals_grid.repositionNow = true;
            }
            // Loading is cleared first, then refresh_info fades the panel in 0.1 seconds later.
            _dialog.is_loading = false;
            
            Invoke("refresh_info", 0.1f);
        } 
    }

    /// <summary>
    /// False until clan_info_recieved has stored a clan.
    /// </summary>
    public bool is_app_user_clan {
        get {
            return _clan != null && _clan.Clan.Id == Config.app_user.clan_id;
        }
    }

    private void refresh_info() {
        Fade(true);
    }
    
    /// <summary>
    /// Masters get the edit panel, other clan members get the leave confirmation, and users without
    /// a clan send a join request.
    /// </summary>
    private void DoClanAction() {
        if (Config.app_user.has_clan && Config.app_user.ClanUser.PostValue == ClanUserBase.clan_posts.master) {
            EditClan();
        }
        else if (Config.app_user.has_clan) {
            OnLeaveClan();
        }
        else {
            JoinToClan();
        }
    }

    private void JoinToClan() {
        // While a join_clan command is still queued, further clicks do nothing, so repeated taps
        // send one request.
        if (Config.request_queue.get_command_count("join_clan") > 0) return;

        // Rank clans refuse users rated below MinRank; for example, rating 900 against MinRank
        // 1000 shows the error.
        if (_clan.Clan.TypeValue == "rank" && Config.app_user.rating < _clan.Clan.MinRank)
        {
            Hashtable dlg_params = new Hashtable();
            dlg_params.Add("title", LanguageManager.get_key("error"));
            dlg_params.Add("text", LanguageManager.get_key("clan_rating_insufficiently"));
            AlertDialog.show_dialog(dlg_params);
            return;

        }
        // Joining needs a cached clan_hall entry whose first element is a ClanHallBuildingBase;
        // otherwise the no-clan error is shown.
        List<ObjectBase> clan_hall_array = FieldCacheManager.get_from_cache(FieldCacheManager.TAG_CACHE, "clan_hall");
        if (clan_hall_array == null || clan_hall_array.Count == 0 || !(clan_hall_array[0] is ClanHallBuildingBase)) {
            Hashtable dlg_params = new Hashtable();
            dlg_params.Add("title", LanguageManager.get_key("error"));
            dlg_params.Add("text", LanguageManager.get_key("no_clan_text"));
            AlertDialog.show_dialog(dlg_params);
            return;

        }

        Config.request_queue.add_queued_command(
            "join_clan",
            new Hashtable{
                    {"user_id", Config.viewer_id}, 
                    {"clan_id", _clan.Clan.Id},
                    {"request", 2},
                    {"post", "member"},
                    {"second_user_id", _clan.LeaderId}},
            new SimpleDelegate(OnClanLeaveJoin),
            null);

        // The panel fades out and stays marked as loading until OnClanLeaveJoin runs.
        _dialog.is_loading = true;
        Fade(false);
    }

    private void OnLeaveClan() {
        Hashtable dlg_params = new Hashtable();
        dlg_params.Add("title", LanguageManager.get_key("clan_alert_leave_title"));
        dlg_params.Add("text", LanguageManager.get_key("clan_alert_leave_text"));
        // LeaveClan runs only if the user confirms.
        dlg_params.Add("on_ok", new SimpleDelegate(LeaveClan));
        dlg_params.Add("ok_label", LanguageManager.get_key("ok"));
        dlg_params.Add("cancel_label", LanguageManager.get_key("cancel"));
        AlertDialog.show_dialog(dlg_params);
    }

    private void LeaveClan() {
        Config.request_queue.add_queued_command(
            "leave_clan",
            new Hashtable() {
                {"deleted_user_id", Config.viewer_id}
            },
            new SimpleDelegate(OnClanLeave),
            null);

        _dialog.is_loading = true;
        Fade(false);
    }
    
    private void OnClanLeave() {
        // The leaving user is removed from the cached clan info before the panel is redisplayed,
        // so the member list no longer shows them.
        ClanInfoBase clan_info = ClanInfoManager.get_clan_info(_clan.Clan.Id);
        clan_info.delete_member(Config.app_user.user_id);

        OnClanLeaveJoin();
    }

    private void OnUpdateClanInfo(ClanInfoBase clan_info) {
        _dialog.ShowClanInfoPanel();
        
        ClanManager.update_clan(clan_info.Clan);
        _dialog.is_loading = false;
        Fade(true);
    }

    private void EditClan() {
        _dialog.OnCreateClan(_clan);
    }

    private void OnClanDissolution() {
        Hashtable dlg_params = new Hashtable();
        dlg_params.Add("title", LanguageManager.get_key("clan_alert_dissolution_title"));
        dlg_params.Add("text", LanguageManager.get_key("clan_alert_dissolution_text"));
        dlg_params.Add("on_ok", new SimpleDelegate(DissolutionAccept));
        dlg_params.Add("ok_label", LanguageManager.get_key("ok"));
        dlg_params.Add("cancel_label", LanguageManager.get_key("cancel"));
        AlertDialog.show_dialog (dlg_params);
    }
    
    /// <summary>
    /// The dissolution command has no parameters, and its reply opens the create panel. The app
    /// user's ClanUser is cleared right after queuing, before that reply arrives.
    /// </summary>
    private void DissolutionAccept() {
        Config.request_queue.add_queued_command(
            "clan_dissolution",
            null,
            new SimpleDelegate(_dialog.OnCreateClan),
            null);
        _dialog.is_loading = true;
        Fade(false);
        
        Config.app_user.ClanUser = null;
    }

    private void OnClanLeaveJoin() {
        // For request-type clans the dialog is closed.
        if (_clan.Clan.TypeValue == "request") {
            _dialog.close();
        }
        // While any leave or join command is still queued this returns early, so only the callback
        // of the last one shows the info panel.
        if (Config.request_queue.get_command_count("leave_clan") > 0
            || Config.request_queue.get_command_count("join_clan") > 0) {
            return;
        }
        
        _dialog.ShowClanInfoPanel();
    }

    private void OnEnable() {
        // Fades in unless a load is in progress, in which case the load's completion does the
        // fade.
        if (!_dialog.is_loading) {
            Fade(true);
        }
    }

    private void Fade(bool fade_in) {
        // Nothing plays while the dialog object is inactive. The value is set to 0 before fading
        // in and to 1 before fading out, so each fade starts from its own end.
        if (_dialog.gameObject.activeSelf) {
            fade_effect.value = fade_in ? 0 : 1;
            fade_effect.Play(fade_in);    
        }
    }
    
    private void OnDisable() {
        // A panel disabled while faded out has its tween reset, so the next enable does not start
        // from value 1.
        if (fade_effect.value == 1) {
            fade_effect.ResetToBeginning();
        }
    }

    public void refresh() {
        // Only the user's own clan is refreshed, and only when the cached copy has a later
        // UpdateTime than the one shown.
        if (_clan != null && Config.app_user.clan_id == _clan.Clan.Id) {
            ClanInfoBase clan_info = ClanInfoManager.get_clan_info(_clan.Clan.Id);
            if (clan_info != null && clan_info.Clan.UpdateTime > _clan.Clan.UpdateTime) {
                clan_info_recieved(clan_info, false);
            }
        }
    }
}
