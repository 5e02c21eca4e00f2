/*
 * Shows the daily bonus dialog. It reads the current bonus day from the opening parameters, fills
 * the localized labels and wires the OK button to close. It then hands every day slot both the
 * current day and its own slot number. Closing the dialog clears the user's pending bonus money
 * and gold and redraws the GUI.
 */
using UnityEngine;
using System.Collections;

public class DailyBonusDialog : GenericBaseDialog<DailyBonusDialog>
{
	public UILabel dailyBonus_label;
	public UILabel tip;
	public UIButtonMessage OK_btn;
	
	public DailyBonusItem[] dayItems = new DailyBonusItem[5];
	
	private int current_day;
	
	new public static string get_prefab_path()
	{
		return "Dialogs/DailyBonusDialog";
	}
	
	public override void init_dialog(Hashtable param)
	{
		// Without the key, current_day keeps its field value, which is 0 on a fresh instance.
		if(param.ContainsKey("current_day_bonus")) current_day = (int) param["current_day_bonus"];
		
		dailyBonus_label.text = LanguageManager.get_key("daily_bonus_dlg_timeBonus_tab");
		tip.text = LanguageManager.get_key("daily_bonus_dlg_tip");
		setup_button(OK_btn, "close", LanguageManager.get_key("daily_bonus_dlg_ok_btn"), "text");
		
		init_dailyBonus(current_day);
	}
	
	public void init_dailyBonus(int current_day)
	{
		for(int i = 0; i < dayItems.Length; i++)
		{
			// Slots are numbered from 1, so the item at index 0 is day 1 and the item at index 4
			// is day 5.
			dayItems[i].init(current_day, i+1);
		}
	}
	
	public override void play_open_sound()
	{
		SoundManager.Instance.play( "gui/congrat" );
	}
	
	public override void close()
	{
		// The bonus fields are zeroed only after the base close runs, and refresh_gui then redraws
		// with the zeroed values.
		base.close ();
		Config.app_user.bonus_money = 0;
		Config.app_user.bonus_gold = 0;
		Config.gui_manager.refresh_gui();
	}
}
