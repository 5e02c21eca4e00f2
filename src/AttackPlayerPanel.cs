/*
 * Fills the HUD panel that describes the player being attacked, reading everything from
 * Config.current_user each time refresh is called. Start scales the panel by the shared top GUI
 * scale and sets the localized money caption. refresh shows one of two layouts. A PvE opponent
 * gets its name from PveManager and its level and rank from its pve id. A real player gets rating,
 * level and rank, and the rating subpanels are shown or hidden by mode and tournament state. The
 * clan icon is set up again only when the viewed user id changes.
 */
using System;

using socialapi;
using UnityEngine;

public class AttackPlayerPanel : BaseGuiElement
{
	public UILabel player_name;
	public UILabel player_level;
	public UILabel player_money;
	public UILabel player_rang;
	public UILabel rating;
	public UILabel win_rating;
	public UILabel win_tournament_rating;
	public UILabel money_label;
	public UISprite rank_icon;
	public ClanIcon clan_icon;
	public GameObject attack_data_panel;
	public GameObject rating_panel;
	public GameObject possible_tournament_rating;
	public GameObject cur_rating_panel;


	/// <summary>
	/// Id of the user whose clan icon was last set up; it starts empty, so the first real user id
	/// passes the check in refreshClanPanel.
	/// </summary>
	private String _current_user = String.Empty;

	public override void Start()
	{
		transform.localScale = new Vector3(SharedConfig.gui_scale_top, SharedConfig.gui_scale_top, SharedConfig.gui_scale_top);
		update_language();
	}

	public override void update_language()
	{
		money_label.text = LanguageManager.get_key("hud_enemy_money");
	}

	public void refreshClanPanel(String id)
	{
		// Repeated refreshes for the same opponent return here, so the icon and tooltip are
		// configured once per user.
		if (id == _current_user)
		{
			return;
		}
		_current_user = id;

		if (!Config.current_user.has_clan)
		{
			clan_icon.gameObject.SetActive(false);
		}
		else
		{
			clan_icon.gameObject.SetActive(true);
			clan_icon.icon = Config.current_user.ClanUser.clan_icon;
			setup_tooltip(clan_icon.gameObject, (object)Config.current_user.ClanUser.ClanName, TooltipType.String);
		}
	}
	public void refresh()
	{

		// Clan data is shown only for another real player, never for the player's own base or a
		// PvE opponent.
		if (!Config.is_player_user() && !Config.current_user.is_pve_user)
		{
			refreshClanPanel(Config.current_user.user_id.ToString());
		}
		attack_data_panel.SetActive(!Config.current_user.is_view_user);
		player_money.text = StringHelper.format_cost(Mathf.RoundToInt(AttackManager.Instance.avaliable_loot), " ");
		win_rating.text = Config.current_user.elo_win.ToString();

		
		if (Config.current_user.is_pve_user)
		{
			rating_panel.SetActive(false);
			possible_tournament_rating.SetActive(false);
			cur_rating_panel.SetActive(false);
			clan_icon.gameObject.SetActive(false);
			player_name.text = PveManager.pve_by_id(Config.current_user.pve_id).name;
			// For PvE the level label and the rank sprite both derive from the pve id: pve id 7
			// shows level 7 and the sprite named from User.rank_by_level(7).
			player_level.text = Config.current_user.pve_id.ToString();
			rank_icon.spriteName = "human_rank_" + User.rank_by_level(Config.current_user.pve_id);
		}
		else
		{
			if (Config.mode == StageMode.MODE_FRIEND_TRAINING)
			{
				// Friend training hides the whole attack data block, and the rating panels keep
				// whatever active state they already had.
				attack_data_panel.gameObject.SetActive(false);
			}
			else
			{
				rating_panel.SetActive(true);
				cur_rating_panel.SetActive(true);
				possible_tournament_rating.SetActive(TournamentManager.is_active("t_strateg"));
				if (TournamentManager.is_active("t_strateg"))
				{
					win_tournament_rating.text = TournamentManager.get_points_for_pvp(3).ToString();
				}
				
			}
			rating.text = Config.current_user.rating.ToString();
			player_name.text = Config.current_user.name;
			player_level.text = Config.current_user.level.ToString();
			rank_icon.spriteName = "human_rank_" + Config.current_user.rank.ToString();
		}
		// Resizes the sprite to the native size of the image just assigned by name.
		rank_icon.MakePixelPerfect();
		player_rang.text = Config.current_user.rank_title;
	}
}
