/*
 * Invites the player to the mobile versions of the game, with a store button for iOS and one for
 * Android. A "don't show again" checkbox is stored as the inverse of the "mobile_action_show"
 * setting. Each store button opens its configured game link and closes the dialog.
 */
using System.Collections;

using UnityEngine;

public class MobileActionDialog : GenericBaseDialog<MobileActionDialog>
{
	public UIButtonMessage close_btn;
	
	public UIButtonMessage go_ios_btn;
	public UIButtonMessage go_android_btn;
	
	public UIToggle show_checkbox;
	
	public UILabel title;
	public UILabel description;
	public UILabel checkbox_text;
	public UILabel reward_text;
	
	public static string get_prefab_path()
	{
		return "Dialogs/MobileActionDialog";
	}
	
	public override void init_dialog(Hashtable param)
	{
		base.init_dialog(param);
		
		setup_button(close_btn, "close");
		
		title.text = LanguageManager.get_key("mobile_action_dialog_title");
		description.text = LanguageManager.get_key("mobile_action_dialog_description");
		checkbox_text.text = LanguageManager.get_key("mobile_action_dialog_checkbox");
		
		// The checkbox means "hide", so it is the negation of the show setting. With the setting
		// absent, it defaults to true and the box starts unticked.
		show_checkbox.isChecked = (!SettingsManager.read_bool("mobile_action_show", true));
		
		setup_button(go_ios_btn, "go_ios", LanguageManager.get_key("mobile_action_dialog_ios_btn_text"), "text");
		setup_button(go_android_btn, "go_android", LanguageManager.get_key("mobile_action_dialog_android_btn_text"), "text");
		
		update_button_text(go_ios_btn, LanguageManager.get_key("mobile_action_dialog_ios_btn_text2"), "text2");
		update_button_text(go_android_btn, LanguageManager.get_key("mobile_action_dialog_android_btn_text2"), "text2");
		
		EventDelegate eventDelegate = new EventDelegate();
		eventDelegate.target = this;
		eventDelegate.methodName = "show_toggle";
		// The change handler is added on every init_dialog call and writes the inverted state back
		// whenever the box is toggled.
		EventDelegate.Add(show_checkbox.onChange, eventDelegate);
	}
	
	void show_toggle()
	{
		SettingsManager.write_bool("mobile_action_show", !show_checkbox.isChecked);
	}
	
	void go_ios()
	{
		socialapi.DORDAVIOSocApi.go_url(SharedConfig.ios_game_url);
		close();
	}
	
	void go_android()
	{
		socialapi.DORDAVIOSocApi.go_url(SharedConfig.android_game_url);
		close();
	}
}
