/*
 * Shows a localized error message whose refresh button and back action both reload the game
 * through DORDAVIOSocApi.
 */
using UnityEngine;
using System.Collections;
using GameShared;
using socialapi;

public class ErrorDialog : GenericBaseDialog<ErrorDialog>
{
	public UILabel title, text;
	public UIButtonMessage refresh;
	
	new public static string get_prefab_path()
	{
		return "Dialogs/ErrorDialog";
	}
	
	/// <summary>
	/// Replaces the base Start entirely and only places the dialog at local z -20.
	/// </summary>
	public override void Start() {
		transform.localPosition = new Vector3(0, 0, -20);
	}
	
	public override void init_dialog(Hashtable param)
	{
		title.text	= LanguageManager.get_key("error_title");
		text.text	= LanguageManager.get_key("error_text");
		setup_button(refresh, "on_refresh", LanguageManager.get_key("error_refresh"), "text");
	}
		
    void on_refresh() {
		DORDAVIOSocApi.reload_game();
    }

    public override void play_open_sound() {
        SoundManager.Instance.play("warning");
    }
	
    /// <summary>
    /// Back does not close the dialog; it reloads the game just like the refresh button.
    /// </summary>
    public override void on_back() {
		DORDAVIOSocApi.reload_game();
    }
	
}
