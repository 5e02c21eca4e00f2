/*
 * One member row in a clan info panel. init fills the labels and rank icon from the member, and
 * the row button opens a user popup. The action the popup reports decides what happens next:
 * leaving or post changes reload the clan and hand the result to the panel, while viewing the user
 * closes all dialogs.
 */
using UnityEngine;

public class ClanUserItem : BaseGuiElement
{
	public UILabel troops_sended_label;
	public UILabel troops_recieved_label;
	
	public UILabel index;
	public UILabel name_label;
	public UILabel post;
	public UILabel scores;
	public UILabel troops_sended;
	public UILabel troops_recieved;
	
	public UIButtonMessage shop_user_popup;
	
	public UISprite rank_icon;
	
	ClanInfoPanel _dialog;
	GameObject ico;
	ClanUserBase _item;
	
	
	public void init(ClanUserBase item, int pos, ClanInfoPanel dialog)
	{
		_item = item;
		_dialog = dialog;
		
		setup_button(shop_user_popup,"show_popup");
		
		troops_sended_label.text = LanguageManager.get_key("clan_user_troops_sended");
		troops_recieved_label.text = LanguageManager.get_key("clan_user_troops_recieved");
		index.text = pos.ToString();
		name_label.text = item.Name;
		post.text = LanguageManager.get_key(item.Post);
		scores.text = item.UserRank.ToString();
		troops_sended.text = item.TroopsSent.ToString();
		troops_recieved.text = item.TroopsRecieved.ToString();
		// The rank icon is picked from the member's level and drawn at three quarters of its
		// pixel-perfect size.
		rank_icon.spriteName = "human_rank_"+User.rank_by_level(_item.Level);
		rank_icon.MakePixelPerfect();
		rank_icon.cachedTransform.localScale*=0.75f;
	}
	
	
	private void show_popup()
	{	
		
		UserPopup.show_at(transform, _item, on_user_action);
		
	}
	
	void on_user_action(string cmd)
	{
		string[] posts = new string[] { "leave_clan", "set_officer", "reset_officer", "set_clan_leader"};
		if(System.Array.IndexOf(posts,cmd) != -1) {
			UpdateClan();
		} else if(cmd == "view_user") {
			Config.gui_manager.close_all_dialogs();
		}
	}
	
	public void UpdateClan()
	{
		// The owning dialog is flagged as loading before the reload starts.
		_dialog._dialog.is_loading = true;
		ClanInfoManager.load_clan_info(_item.ClanId, OnClanUpdated,true);
	}
	
	void OnClanUpdated(ClanInfoBase clan_info)
	{
		_dialog.clan_info_recieved(clan_info);
	}
}
