/*
 * Scroll slot in the attack selector bar, following the same use rules as ScrollInfoWindow but
 * reading the item from user_item. Its tooltip is switched to the scroll-description type, and
 * refresh shows the count left after queued uses and fades the icon when none remain.
 */
using System.Collections;

public class ScrollSelectorItem : UnitSelectorItem
{
	protected override void init_tooltip()
	{
		// Created as a string tooltip, then retyped so that Tooltip.show picks the prefab
		// registered for ScrollDescription, with a larger vertical offset.
		TooltipTarget target = setup_tooltip(use_btn.gameObject, user_item.baseclass, TooltipType.String);
		if(target)
		{
			target.tooltip_type = TooltipType.ScrollDescription;
			target.margin = new UnityEngine.Vector3(12f, 130f, 0f);
		}
	}
	
	protected override void on_use()
	{
		// Bails out before base.on_use when every copy is already queued for use or the slot is
		// disabled.
		if(user_item.count_with_queue == 0 || disabled)
		{
			return;
		}
		
		base.on_use();
		
		if(HaveAScroll)
		{
			if(IsInstantScroll)
			{
				if(CanUseScroll)
				{
					AttackManager.Instance.check_attack();
					BuffManager.Instance.use_skill_scroll(user_item.baseclass);
					
					Config.request_queue.add_queued_command("use_item", 
						  			new Hashtable{
							  			{"item_id", user_item.baseclass.class_id}
						  			}
				  	);
					
					Config.gui_manager.attack_units_panel.refresh();
					AttackManager.Instance.AddAttackScroll(user_item.baseclass.class_id);
				}
			}
			else
			{
				Config.field.set_tool("scroll", user_item.baseclass, null);
			}
		}
	}
	
	bool IsInstantScroll
	{
		get
		{
			return user_item.baseclass.get_param<string>("_target") == "none";
		}
	}

	bool CanUseScroll
	{
		get
		{
			return BuffManager.Instance.can_use_scroll(user_item.baseclass);
		}
	}
	
	bool HaveAScroll
	{
		get
		{
			int scrolls_in_queue_number = 0;
			Config.request_queue.with_commands("use_item", (r) =>
				{
					if((int)r.data["item_id"] == user_item.baseclass.class_id)
					{
						scrolls_in_queue_number++;
					}
				});
			return ItemsManager.count_by_id(user_item.baseclass.class_id) > scrolls_in_queue_number; 
		}
	}
	
	public override void refresh()
	{
		count.text = user_item.count_with_queue + "x";
		// Icon fades to 0.2 alpha once all copies are queued, but the slot is deselected only when
		// the raw count itself reaches zero.
		icon_sprite.alpha = (user_item.count_with_queue == 0)?0.2f:1f;
		if(user_item.count == 0) {
			selected = false;
		}
	}
}
