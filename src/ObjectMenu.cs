/*
 * Builds and lays out the context menu of action buttons for one selected field object, then turns
 * each button press into a dialog, a queued server command or a call on the object. A caller first
 * runs init to bind the object and start an empty button list. It then calls add_* methods, each
 * of which appends a button, often writes its cost label, and calls refresh. refresh hides every
 * child button, then shows the chosen ones in a centred row. Button presses reach the private
 * handlers by method name, and most handlers finish by setting the field tool back to "none".
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Assets.Scripts.UI;
using Assets.Scripts.UI.Common;

public class ObjectMenu : BaseGuiElement {

	public static float MENU_TIMEOUT = 10;
	
	public UIButtonMessage collect_btn;
	public UIButtonMessage collect_bonus_btn;

	public UIButtonMessage upgrade_btn;
	public UIButtonMessage finish_build_btn;
	public UIButtonMessage info_btn; 
	
	public UIButtonMessage train_btn;
    
    public UIButtonMessage research_btn; 
	public UIButtonMessage deploy_btn;
    public UIButtonMessage skill_selection_btn;
	public UIButtonMessage remove_btn; 
	public UIButtonMessage cancel_btn;
	
	public UIButtonMessage clan_btn; 
	
	public UIButtonMessage call_help_btn;

	public UIButtonMessage finish_produce_btn;
	public UIButtonMessage boost_btn;
	public UIButtonMessage charge_btn;
	
	public UIButtonMessage train_hero_btn;
    public UIButtonMessage heal_hero_btn;
	public UIButtonMessage charge_full_btn;
	public UIButtonMessage boost_barracks_btn;
	
	public UIButtonMessage use_item_btn;

	float _click_timer;
		
	/// <summary>
	/// The object the menu acts on, set by init; Update hides the menu once it is null, and every
	/// handler reads it.
	/// </summary>
	protected ObjectBase _object;
	
	
	/// <summary>
	/// The buttons to show, in order; their order in this list is their left-to-right order on
	/// screen. It is null until init runs, so any add_* call made before init fails.
	/// </summary>
	List<UIButtonMessage> _buttons;
	/// <summary>
	/// Gathered on every enable. GetComponentsInChildren with includeInactive also returns
	/// children inactive at that moment, so refresh can hide all of them.
	/// </summary>
	UIButtonMessage[] _all_buttons;

    /// <summary>
    /// Item chosen by add_use_item_button, kept so on_use_item_btn knows what to use.
    /// </summary>
    Baseclass _use_item_bc;

	public SimpleDelegate on_deploy_clicked;

    public void OnEnable () {
		// The menu enables before Start runs, so this list is already filled when Start's
		// refresh(true) uses it.
		_all_buttons = GetComponentsInChildren<UIButtonMessage>(true);
	}

	/// <summary>
	/// Binds each button to a handler by name and sets its localised label. Renaming a handler
	/// breaks its button without any compile error, because the name is matched only at runtime.
	/// </summary>
	public override void Start() {
		setup_button(collect_btn, "on_collect", LanguageManager.get_key("object_menu_btn_collect"), "text");
		setup_button(collect_bonus_btn, "on_collect_bonus", LanguageManager.get_key("object_menu_btn_collect"), "text");
		setup_button(info_btn, "on_info", LanguageManager.get_key("object_menu_btn_info"), "text");
		
		setup_button(upgrade_btn, "on_upgrade", LanguageManager.get_key("object_menu_btn_upgrade"), "text");
		setup_button(finish_build_btn, "on_finish_build", LanguageManager.get_key("object_menu_btn_finish_build"), "text");
		
		setup_button(train_btn, "on_train", LanguageManager.get_key("object_menu_btn_train"), "text");
		setup_button(research_btn, "on_research", LanguageManager.get_key("object_menu_btn_research"), "text");
		setup_button(deploy_btn, "on_deploy", LanguageManager.get_key("object_menu_btn_deploy"), "text");
        setup_button(skill_selection_btn, "on_select_skills", LanguageManager.get_key("select_skills"), "text");
		setup_button(remove_btn, "on_remove", LanguageManager.get_key("object_menu_btn_remove"), "text");
		// Uses whatever functionName the cancel button already has, because add_cancel_button and
		// add_cancel_buy_button choose the handler.
		setup_button(cancel_btn, cancel_btn.functionName, LanguageManager.get_key("object_menu_btn_cancel"), "text");
		
		setup_button(clan_btn, "on_clan", LanguageManager.get_key("object_menu_btn_clan"), "text");
		setup_button(call_help_btn, "on_call_help", LanguageManager.get_key("object_menu_btn_call_help"), "text");
		
		setup_button(finish_produce_btn, "on_finish_produce", LanguageManager.get_key("object_menu_btn_finish_build"), "text");
		setup_button(boost_btn, "on_boost", LanguageManager.get_key("object_menu_btn_boost"), "text");
		setup_button(charge_btn, "on_charge", LanguageManager.get_key("object_menu_btn_charge"), "text");
		
		setup_button(train_hero_btn, "on_train_hero", LanguageManager.get_key("object_menu_btn_train_hero"), "text");
        setup_button(heal_hero_btn, "on_heal_hero", LanguageManager.get_key("object_menu_btn_heal_hero"), "text");
		setup_button(charge_full_btn, "on_charge_full", LanguageManager.get_key("object_menu_btn_charge_full"), "text");
		setup_button(boost_barracks_btn, "on_boost_barracks", LanguageManager.get_key("object_menu_btn_boost_barracks"), "text");
		
		setup_button(use_item_btn, "on_use_item_btn", LanguageManager.get_key("object_menu_btn_use_item"), "text");
		
		refresh(true);
	}
	
	public ObjectBase obj {
		get { return _object;} 
	}

  public void add_info_button() {
		_buttons.Add(info_btn);
		refresh(true);
	}

	public void add_collect_button() {
		_buttons.Add(collect_btn);
		refresh(true);
	}
	
	public void add_cancel_button() {
		// Points the shared cancel button at on_cancel; add_cancel_buy_button points the same
		// button at on_cancel_buy, so whichever is called last wins.
		cancel_btn.functionName = "on_cancel";
		_buttons.Add(cancel_btn);
		refresh(true);
	}

	public void add_cancel_buy_button() {
		cancel_btn.functionName = "on_cancel_buy";
		_buttons.Add(cancel_btn);
		refresh(true);
	}
	
	void on_cancel_buy() {
		Config.field.set_tool("none");
	}

	public void add_upgrade_button(int upgrade_cost) {
		UILabel l=upgrade_btn.transform.Find("cost").GetComponent<UILabel>();
		l.text = StringHelper.format_cost(upgrade_cost, " ");
		_buttons.Add(upgrade_btn);
		refresh(true);
	}
	
	public void add_remove_button(int remove_cost = 0) {
		UILabel l = remove_btn.transform.Find("cost").GetComponent<UILabel>();
		l.text = StringHelper.format_cost(remove_cost, " ");
		// The cost label stays visible only when remove_cost is above zero; for example, 0 hides
		// it and 150 shows it.
		bool is_free = remove_cost > 0;
		l.gameObject.SetActive(is_free);
		_buttons.Add(remove_btn);
		refresh(true);
	}
	
	public void add_finish_build_button(int finish_cost) {
		// Writes the cost before adding, and update_finish_build_buttom can be called again later
		// to update the label while the menu stays open.
		update_finish_build_buttom(finish_cost);
		_buttons.Add(finish_build_btn);
		refresh(true);
	}
	
	public void update_finish_build_buttom(int finish_cost) {
		UILabel l=finish_build_btn.transform.Find("cost").GetComponent<UILabel>();
		l.text = StringHelper.format_cost(finish_cost, " ");	
	}
	
	public void add_charge_button(int charge_cost) {
		UILabel l=charge_btn.transform.Find("cost").GetComponent<UILabel>();
		l.text = StringHelper.format_cost(charge_cost, " ");
		_buttons.Add(charge_btn);
		refresh(true);
	}
	
	public void add_charge_full_button(int charge_cost) {
		UILabel l=charge_full_btn.transform.Find("cost").GetComponent<UILabel>();
		l.text = StringHelper.format_cost(charge_cost, " ");
		_buttons.Add(charge_full_btn);
		refresh(true);
	}
	
	public void add_boost_button(int boost_cost) {
		UILabel l=boost_btn.transform.Find("cost").GetComponent<UILabel>();
		l.text = StringHelper.format_cost(boost_cost, " ");
		_buttons.Add(boost_btn);
		refresh(true);
	}
	
	public void add_boost_barracks_button(int boost_cost) {
		UILabel l = boost_barracks_btn.transform.Find("cost").GetComponent<UILabel>();
		l.text = StringHelper.format_cost(boost_cost, " ");
		_buttons.Add(boost_barracks_btn);
		refresh(true);
	}
	
	public void add_finish_produce_button(int finish_cost) {
		update_finish_produce_buttom(finish_cost);
		_buttons.Add(finish_produce_btn);
		refresh(true);
	}
	
	public void update_finish_produce_buttom(int finish_cost) {
		UILabel l=finish_produce_btn.transform.Find("cost").GetComponent<UILabel>();
		l.text = StringHelper.format_cost(finish_cost, " ");	
	}
	
	public void add_train_button() {
		_buttons.Add(train_btn);	
		refresh(true);
	}
	
	public void add_train_hero_button() {
		_buttons.Add(train_hero_btn);	
		refresh(true);
	}

    public void add_heal_hero_button() {
        _buttons.Add(heal_hero_btn);
        refresh(true);
    }
	
	public void add_research_button() {
		_buttons.Add(research_btn);
		refresh(true);
	}	

	public void add_deploy_button() {
		_buttons.Add(deploy_btn);
		refresh(true);
	}

    public void add_skill_selection_button() {
        _buttons.Add(skill_selection_btn);
        refresh(true);
    }

	public void add_clan_button() {
		_buttons.Add(clan_btn);
		refresh(true);
	}

	public void add_call_help_button() {
		_buttons.Add(call_help_btn);
		refresh(true);
	}

	public void remove_call_help_button() {
		_buttons.Remove(call_help_btn);
		refresh(true);
	}

	public void add_collect_bonus_button(bool is_gold) {
		_buttons.Add(collect_bonus_btn);

		UILabel l = collect_bonus_btn.transform.Find("count").GetComponent<UILabel>();
		// The object's output is truncated to an int for the label, for example 12.9 shows as 12.
		l.text=StringHelper.format_cost((int)_object.output, " ");
		GameObject money_icon = collect_bonus_btn.transform.Find("icon_money").gameObject;
		GameObject gold_icon = collect_bonus_btn.transform.Find("icon_gold").gameObject;

        // Exactly one of the two icons is shown, chosen by is_gold.
        money_icon.SetActive(!is_gold);
        gold_icon.SetActive(is_gold);
		refresh(true);
	}
	
	/// <summary>
	/// Unlike the other add_* methods, this does not call refresh, so the caller must refresh for
	/// the button to appear.
	/// </summary>
	public void add_use_item_button(Baseclass item_bc){
		_use_item_bc=item_bc;
		UILabel l=use_item_btn.transform.Find("count").GetComponent<UILabel>();
		UserItem u=ItemsManager.by_id(item_bc.class_id);
		// A missing user item counts as zero, and then the button is not added at all.
		int count = (u==null)?0:(int)u.count;
		if (count>0) 
		{
			_buttons.Add(use_item_btn);
			l.text="x"+count;
			IconInstaller icon=use_item_btn.transform.Find("icon").GetComponent<IconInstaller>();
			icon.depth=2;
			icon.reliativeWidth=58;
			icon.SetupIcon(item_bc.shop_icon, Config.gui_manager.icons_atlas);
		}
	}

    /// <summary>
    /// Returns at once when no object is bound. The upper text shows only while the buy tool is
    /// active, and is empty otherwise. For example, with limit 5 and 2 already on the field, it
    /// passes "3", the object's name and "5" to the localised format.
    /// </summary>
    public void UpdateCancelBuyButton() {
        if(!_object) return;
        var limit = LimitationManager.get_limit(_object.base_class.tag);
        var current = FieldCacheManager.count(FieldCacheManager.TAG_CACHE, _object.base_class.tag);

        setup_button(
            cancel_btn, 
            cancel_btn.functionName, 
            Config.field.tool is MBuyTool ? 
                LanguageManager.get_key("cancel_button_upper_text", 
                    (limit-current).ToString(), 
                    _object.base_class.name, 
                    limit.ToString()) 
                : string.Empty, 
            "text_upper");
    }

	public void refresh(bool show_all = true) {
        UpdateCancelBuyButton();
		// Offsets by the negative of the parent's x so the menu sits at x 0 in the grandparent's
		// space, 68 units up.
		transform.localPosition = new Vector3(-transform.parent.localPosition.x, 68, 0);
		if (show_all) {
			// With show_all, every cached button is hidden first so only the listed ones come
			// back. Without it, buttons keep their active state and are only moved.
			for (int i = 0; i < _all_buttons.Length; i++) 
				_all_buttons[i].gameObject.SetActive(false); 
			// Hidden separately as well.
			finish_produce_btn.gameObject.SetActive(false); 
		}
		float spacing = 106;
		
		float index = 0;
		foreach (UIButtonMessage b in _buttons) {
			// Centres the row around zero. With 3 buttons, (Count-1)*0.5 is 1, so the x positions
			// are -106, 0 and 106. With 1 button the x is 0.
			float x = (index - ((_buttons.Count - 1)*0.5f)) * spacing;
			if (show_all)
				b.gameObject.SetActive(true); 
			b.transform.localPosition = new Vector3(x, 0, 0);
			// Lets each button update its own layout after moving; buttons without a receiver are
			// ignored.
			b.SendMessage("refreshPosition",SendMessageOptions.DontRequireReceiver);
			index++;
		}
	
	}

	public void init(ObjectBase obj){
		_object = obj;
		// Replaces any earlier list, so each init starts an empty menu that the add_* calls then
		// fill.
		_buttons = new List<UIButtonMessage>();
	}

	public void hide() {
		gameObject.SetActive(false);
  }

	public void show() {
		gameObject.SetActive(true);
	}

	public void Update() {	
		if(_object == null){
			this.hide();
			return;
		}

		// While a tutorial runs, click tracking is skipped.
		if(TutorialManager.tutorial_active){
			return;
		}

		if(Input.GetMouseButtonDown(0)) {
			// Records when the press started.
			_click_timer = Time.time;
		}
		
		if(Input.GetMouseButtonUp(0) && !Config.gui_manager.is_open_dialog() && Time.time - _click_timer < 0.1f) {
            
        }
    }
	
	void on_cancel() {
		// Walls skip the confirmation dialog, so cancelling a wall sends no command from here. The
		// tool reset below runs right after the dialog is opened, not after it is answered.
		if(!obj.is_wall) {
			Hashtable p = new Hashtable();
			p.Add("title", LanguageManager.get_key("building_cancel_production_title"));
			p.Add("text", LanguageManager.get_key("building_cancel_production_warning"));
			p.Add("on_ok", new SimpleDelegate(on_confirm_cancel));
			GenericBaseDialog<AlertDialog>.show_dialog(p);
		}
		Config.field.set_tool("none");
	}
	
	void on_confirm_cancel() {
		Hashtable p;
		// A level above 0 means an upgrade is being cancelled (upgrade 1); level 0 means a first
		// build (upgrade 0).
		if(_object.base_class.level>0) {
			p = new Hashtable();
			p.Add("object_id", _object.id);
			p.Add("upgrade", 1);
			Config.request_queue.add_queued_command("cancel_construction", p, null, null);			
		} else {
			p = new Hashtable();
			p.Add("object_id", _object.id);
			p.Add("upgrade", 0);
			Config.request_queue.add_queued_command("cancel_construction", p, null, null);			
		}

	}

	void on_info() {
		_object.show_info_window();	
	}

	void on_upgrade() {
		((BuildingBase)_object).show_info_window(true);	
		Config.field.set_tool("none");
	}

	void on_clan() {
		((BuildingBase)_object).show_window();	
		Config.field.set_tool("none");
	}

	void on_finish_produce() {
		// Sends nothing when no end time is set. The gold sent is worked out from end_time;
		// finish_build below uses a separate building formula.
		if (_object.end_time>0) {
			Hashtable p = new Hashtable();
			p.Add("object_id", _object.id);
			p.Add("gold", CostsManager.get_gold_for_seconds(_object.end_time));
			Config.request_queue.add_queued_command("finish_produce", p, null, null);
		}
		Config.field.set_tool("none");
	}

	void on_finish_build() {
		if (_object.end_time>0) {
			Hashtable p = new Hashtable();
			p.Add("object_id", _object.id);
			p.Add("gold", CostsManager.get_gold_for_seconds_bld(_object.end_time));
			Config.request_queue.add_queued_command("finish_build", p, null, null);
		}
		Config.field.set_tool("none");
	}

	void on_collect() {
		// Collects only when at least one whole unit is ready, and sends that truncated count.
		if ((int)_object.output>0) {
			Hashtable p = new Hashtable();
			p.Add("object_id", _object.id);
			p.Add("count", (int)_object.output);
			Config.request_queue.add_queued_command("pick", p, null, null);			
		}
		Config.field.set_tool("none");
	} 

	void on_charge() {
		((ChargableTurretBase)_object).TryCharge(false);
		Config.field.set_tool("none");
	}
	
	void on_charge_full() {
		((ChargableTurretBase)_object).TryCharge(true);
		Config.field.set_tool("none");
	}

	void on_boost() {
		((ExtractorBase)_object).boost();
		Config.field.set_tool("none");
	}

	void on_boost_barracks() {
		((UnitsFactoryBase)_object).boost();
		Config.field.set_tool("none");
	}

	void on_remove() {
		_object.on_remove();
		Config.field.set_tool("none");
	}

	void on_collect_bonus() {
		((BonusObjectBase)_object).pick();
		Config.field.set_tool("none");
	}

	void on_train() {
		((BuildingBase)_object).show_window();	
		Config.field.set_tool("none");
	}

	void on_train_hero() {
		((BuildingBase)_object).show_window();	
		Config.field.set_tool("none");
	}

	void on_heal_hero() {
        // Picks the user's hero with the smallest RestingTime. Because the comparison is strict,
        // the first of any tied heroes wins. With no heroes, no dialog is shown.
        HeroItem closest_hero = null;
        float best_time = float.MaxValue;
        foreach (var hero in HeroesManager.user_heroes()) {
            if (hero.RestingTime < best_time) {
                closest_hero = hero;
                best_time = hero.RestingTime;
            }
        }

        if (closest_hero != null)
            closest_hero.show_heal_dialog();

		Config.field.set_tool("none");
	}

	void on_research() {
		// Research opens the same building window as training.
		this.on_train();
	}
	
	void on_deploy() {
		// Switches the stage to deploy mode and the deploy tool before telling any listener, and
		// unlike most handlers it does not reset the tool.
		Config.mode = StageMode.MODE_DEPLOY;
		Config.field.set_tool("deploy_tool");
		if (on_deploy_clicked != null) on_deploy_clicked();
	}

    void on_call_help() {
		((ClanHallBuildingBase)_object).call_help();
	}

	void on_use_item_btn() {
		((BuildingBase)_object).use_item(_use_item_bc);
		Config.field.set_tool("none");
	}

    void on_select_skills()
    {
        var ht = new Hashtable();
        // Passes the units currently available as an array under "units" to the skill dialog.
        ht["units"] = UnitsCapacityManager.get_available_units().ToArray();
        GenericBaseDialog<SelectSkillsDialog>.show_dialog(ht);
    }
}
