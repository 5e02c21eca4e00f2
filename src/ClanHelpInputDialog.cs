/*
 * Asks for a clan help message, prefilled with the last saved one. send stores the text in
 * SettingsManager, calls the callback from init_dialog and closes.
 */
using System.Collections;

using UnityEngine;


public class ClanHelpInputDialog : GenericBaseDialog<ClanHelpInputDialog>
{
	public UIButtonMessage close_btn;
	public UIButtonMessage send_btn;
	public UIButtonMessage cancel_btn;
	
	public UILabel title;
	public UIInput input;
	
	private bool _first	= false;
	private SimpleDelegate _callback;
	
	public ClanHelpInputDialog()
	{
	}
	
	public static new string get_prefab_path()
	{
		return "Dialogs/ClanHelpInputDialog";
	}
	
	public override void Start()
	{
		setup_button(close_btn, "close");
		setup_button(cancel_btn, "close", LanguageManager.get_key("clan_help_dialog_cancel"), "text");
		setup_button(send_btn, "send", LanguageManager.get_key("clan_help_dialog_send"), "text");
		
		title.text = LanguageManager.get_key("clan_help_dialog_title");
		input.label.text = SettingsManager.clan_help_msg;
		input.value = SettingsManager.clan_help_msg;
		input.isSelected = true;
	}

	public override void init_dialog(Hashtable param)
	{
		// param must carry a "callback" SimpleDelegate, which send invokes directly.
		_callback = param["callback"] as SimpleDelegate;
	}

	public void send()
	{
		// The message is stored before the callback runs, so it already holds the new text by
		// then.
		SettingsManager.clan_help_msg = input.value;
		_callback();
		close();
	}

	public override bool animate { get { return true; } }
}
