/*
 * One selectable icon cell: init shows a sprite and stores its index, and a click passes that
 * index to the given delegate.
 */
using UnityEngine;

public class ClanIconSpriteItem : BaseGuiElement
{
	public UISprite sprite;
	public UISprite selection_rect;
	public UIButtonMessage select_btn;

	/// <summary>
	/// Write-only: it just shows or hides the highlight rectangle.
	/// </summary>
	public bool selected {
		set { selection_rect.cachedGameObject.SetActive(value); }
	}

	SelectColorDelegate _on_select;
	int _index;

	
	public override void Start ()
	{
	}

	public void init(string sprite_name, int index, SelectColorDelegate on_select) {
		sprite.spriteName = sprite_name;
		_on_select = on_select;
		_index = index;
		setup_button(select_btn, "on_select");
	}

	void on_select() {
		_on_select(_index);
	}
} 
