/*
 * Shows a donated unit: init looks up the unit by item id for its shop icon and prints its level
 * followed by a localized short level suffix.
 */
using UnityEngine;

public class ClanUnitItem : BaseGuiElement
{
	public UILabel level;
	
	public UISprite icon;
	public UISprite bg;
	
	public UIButtonMessage remove_btn;
	
	
	public Baseclass unit_bc;


	public void init(DonateData data)
	{
		
		unit_bc = Shoppables.get_by_id(data.item_id);
		level.text = data.level.ToString() + " " + LanguageManager.get_key("short_level");
		
		icon.spriteName = unit_bc.shop_icon;
		
		setup_button(remove_btn,"remove_donated_unit");
	}
	
	void remove_donated_unit()
	{
		
	}
}
