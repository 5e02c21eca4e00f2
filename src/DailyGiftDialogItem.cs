/*
 * A gift choice in the daily gift dialog. init reads the id, count, title, icon and an optional
 * selection callback from a Hashtable. refresh then shows the count and unlocks the item when it
 * is above zero, or locks it otherwise. Clicking reports the item to the callback, and IsChecked
 * reads and sets the check icon.
 */
using UnityEngine;
using System.Collections;

public class DailyGiftDialogItem : ShopDialogItem
{
	public int gift_id;
	public UILabel number_label;
	public DailyGiftSelected on_selected;
	
	public int number = 0;
	public UISprite check_icon;
	
	public Hashtable data;
	
	public override void Start()
	{
		setup_button(buy_btn,"on_select");
	}
	
	public override void init(System.Object obj )
	{
		data = obj as Hashtable;
		gift_id = int.Parse(data["gift_id"].ToString());
		number = (int)data["number"];
		title.text 	 = LanguageManager.get_key(data["title"].ToString());
		
		if (data.ContainsKey("on_select"))
			on_selected = data["on_select"] as DailyGiftSelected;
		
		string str = data["icon"].ToString();
		icon_installer.IconPivot = UIWidget.Pivot.Center;
		icon_installer.reliativeWidth = 224;
		icon_installer.depth = 2;
		// Icon names that contain gold are taken from the bonus atlas, and all others from the
		// icons atlas.
		icon_installer.SetupIcon(str, str.Contains("gold") ? Config.gui_manager.bonus_atlas : Config.gui_manager.icons_atlas);
		
		lock_text.text = LanguageManager.get_key("gift_lock_text");
		refresh();
	}
	
	public override void refresh()
	{
		number_label.text = string.Format("x{0}",number);
		if(number > 0) unlock();
		else set_lock();
	}
	
	/// <summary>
	/// Locking also hides the check icon, while unlocking leaves it as it was.
	/// </summary>
	public void set_lock()
	{
		icon_installer.IconColor = Color.grey;
		buy_btn.enabled = false;
		lock_text.gameObject.SetActive(true);
		number_label.gameObject.SetActive(false);
		check_icon.gameObject.SetActive(false);
	}
	
	public void unlock()
	{
		icon_installer.IconColor = Color.white;
		buy_btn.enabled = true;
		lock_text.gameObject.SetActive(false);
		number_label.gameObject.SetActive(true);
	}

	void on_select()
	{
		if(on_selected!= null)
			on_selected(this);
	}
	
	public bool IsChecked {
		get { return check_icon.gameObject.activeSelf; }
		set { check_icon.gameObject.SetActive(value); }
	}
}
