/*
 * Lets the player enter a new name and queues a set_name request for it. Start fills the texts and
 * prefills the input. init_dialog reads whether to show the warning and whether this is the first
 * naming. setName then checks, trims and sends the name.
 */
using System;
using System.Collections;

using UnityEngine;

public class ChangeNameDialog : GenericBaseDialog<ChangeNameDialog>
{
	public UIButtonMessage close_btn;
	public UIButtonMessage save_btn;

	
	public UILabel title;
	public UILabel warning;
	
	public UILabel input_label;
	public UIInput input;
	
	private bool _first	= false;
	
	public ChangeNameDialog()
	{
	}
	
	public static new string get_prefab_path()
	{
		return "Dialogs/ChangeNameDialog";
	}
	
	public override void Start()
	{
		setup_button(close_btn, "close");
		setup_button(save_btn, "setName", LanguageManager.get_key("change_name_dialog_save"), "text");
		
		title.text		= LanguageManager.get_key("change_name_dialog_title");
		warning.text	= LanguageManager.get_key("change_name_dialog_warning");
		
		input.characterLimit = Config.MAX_PLAYER_NAME_CHARS;
		input_label.text	 = LanguageManager.get_key("your_name_label");
		
		// The placeholder name "Noname" is replaced in the input by the social network first name.
		input.value		= Config.app_user.name == "Noname" ? socialapi.DORDAVIOSocApi.socApiUser.first_name : Config.app_user.name;
	}
	
	public override void init_dialog(Hashtable param)
	{
		// The warning shows only when show_warning parses as true; a value that bool.Parse rejects
		// throws.
		if (param == null || !param.ContainsKey("show_warning") || !bool.Parse(param["show_warning"].ToString()))
        {
		    warning.gameObject.SetActive(false);
		}
		
		// Only the key's presence matters, so "first" set to false still sets _first.
		if(param != null && param.ContainsKey("first"))
		{
			_first	= true;
		}
	}
	
	public void setName(GameObject sender)
	{
		string new_name	= input.value;
		
		// A name that matches an ignored name, ignoring case, is swapped for the social first name
		// on first naming; otherwise setName returns and the dialog stays open.
		foreach(string name in SharedConfig.ignorednames)
		{
			if(new_name.Equals(name, StringComparison.OrdinalIgnoreCase))
			{
				if(_first)
					new_name = socialapi.DORDAVIOSocApi.socApiUser.first_name;
				else
				{
					return;
				}
			}
		}
		
		if(string.IsNullOrEmpty(new_name))
		{
			Hashtable param	= new Hashtable();
						param.Add("title", LanguageManager.get_key("error"));
						param.Add("text", LanguageManager.get_key("change_name_dialog_empty_name"));
			GenericBaseDialog<AlertDialog>.show_dialog(param);
		}
		else
		{
			// The name is cut to MAX_PLAYER_NAME_CHARS; with a limit of 16, a 20-character name
			// keeps its first 16 characters.
			Config.request_queue.add_queued_command("set_name",
													new Hashtable() {
															{"name",	new_name.Substring(0, Mathf.Min(new_name.Length , Config.MAX_PLAYER_NAME_CHARS) ) },
															{"first",	_first}
													},
													() => {
													// update name if user is in clan
													if (Config.app_user.clan_id != 0 && Config.app_user.ClanUser != null)
														Config.app_user.ClanUser.Name = Config.app_user.name;
													});
			
			close();
		}
	}

	public override bool animate { get { return true; } }
}
