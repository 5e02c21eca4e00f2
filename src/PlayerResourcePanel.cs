/*
 * Runs the top resource panel: money and gold counters, the money capacity label and fill bar, and
 * buttons for the shop, events and bonus quest. refresh reads the user's totals and picks which
 * buttons to show. When the money fraction has changed, it arms an animation that Update runs
 * every frame until the bar reaches the new fraction. update_language reapplies the tooltips and
 * also calls refresh.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class PlayerResourcePanel : BaseGuiElement {
	public UICounter resource1;
	public UICounter resource2;
    public UILabel max_resource1;
	public UILabel capacity;
	
	public GameObject capacity_contanier;
	public UIButtonMessage buy_resource2;
	public UIButtonMessage buy_essence;
	
	public UIButtonMessage skip_tutorials_bt;
	public UIButtonMessage btn_bonus_quest;
	public UIButtonMessage btn_events;
    
	public UIGrid events_button_grid;

	public UIProgressBar money_progress;
	
	/// <summary>
	/// True while the money bar is animating; refresh sets it and UpdateMoneyBar clears it.
	/// </summary>
	bool _update_money_bar;
	
	/// <summary>
	/// Target fill, money divided by max_money; lerp_from and lerp_to are the ends of the current
	/// animation.
	/// </summary>
	float money_value;
	float lerp_from;
	float lerp_to;
	
	float anim_speed = 0.5f;//50 percents per second
	/// <summary>
	/// Animation progress for Mathf.Lerp, raised by anim_speed per second, so a full move takes 2
	/// seconds.
	/// </summary>
	float delta;

    public GameObject screen_panel;
    public GameObject gold_action_container;

    public GameObject new_content_container;
    public UILabel new_content_count;

	public override void Start() {
		base.Start();
        new_content_container.SetActive(false);
		// Scales the panel evenly by the shared top GUI scale.
		transform.localScale = new Vector3(SharedConfig.gui_scale_top,SharedConfig.gui_scale_top,SharedConfig.gui_scale_top);
		setup_button(buy_resource2, "show_buy_resource2");
		setup_button(buy_essence, "show_buy_essence_centered");
		setup_button(btn_bonus_quest, "show_bonus_quest");
		setup_button(btn_events, "show_events");
		
        setup_tooltip(resource1.gameObject, LanguageManager.get_key("tooltip_money"), TooltipType.String);
        setup_tooltip(resource2.gameObject, LanguageManager.get_key("tooltip_gold"), TooltipType.String);
        setup_tooltip(capacity, LanguageManager.get_key("tooltip_capacity"));
        setup_tooltip(buy_essence.gameObject, LanguageManager.get_key("tooltip_money_buy"), TooltipType.String);
        setup_tooltip(buy_resource2.gameObject, LanguageManager.get_key("tooltip_gold_buy"), TooltipType.String);
        setup_tooltip(btn_events.gameObject, LanguageManager.get_key("tooltip_events"), TooltipType.String);
        update_language();
	}

    void show_buy_essence_centered() {
        var ht = new Hashtable();
        // Same shop as show_buy_resource2 but with an "offset" entry; its meaning lies in the
        // dialog.
        ht["offset"] = 9.85f;
        GenericBaseDialog<GoldsShopDialog>.show_dialog(ht);
    }

    void show_buy_resource2() {
        GenericBaseDialog<GoldsShopDialog>.show_dialog(null);
    }

    void show_events() {
        GenericBaseDialog<EventsDialog>.show_dialog(null);
    }

    void show_bonus_quest() {
        // VK and local builds get one quest dialog and OK gets another; on any other platform the
        // button does nothing.
        if (socialapi.DORDAVIOSocApi.isVk() || socialapi.DORDAVIOSocApi.isLocal()) {
            GenericBaseDialog<SpecialQuestDialogVK>.show_dialog(null);
        } else if (socialapi.DORDAVIOSocApi.isOk()) {
            GenericBaseDialog<SpecialQuestDialog>.show_dialog(null);
        }
    }

    public void refresh() {
      // Money and bonus money are summed as long and floored at 0, so a negative total shows as 0;
      // gold is handled the same way.
      resource1.set_count(System.Math.Max((long) Config.app_user.money + (long) Config.app_user.bonus_money, 0), false);
        resource2.set_count(System.Math.Max((int) (Config.app_user.gold) + (long) Config.app_user.bonus_gold, 0), false);
		
		// The events grid shows only in builder mode, outside tutorials and not on mobile.
		bool screen_panel_active = !TutorialManager.tutorial_active && Config.mode == StageMode.MODE_BUILDER && !Config.is_mobile;
        bool bonus_quest_active = !QuestManager.is_quest_finished(IFrameQuestBase._base_class.class_id);
        bool action_active = ActionsManager.Instance.is_any_action_active();

        btn_bonus_quest.gameObject.SetActive(bonus_quest_active);
        btn_events.gameObject.SetActive(action_active);

        events_button_grid.gameObject.SetActive(screen_panel_active);
        // Makes the grid lay out its children again after buttons were shown or hidden.
        events_button_grid.repositionNow = true;

        max_resource1.text = LanguageManager.get_key("hud_max_resource") + StringHelper.format_cost(Config.app_user.max_money, " ");
		
		// Bonus money counts toward the fill, so the fraction can go above 1 when the total
		// exceeds max_money.
		money_value = (float)(Config.app_user.money + (long)Config.app_user.bonus_money) / Config.app_user.max_money;
				
		if(ShouldUpdateMoneyBar) {
			// Restarts from the bar's current value, so a change during an animation continues
			// smoothly instead of jumping.
			reset_values();
			_update_money_bar = true;
		}		
	}
	
	void reset_values() {
		lerp_from = money_progress.value;
		// Negative fractions are animated to 0.
		lerp_to = money_value >= 0 ? money_value : 0;
		
		delta = 0f;
	}	
		
	void Update() {
		if (!_update_money_bar) {
			return;
		}
		
		UpdateMoneyBar();
	}
	
	void UpdateMoneyBar() {
		if (ShouldUpdateMoneyBar) {
			delta += Time.deltaTime * anim_speed;
			// Mathf.Lerp clamps delta at 1, so after 2 seconds the bar holds lerp_to.
			money_progress.value = Mathf.Lerp(lerp_from, lerp_to, delta);
		} else {
			_update_money_bar = false;
		}
	}
	
	bool ShouldUpdateMoneyBar { 
		get { 
			// Exact float comparison: animating stops only once the bar equals money_value.
			return money_progress.value != money_value; 
		} 
	}
	
	void on_skip_tutorials() {
		// Queues the completion command, then notifies tutorial listeners, then ends every
		// tutorial task.
		Config.request_queue.add_queued_command("tutorial_complite");
		TutorialManager.tutorial_event.dispatchEvent(new SimpleEvent("bt_skip_tutorials_clicked"));
		TutorialManager.end_all_tasks();
	}

	public override void update_language() {
		base.update_language();
		refresh();
		
        setup_tooltip(resource1.gameObject, LanguageManager.get_key("tooltip_money"), TooltipType.String);
        setup_tooltip(resource2.gameObject, LanguageManager.get_key("tooltip_gold"), TooltipType.String);
        setup_tooltip(capacity, LanguageManager.get_key("tooltip_capacity"));
        setup_tooltip(buy_essence.gameObject, LanguageManager.get_key("tooltip_money_buy"), TooltipType.String);
        setup_tooltip(buy_resource2.gameObject, LanguageManager.get_key("tooltip_gold_buy"), TooltipType.String);
        setup_tooltip(btn_events.gameObject, LanguageManager.get_key("tooltip_events"), TooltipType.String);
	}
}
