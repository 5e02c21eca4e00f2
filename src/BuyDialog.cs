/*
 * Modal purchase confirmation: init_dialog fills the title, description, cost label and optional
 * icon, frame and button icon from param and keeps the callback; on_buy runs that callback and
 * then closes. animate returns true, so the base grow-and-fade entrance plays.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Buy dialog
/// show modal dialog to confirm a purchase
/// </summary>
public class BuyDialog : GenericBaseDialog<BuyDialog>
{
	public UILabel	text;
    public IconInstaller    icon;
    public UISprite icon_frame;
	public UIButtonMessage close_btn;
	public UIButtonMessage buy_btn;
	public UILabel	title;

	private string _key;
	private SimpleDelegate _callback;

	public static string get_prefab_path()
	{
		return "Dialogs/BuyDialog";
	}

	public override void Start()
	{
		setup_button(close_btn, "close");
	}

	public override void init_dialog(Hashtable param)
	{
		// The callback may be absent; on_buy then just closes.
		_callback = param["callback"] as SimpleDelegate;

		// "cost", "description" and "title" are required: ToString on a missing entry throws.
		setup_button(buy_btn, "on_buy", param["cost"].ToString(), "text");
		text.text =param["description"].ToString();
		title.text = param["title"].ToString();

        // The Hashtable indexer returns null for missing keys, so an absent icon or frame is
        // skipped; without "atlas" the gui manager's icons atlas is used.
        if (param["icon"] != null)
        {
            icon.IconPivot = UIWidget.Pivot.Center;
            icon.SetupIcon(param["icon"].ToString(), param["atlas"] != null ? param["atlas"] as UIAtlas : Config.gui_manager.icons_atlas);
            icon.IconScale = new Vector3(157, 150,1);
            icon.depth = 3;
        }
        if (param["icon_frame"] != null)
        {
            icon_frame.spriteName = param["icon_frame"].ToString();
        }

		if (param.ContainsKey("hide_close"))
		{
			close_btn.gameObject.SetActive(false);
		}
		
		if (param.ContainsKey("button_icon"))
		{
			// The buy button must have a child named "icon", or FindChild returns null and
			// GetComponent throws.
			UISprite back = (buy_btn.transform.FindChild("icon")).GetComponent<UISprite>();
			if (back != null)
			{
				back.spriteName = param["button_icon"].ToString();
			}
		}
	}

	/// <summary>
	/// The callback runs before close, so it still sees the live dialog.
	/// </summary>
	protected virtual void on_buy()
	{
		if (_callback != null)
		{
			_callback();
		}
		close();
	}

	public override bool animate
	{
		get
		{
			return true;
		}
	}
}
