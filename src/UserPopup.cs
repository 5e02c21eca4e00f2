/*
 * A single context popup of per-user action buttons, opened through the static show_at methods on
 * the instance stored in Start. generic_show records the target, user and callback and adds the
 * visit button. The show overloads and add_chat_buttons add more buttons based on role and clan
 * state. scale_bg then sizes the background and collider to the button count and moves the popup
 * to the mouse. Most handlers queue a server command or open a dialog, close the popup and report
 * an action name to the callback. Update closes the popup when the target is gone or a click lands
 * outside it.
 */
using UnityEngine;
using System.Collections;
using socialapi;

public class UserPopup : BaseGuiElement
{
	/// <summary>
	/// Set in Start. Every static method goes through it, so Start must have run first.
	/// </summary>
	private static UserPopup _instance = null;
	
	public UIButtonMessage[] buttons;
	public UISprite bg;
	/// <summary>
	/// The next free slot in buttons. After setup it is the count of visible buttons that scale_bg
	/// sizes for.
	/// </summary>
	private int _btn_index = 0;
	private Transform _cur_target = null;
	private string _user_id = null;
	private SocApiUser _soc_user = null;
	private UserPopupDelegate _callback = null;
	private ClanUserBase _clan_user = null;
    private ChatLine _current_line = null;

	public override void Start()
	{
		// Registers the instance and then hides it; generic_show makes it active.
		_instance = this;
		this.cachedGameObject.SetActive( false );
	}
	
	// Update is called once per frame
	public void Update()
	{
		// A missing or destroyed target closes the popup, and so does a left click outside the
		// collider.
		if( _cur_target )
		{
			if( Input.GetMouseButtonDown( 0 ) && isMouseOut() )
				this.close();
		}
		else
			this.close();
	}
	
	/// <summary>
	/// Compares only x and y of the mouse's world point with the collider bounds; depth is not
	/// checked.
	/// </summary>
	private bool isMouseOut()
	{
		Vector3 mouse_pos = UICamera.currentCamera.ScreenToWorldPoint( Input.mousePosition );
		BoxCollider col = GetComponent<BoxCollider>();
		if( mouse_pos.x >= col.bounds.min.x && mouse_pos.x <= col.bounds.max.x &&
		   mouse_pos.y >= col.bounds.min.y && mouse_pos.y <= col.bounds.max.y )
			return false;
		return true;
	}
	
	private bool generic_show( Transform target, string user_id, UserPopupDelegate callback = null )
	{
		// The viewer's own id gets no popup. false tells each show overload to stop.
		if( user_id == Config.viewer_id.ToString() ) 
			return false;
	
		_cur_target = target;
		_user_id = user_id;
		_callback = callback;
		
		// Reset so buttons fill from the first slot, with visit_friend always in slot 0.
		_btn_index = 0;
		init_button( "visit_friend", LanguageManager.get_key("friend_popup_view_friend") );
		
		this.cachedGameObject.SetActive( true );
		
		return true;
	}
	
	private void scale_bg()
	{
		// Three buttons give a height of 36 + 3*52 = 192. The collider matches it and is centred
		// at 60, so it spans from -36 up to 156.
		bg.height = 36 + _btn_index * 52;
		
		BoxCollider col = GetComponent<BoxCollider>();
		col.size = new Vector3( bg.width, bg.height, 0 );
		Vector3 center = new Vector3( 0, col.size.y / 2 - 36, 0 );
		col.center = center;
		
		// Hides slots beyond the used count, clearing buttons left over from an earlier, longer
		// popup.
		for( var i = _btn_index; i < buttons.Length; ++i )
			buttons[i].gameObject.SetActive( false );
			
		calc_position();
	}
	
	private void calc_position()
	{
		BoxCollider col = GetComponent<BoxCollider>();
		Vector3 mouse_pos = UICamera.currentCamera.ScreenToWorldPoint( Input.mousePosition );
		Vector3 local_mouse_pos = UICamera.current.gameObject.transform.InverseTransformPoint( mouse_pos );
		Vector3 new_pos = local_mouse_pos;
		new_pos.z = -15;
		// This reads the position before this call moves it. When that was at or above zero and
		// the target's name contains p_name, the popup is shifted down by twice the collider's
		// centre, 120 for three buttons.
		if( this.cachedTransform.localPosition.y >=0
			&& _cur_target.name.Contains("p_name"))
				new_pos.y -= col.center.y*2;
		this.cachedTransform.localPosition = new_pos;
	}
	
