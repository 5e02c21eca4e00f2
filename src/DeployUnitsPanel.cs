/*
 * Defence version of the attack strip: heroes and units are always listed, with no clan cell or
 * scrolls. Picking a cell sets the deploy tool, and refresh adds deployed size against protector
 * capacity to the counter.
 */
using UnityEngine;
using System.Collections;

public class DeployUnitsPanel : AttackUnitsPanel 
{
	public UILabel counter;
	
	protected override void set_tool(UserItem uitem)
	{
		Config.field.set_tool("deploy_tool", uitem.baseclass, new Hashtable() {{"user_item", uitem}});
	}
	
	protected override bool show_clan_attack 
	{
		get
		{
			return false;
		}
	}
	
	protected override bool show_hero_attack 
	{
		get
		{
			return true;
		}
	}
	
	public override void refresh()
	{
		base.refresh();
		counter.text = LanguageManager.get_key("hud_deploy_count", new object[]{DefenceUnitsManager.total_size, UnitsCapacityManager.get_total_units_protectors_capacity()});
	}
	
	/// <summary>
	/// Overridden empty, so the base Start's clip-region Reposition does not run here.
	/// </summary>
	public override void Start()
	{
		
	}
	
	protected override bool show_scrolls 
	{
		get
		{
			return false;
		}
	}
}
