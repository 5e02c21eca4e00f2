/*
 * A unit button in the donate dialog. init stores the unit and post id. refresh greys and disables
 * the button when the player has none of the unit or the free capacity is below its size. A click
 * asks ChatManager to donate the unit, at its upgrade level, to that post.
 */
using UnityEngine;

public class DonateUnitItem : BaseGuiElement
{
	public UILabel count;
	public UILabel left;
	
	public UISprite icon;
	public UISprite bg;
	
	public UIButtonMessage donate;
	
	public Baseclass unit_bc;
	int _post_id;
	
	public override void Start()
	{
		setup_button(donate, "on_donate");
	}
	
	void on_donate()
	{
		MonoSingleton<ChatManager>.Instance.donate_item(_post_id,unit_bc.class_id,UpgradesManager.get_unit_level(unit_bc,0),unit_bc.size);
	}
	
	public void init(Baseclass unit, int post_id, string user_id)
	{
		unit_bc = unit;
		
		_post_id = post_id;
		icon.spriteName = unit_bc.shop_icon;
	}
	
	public void refresh(int cur_count, int capacity_avaliable)
	{
		int amount = ItemsManager.count_by_id(unit_bc.class_id);
		bool is_blocked = amount == 0 || capacity_avaliable < unit_bc.size;
		left.text = LanguageManager.get_key("donate_dialog_left",amount);
		count.text = cur_count.ToString(); 
		
		bg.color = is_blocked ? Color.gray : Color.white;
		icon.color = is_blocked ? Color.gray : Color.white;
		donate.collider.enabled = !is_blocked;
	}
	
	/// <summary>
	/// Applies the same block rule as refresh, without touching the view.
	/// </summary>
	public static bool check(Baseclass unit, int capacity_avaliable)
	{
		int amount = ItemsManager.count_by_id(unit.class_id);
		bool is_blocked = amount == 0 || capacity_avaliable < unit.size;
		return !is_blocked;
	}
}