	public void show( Transform target, ClanUserBase clan_user, UserPopupDelegate callback = null )
	{
		if( !generic_show( target, clan_user.UserId, callback ) )
			return;
		
		_clan_user = clan_user;
		
        // Clan management buttons appear only for members of the viewer's clan. An officer can
        // remove or promote plain members. The master can remove the user, set or reset officer
        // rank and hand over leadership.
        if (Config.app_user.has_clan && Config.app_user.clan_id == clan_user.ClanId)
        {
            if (Config.app_user.ClanUser.PostValue == ClanUserBase.clan_posts.officer && clan_user.PostValue == ClanUserBase.clan_posts.member)
            {
                init_button("DeleteUser", LanguageManager.get_key("clan_remove_user"));
                init_button( "SetOfficer", LanguageManager.get_key( "clan_set_officer_user" ) );
            }
			
			if( Config.app_user.ClanUser.PostValue == ClanUserBase.clan_posts.master )
			{
			    init_button("DeleteUser", LanguageManager.get_key("clan_remove_user"));
			    if (clan_user.PostValue == ClanUserBase.clan_posts.member)
			        init_button("SetOfficer", LanguageManager.get_key("clan_set_officer_user"));
			    else
			        init_button("ResetOfficer", LanguageManager.get_key("clan_reset_officer_user"));
			    init_button( "SetLeader", LanguageManager.get_key( "clan_set_leader" ) );
		    }
		}
		
		scale_bg();
	}
	
	public void show( Transform target, User user, UserPopupDelegate callback = null )
	{
		if( !generic_show( target, user.user_id.ToString(), callback ) )
			return;
			
		// A fresh ClanUserBase holding only the clan id lets show_clan read it as it does for the
		// clan overload.
		_clan_user = new ClanUserBase();
		_clan_user.ClanId = user.clan_id;
		
        // The gift button needs a non-mobile build, an available gift, the user in the app friends
        // list and flag 2 unset on their social record.
        if (!Config.is_mobile )
        if( Singleton<DailyGiftsManager>.Instance.is_any_gift_avaliable() )
		    if( FriendsAppList.issetFriendById( _user_id ) )
			{
				_soc_user = FriendsAllList.getFriendById( _user_id );
				if( !_soc_user.hasFlag( 2 ) )
					init_button( "make_gift", LanguageManager.get_key("friend_popup_make_gift") );
			}
			
		// A user in a clan gets a view-clan button. Otherwise a viewer with any clan post other
		// than member can invite them.
		if( _clan_user.ClanId != 0 )
			init_button( "show_clan", LanguageManager.get_key( "friend_popup_view_clan" ) );
		else
			if( Config.app_user.has_clan && Config.app_user.ClanUser.PostValue != ClanUserBase.clan_posts.member )
				init_button( "invite_clan", LanguageManager.get_key( "friend_popup_invite_clan" ) );
		
		scale_bg();
	}

    /// <summary>
    /// Adds after the buttons already placed by a show call, since _btn_index is not reset here;
    /// the handlers use the _user_id from that call.
    /// </summary>
    public void add_chat_buttons(ChatLine line)
    {
        _current_line = line;

		init_button( "chat_hide", LanguageManager.get_key( "chat_hide" ) );
		init_button( "chat_claim", LanguageManager.get_key( "chat_claim" ) );

        // The role bit with value 2 adds the ban button.
        if((Config.app_user.role & 2)>0)
            init_button( "chat_ban", LanguageManager.get_key( "friend_popup_ban" ) );
		
		scale_bg();
    }
	
	/// <summary>
	/// Fills the next slot, labels its text child and binds the handler name through setup_button,
	/// then moves the index on.
	/// </summary>
	private void init_button( string callback, string text )
	{
		buttons[_btn_index].gameObject.SetActive( true );
		
		setup_button( buttons[_btn_index], callback, text, "text" );
		
		++_btn_index;
	}

	private void chat_hide()
	{
		// Closes first, then asks for confirmation; the user is hidden only when OK runs
		// chat_hide_confirm.
		close();	
		Hashtable data = new Hashtable();
		data.Add("title",LanguageManager.get_key("alert_title"));		
		data.Add("text",LanguageManager.get_key("chat_hide_confirm"));
		data.Add("on_ok",(SimpleDelegate)chat_hide_confirm);
		GenericBaseDialog<AlertDialog>.show_dialog(data);
	}

