/*
 * Runs the clan window as three tabs: 0 for creating a clan, 1 for search and 2 for clan info. The
 * entry points pick a tab. ShowClanInfoPanel loads a clan through ClanInfoManager, and
 * ActivateClanInfoPanel shows it once it has loaded. refresh rewires the tab buttons to match clan
 * membership.
 */
using System;
using System.Collections;

using socialapi;

public class ClanDialog : TabDialog<ClanDialog>
{
	public UIButtonMessage back;
	
	public ClanInfoPanel info_panel;
	public CreateClanPanel create_clan_panel;
	
	public UILabel title;
	
	private bool _is_from_search;
	
	public ClanDialog()
	{
	}
	
	public static new string get_prefab_path()
	{
		return "Dialogs/CreateClanDialog";
	}
	
	public override void Start()
	{
		base.Start();
		
		title.text = LanguageManager.get_key("clan_dialog_title");
		
		setup_button(close_btn, "close");
	}
	
	public override void init_dialog(Hashtable param)
	{
		// A "clan_to_show" id opens that clan; otherwise the user's own clan opens, or the create
		// tab if they have none.
		if(param != null && param.Contains("clan_to_show"))
		{
			ShowClanInfoPanel((int)param["clan_to_show"]);
		}
		else
		{
			if(Config.app_user.has_clan)
			{
				create_clan_panel.hide();
		
				ShowClanInfoPanel(Config.app_user.clan_id);
			}
			else
				OnCreateClan();
		}
	}
	
	public void OnCreateClan()
	{
		OnCreateClan(null);
		hide_loading();
	}
	
	public void OnCreateClan(ClanInfoBase clan)
	{
		show_tab(0);
		set_active_btn(0);
		
		create_clan_panel.SetClanInfo(clan);		
	}
	
	public void OnSearchClan()
	{
		show_tab(1);
		set_active_btn(1);
	}
	
	public void ShowClanInfoPanel()
	{
		if(!Config.app_user.has_clan)
		{
			hide_loading();
			OnCreateClan();
		}
		else
		{
			
		ShowClanInfoPanel(Config.app_user.clan_id);
		}
	}
	
	private void hide_loading()
	{
		is_loading	= false;
		create_clan_panel.OnEnable();			
	}
	
	public void ShowClanInfoPanel(int clan_id, bool is_from_search = false)
	{
		// This is kept until the load finishes, because ActivateClanInfoPanel passes it to the
		// info panel.
		_is_from_search = is_from_search;
		
		if(clan_id != 0)
		{
			bool is_my_clan	= clan_id == Config.app_user.clan_id;
			
			// The user's own clan highlights tab 0, and any other clan highlights tab 1.
			set_active_btn(is_my_clan ? 0 : 1);
			
			create_clan_panel.hide();
			
			// show loading only first time for specific clan
			if(!ClanInfoManager.contains(clan_id))
				is_loading = true;
			
			ClanInfoManager.load_clan_info(clan_id, ActivateClanInfoPanel);
		}
		else
			OnCreateClan();
	}
	
	public void ActivateClanInfoPanel(ClanInfoBase clan)
	{
		show_tab(2);
		
		bool is_my_clan	= clan.Clan.Id == Config.app_user.clan_id;
		
		set_active_btn(is_my_clan ? 0 : 1);
		
		info_panel.clan_info_recieved(clan, _is_from_search);
	}
	
	public override void refresh()
	{
		setup_button(tabs_btns[1], "OnSearchClan", LanguageManager.get_key("clan_dialog_tab_search"), "text");
		
		if(Config.app_user.clan_id != 0)
		{
			// change tab name when we are in clan
			setup_button(tabs_btns[0], "ShowClanInfoPanel", LanguageManager.get_key("clan_dialog_tab_info"), "text");
		}
		else
		{
			setup_button(tabs_btns[0], "OnCreateClan", LanguageManager.get_key("clan_dialog_tab_create"), "text");
		}

		// if we show clan info panel
		if(info_panel.gameObject.activeSelf)
		{
			info_panel.refresh();

			// Viewing one's own clan clears tab 0's handler, so pressing it does nothing.
			if(info_panel.is_app_user_clan)
			{
				tabs_btns[0].functionName = string.Empty;
			}
		}
	}
	
	public void OnClanCreated()
	{
		// Handles scene responses; once the user has a clan it shows the clan and unsubscribes, so
		// later responses do not reopen it.
		if(Config.app_user.has_clan)
		{
			ShowClanInfoPanel();
			
			Config.scene.on_response -= OnClanCreated;
		}
	}
	
	public void OnDestroy()
	{
		// Unsubscribes if the scene still exists, so a destroyed dialog is not called back.
		if(Config.scene)
			Config.scene.on_response -= OnClanCreated;
	}
}
