/*
 * Popup that describes one scroll item and can apply it. init shows the use button only for
 * attacking scrolls that BuffManager allows, and only when not in player-user mode; otherwise the
 * button is hidden. on_use applies an untargeted scroll at once (buff, queued "use_item" command,
 * panel refresh, attack record) or hands a targeted scroll to the field as the active tool, then
 * destroys the window either way.
 */
using UnityEngine;
using System.Collections;

public class ScrollInfoWindow : BaseGuiElement
{
	public UILabel title;
	
	public UILabel scroll_name;
	public UILabel scroll_description;
	public UIButtonMessage use;
	public UIButtonMessage close;
	public UISprite scroll_icon;
	public UISprite background;
	
	Baseclass baseclass;
	
	public void init(Baseclass scroll)
	{
		baseclass = scroll;
		
		if( BuffManager.Instance.can_use_scroll(baseclass) && !Config.is_player_user() && scroll.get_param<string>("_type") == ItemsManager.ScrollType.attacking.ToString())
		{
			setup_button(use, "on_use", LanguageManager.get_key("scroll_info_window_use"), "text");
		}
		else
		{
			use.gameObject.SetActive(false);
		}
		setup_button(close, "Close");
		
		title.text = LanguageManager.get_key("scroll_info_window_title");

		scroll_name.text = scroll.name;
		scroll_description.text = scroll.description;
	}
	
	void on_use()
	{
		// A "_target" of "none" marks a scroll that needs no target, so it is applied immediately
		// instead of being picked up as a field tool.
		if(IsInstantScroll)
		{
			// If either check fails the window still closes without using the scroll.
			if(CanUseScroll && HaveAScroll)
			{
				AttackManager.Instance.check_attack();
				BuffManager.Instance.use_skill_scroll(baseclass);
				
				Config.request_queue.add_queued_command("use_item", 
					  			new Hashtable{
						  			{"item_id", baseclass.class_id}
					  			}
			  	);
				
				Config.gui_manager.attack_units_panel.refresh();
				AttackManager.Instance.AddAttackScroll(baseclass.class_id);
			}
		}
		else
		{
			// The field takes the scroll as its current tool, so the actual use happens later when
			// a target is picked.
			Config.field.set_tool("scroll", baseclass, null);
		}
		
		Close();
	}
	
	bool IsInstantScroll
	{
		get
		{
			return baseclass.get_param<string>("_target") == "none";
		}
	}

	bool CanUseScroll
	{
		get
		{
			return BuffManager.Instance.can_use_scroll(baseclass);
		}
	}
	
	bool HaveAScroll
	{
		get
		{
			// Queued "use_item" commands for this class_id are not yet counted off the inventory,
			// so they are subtracted: owning 2 with 1 queued gives 2 > 1, true; with 2 queued,
			// false.
			int scrolls_in_queue_number = 0;
			Config.request_queue.with_commands("use_item", (r) =>
				{
					if((int)r.data["item_id"] == baseclass.class_id)
					{
						scrolls_in_queue_number++;
					}
				}
			);
			return ItemsManager.count_by_id(baseclass.class_id) > scrolls_in_queue_number; 
		}
	}

	public void Close()
	{
		GameObject.Destroy(gameObject);
	}
}
