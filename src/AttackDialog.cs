/*
 * Shows the attack screen, where the player picks a campaign (pve) level from a map of items
 * joined by requirement lines, searches for a random opponent, or in dev builds attacks a user by
 * id. init_dialog reads option flags and builds one PveDialogItem per visible level. show delays
 * display until PveManager has loaded. refresh then updates items, stars, search cost and pvp
 * availability, and scrolls the map once to the furthest playable level. Clicking an item stores
 * it in selected_pve, which on_attack later loads after a one-second delay. An active quest adds a
 * pulsing glow and a temporary tutorial arrow.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using UnityEngine;

public class AttackDialog : GenericBaseDialog<AttackDialog> {
	public UIButtonMessage close_btn;
	public UIButtonMessage find_user;
	public UIButtonMessage attack;
	public UIButtonMessage attack_by_id;
	public UIInput attack_id;
	public UILabel tip_label;
	public UILabel tip2_label;
	public UILabel rating_label;
	public UILabel rating_value;
	public UILabel title;
	public UISprite m_button_glow;
	public UILabel loot_label;
	public UILabel loot_value;
	public UILabel stars_value;
	public GameObject panel;
	
	
	
	private Hashtable key_to_item;
	private PveDialogItem selected_pve;
	private bool is_tutorial;
	private int highlight_pve;
	private bool pvp_only;
	public SimpleDelegate on_pve_select;
	private bool disable_shield_alert;
	private bool m_usingTutorialArrow;
	private bool sentered;
	
	public static string get_prefab_path() {
		return "Dialogs/AttackDialog";
	}
	
	public override void init_dialog(Hashtable param) {
		if (Config.is_dev) {
			setup_button(attack_by_id, "on_attack_by_id");
		} else {
			attack_by_id.gameObject.SetActive(false);
			attack_id.gameObject.SetActive(false);
		}
		var quest = QuestManager.QuestById(PvpBranch15QuestBase._base_class.class_id);
		// The glow runs only while that quest is started and not yet completable or completed.
		if (quest.started && !quest.can_complete && !quest.complited) {
			m_button_glow.gameObject.SetActive(true);
			var parms = new TweenParms();
			var col = m_button_glow.color;
			col.a = 0.2f;
			parms.NewProp("color", col);
			// The alpha goes from the current value to 0.2 and back, one second each way, looping
			// with no practical end.
			parms.Loops(int.MaxValue, LoopType.Yoyo);
			HOTween.To(m_button_glow, 1f, parms);
			m_usingTutorialArrow = true;
			// The tutorial arrow is deferred until the dialog becomes active and then goes through
			// on_pve_load.
			on_active += delegate
			{
				on_pve_load();
			};
		} else {
			m_usingTutorialArrow = false;
			m_button_glow.gameObject.SetActive(false);
		}
		title.text = LanguageManager.get_key("attack_dialog_attack");
		setup_button(find_user, "on_search", LanguageManager.get_key("attack_dialog_find_player"));
		setup_button(close_btn, "close");
		setup_button(attack, "on_attack", LanguageManager.get_key("attack_dialog_attack"));
		if (param != null) {
			is_tutorial = param.ContainsKey("tutorial");
			// Tutorial mode requires "pve_id" and locks searching and closing so the player must
			// play that level.
			if (is_tutorial) {
				tutor_pve_id = (int)param["pve_id"];
				find_user.enabled = false;
				close_btn.enabled = false;
			}
			if (param.ContainsKey("pvp_only")) {
				pvp_only = true;
			}
			if (param.ContainsKey("disable_shield_alert")) {
				disable_shield_alert = true;
			}
			if (param.ContainsKey("disable_close_button")) {
				close_btn.enabled = false;
			}
			if (param.ContainsKey("highlight_pve")) {
				highlight_pve = (int)param["highlight_pve"];
			}
		}
		// The attack button stays hidden until a level is clicked and passes the checks in
		// on_pve_click.
		attack.gameObject.SetActive(false);
		tip_label.text = LanguageManager.get_key("attack_dialog_tip");
		loot_label.text = LanguageManager.get_key("attack_dialog_loot");
		rating_label.text = LanguageManager.get_key("attack_dialog_your_rating");
		rating_value.text = Config.app_user.rating.ToString();
		create_pve_items();
		loot_value.text = "0";
		realign();
	}
	
	void check_pvp_avaliability() {
		// The random-opponent search is offered only after the pve with id 3 is completed.
		var active = PveManager.pve_by_id(3).completed;
		find_user.gameObject.SetActive(active);
		if (active) {
			tip2_label.text = LanguageManager.get_key("attack_dialog_tip2");
		} else {
			tip2_label.text = LanguageManager.get_key("attack_dialog_tip2_no_pvp");
		}
	}
	
	void setupCentered() {
		var num = 0f;
		var component = panel.GetComponent<UIPanel>();
		var component2 = panel.GetComponent<UIScrollView>();
		// Finds the largest x among levels that can be started, plus the highlighted one, so the
		// newest playable level is scrolled into view.
		foreach (var userPve in PveManager.all_pves()) {
			if (PveManager.can_start_pve(userPve) || userPve.level_id == highlight_pve) {
				num = Mathf.Max(num, (float)userPve.x);
			}
		}
		var b = NGUIMath.CalculateRelativeWidgetBounds(UICamera.currentCamera.transform, panel.transform);
		// Subtracting half the clip width centres that point. Dividing by the scrollable width,
		// which is the content width minus the clip width, gives the drag fraction. For example, x
		// 1500 with clip 1000 gives 1000. With content 3000 the scrollable width is 2000, so the
		// fraction is 0.5.
		num = Mathf.Max(0f, num - component.clipRange.z / 2f);
		var num2 = b.extents.x / dialog_scale * 2f - component.clipRange.z;
		if (component2)
			component2.SetDragAmount(num / num2, 0f, false);
		// This is set so the map is centred only on the first refresh after loading and the
		// player's own scrolling is not undone later.
		sentered = true;
	}
	void show_arrow_for(GameObject obj, float margin_x, float margin_y, float rot)
	{
		// Both hide and close remove the arrow so it does not linger over other screens.
		on_hide += delegate
		{
			TutorialManager.hide_arrow();
		};
		on_close += delegate
		{
			TutorialManager.hide_arrow();
		};
		TutorialManager.show_arrow_for(obj, margin_x, margin_y, rot);
		// The coroutine runs on the GUI manager, so the four-second auto-hide still happens if
		// this dialog's object is deactivated.
		Config.gui_manager.StartCoroutine(hide_arrow());
	}

	IEnumerator hide_arrow()
	{
		yield return new WaitForSeconds(4f);
		TutorialManager.hide_arrow();
	}

	public override void show()
	{
		if (!PveManager.loaded)
		{
			// Until the levels are loaded, the dialog is hidden and marked as loading. on_pve_load
			// then calls refresh, which shows it again.
			PveManager.load(on_pve_load);
			gameObject.SetActive(false);
			is_loading = true;
		}
		else
		{
			refresh();
		}
	}

	private void on_pve_load()
	{
		if (m_usingTutorialArrow)
		{
			show_arrow_for(m_button_glow.gameObject, -120f, 0f, 0f);
		}
		refresh();
	}

	public override void Start()
	{
		base.Start();
		realign();
	}

	void realign()
	{
	}
	public override void refresh()
	{
		if (PveManager.loaded)
		{
			is_loading = false;
			// The dialog is reactivated only if it is still the current dialog, so a late load
			// does not pop it over another screen.
			if (!gameObject.activeSelf && Config.gui_manager.get_current_dialog() is AttackDialog)
			{
				gameObject.SetActive(true);
			}
		}
		var component = find_user.transform.Find("cost").GetComponent<UILabel>();
		// The search cost list is indexed from zero by HQ level, so HQ level 1 reads the first
		// entry.
		component.text = SharedConfig.search_costs[(int)Config.app_user.hq_level - 1].ToString();
		update_pve_items();
		// Re-applying the selection updates the attack button and loot after the level data
		// changes.
		if (selected_pve != null)
		{
			on_pve_click(selected_pve);
		}
		if (PveManager.loaded)
		{
			if (!sentered)
			{
				// Invoke with delay 0 runs the centring later rather than inside this call, after
				// the new items exist.
				Invoke("setupCentered", 0f);
			}
			check_pvp_avaliability();
		}
	}
	void on_search()
	{
		// While a shield is active, the player is first warned that searching drops it. OK
		// continues to random_user and cancel does nothing.
		if (!disable_shield_alert && ((int)Config.app_user.shield_time > 0))
		{
			var parms = new Hashtable {
				{ "title", LanguageManager.get_key("shield_down_dialog_title") },
				{ "text", LanguageManager.get_key("shield_down_dialog_text") },
				{ "on_ok", new SimpleDelegate(random_user) },
				{ "ok_label", LanguageManager.get_key("shield_down_dialog_ok") },
				{ "cancel_label", LanguageManager.get_key("shield_down_dialog_cancel") }
			};
			GenericBaseDialog<AlertDialog>.show_dialog(parms);
		}
		else
		{
			random_user();
		}
	}

	void random_user()
	{
		var quest = QuestManager.QuestById(PvpBranch64QuestBase._base_class.class_id);
		// While this quest is open, the search starts a fake pvp instead of a real random user.
		if (quest.started && !quest.can_complete && !quest.complited)
		{
			FirstSessionManager.track_event("fake_pvp_init", string.Empty);
			Config.scene.fake_pvp();
		}
		else
		{
			FirstSessionManager.track_event("pvp_init", string.Empty);
			Config.scene.random_user();
		}
	}
	void create_pve_items()
	{
		key_to_item = new Hashtable();
		var itemprefab = ResourcesManager.GetPrefab("UIItems/PveDialogItem") as GameObject;
		
		foreach (var userPve in PveManager.all_pves()) {
			if (userPve.hidden) {
				continue;
			}
			// Hidden levels get no item, no entry in key_to_item and no index in items.
			var obj = NGUITools.AddChild(panel, itemprefab);
			var component = obj.GetComponent<PveDialogItem>();
			component.init(userPve, this);
			if (highlight_pve == userPve.level_id)
			{
				show_arrow_for(component.gameObject, 0f, 40f, 270f);
			}
			// key_to_item maps each level key to its item, so the loop below can draw requirement
			// lines by key.
			key_to_item[userPve.key] = component;
			// In the tutorial, every level but the target is made unclickable. The loop stops at
			// the first such level above 5, so later levels are not built.
			if (is_tutorial && (userPve.level_id != tutor_pve_id)) {
				component.show_btn.enabled = false;
				if (userPve.level_id > 5) break;
			}
			if (pvp_only) {
				component.collider.enabled = false;
			}
			items.Add(component);
		}
		var itemprefab2 = ResourcesManager.GetPrefab("UIItems/PveLineStraight") as GameObject;
		foreach (DictionaryEntry obj2 in key_to_item)
		{
			var require = (obj2.Value as PveDialogItem).data.require;
			var component2 = obj2.Value as PveDialogItem;
			// One line is drawn per requirement, from the required level's item to this one. Each
			// required key must belong to an item built above.
			foreach (string key in require)
			{
				var component3 = key_to_item[key] as PveDialogItem;
				var obj3 = NGUITools.AddChild(panel, itemprefab2);
				var component4 = obj3.GetComponent<PveLineStraight>();
				component4.set_from_to(component3, component2);
			}
		}
	}
	void update_pve_items()
	{
		int i = 0;
		foreach (DictionaryEntry var in key_to_item)
		{
			var dialogItem = var.Value as PveDialogItem;
			dialogItem.refresh();
			// Each level holds up to 3 stars. For example, four levels with 3, 2, 0 and 1 stars
			// show "6/12".
			i += (int)dialogItem.data.stars;
		}
		stars_value.text = i.ToString() + "/" + (3 * key_to_item.Count).ToString();
	}
	void on_attack()
	{
		// The attack inventory is cleared and the level is loaded one second later through Invoke,
		// giving the closing load screen time before load_pve_user reads selected_pve.
		Config.gui_manager.attack_units_panel.clear_inventory();
		Config.scene.load_screen.close();
		Invoke("load_pve_user", 1f);
	}

	void load_pve_user()
	{
		Config.scene.load_pve_user(selected_pve.data.level_id);
		close();
	}
	public void on_pve_click(PveDialogItem item)
	{
		foreach (DictionaryEntry var in key_to_item)
		{
			var dialogItem = var.Value as PveDialogItem;
			// Only the clicked item glows, which keeps the selection exclusive.
			dialogItem.glow.SetActive(dialogItem == item);
		}
		selected_pve = item;
		// Attack is offered only when both the level and its friend requirement allow starting.
		attack.gameObject.SetActive(PveManager.can_start_pve(item.data) && PveManager.can_start_friends(item.data));
		loot_value.text = StringHelper.format_cost((int)item.data.avaliable_money, " ");
		if (on_pve_select != null)
		{
			on_pve_select();
		}
	}
	public override bool IsFullScreen
	{
		get
		{
			return true;
		}
	}
	private List<PveDialogItem> items = new List<PveDialogItem>();
	/// <summary>
	/// number indexes items in creation order, so hidden levels are not counted.
	/// </summary>
	public PveDialogItem get_pve_item_by_number(int number)
	{
		return items[number];
	}
	private int tutor_pve_id = -1;
	void on_attack_by_id()
	{
		var text = attack_id.text;
		// An empty id is ignored and no attack is made.
		if (!string.IsNullOrEmpty(text))
		{
			Config.scene.attack_user(text);
		}
	}
}
