/*
 * One clan row in the tournament table. init(TournamentClan) fills the name, place, score,
 * capacity and icon, styles the place change, and marks the top three places. It also adds one
 * medal element per medal to a grid. The parameterless init hides the clan fields for an empty
 * row. Clicking the row loads the clan's info and opens the clan dialog for it, unless the clan is
 * deleted.
 */
using UnityEngine;
using System.Collections;

public class ClanTournamentListItem :  BaseGuiElement
{
	private TournamentClan clan;
	
	public UILabel clan_name;
	public UILabel delta_number;
	public UILabel place;
	public UILabel score;
	public UILabel clan_capacity;
	
	public UIGrid medals_grid;
	
	public ClanIcon clan_icon;
	
	public UISprite delta_icon;
	public UISprite place_item;
	
	public UIButtonMessage popup;
	
	public void init(TournamentClan clan)
	{
		medals_grid.cellWidth = 70;
		this.clan = clan;
		clan_name.text = clan.Name;
		int d = clan.Delta;
		delta_number.text = d.ToString();
		// A negative change turns the arrow upside down and red, and zero hides both arrow and
		// number. A positive change keeps the arrow as set up in the prefab.
		if(d<0)
		{
			delta_icon.cachedTransform.localRotation = Quaternion.Euler(0,0,180);
			delta_icon.color = Color.red;
		}
		else if(d ==0)
		{
			delta_icon.cachedGameObject.SetActive(false);
			delta_number.cachedGameObject.SetActive(false);
		}
		place.text = clan.Place.ToString();
		clan_icon.icon = clan.ClanIcon;
		clan_capacity.text = string.Format("{0}/{1}",clan.Members, clan.MaxMembers);
		
		setup_button(popup,"on_popup_menu");
		
		score.text = clan.Score.ToString();
		
		if( clan.Place < 4 )
		{
			// Places 1 to 3 get sprites Top1 to Top3, and other places hide the badge.
			place_item.spriteName = "Top" + clan.Place;
		}
		else
		{
			place_item.cachedGameObject.SetActive(false);
		}
		
		if(clan.Medals!= null)
		{
			UIAtlas atlas = Config.gui_manager.icons_atlas;
			
			string sp_name_base = "clan_place_";
			// In each medal array, index 0 picks the sprite and the element name, and index 1 is
			// the number shown on the label.
			foreach(int[] d_medal in clan.Medals)
			{
				GameObject i = ResourcesManager.GetInstatinatedPrefab("UIItems/medal_grid_element");
				
				i.transform.parent = medals_grid.transform;
				i.transform.localScale = Vector3.one;
				i.transform.localPosition = Vector3.zero;
				
				UILabel l = i.GetComponentInChildren<UILabel>();
				
				l.text = d_medal[1].ToString();
				
				UISprite s = i.GetComponentInChildren<UISprite>();
				
				s.atlas = atlas;
				
				s.spriteName = sp_name_base+ d_medal[0].ToString();
				
				l.depth = s.depth = 3;
				
				s.MakePixelPerfect();
				
				i.name = d_medal[0].ToString();
			}
			
			
			// Elements are named by their index 0 value, so numeric sorting orders them by that
			// value.
			medals_grid.sorting = UIGrid.Sorting.Numeric;
			
			medals_grid.Reposition();
		}
	}
	
	public void init()
	{
		clan_name.gameObject.SetActive(false);
		place.gameObject.SetActive(false);
		delta_number.gameObject.SetActive(false);
		score.gameObject.SetActive(false);
		delta_icon.gameObject.SetActive(false);
		clan_icon.gameObject.SetActive(false);
	}
	
	void on_popup_menu()
	{
		ClanInfoManager.load_clan_info(this.clan.Id,on_clan_loaded,false);
	}
	
	void on_clan_loaded( ClanInfoBase info )
	{
		if(info.Clan.IsDeleted)
		{
			Config.gui_manager.spawn_notice_text(LanguageManager.get_key("clan_no_with_id"),Color.yellow);
		}
		else
		{
			Hashtable data = new Hashtable();
			data.Add("clan_to_show",this.clan.Id);
			GenericBaseDialog<ClanDialog>.show_dialog(data);
		}
	}
}
