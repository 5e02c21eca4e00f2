/*
 * Base for shop rows: subclasses override init, buy and the info toggles. buy_btn does double
 * duty, bound to "buy" at Start; on_info greys the row, hides info_hide_container and rebinds the
 * button to "hide_info", and hide_info reverses all three. set_lock greys the background and
 * half-fades the icon.
 */
using UnityEngine;

public class ShopDialogItem : BaseGuiElement
{
	public UIButtonMessage info;
	public UIButtonMessage buy_btn;
	public UILabel title;
	public UILabel timer;
	public UILabel counter;
	public UILabel lock_text;
	public UILabel cost;
	public UISprite icon_money;
	public UISprite icon_gold;
	public UISprite bg;
	public GameObject info_hide_container;
	public IconInstaller icon_installer;
	
	protected bool _info_showed = false;
	
	[HideInInspector]
	public BaseDialog wnd;
	
	public virtual void init(object data) {}
	public virtual bool isFocused(Baseclass compareTo)
	{
		return false;
	}
	public virtual void refresh() {}
	
	public override void Start()
	{
		setup_button(buy_btn, "buy");
	}
	
	protected virtual void buy() {}
	
	protected virtual void on_info() 
	{
		set_lock(true);
		_info_showed = true;
		info_hide_container.SetActive(false);
		
		setup_button(buy_btn, "hide_info");
	}
	
	protected virtual void hide_info()
	{
		set_lock(false);
		_info_showed = false;
		info_hide_container.SetActive(true);
		
		setup_button(buy_btn, "buy");
	}
	
	public void set_lock(bool flag)
	{
		bg.color = flag ? Color.gray : Color.white;
		icon_installer.alpha = flag ? 0.5f : 1f;
	}
	
	/// <summary>
	/// Locks the row permanently: greyed, button off, container hidden, with a locked message;
	/// _info_showed and the button binding are left unchanged.
	/// </summary>
	public void disable()
	{
		lock_text.text = LanguageManager.get_key("gold_item_locked");
		buy_btn.enabled = false;
		set_lock(true);
		info_hide_container.SetActive(false);
	}
}
