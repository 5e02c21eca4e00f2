/*
 * One message row of the chat (ChatPanel / NewChatPanel). from_hash fills it from a chat-server
 * post {post_id, user_id, type, name, text, ...}. Post types:
 *  - a plain message (any other type): the text as written;
 *  - "help": a clan member asks for troops; current_capacity/capacity tell how much room is
 *    left in their clan hall. Other members get a donate button that opens DonateDialog; donations
 *    come back as events (add_event) {post_id, user_id (donor), item_id, level, size} and fill
 *    donate_data: donor id -> list of [item_id, level]. A full request, or one superseded by a newer
 *    request of the same user or by the user leaving the clan (check_help_btn(true)), reports
 *    is_full_or_old and is dropped by the panel;
 *  - "replay": text is json {title, percents, replay}; a button plays the shared replay;
 *  - "clan_action": text is json {type, ...}; shown as a localized clan notice.
 * Clicking the name opens the user popup with the chat actions (hide, claim, ban).
 */
using System.Collections;
using UnityEngine;

public class ChatLine : BaseGuiElement
{
    public UILabel player_name;
    public UILabel text;
    public UIButtonMessage name_btn;
    public UIButtonMessage help_btn;
    public UILabel help_label;
    public UIButtonMessage replay_btn;
    public UISprite bg;
    /// <summary>
    /// Space above and below the text; the row height is the text height plus this.
    /// </summary>
    public float margin = 30f;
    public float min_height = 40f;

    int _post_id;
    string _user_id = string.Empty;
    string _type = string.Empty;
    bool _old;
    int _capacity;
    int _current_capacity;
    string _replay;
    Hashtable _donate_data = new Hashtable();

    public int post_id { get { return _post_id; } }
    public string user_id { get { return _user_id; } }
    public bool is_help { get { return _type == "help"; } }
    public Hashtable donate_data { get { return _donate_data; } }

    public int capacity_avaliable
    {
        get { return is_help ? Mathf.Max(0, _capacity - _current_capacity) : 0; }
    }

    public bool is_full_or_old
    {
        get { return is_help && (_old || capacity_avaliable <= 0); }
    }

    public float height
    {
        get
        {
            float h = text != null ? text.height : 0f;
            if (help_btn != null && help_btn.gameObject.activeSelf || replay_btn != null && replay_btn.gameObject.activeSelf)
                h += margin;
            return Mathf.Max(min_height, h + margin);
        }
    }

    static string str(Hashtable data, string key, string def = "")
    {
        return data.ContainsKey(key) && data[key] != null ? data[key].ToString() : def;
    }

    static int num(Hashtable data, string key)
    {
        int v;
        return int.TryParse(str(data, key, "0"), out v) ? v : 0;
    }

    public void from_hash(Hashtable data)
    {
        _post_id = num(data, "post_id");
        _user_id = str(data, "user_id");
        _type = str(data, "type");
        string name = str(data, "name", str(data, "user_name"));
        string body = str(data, "text");

        player_name.text = name;
        setup_button(name_btn, "on_name_click");

        if (is_help)
        {
            _capacity = num(data, "capacity");
            _current_capacity = num(data, "current_capacity");
            text.text = string.IsNullOrEmpty(body) ? LanguageManager.get_key("chat_call_help") : body;
            setup_button(help_btn, "on_help", LanguageManager.get_key("сhat_help_btn_text"));
        }
        else if (_type == "replay")
        {
            Hashtable info = MiniJsonExtensions.hashtableFromJson(body);
            if (info != null)
            {
                _replay = str(info, "replay");
                text.text = str(info, "title") + " (" + str(info, "percents", "0") + "%)";
            }
            else
                text.text = body;
            setup_button(replay_btn, "on_replay", LanguageManager.get_key("сhat_replay_btn_text"));
        }
        else if (_type == "clan_action")
        {
            Hashtable info = MiniJsonExtensions.hashtableFromJson(body);
            text.text = info != null ? LanguageManager.get_key("clan_action_" + str(info, "type")) : body;
        }
        else
        {
            text.text = body;
        }

        // Donations made before this client saw the post come with it.
        ArrayList events = data.ContainsKey("events") ? data["events"] as ArrayList : null;
        if (events != null)
        {
            foreach (object ev in events)
            {
                if (ev is Hashtable)
                    add_event(ev as Hashtable, true);
            }
        }
        refresh_buttons();
    }

    public void add_event(Hashtable data, bool is_old)
    {
        if (!is_help)
            return;
        string donor = str(data, "user_id");
        int item_id = num(data, "item_id");
        int size = num(data, "size");
        if (size == 0)
        {
            Baseclass bc = Shoppables.get_by_id(item_id);
            if (bc != null)
                size = bc.size;
        }

        ArrayList list = _donate_data[donor] as ArrayList;
        if (list == null)
        {
            list = new ArrayList();
            _donate_data[donor] = list;
        }
        list.Add(new ArrayList { item_id, num(data, "level") });
        _current_capacity += size;
        refresh_buttons();
    }

    /// <summary>
    /// old = true marks the request as superseded: its donate button goes away and the panel drops
    /// the line on its next update.
    /// </summary>
    public void check_help_btn(bool old)
    {
        _old = old;
        refresh_buttons();
    }

    public bool can_donate(Baseclass unit_bc)
    {
        if (!is_help || _old || unit_bc == null || _user_id == Config.viewer_id)
            return false;
        ArrayList mine = _donate_data[Config.viewer_id] as ArrayList;
        if (mine != null && mine.Count >= SharedConfig.max_donate_cnt)
            return false;
        return capacity_avaliable >= unit_bc.size;
    }

    void refresh_buttons()
    {
        if (help_label != null)
        {
            help_label.gameObject.SetActive(is_help);
            if (is_help)
                help_label.text = _current_capacity + "/" + _capacity;
        }
        if (help_btn != null)
            help_btn.gameObject.SetActive(is_help && !is_full_or_old && _user_id != Config.viewer_id && Config.app_user.has_clan);
        if (replay_btn != null)
            replay_btn.gameObject.SetActive(_type == "replay" && !string.IsNullOrEmpty(_replay));
    }

    void on_name_click()
    {
        if (_user_id == Config.viewer_id)
            return;
        UserPopup popup = UserPopup.show_at(player_name.transform, _user_id);
        if (popup != null && popup.gameObject.activeSelf)
            popup.add_chat_buttons(this);
    }

    void on_help()
    {
        Hashtable prms = new Hashtable();
        prms.Add("post_id", _post_id);
        prms.Add("chat_line", this);
        GenericBaseDialog<DonateDialog>.show_dialog(prms);
    }

    void on_replay()
    {
        if (!string.IsNullOrEmpty(_replay))
            MonoSingleton<ReplayManager>.Instance.load_replay(_replay);
    }
}
