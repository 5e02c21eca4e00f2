/*
 * Action popup for a social friend. init_dialog reads the friend from the user parameter and
 * labels the help, visit and gift buttons. A clan invite is offered only when the friend has no
 * clan and the player is a clan master. Help or gift is disabled once flag 1 or 2 is set. Help and
 * gift queue a server command and set the matching flag, and every action closes the popup.
 */
using System.Collections;
using UnityEngine;


public class FriendPopUp : BaseDialog
{
	public UIButtonMessage btn_help;
	public UIButtonMessage btn_gift;
	public UIButtonMessage btn_visit;
	public UIButtonMessage btn_invite_to_clan;
	public UISprite background_sprite;
	
	string id;
	int _clan_id;
	
	Hashtable _param;
	
	socialapi.SocApiUser _friend;
	
	public override void init_dialog(System.Collections.Hashtable param)
	{
		_param = param;
		_friend = _param["user"] as socialapi.SocApiUser;
		id = _friend.network_id;
		_clan_id = _friend.clan_id;
		
		setup_button(btn_help, "ask_help", LanguageManager.get_key("friend_popup_ask_help"),"text");
		setup_button(btn_visit, "visit_friend", LanguageManager.get_key("friend_popup_view_friend"),"text");
		setup_button(btn_gift, "make_gift", LanguageManager.get_key("friend_popup_make_gift"),"text");
		
		if(_clan_id == 0 && Config.app_user.ClanUser != null && Config.app_user.ClanUser.PostValue == ClanUserBase.clan_posts.master)
		{
			setup_button(btn_invite_to_clan, "invite_to_clan", LanguageManager.get_key("clan_invite"),"text");
		}
		else
		{
			
			btn_invite_to_clan.gameObject.SetActive(false);
			// Without the invite button, the background is shortened by that button's collider
			// height plus 10.
			Vector3 s = background.transform.localScale;
			s.y -= btn_invite_to_clan.GetComponent<BoxCollider>().size.y + 10;
			background_sprite.transform.localScale = s;
		}
	
		if(_friend.hasFlag(1)) {
			disable_button(btn_help, "Background");
		}
		if(_friend.hasFlag(2)) {
			disable_button(btn_gift, "Background");
		}
		
		// Clicks that hit no widget fall through to this object, so OnClick closes the popup on an
		// outside click and clears the fallthrough first.
		UICamera.fallThrough = gameObject;
	}

	private void OnClick()
	{
		UICamera.fallThrough = null;
		close ();
	}
	
	void ask_help()
	{
		Config.request_queue.add_queued_command("ask_for_help", new Hashtable{ {"second_user_id",id} });
		_friend.addFlag(1);
		close();
	}
	
	void make_gift()
	{
		Config.request_queue.add_queued_command("make_gift", new Hashtable{ {"second_user_id",id} });
		_friend.addFlag(2);
		close();
	}
	
	void visit_friend()
	{
		Config.scene.view_user(id.ToString());
		close();
	}
	
	void invite_to_clan()
	{
			ClanInfoBase.invite_to_clan(id);
		close();
	}
}