	private void chat_hide_confirm()
	{
        MonoSingleton<ChatManager>.Instance.hide_user(_user_id);
	}
	
	private void chat_ban()
	{
        close();

        // Ban and claim need the stored chat line; without one they stop after closing.
        if (!_current_line)
            return;

        Config.request_queue.add_queued_command("chat_ban", new Hashtable{
            {"second_user_id", _user_id},
            {"message", _current_line.text.text}
        }, null);
	}

     private void chat_claim()
    {
        close();

        if (!_current_line)
            return;

        Hashtable data = new Hashtable();
		data.Add("title",LanguageManager.get_key("chat_claim_title"));		
		data.Add("text",LanguageManager.get_key("chat_claim_text",_current_line.player_name.text));
		GenericBaseDialog<AlertDialog>.show_dialog(data);

        // The claim alert is shown and the command is queued at once, with no confirmation step.
        Config.request_queue.add_queued_command("chat_claim", new Hashtable{
            {"second_user_id", _user_id},
            {"message", _current_line.text.text}
        }, null);
	}
	
	private void ask_help()
	{
	}
	
	private void make_gift()
	{
		Hashtable data = new Hashtable();
		data.Add( "friend", _soc_user);
		GenericBaseDialog<DailyGiftDialog>.show_dialog(data);

		this.close();
	}

	private void visit_friend()
	{
		Config.scene.view_user( _user_id );
		this.close();
		if( _callback != null )
			_callback( "view_user" );
	}
	
	private void invite_clan()
	{
		ClanInfoBase.invite_to_clan( _user_id );
		this.close();
		if( _callback != null )
			_callback( "invite_to_clan" );
	}
	
	private void show_clan()
	{
		Hashtable data = new Hashtable();
		data.Add("clan_to_show", _clan_user.ClanId);
		GenericBaseDialog<ClanDialog>.show_dialog(data);
		this.close();
		if( _callback != null )
			_callback( "view_clan" );
	}
	
	private void DeleteUser()
	{
		// Removing a member is sent as leave_clan, carrying the removed user's id.
		Config.request_queue.add_queued_command( "leave_clan", new Hashtable{
				{ "deleted_user_id", _user_id },
			}, null );
		
		this.close();
		if( _callback != null )
			_callback( "leave_clan" );
	}
	
	private void SetOfficer()
	{
		Config.request_queue.add_queued_command( "set_officer", new Hashtable{
				{ "processed_user_id", _user_id },
			}, null );
		
		this.close();
		if( _callback != null )
			_callback( "set_officer" );
	}
	
	private void ResetOfficer()
	{
		Config.request_queue.add_queued_command( "reset_officer", new Hashtable{
				{ "processed_user_id", _user_id },
			}, null );
		
		this.close();
		if( _callback != null )
			_callback( "reset_officer" );
	}
	
	private void SetLeader()
	{
		Config.request_queue.add_queued_command( "set_clan_leader", new Hashtable{
				{ "processed_user_id", _user_id },
			}, null );
		
		this.close();
		if( _callback != null )
			_callback( "set_clan_leader" );
	}
	
	private void close()
	{
		this.cachedGameObject.SetActive( false );
	}
	
	public static void Close()
	{
		_instance.close();
	}
	
	public static UserPopup show_at( Transform target, User user, UserPopupDelegate callback = null )
	{
		_instance.show( target, user, callback );
		// Returns null when the popup ended up hidden, as after a refused show while no popup was
		// open.
		return _instance.gameObject.activeSelf ? _instance : null;
	}

	/// <summary>
	/// Builds a User from the id and copies the clan id when the friends list knows the user.
	/// Unlike the User overload, this one returns the instance even after a refused show.
	/// </summary>
	public static UserPopup show_at( Transform target, string user_id, UserPopupDelegate callback = null )
	{
		User tmp = new User();
		tmp.user_id = user_id;
		SocApiUser soc_user = FriendsAllList.getFriendById(user_id);
		if (soc_user != null)
 		  tmp.clan_id = soc_user.clan_id;
	
		_instance.show( target, tmp, callback );
		return _instance;
	}

	public static UserPopup show_at( Transform target, string user_id )
	{
		return show_at( target, user_id, null );
	}

	public static UserPopup show_at( Transform target, ClanUserBase clan_user, UserPopupDelegate callback = null )
	{
		_instance.show( target, clan_user, callback );
		return _instance;
	}
}
