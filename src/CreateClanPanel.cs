/*
 * Drives the clan create and edit form. OnEnable builds the type and rank lists and the button
 * wiring once, guarded by _is_enabled, and starts in create mode. SetClanInfo with a clan switches
 * to edit mode by locking the name and filling fields from that clan. OnSaveClick checks for a
 * clan hall and a valid name, then queues create_clan or update_clan_info. Creating shows the info
 * panel on reply, while editing reloads the clan info for the dialog.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Extensions;
using System;
using System.Text.RegularExpressions;

public class CreateClanPanel : BaseDialog {
    
    public ScrollList _clan_type;
    public ScrollList _ranks_list;

    public UILabel label_name;
    public UILabel label_name_hint;
    public UILabel label_symbol;
    public UILabel label_description;
    public UILabel label_type;
    public UILabel label_type_desc;

    public UIInput name_input;
    public UIInput description_input;

    public UIButtonMessage type_next_btn;
    public UIButtonMessage type_prev_btn;

    public UIButtonMessage rank_next_btn;
    public UIButtonMessage rank_prev_btn;

    public UIFont clan_types_font;

    public UIButtonMessage save_btn;
    public UIButtonMessage select_icon_btn;
    public UILabel name_lbl;
    public UILabel description_lbl;
    public GameObject create_btn_icon;

    public ClanIcon icon_sprite;
    public TweenAlpha fade_effect;

    bool _is_enabled;
    
    [SerializeField]
    GameObject _clan_rank_panel;
    [SerializeField]
    ClanInfoPanel _clan_info_panel;
    [SerializeField]
    ClanDialog _dialog;
    
    ClanInfoBase _clan_info;

    public void SetClanInfo(ClanInfoBase clan_info) {
        _clan_info = clan_info;
        // Edit mode fixes the name by disabling the input and its collider, selects the clan's
        // current type and rank, relabels the save button and hides the create price icon.
        if (_clan_info != null) {
            description_lbl.text = _clan_info.Clan.Description;
            description_input.value = _clan_info.Clan.Description;
            name_lbl.text = _clan_info.Clan.Name;
            name_input.enabled = false;
            name_input.text = _clan_info.Clan.Name;
            name_input.collider.enabled = false;
            _clan_rank_panel.gameObject.SetActive(true);

            _clan_type.Select(LanguageManager.get_key(_clan_info.Clan.Type));
            _ranks_list.Select(_clan_info.Clan.MinRank.ToString());

            setup_button(save_btn, "OnSaveClick", LanguageManager.get_key("clan_dialog_save"), "Price");
            create_btn_icon.SetActive(false);
            isRankShown();

            on_icon_selected(_clan_info.Clan.Icon);
        } else {
            description_lbl.text = string.Empty;
            name_input.enabled = true;
            name_lbl.text = string.Empty;
            name_input.collider.enabled = true;
        }
        // The labels are copied from the inputs because OnSaveClick reads the labels, not the
        // inputs.
        name_lbl.text = name_input.value;
        description_lbl.text = description_input.value;
    }

    public void OnEnable() {
        // Fades in when nothing is loading, and always once the panel has been set up before.
        if (!_dialog.is_loading || _is_enabled) {
            Fade(true);
        }
        if (_is_enabled) return;

        setup_button(type_next_btn, "OnTypeNextClick");
        setup_button(type_prev_btn, "OnTypePrevClick");


        setup_button(rank_next_btn, "OnRankNextClick");
        setup_button(rank_prev_btn, "OnRankPrevClick");

        // The button shows the create price as the negated money of the create reward drop; a drop
        // of -500 money reads 500.
        Hashtable rew = Config.reward_manager.get_drop("create",  SharedConfig.create_clan_price["reward"] as RewardData, 1.0f);

        setup_button(save_btn, "OnSaveClick", (-(int)rew["money"]).ToString(), "Price");
        setup_button(select_icon_btn, "OnSelectIconClick", 
                                     LanguageManager.get_key("clan_create_symbol_select"), 
                                     "text");

        label_name.text = LanguageManager.get_key("clan_create_panel_name");
        label_name_hint.text = LanguageManager.get_key("clan_create_panel_name_hint");
        label_symbol.text = LanguageManager.get_key("clan_create_symbol");
        label_description.text = LanguageManager.get_key("clan_create_description");
        label_type.text = LanguageManager.get_key("clan_create_type");
        label_type_desc.text = LanguageManager.get_key("clan_create_type_desc");

        _clan_type.Reset();
        // Order matters: isRankShown treats index 1, rank, as the only type that needs a minimum
        // rank.
        _clan_type.Add(LanguageManager.get_key("clan_type_all"), "all");
        _clan_type.Add(LanguageManager.get_key("clan_type_rank"), "rank");
        _clan_type.Add(LanguageManager.get_key("clan_type_request"), "request");
        _clan_type.Select(0);

        _ranks_list.Reset();
        // Ranks run from 0 to 2400 in steps of 100, giving 25 entries.
        for (int i = 0; i < 2500; i += 100) {
            _ranks_list.Add(i.ToString(), i);
        }
        _ranks_list.Select(0);

        SetClanInfo(null);

        isRankShown();

        _is_enabled = true;
    }

    void OnSelectIconClick() {
        Hashtable dlg_params = new Hashtable();
        dlg_params.Add("on_select", new SelectColorDelegate(on_icon_selected));
        ClanIconDialog.show_dialog(dlg_params);
    }

    void on_icon_selected(int icon_data) {
        icon_sprite.icon = icon_data;
    }

    void OnTypeNextClick() {
        _clan_type.Next(true);
        isRankShown();
    }
    void OnTypePrevClick() {
        _clan_type.Previous(true);
        isRankShown();
    }
    void OnRankNextClick() {
        _ranks_list.Next(true);
    }
    void OnRankPrevClick() {
        _ranks_list.Previous(true);
    }

    private float getListDelta(ScrollList list)
    {
        return (float)(list.selected_index * 1.0f / (list.Values.Count - 1));
    }

    void OnSaveClick() {
        List<ObjectBase> clan_hall_array = FieldCacheManager.get_from_cache(FieldCacheManager.TAG_CACHE, "clan_hall");
        if (clan_hall_array == null || clan_hall_array.Count == 0 || !(clan_hall_array[0] is ClanHallBuildingBase)) {
            Hashtable dlg_params = new Hashtable();
            dlg_params.Add("title", LanguageManager.get_key("error"));
            dlg_params.Add("text", LanguageManager.get_key("no_clan_text"));
            AlertDialog.show_dialog(dlg_params);
            return;
            
        }
        // The name must be non-empty and match SharedConfig.clan_ex, and both failures show the
        // same error.
        if(string.IsNullOrEmpty(name_lbl.text)){
            Hashtable dlg_params = new Hashtable();
            dlg_params.Add("title", LanguageManager.get_key("error"));
            dlg_params.Add("text", LanguageManager.get_key("clan_dialog_error_name"));
            AlertDialog.show_dialog(dlg_params);
        }else if(!Regex.IsMatch(name_lbl.text, SharedConfig.clan_ex)){
            Hashtable dlg_params = new Hashtable();
            dlg_params.Add("title", LanguageManager.get_key("error"));
            dlg_params.Add("text", LanguageManager.get_key("clan_dialog_error_name"));
            AlertDialog.show_dialog(dlg_params);
        }
        else {
            string cmd = _clan_info == null ? "create_clan" : "update_clan_info";

            // Descriptions longer than 46 characters are cut to their first 46.
            string description = description_lbl.text.Length > 46 ? description_lbl.text.Substring(0, 46) : description_lbl.text;


            description = StringHelper.RemoveSurrogateParis(description);

            // The callback lets on_got_money retry the save when action 1 is reported. Only
            // creation gets a reply handler, which shows the info panel; an edit instead reloads
            // the clan info and passes it to the dialog through OnClanUpdated.
            Config.request_queue.add_queued_command(
                cmd,
                new Hashtable(){
                    {"name", StringHelper.RemoveSurrogateParis(name_lbl.text)},
                    {"description", description},
                    {"type", _clan_type.CurrentElement.Value},
                    {"min_rank", _ranks_list.CurrentElement.Value},
                    {"icon", icon_sprite.icon},
                    {"callback", new IndexCallbackDelegate(on_got_money)}
                },
                _clan_info == null ? (SimpleDelegate)_dialog.ShowClanInfoPanel : null,
                null
            );
            _dialog.is_loading = true;
            if (_clan_info != null) {
                ClanInfoManager.load_clan_info(_clan_info.Clan.Id, OnClanUpdated, true);
            }
            // Subscribed on each save and removed on the next dialog close of any kind.
            Config.gui_manager.on_dialog_close += no_money_dialog_closed;
            Fade(false);
        }
    }

    void on_got_money(int action) {
        if (action == 1) {
            OnSaveClick();
        }
    }

    void OnClanUpdated(ClanInfoBase clan_info) {
        _dialog.ActivateClanInfoPanel(clan_info);
    }

    void isRankShown() {
        _clan_rank_panel.SetActive(_clan_type.selected_index == 1);
    }

    void Fade(bool fade_in) {
        if (_dialog.gameObject.activeSelf) {
            fade_effect.value = fade_in ? 0 : 1;
            fade_effect.Play(fade_in);    
        }
    }
    
    void OnDisable() {
        // Resets the tween when the panel is disabled while fully faded out.
        if (fade_effect.value == 1) {
            fade_effect.ResetToBeginning();
        }
    }
    
    void no_money_dialog_closed(BaseDialog dlg) {
        Config.gui_manager.on_dialog_close -= no_money_dialog_closed;

        // When a NoMoneyDialog closes and no create_clan command is left in the queue, loading is
        // cleared so the form is not stuck.
        if (dlg is NoMoneyDialog) {
            bool has_command = false;
            Config.request_queue.with_commands("create_clan", 
                (RequestData r) => {
                    has_command = true;
                });
            if (!has_command) {
                _dialog.is_loading = false;
                return;    
            }
            
        }
    }

    public override void close() {
        base.close();
        // Closing drops the close listener, so a later dialog close does not reach this panel.
        Config.gui_manager.on_dialog_close -= no_money_dialog_closed;
    }
    
}
