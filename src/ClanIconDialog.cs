/*
 * Lets the user build a clan icon from one sprite and two colors. init_dialog builds a grid of
 * items for each palette, and every item reports its index back to a select handler. The handlers
 * store the index, mark only that item selected and redraw the preview. on_save packs the three
 * indices and passes them to the on_select callback before closing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ClanIconDialog : GenericBaseDialog<ClanIconDialog>
{
	public UILabel title;
	public UILabel current_sprite_label;
	public UILabel select_sprite_label;
	public UILabel select_color1_label;
	public UILabel select_color2_label;
	
	public UIGrid sprite_grid;
	public UIGrid color1_grid;
	public UIGrid color2_grid;
	public UIButtonMessage save;
	public UIButtonMessage close_btn;
	public UISprite current_sprite;
	
	private List<ClanIconColorItem> _color1_items;
	private List<ClanIconColorItem> _color2_items;
	private List<ClanIconSpriteItem> _sprite_items;
	
	private int _current_color1;
	private int _current_color2;
	private int _current_sprite;
	
	private SelectColorDelegate _callback;
	
	public ClanIconDialog()
	{
	}
	
	public static new string get_prefab_path()
	{
		return "Dialogs/ClanIconDialog";
	}
	
	public override void init_dialog(Hashtable param)
	{
		// param must carry an "on_select" SelectColorDelegate, which on_save calls.
		_callback	= param["on_select"] as SelectColorDelegate;
		
		title.text = LanguageManager.get_key("clan_icon_dialog_title");
		current_sprite_label.text = LanguageManager.get_key("clan_icon_dialog_current_icon");
		select_sprite_label.text = LanguageManager.get_key("clan_icon_dialog_select_icon");
		select_color1_label.text = LanguageManager.get_key("clan_icon_dialog_select_color1");
		select_color2_label.text = LanguageManager.get_key("clan_icon_dialog_select_color2");
		
		// The lists must exist before the grids are built, because the builders add to them.
		_color1_items = new List<ClanIconColorItem>();
		_color2_items = new List<ClanIconColorItem>();
		_sprite_items = new List<ClanIconSpriteItem>();
		
		init_color_grid(color1_grid, _color1_items, on_select_color1);
		init_color_grid(color2_grid, _color2_items, on_select_color2);
		init_sprite_grid();
		
		// The defaults run after the grids exist so their items can be marked; color2 starts at
		// index 2, so CLAN_COLORS needs at least three entries.
		on_select_color1(0);
		on_select_color2(2);
		on_sprite_select(0);
		
		setup_button(save, "on_save", LanguageManager.get_key("clan_icon_dialog_select"), "text");
		setup_button(close_btn, "close");
	}
	
	private void init_color_grid(UIGrid grid, List<ClanIconColorItem> items, SelectColorDelegate callback)
	{
		GameObject item = ResourcesManager.GetPrefab("UIItems/ClanIconColorItem") as GameObject;

		for(int i = 0; i < ClanIcon.CLAN_COLORS.Length; i++)
		{	
			GameObject obj	= NGUITools.AddChild(grid.gameObject, item);
			// Each item is named by its index, matching the index passed to init.
			obj.name = i.ToString();
			ClanIconColorItem comp = obj.GetComponent<ClanIconColorItem>();
			
			comp.init(ClanIcon.CLAN_COLORS[i], i, callback);
			items.Add(comp);
		}
		
		grid.repositionNow = true;
	}

	private void init_sprite_grid()
	{
		GameObject item = ResourcesManager.GetPrefab("UIItems/ClanIconSpriteItem") as GameObject;

		for(int i = 0; i < ClanIcon.CLAN_ICONS.Length; i++)
		{
			GameObject obj	= NGUITools.AddChild(sprite_grid.gameObject, item);
			obj.name = i.ToString();
			ClanIconSpriteItem comp		= obj.GetComponent<ClanIconSpriteItem>();
			
			comp.init(ClanIcon.CLAN_ICONS[i], i, on_sprite_select);
			_sprite_items.Add(comp);
		}
		
		sprite_grid.repositionNow = true;
	}
	
	private void on_sprite_select(int index)
	{
		for(int i = 0; i < _sprite_items.Count; i++)
		{
			// Only the item whose index matches stays selected.
			_sprite_items[i].selected = i == index;
		}
		
		_current_sprite		= index;
		update_sprite();
	}
	
	private void on_select_color1(int index)
	{
		for(int i = 0; i < _color1_items.Count; i++)
		{
			_color1_items[i].selected = i == index;
		}
		
		_current_color1		= index;
		update_sprite();
	}
	
	private void on_select_color2(int index)
	{
		for(int i = 0; i < _color2_items.Count; i++)
		{
			_color2_items[i].selected = i == index;
		}
		
		_current_color2		= index;
		update_sprite();
	}
	
	private void update_sprite()
	{	
		// Both colors are packed into a single tint for the preview sprite.
		current_sprite.spriteName	= ClanIcon.CLAN_ICONS[_current_sprite];
		current_sprite.color		= ColorExtensions.PackClanIconColors(ClanIcon.CLAN_COLORS[_current_color1], ClanIcon.CLAN_COLORS[_current_color2]);
	}
	
	private void on_save()
	{
		// The sprite index and both color indices are packed into one value for the callback.
		_callback(ClanIcon.pack_icon_data(_current_sprite, _current_color1, _current_color2));
		close();
	}
	
	public override bool IsFullScreen { get { return true; } }
}
