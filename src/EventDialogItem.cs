/*
 * One selectable event card: Init shows its localized name and icon and keeps the data, a click
 * passes the card to on_selected, and is_selected swaps the background sprite.
 */
using UnityEngine;
using System.Collections;

public class EventDialogItem : BaseGuiElement {
	
	public UISprite event_icon;
	public UILabel event_name;
	public IconInstaller icon;
	
	public UIButtonMessage select_btn;
	
	public OnEventSelected on_selected;
	
	public UISprite bg;
	
	bool _is_selected;
	[HideInInspector]
	public Hashtable event_data;
	
	public void Init(Hashtable data)
	{
		event_data = data;
		event_name.text = LanguageManager.get_key(data["name"].ToString());
		setup_button(select_btn, "on_select");
		icon.IconScale = new Vector2(184, 140);
		icon.depth = 10;
		icon.SetupIcon(data["icon"].ToString(), null);
	}
	
	void on_select()
	{
		if(on_selected!= null)
			on_selected(this);
	}
	
	public bool is_selected
	{
		set {
			// The sprite changes only when the value does. The field starts false, so a first set
			// to false leaves the sprite untouched.
			if(_is_selected != value)
			{
				if(value)
				{
					bg.spriteName = "select_unit_border_light";
				}
				else
				{
					bg.spriteName = "dialog_cell";
				}
			}
			_is_selected = value;
		}
	}	
}

public delegate void OnEventSelected(EventDialogItem selected);
