/*
 * Asks friends to help unlock a PvE map, or lets the player buy that help with gold. init_dialog
 * takes the UserPve data, lays out one cell per needed friend and prices the buy button from the
 * buy_bot drop. refresh fills the cells and closes the dialog once PveManager reports the map can
 * start. Inviting either opens FriendListDialog with a filter and a per-friend callback, or sends
 * a social request for several friends. Both paths queue ask_open_map commands, mark the friends
 * with flag 4 and flush the queue.
 */
using System;
using System.Collections;
using UnityEngine;

public class OpenMapReqeustDialog : GenericBaseDialog<OpenMapReqeustDialog> {
    public UIButtonMessage close_btn;

    public UILabel title;
    public UILabel text;

    public UIButtonMessage invite_btn;
    public UIButtonMessage buy_btn;

    public OpenMapFriendCell[] friends;

    private UserPve _pve_data;

    public static string get_prefab_path() {
        return "Dialogs/OpenMapReqeustDialog";
    }

    public override void Start() {
        setup_button(close_btn, "close");
        
        title.text = LanguageManager.get_key("open_map_dialog_title");
        text.text = LanguageManager.get_key("open_map_dialog_text");
        
        setup_button(invite_btn, "on_invite", LanguageManager.get_key("open_map_dialog_request_btn"), "text");
    }

    public override void init_dialog(Hashtable param) {
        _pve_data = param["pve_data"] as UserPve;

        Hashtable drop = Config.reward_manager.get_drop("buy_bot", _pve_data.data["reward"] as RewardData);
        
        int i;
        for (i = 0; i < friends.Length; i++) {
            if (i < _pve_data.need_friends) {
                Vector3 pos = friends[i].cachedTransform.localPosition;

                // Centers the used cells around x = 92 with 160 spacing: for 3 needed friends the
                // cells land at -68, 92 and 252. Cells beyond need_friends are hidden.
                pos.x = 92 + 160 * (i - (_pve_data.need_friends + 1) * 0.5f + 1);
                friends[i].cachedTransform.localPosition = pos;
            } else {
                friends[i].cachedGameObject.SetActive(false);
            }
        }

        refresh();

        // Shows the gold entry of the drop negated; the entry must be a boxed int.
        setup_button(buy_btn, "on_buy", (-(int)drop["gold"]).ToString(), "text");
    }

    private void on_buy()
    {
        // Queues the purchase without flushing the queue.
        Config.request_queue.add_queued_command("buy_map_bot", new Hashtable { { "pve_id", _pve_data.level_id } });
    }

    private void on_invite()
    {
        // VK and local builds pick friends from the game's own list; other networks use the
        // platform request dialog.
        if (socialapi.DORDAVIOSocApi.isVk() || socialapi.DORDAVIOSocApi.isLocal())
        {
            Hashtable param = new Hashtable();
            param.Add("title", LanguageManager.get_key("friend_list_dialog_title"));
            param.Add("text", LanguageManager.get_key("open_map_friend_list_text"));
            param.Add("callback", new socialapi.SocApiUserDelegate(on_friend_selected));
            param.Add("filter", new FriendListFilterDelegate(friend_filter));
            FriendListDialog.show_dialog(param);
        }
        else
        {
            socialapi.DORDAVIOSocApi.api.sendRequest(LanguageManager.get_key("requset_open_map_text"), string.Empty, on_friends_selected_social);
        }
    }

    private FriendListFilterData friend_filter(socialapi.SocApiUser friend)
    {
        FriendListFilterData data = new FriendListFilterData();

        // The checks run in order: flag 1 hides the friend, a friend already in the map's friends
        // list is locked as used, and flag 4 (set after a request here) locks as waiting. A used
        // friend therefore shows the used text even if flag 4 is also set.
        if (friend.hasFlag(1))
        {
            data.skip = true;
            return data;
        }

        if (Array.IndexOf(_pve_data.friends,friend.network_id) != -1)
        {
            data.set_lock = true;
            data.lock_text = LanguageManager.get_key("open_map_dialog_friend_used");
            return data;
        }
        
        if (friend.hasFlag(4))
        {
            data.set_lock = true;
            data.lock_text = LanguageManager.get_key("open_map_dialog_friend_wait");
        }

        return data;
    }

    private void on_friend_selected(socialapi.SocApiUser friend)
    {
        Config.request_queue.add_queued_command("ask_open_map", new Hashtable { { "second_user_id", friend.network_id }, { "pve_id", _pve_data.level_id } });
        // The flag makes friend_filter show this friend as waiting if the list is opened again.
        friend.addFlag(4);

        socialapi.DORDAVIOSocApi.api.sendRequest(LanguageManager.get_key("requset_open_map_text"), friend.network_id);

        Config.request_queue.flush(true);
    }

    private void on_friends_selected_social(System.Collections.Generic.List<socialapi.SocApiUser> friends)
    {
        // The social callback can arrive after the dialog has closed; nothing is queued then.
        if(_closed) {
            return;
        }

        foreach (socialapi.SocApiUser friend in friends)
        {
            Config.request_queue.add_queued_command("ask_open_map", new Hashtable { { "second_user_id", friend.network_id }, { "pve_id", _pve_data.level_id } });
            friend.addFlag(4);
        }

        Config.request_queue.flush(true);
    }

    public override void refresh()
    {
        // Closes as soon as enough friends are in, so any refresh can end the dialog.
        if (PveManager.can_start_friends(_pve_data)) {
            close();
            return;
        }

        for (int i = 0; i < friends.Length; i++)
        {
			if (i < _pve_data.need_friends)
            {
                friends[i].refresh(_pve_data.get_friend(i), _pve_data.level_id);
            }
        }
    }

    public override bool animate
    {
        get
        {
            return true;
        }
    }
}
