/*
 * Confirm and cancel menu for a building being placed: cancel drops the current field tool, and
 * accept hands over to the active buy tool.
 */
using UnityEngine;

public class BuyBuildingMenu : ObjectGuiElement 
{
	public UIButtonMessage accept;
	public UIButtonMessage cancel;

	public override void Start()	
	{	
		setup_button(accept, "on_accept");
		setup_button(cancel, "on_cancel");
	}
	
	void on_cancel()
	{		
		Config.field.set_tool("none");
	}

	void on_accept()
	{
		(Config.field.tool as NBuyTool).on_accept();
	}

	public void disable_cancel_btn()
	{
		// Turns off the button component, then swaps the sprites on its children named bg and icon
		// to their disabled looks when those sprites exist.
		cancel.enabled = false;
		UISprite cancel_bg = cancel.transform.Find("bg").GetComponent<UISprite>();
		if(cancel_bg)
		{
			cancel_bg.spriteName = "button_hud_disabled";
		}

		UISprite cancel_icon = cancel.transform.Find("icon").GetComponent<UISprite>();
		if(cancel_icon)
		{
			cancel_icon.spriteName = "object_menu_cancel_disabled";
		}
	}
}
