/*
 * One tournament leaderboard row. init fills the name, delta, formatted value and place, gives the
 * top three a "Top" place sprite and hides it for others, and shows a green up arrow for gains, a
 * red arrow rotated 180 degrees for losses, or hides arrow and label for zero. Clan details show
 * only when clan_id is positive, and a rank icon with a tooltip comes from the user's level. The
 * menu button opens a UserPopup for a User holding only the ids, and choosing "view_user" closes
 * all dialogs.
 */
using UnityEngine;

public class TournamentListItem : BaseGuiElement 
{
	public UISprite place_icon;
	public UISprite delta_icon;
	public UISprite resource_icon;
  	public ClanIcon clan_icon;
  	
  	public UILabel user_name;
  	public UILabel clan_name;
  	public UILabel place_label;
  	public UILabel delta_label;
  	public UILabel value_label;
  	
	public UIButtonMessage user_menu_btn;
	
	public UISprite rangIcon;
  	
  	TournamentUser _user;
  	
  	public void init(TournamentUser user)
  	{
  		_user = user;
  		user_name.text = user.user_name;
	    delta_label.text = user.delta.ToString();
	    value_label.text = StringHelper.format_cost(user.value, " ");

		place_label.text = user.place.ToString();
		if(user.place == 1)
		{
			// First place gets its label nudged 2 units left.
			place_label.cachedTransform.localPosition += Vector3.left * 2;
		}
		
		if(user.place <= 3)
		{
		    // Places 1 to 3 map to sprites "Top1" to "Top3".
		    place_icon.spriteName = "Top" + user.place.ToString();
		}
		else
		{
			place_icon.cachedGameObject.SetActive(false);
		}
		
		if(user.delta > 0)
		{
			delta_icon.cachedTransform.localRotation = Quaternion.Euler(0, 0, 0);
			delta_icon.color = Color.green;
		}
		else if(user.delta < 0)
		{
			delta_icon.cachedTransform.localRotation = Quaternion.Euler(0, 0, 180);
			delta_icon.color = Color.red;
		}
		else
		{
			delta_icon.cachedGameObject.SetActive(false);
			delta_label.cachedGameObject.SetActive(false);
		}
		
		if(user.clan_id > 0)
		{
	      clan_name.text = user.clan_name;
	      clan_icon.icon = user.clan_icon;
	    }
    	else
	    {
	      clan_name.cachedGameObject.SetActive(false);
	      clan_icon.gameObject.SetActive(false);
	    }
	    
	    setup_button(user_menu_btn, "on_user_menu");
	    
	    // Example: rank 3 gives sprite "human_rank_3" and tooltip key "rang_3_human".
	    int rangId = User.rank_by_level(user.level);
		rangIcon.spriteName = "human_rank_" + rangId;
		rangIcon.MakePixelPerfect();
		setup_tooltip(rangIcon.cachedGameObject, LanguageManager.get_key("rang_" + rangId + "_human"), TooltipType.String);
		
	    rangIcon.cachedTransform.localScale = rangIcon.cachedTransform.localScale * .8f;
		setup_tooltip(rangIcon, LanguageManager.get_key("rang_" + rangId + "_human"));
		
		// The resource icon comes from the active tournament's "icon" entry.
		resource_icon.spriteName = TournamentManager.active_tournament["icon"].ToString();
		resource_icon.MakePixelPerfect();
  	}
  	
  	void on_user_menu()
    {
      	// Only user_id and clan_id are copied into the User handed to the popup.
      	User u = new User();
      	u.user_id = _user.user_id;
      	u.clan_id = _user.clan_id;
      	UserPopup.show_at(transform, u, on_user_action);
    }
    
    void on_user_action(string cmd)
	{
		if(cmd == "view_user")
		{
			Config.gui_manager.close_all_dialogs();	
		}
	}
}
