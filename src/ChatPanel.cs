/*
 * Slide-up chat window with common and clan tabs, each backed by a queue of ChatLine objects,
 * oldest first. add_line places the new line at y 0 and moves older lines down by the heights of
 * the lines after them, dropping the oldest line at the cap. update_chat rebuilds both queues
 * without lines from hidden users or full or old lines, then restacks them. toggle_chat tweens
 * position, background scale, alphas and header width, and the _animate flag blocks another toggle
 * until a tween completes. The clan queue also answers donation lookups by post id.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class ChatPanel : BaseGuiElement
{
	public UIButtonMessage toggle_chat_btn;
	public UIButtonMessage arrow_chat_btn;	
	public UIButtonMessage submit_chat_btn;
	
	public UIButtonMessage common_chat_btn;
	public UIButtonMessage clan_chat_btn;
	public UILabel common_chat_label;
	public UILabel clan_chat_label;
	public UILabel input_label;
	public UISprite chat_bg;
	public UISprite header_sprite;
	public UIPanel common_chat_panel;
	public UIPanel clan_chat_panel;
	public UIPanel alpha_panel;	
	public GameObject clanhall_icon_container;
	public UILabel clanhall_icon_label;
	public UIInput input;
	public GameObject exclamation;

	public IconInstaller clanhall_icon;
	
	/// <summary>
	/// True while the window is collapsed. It is set in Start and flipped at the end of each
	/// toggle.
	/// </summary>
	private bool _closed;	
	private bool _animate;

	private GameObject _message_prefab;
	
	private Queue _messages;
	private Queue _clan_messages;

	// animation consts
	private const float DOWN_POS = 126f;
	/// <summary>
	/// The panel's local y is UP_POS when open and DOWN_POS when closed. The background's y scale
	/// goes to 442 when open and to 0 when closed.
	/// </summary>
	private const float UP_POS = 558f;
	private const float HEADER_WIDTH = 306f;
	private const float HEADER_HEIGHT = 64f;
	
	/// <summary>
	/// Both queues exist before Start runs.
	/// </summary>
	public ChatPanel()
	{
		_messages = new Queue();
		_clan_messages = new Queue();
	}

	
	public override void Start()
	{
		setup_button(toggle_chat_btn, "toggle_chat");
		setup_button(arrow_chat_btn, "toggle_chat");
		setup_button(submit_chat_btn, "OnSubmit");

		common_chat_label.text = LanguageManager.get_key("chat_common");
		clan_chat_label.text = LanguageManager.get_key("chat_clan");
		input_label.text = LanguageManager.get_key("сhat_input_here");

		update_language();
		_message_prefab = ResourcesManager.GetPrefab("UIItems/ChatLine") as GameObject;
		
		_closed = true;
		
		clanhall_icon_label.text = LanguageManager.get_key("сhat_no_clan_help_text");
		
		common_chat_panel.cachedGameObject.SetActive(false);
		
		setup_button(common_chat_btn, "on_common_chat");
		setup_button(clan_chat_btn, "on_clan_chat");
		// The window starts on the common tab.
		on_common_chat();

		exclamation.SetActive(false);

		clanhall_icon.SetupIcon(ObjectBase.class_baseclass_from_name("HumanClanHall").shop_icon, Config.gui_manager.icons_atlas);
	} 

	public void Reset()
	{
		clear_messages(_clan_messages);
		clear_messages(_messages);
	}

	private void on_common_chat()
	{
		clan_chat_panel.cachedGameObject.SetActive(false);
		common_chat_panel.cachedGameObject.SetActive(true);
		
		common_chat_label.color = Color.white;
		clan_chat_label.color = Color.gray;
	}
	
	private void on_clan_chat()
	{
		clan_chat_panel.cachedGameObject.SetActive(true);
		common_chat_panel.cachedGameObject.SetActive(false);

		common_chat_label.color = Color.gray;
		clan_chat_label.color = Color.white;
	}	
	
	void OnSubmit()
	{
		string text = input.value;
		if(string.IsNullOrEmpty(text))
			return;
		
		string chanel = "common";
		// The active tab picks the channel. A clan id of 42, for example, gives channel clan42,
		// and users without a clan get an error and nothing is sent.
		if(clan_chat_panel.gameObject.activeSelf) {
			if(Config.app_user.clan_id == 0) {
				Config.gui_manager.spawn_error_text(LanguageManager.get_key("сhat_error_no_clan"));
				return;
			}
			
			chanel = "clan" + Config.app_user.clan_id;
		}
					
		ChatManager.Instance.write_text(chanel, text);

		input.value = string.Empty;
		// A zero-delay Invoke selects the input again on a later update rather than inside the
		// submit handler.
		Invoke("focus_input", 0f);
	}
	
	void focus_input()
	{
		input.isSelected = true;
	}

	public void toggle_chat()
	{		
		// Toggles are ignored while a previous open or close animation is still running.
		if(_animate) return;
		
		if(_closed)
		{
			Vector3 pos = transform.localPosition;
			pos.y = UP_POS;
			
			Vector3 scale = chat_bg.cachedTransform.localScale;
			scale.y = 442f;
			
			// Opening grows the panel and background over 0.25s and fades the background in after
			// 0.05s. The three panels fade in only after a 0.25s delay, once the window has grown.
			HOTween.To(transform, 0.25f, "localPosition", pos);
			HOTween.To(chat_bg.cachedTransform, 0.25f, "localScale", scale);
			
			TweenParms tp = new TweenParms();
			tp.Delay(0.25f);
			tp.NewProp("alpha", 1f);
			tp.OnComplete(on_animate_finish);
			

			TweenParms tp2 = new TweenParms();
			tp2.Delay(0.05f);
			tp2.NewProp("alpha", 1);
			HOTween.To(chat_bg, 0.1f, tp2);

			// The same parms with OnComplete go to three tweens, so on_animate_finish may run more
			// than once; it only clears the flag.
			HOTween.To(alpha_panel, 0.25f, tp);
			HOTween.To(common_chat_panel, 0.25f, tp);
			HOTween.To(clan_chat_panel, 0.25f, tp);

			HOTween.To(header_sprite.cachedTransform, 0.25f, "localScale", new Vector3(HEADER_WIDTH, HEADER_HEIGHT, 1));
			
			exclamation.SetActive(false);

			// Users in a clan open on the clan tab.
			if(Config.app_user.clan_id > 0)
			{
				on_clan_chat();
			}
			else
			{
				on_common_chat();
			}
		}
		else
		{			
			Vector3 pos = transform.localPosition;
			pos.y = DOWN_POS;
			
			Vector3 scale = chat_bg.cachedTransform.localScale;
			scale.y = 0f;
			
			// Closing reverses the order: the panels fade out over 0.15s first. After a 0.15s
			// delay the window moves down and the background collapses, and the move's completion
			// clears _animate.
			TweenParms tp = new TweenParms();
			tp.Delay(0.15f);
			tp.NewProp("localPosition", pos);
			tp.OnComplete(on_animate_finish);			

			TweenParms tp2 = new TweenParms();
			tp2.Delay(0.15f);
			tp2.NewProp("localScale", scale);
			
			TweenParms tp3 = new TweenParms();
			tp3.Delay(0.15f);
			tp3.NewProp("alpha", 0);

			HOTween.To(transform, 0.15f, tp);
			HOTween.To(chat_bg.cachedTransform, 0.15f, tp2);
			HOTween.To(chat_bg, 0.1f, tp3);
			HOTween.To(alpha_panel, 0.15f, "alpha", 0f);
			HOTween.To(common_chat_panel, 0.15f, "alpha", 0f);
			HOTween.To(clan_chat_panel, 0.15f, "alpha", 0f);
			HOTween.To(header_sprite.cachedTransform, 0.25f, "localScale", new Vector3(0, HEADER_HEIGHT, 1));
		}
		
		// Both flags change right away, so _closed already holds the target state while the tweens
		// run.
		_animate = true;
		_closed = !_closed;
	}
	
	public void refresh()
	{
		// The clan hall hint shows only to users without a clan. Clan lines are cleared once no
		// clan is set.
		bool has_clan = Config.app_user.clan_id != 0;
		clanhall_icon_container.SetActive(!has_clan);
		
		// maybe we leave the clan, so we can't see the message
		if(_clan_messages.Count > 0 && !has_clan)
		{
			clear_messages(_clan_messages);
		}
			
	}
	
	public void update_chat()
	{
		_messages = filter_messages(_messages);
		_clan_messages = filter_messages(_clan_messages);
	}
	
	private Queue filter_messages(Queue messages)
	{
		// Drains the given queue, destroying filtered-out lines and keeping the rest in order.
		// Each kept line then sits at minus the total height of the lines after it. For heights
		// 20, 30 and 10 the y values are -40, -10 and 0.
		Queue filtered = new Queue();
		
		while(messages.Count > 0)
		{
			ChatLine line = messages.Dequeue() as ChatLine;
			if(ChatManager.Instance.is_user_hided(line.user_id) || line.is_full_or_old)
			{
				Destroy(line.gameObject);
			}
			else
			{
				filtered.Enqueue(line);
			}
		}
		
		// reposition
		float pos = 0;	

		// first calculate absolute pos
		foreach(ChatLine line in filtered)
			pos += line.height;

		// set specified local pos for childrens
		foreach(ChatLine line in filtered)
		{
			pos -= line.height;
			line.transform.localPosition = Vector3.down * pos;
		}		
			
		return filtered;
	}

	private void on_animate_finish(TweenEvent e)
	{
		_animate = false;
	}
	
	// for gift donate
	public bool can_donate_item(int post_id, Baseclass unit_bc)
	{
		// The first clan line with the post id decides; an unknown id gives false.
		foreach(ChatLine line in _clan_messages)
		{
			if(line.post_id == post_id)
			{
				return line.can_donate(unit_bc);
			}
		}

		return false;	
	}

	
	// for gift donate	
	public ChatLine get_line_by_post_id(int post_id)
	{
		foreach(ChatLine line in _clan_messages)
		{
			if(line.post_id == post_id)
			{
				return line;
			}
		}
		
		return null;	
	}
	
	public void add_event(string chanel, Hashtable data, bool is_old = false)
	{
		// The post id is parsed from the value's string form, and every clan line carrying it
		// receives the event.
		int post_id = int.Parse(data["post_id"].ToString());
		foreach(ChatLine line in _clan_messages)
		{
			if(line.post_id == post_id)
			{
				line.add_event(data, is_old);
			}
		}
	}
	
	public void add_line(string chanel, Hashtable data, bool is_old = false)
	{
		if(chanel == "common")
		{
			base_add_line(_messages, common_chat_panel, data);
		}
		else
		{
			// The exclamation marks only live clan lines that arrive while the window is closed;
			// lines flagged as old never set it.
			if(_closed && !is_old)
			{
				exclamation.SetActive(true);
			}
			
			base_add_line(_clan_messages, clan_chat_panel, data);
		}
	}
	
	private void base_add_line(Queue messages, UIPanel parent, Hashtable data)
	{
		string user_id = data["user_id"].ToString();
		// Lines from hidden users are dropped before any object is created.
		if(ChatManager.Instance.is_user_hided(user_id))
			return;
		
		// At the limit the oldest line is removed first, so the queue never grows past
		// Config.MAX_CHAT_MESSAGES.
		if( messages.Count >= Config.MAX_CHAT_MESSAGES)
		{
			ChatLine item = messages.Dequeue() as ChatLine;
			Destroy(item.gameObject);
		}
		
		GameObject go = NGUITools.AddChild(parent.cachedGameObject, _message_prefab);
		ChatLine line = go.GetComponent<ChatLine>();
		line.from_hash(data);
		go.transform.localPosition = Vector3.zero;
		
		// calculate pos
		float y = line.height;
		foreach(ChatLine item in messages)
			y += item.height;

		// set new pos for items
		foreach(ChatLine item in messages)
		{
			y -= item.height;
			item.transform.localPosition = Vector3.down * y;
			
			// check help btn in previous line - if they from one user - then hide it in other
			if(line.is_help && item.is_help && line.user_id == item.user_id)
			{
				item.check_help_btn( true );
			}
		}
		
		// add new item in queue
		messages.Enqueue(line);
	}
	
	private void clear_messages(Queue messages)
	{
		while(messages.Count > 0)
		{
			ChatLine item = messages.Dequeue() as ChatLine;
			Destroy(item.gameObject);
		}
	}
	
	public override void update_language()
	{
		base.update_language();
		setup_tooltip(toggle_chat_btn.gameObject, LanguageManager.get_key("tooltip_chat"), TooltipType.String);
	}
}
