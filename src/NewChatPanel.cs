/*
 * Slide-out chat with common and clan tabs. Incoming lines come through add_line, which caps and
 * stacks them in one of two queues; update_chat re-filters both and reclaims space. on_toggle_chat
 * opens or closes the panel with tweens and is also reached by on_swipe_chat. _animate blocks new
 * toggles until on_animate_finish runs. on_send writes the input text to the common channel or the
 * user's clan channel through ChatManager. While the panel is closed, new live clan lines raise
 * notification badges.
 */
using Holoville.HOTween;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class NewChatPanel : BaseGuiElement
{
    public Transform m_btnToggleChatArrow;
    public UIButtonMessage btn_toggle_chat;
	public UIButtonMessage btn_clan_chat;
	public UIButtonMessage btn_common_chat;
	public UIButtonMessage btn_send;
	public UILabel clanhall_icon_label;
	public UIInput input;

	public GameObject exclamation;
	public GameObject clan_chat_exclamation;
	public GameObject clanhall_icon_container;
	public IconInstaller clanhall_icon;

    public UIPanel common_chat_panel;
	public UIPanel clan_chat_panel;
	public GameObject common_chat_drag;
	public GameObject clan_chat_drag;
	public Transform anchor;

    public ChatResizer resizer;

	/// <summary>
	/// True while a slide tween runs; toggles and swipes are ignored then.
	/// </summary>
	bool _animate;
	/// <summary>
	/// Panel state; it is flipped as soon as a slide starts, so on_animate_finish sees the new
	/// state.
	/// </summary>
	bool _closed;
	GameObject _message_prefab;
	/// <summary>
	/// ChatLine components for each tab, oldest first; the layout code relies on this order.
	/// </summary>
	Queue _messages;
	Queue _clan_messages;
    public GameObject common_chat_scroller;
    public GameObject clan_chat_scroller;

    /// <summary>
    /// Swipe state kept between calls: tmpPosX is the start x, and swipeStarted is set after the
    /// first touch sample is recorded.
    /// </summary>
    private float tmpPosX;
    private bool swipeStarted = false;
    private bool is_need_catch_x = true;

    public NewChatPanel()
	{
		_messages = new Queue();
		_clan_messages = new Queue();
	}
	
    public override void Start()
    {
        setup_button(btn_toggle_chat, "on_toggle_chat");
        // Starts on the common tab, closed, with the content hidden.
        on_common_chat();
		_message_prefab = ResourcesManager.GetPrefab("UIItems/ChatLine") as GameObject;
		exclamation.SetActive(false);
		clan_chat_exclamation.SetActive(false);
        resizer.content_transform.gameObject.SetActive(false);
        _closed = true;
		clanhall_icon.depth = 3;
		clanhall_icon.SetupIcon(ObjectBase.class_baseclass_from_name("HumanClanHall").shop_icon);
		update_language();
		// Pressing submit in the input sends the same way as the send button.
		input.onSubmit.Add(new EventDelegate(this,"on_send"));
	}

	public override void update_language()
	{
		base.update_language();
		// Rebinds the tab and send buttons with labels for the current language.
		setup_button(btn_common_chat,"on_common_chat",LanguageManager.get_key("chat_common"),"text");
		setup_button(btn_clan_chat,"on_clan_chat",LanguageManager.get_key("chat_clan"),"text");
		setup_button(btn_send,"on_send",LanguageManager.get_key("chat_send"),"text");
		input.defaultText = LanguageManager.get_key("chat_input_here");
		setup_tooltip(btn_toggle_chat.gameObject,LanguageManager.get_key("tooltip_chat"));
	}

    public bool closed
    {
        get { return _closed; }
    }

	public void on_toggle_chat()
	{
		if(_animate)
		{
			return ;
		}
		MonoSingleton<SoundManager>.Instance.play("options",this.transform.position);

		// The clan badge clears only if the clan tab is showing; the general badge always clears.
		if(clan_chat_panel.cachedGameObject.activeSelf)
		{
			clan_chat_exclamation.SetActive(false);
		}
		exclamation.SetActive(false);

        var parms = new TweenParms();
        // The arrow turns to -180 while opening and back to 0 while closing, over 0.25 s.
        parms.NewProp("localEulerAngles", new Vector3(0, 0, _closed ? -180 : 0));
        HOTween.To(m_btnToggleChatArrow, 0.25f, parms);
		
		if(_closed)
		{
           
            resizer.resize();
            parms = new TweenParms();
            parms.NewProp("localPosition", new Vector3(-323, 0, 0));
            parms.OnComplete(on_animate_finish);
            HOTween.To(anchor, 0.25f, parms);
            // Content is switched on before the opening slide so it is visible as it moves in; on
            // closing it is hidden in on_animate_finish.
            resizer.content_transform.gameObject.SetActive(true);
		} 
        else
        {
            parms = new TweenParms();
            parms.NewProp("localPosition", new Vector3(16, 0, 0));
            parms.OnComplete(on_animate_finish);
            HOTween.To(anchor, 0.25f, parms);
        }
		
		_animate = true;
		_closed = !_closed;

        resizer.reset_panel_position();
    }

    public void on_swipe_chat()
    {
        // With no touch, or during a slide, all swipe state is reset.
        if (UICamera.currentTouch == null || _animate)
        {
            swipeStarted = false;
            is_need_catch_x = true;
            tmpPosX = 0;
            return;
        }
        float currentPosX = UICamera.currentTouch.pos.x;

        // The first sample only records the start x; the next sample decides.
        if(!swipeStarted)
        {
            swipeStarted = true;
            if (is_need_catch_x)
            {
                tmpPosX = currentPosX;
            }
            return;
        }
        // A rightward move closes an open panel and a leftward move opens a closed one, but only
        // if the finger is at or past 60% of the screen width; on a 1000-pixel screen, moving from
        // 700 to 750 closes it, while ending at 550 only resets.
        if (currentPosX > tmpPosX && !_closed)
        {
            if (currentPosX < Screen.width * 0.6f)
            {
                currentPosX = Screen.width * 0.6f;
                tmpPosX = currentPosX;
                swipeStarted = false;
                is_need_catch_x = true;
                return;
            }
        }
        else if (currentPosX < tmpPosX && _closed)
        {
           
            if (currentPosX < Screen.width * 0.6f)
            {
                swipeStarted = false;
                is_need_catch_x = true;
                currentPosX = Screen.width * 0.6f;
                tmpPosX = 0;
                return;
            }
        }
        else
        {
            swipeStarted = false;
            is_need_catch_x = true;
            tmpPosX = 0;
            return;
        }
        tmpPosX = 0;
        swipeStarted = false;
        is_need_catch_x = true;
        on_toggle_chat();
    }

	void on_animate_finish(TweenEvent e)
    {
        resizer.content_transform.gameObject.SetActive(!_closed);
        // If the tab buttons are not active in the hierarchy, the content is switched on again
        // after 0.5 s.
        if (!_closed && !btn_common_chat.gameObject.activeInHierarchy)
        {
            Invoke("reactivate_chat_elements", 0.5f);
        }
        _animate = false;
    }

	public void on_send()
	{
		string input_txt = input.value;
		if(string.IsNullOrEmpty(input_txt))
		{
			return ;
		}
		string chanel = "common";
		// The clan tab sends to "clan" plus the clan id; without a clan an error is shown and the
		// text stays in the input.
		if(clan_chat_panel.gameObject.activeSelf)
		{
			if(Config.app_user.clan_id==0)
			{
				Config.gui_manager.spawn_error_text(LanguageManager.get_key("сhat_error_no_clan"));
				return ;
			}
			chanel = "clan"+Config.app_user.clan_id;
		}
		MonoSingleton<SoundManager>.Instance.play("message_out");
		MonoSingleton<ChatManager>.Instance.write_text(chanel,input_txt);
		input.value = string.Empty;
		// Focus is given back through Invoke, not in the submit handler itself.
		Invoke("focus_input",0);
	}

	void focus_input()
	{
		input.isSelected = true;
	}

	void on_common_chat()
	{
        common_chat_scroller.SetActive(true);
        clan_chat_scroller.SetActive(false);
        resizer.common_chat_mode(true);
        clan_chat_panel.cachedGameObject.SetActive(false);
		common_chat_panel.cachedGameObject.SetActive(true);
		clan_chat_drag.SetActive(false);
		common_chat_drag.SetActive(true);
        resizer.reset_panel_position();
    }

	void on_clan_chat()
	{
        common_chat_scroller.SetActive(false);
        // The clan scroller is shown only for users in a clan.
        clan_chat_scroller.SetActive(Config.app_user.has_clan);
        resizer.common_chat_mode(false);
        clan_chat_panel.cachedGameObject.SetActive(true);
		common_chat_panel.cachedGameObject.SetActive(false);
		clan_chat_drag.SetActive(true);
		common_chat_drag.SetActive(false);
        resizer.reset_panel_position();
        exclamation.SetActive(false);
        clan_chat_exclamation.SetActive(false);
    }
	
	public void reset()
	{
		clear_messages(_clan_messages);
		clear_messages(_messages);
	}
	
    public void refresh()
    {
        bool has_clans = Config.app_user.clan_id != 0;

        // The clan hall help appears only without a clan; its text depends on whether a clan hall
        // is on the field.
        clanhall_icon_container.SetActive(!has_clans);
        bool has_clan_hall = FieldCacheManager.count(FieldCacheManager.TAG_CACHE, "clan_hall") > 0;
        clanhall_icon_label.text = LanguageManager.get_key(has_clan_hall ? "сhat_no_clan_help_text" : "сhat_no_clan_hall_help_text");
        // Clan lines left over after leaving a clan are removed.
        if (_clan_messages.Count > 0 && !has_clans)
            clear_messages(_clan_messages);
    }

    public void update_chat()
	{
		_messages = filter_messages(_messages);
		_clan_messages = filter_messages(_clan_messages);
	}

	/// <summary>
	/// Removes and destroys lines from hidden users or lines reporting is_full_or_old, then
	/// restacks the rest with the newest at y 0 and older lines lower; for heights 20, 30 and 10
	/// (oldest first), y is -40, -10 and 0.
	/// </summary>
	Queue filter_messages(Queue messages)
	{
		Queue messages_tmp = new Queue();
		while(messages.Count>0)
		{
			ChatLine line = messages.Dequeue() as ChatLine;
			if(MonoSingleton<ChatManager>.Instance.is_user_hided(line.user_id) || line.is_full_or_old)
			{
				GameObject.Destroy(line.gameObject);
			}
			else
			{
				messages_tmp.Enqueue(line);
			}
		}
		float height = 0;
		foreach(ChatLine line in messages_tmp)
		{
			height += line.height;
		}
		
		foreach(ChatLine line1 in messages_tmp)
		{
			height -= line1.height;
			line1.transform.localPosition = Vector3.down*height;
		}
		return messages_tmp;
	}

	public bool can_donate_item(int post_id, Baseclass unit_bc)
	{
		// Only the first clan line with this post id decides; an unknown id gives false.
		foreach(ChatLine child in _clan_messages)
		{
			if(child.post_id == post_id)
			{
				return child.can_donate(unit_bc);
			}
		}
		return false;
	}

	public ChatLine get_line_by_post_id(int post_id)
	{
		foreach(ChatLine child in _clan_messages)
		{
			if(child.post_id == post_id)
			{
				return child;
			}
		}
		return null;
	}
	public void add_event(string chanel , Hashtable data, bool is_old=false)
	{
		// post_id must parse as an integer, or int.Parse throws; every clan line with that id
		// receives the event.
		int post_id = int.Parse(data["post_id"].ToString());
		foreach(ChatLine child in _clan_messages)
		{
			if(child.post_id == post_id)
			{
				child.add_event(data,is_old);
			}
		}
	}

	public void add_line(string chanel , Hashtable data, bool is_old=false)
	{
        if (chanel == "common")
        {
            base_add_line(_messages, common_chat_panel, data);
        }
		else
		{
			// Every channel other than "common" is treated as the clan channel and dropped when
			// the user has no clan.
			if(Config.app_user.has_clan)
			{
				base_add_line(_clan_messages, clan_chat_panel, data);
                // Lines loaded as history (is_old) never raise the badges.
                if (_closed && !is_old)
                {
                    clan_chat_exclamation.SetActive(true);
                }
                if (_closed && !is_old)
                {
                    exclamation.SetActive(true);
                }
			}
		}
	}

	void base_add_line(Queue messages, UIPanel parent,Hashtable data)
	{

		string user_id = data["user_id"].ToString();
		if(MonoSingleton<ChatManager>.Instance.is_user_hided(user_id))
		{
			return ;
		}

		// At the cap the oldest line is removed and destroyed before the new one is added.
		if(messages.Count>= Config.MAX_CHAT_MESSAGES)
		{
			ChatLine trans_old = messages.Dequeue() as ChatLine;
			GameObject.Destroy(trans_old.gameObject);
		}
		GameObject obj = NGUITools.AddChild(parent.cachedGameObject,_message_prefab);
		ChatLine trans = obj.GetComponent<ChatLine>();
		trans.from_hash(data);
		// The new line takes y 0 and existing lines move down by its height, the same layout
		// filter_messages produces.
		obj.transform.localPosition = Vector3.zero;
		float height = trans.height;
		foreach(ChatLine child in messages)
		{
			height += child.height;
		}
		foreach(ChatLine child1 in messages)
		{
			height -= child1.height;
			child1.transform.localPosition = Vector3.down*height;
            // When the new line is a help request, earlier help lines from the same user get
            // check_help_btn(true).
            if(trans.is_help && child1.is_help && trans.user_id == child1.user_id)
            {
                child1.check_help_btn(true);
            }
		}
		messages.Enqueue(trans);
	}

	void clear_messages(Queue messages)
	{
		while(messages.Count>0)
		{
			ChatLine trans = messages.Dequeue() as ChatLine;
			GameObject.Destroy(trans.gameObject);
		}
	}

    #region interfaces

    public System.Collections.Generic.IEnumerable<ChatLine> AllClanChatLines
    {
        get
        {
            // Walks the live queue lazily, so adding or removing lines during the enumeration
            // makes the Queue enumerator throw.
            foreach (ChatLine line in _clan_messages)
            {
                yield return line;
            }
        }
    }

    #endregion

    #region private_methods
       
    private void reactivate_chat_elements()
    {
        resizer.content_transform.gameObject.SetActive(true);
    }
    #endregion

}
