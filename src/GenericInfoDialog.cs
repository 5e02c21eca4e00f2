/*
 * Shows a unit's info or upgrade dialog: init_dialog reads the unit class, optional factory and
 * player from the param table, derives current, next and final upgrade levels, and fills the
 * title, stat bars, parameter rows and skill cells from them. setup_preview_model then spawns a
 * rotating 3D preview whose visibility follows the dialog's hide, activate and close events, and
 * whose spin is driven by the scroller. Start places that preview through the GUI 3D manager, so
 * it expects _unit_object to have been created by init_dialog first. The buy button calls
 * on_upgrade, which hands the class to the factory when one was given and closes the dialog.
 */
using UnityEngine;
using System.Collections;

public class GenericInfoDialog<T> : GenericBaseDialog<T> where T : BaseDialog
{
	public UIButtonMessage close_btn;
	public UIButtonMessage back_btn;
	public UIButtonMessage buy_btn;

	public UnitInfoScroll scroller;

	public InfoProgressItem attack_bars;
	public InfoProgressItem def_bars;
	public InfoProgressItem health_bars;
	public InfoProgressItem cost_bars;

	public Transform pararm1;
	public Transform pararm2;
	public Transform pararm3;
	public Transform pararm4;
	public Transform pararm5;
	public Transform pararm6;
	public Transform pararm7;

	public UILabel time_value;
	public UILabel attributes_title;
	public UILabel label_back;
	public UILabel title;
	public UILabel skills_hint;

	public UIGrid skills_list;

	public UISprite model_panel;
	
	/// <summary>
	/// Unit class being shown; set by init_dialog and read by every later step, including
	/// on_upgrade.
	/// </summary>
	protected Baseclass baseclass;

	/// <summary>
	/// Upgrade mode flag, taken from the required "upgrade" param and forced off once the unit is
	/// at its final level.
	/// </summary>
	private bool _is_upgrade = false;
	/// <summary>
	/// Only set when the caller passed a "factory" entry; on_upgrade skips production when it is
	/// null.
	/// </summary>
	private UpgradesLaboratoryBase _factory;

	/// <summary>
	/// Instantiated preview model, created in setup_preview_model and destroyed by
	/// remove_unit_object.
	/// </summary>
	protected Transform _unit_object;
	protected Rotator _unit_rotator;

	public UILabel gold;
	public UILabel money;

	public override void Start()
	{
		base.Start();
		setup_button(close_btn, "close_all");
		setup_button(back_btn, "close");
		skills_hint.text = LanguageManager.get_key("unit_info_dialog_skills_hint");
		label_back.text = LanguageManager.get_key("back");
		attributes_title.text = LanguageManager.get_key("unit_info_dialog_attributes");

		// Uses _unit_object, so the preview must already exist when Start runs.
		SetupUnitObjectPosition();
	}

	public override void init_dialog(Hashtable param)
	{
		baseclass = param["baseclass"] as Baseclass;

		if (param.ContainsKey("factory")) {
			_factory = param["factory"] as UpgradesLaboratoryBase;
		}

		// Healers swap several labels for healer-specific keys below.
		bool is_healer = baseclass.get_param<string>("_super_class") == "HealerUnitBase";
		
		// The "upgrade" key is required: a missing entry is null, and unboxing null to bool
		// throws.
		_is_upgrade = (bool) param["upgrade"];
		int _player = param.ContainsKey("player") ? (int) param["player"] : 0;

		var upgrade_base_class = UpgradesList.get_by_id(baseclass.upgrade_id);
		var upgrade = UpgradesManager.get_upgrade(baseclass.upgrade_id, _player);
		// Levels are zero-based here; with no upgrade record the unit counts as level 0.
		int cur_level = upgrade != null ? (int) upgrade.level : 0;
		int next_level = cur_level + 1;
		// For example, max_level 5 gives final_level 4, so a unit at level 4 has nothing left to
		// upgrade.
		int final_level = upgrade_base_class.max_level - 1;

		if (cur_level == final_level) {
			_is_upgrade = false;
		}

		Hashtable cost_data = Config.reward_manager.get_drop("create_" + cur_level, baseclass.costs);
		// The drop's money entry is negated to give the displayed cost for the current level.
		int attack_5_cost = -(int) cost_data["money"];
		// Defaults to the current cost so that at the final level the current and next values on
		// the cost bar match.
		int attack_20_cost = attack_5_cost;

		if (cur_level < final_level) {
			Hashtable cost_data_20 = Config.reward_manager.get_drop("create_" + next_level, baseclass.costs);
			attack_20_cost = -(int) cost_data_20["money"];
		}
		else {
			// Т.к. при достижении финального уровня баша, мы скрываем больше нечего не показывая в прогрессбаре
			// то предварительно установим next_level равным cur_level, т.к. это приведет к тому, что progress damage value
			// всегда останется целым и прогрессбар не будет мигать. По всем параметрам.
			next_level = cur_level;
		}

		Hashtable cost_data_final = Config.reward_manager.get_drop("create_" + final_level, baseclass.costs);
		int attack_max_cost = -(int) cost_data_final["money"];
		
		if (cur_level < final_level) {
			// Shows how long the upgrade to the next level takes, from the stage length of level
			// cur_level + 1.
			time_value.text = LanguageManager.get_key("unit_info_dialog_upgrade_time", new object[] { StringHelper.seconds_to_time(upgrade_base_class.get_total_stage_length(cur_level + 1), 4) });
		}
		else {
			time_value.text = string.Empty;
		}

		if (_is_upgrade) {
			// Levels are shown one-based: upgrading from cur_level 0 sets next_level 1, and the
			// title shows 2.
			title.text = LanguageManager.get_key("unit_info_dialog_title_upgrade", new object[] { next_level + 1 });
		}
		else {
			// Capitalises the first letter of the localized short-level word, e.g. "lvl" becomes
			// "Lvl"; this expects a non-empty string.
			string pref = LanguageManager.get_key("short_level");
			string lvl = pref.Substring(0, 1);
			lvl = lvl.ToUpper();
			pref = pref.Substring(1, (pref.Length - 1));
			pref = lvl + pref;
			title.text = baseclass.name + " " + pref + " " + (cur_level + 1);
		}

		time_value.gameObject.SetActive(_is_upgrade);
		// The buy button only appears in upgrade mode when a further level exists.
		buy_btn.gameObject.SetActive(_is_upgrade && cur_level < final_level);

		// Each bar takes the current value, the next-level value, a minimum of 0 and the
		// final-level maximum; passing equal current and next values at the final level keeps the
		// bars steady.
		cost_bars.init(_is_upgrade, LanguageManager.get_key("unit_info_dialog_cost"), attack_5_cost, attack_20_cost, 0f, attack_max_cost, "icon_hud_money");
		attack_bars.init(_is_upgrade, LanguageManager.get_key(is_healer ? "unit_info_dialog_attack_healer" : "unit_info_dialog_attack"), baseclass.get_total_damage(cur_level), baseclass.get_total_damage(next_level), 0f, baseclass.get_total_damage(final_level), baseclass.get_param<string>("_attack_icon"));
		def_bars.init_armor_bars(_is_upgrade, LanguageManager.get_key("unit_info_dialog_deffence"), baseclass.get_total_armor(cur_level), baseclass.get_total_armor(next_level), 0f, "icon_defence");

		// The armor coefficient is turned into a damage-reduction percentage: a coefficient of
		// 0.75 rounds to 25.
		float coef = ObjectAttributes.get_armor_coef(baseclass.get_total_armor(cur_level));
		int per_cent = Mathf.RoundToInt((1f - coef) * 100);

		setup_tooltip(def_bars.gameObject, LanguageManager.get_key("unit_info_dialog_armor_hint", new object[] { per_cent }));

		health_bars.init(_is_upgrade, LanguageManager.get_key("unit_info_dialog_hitpoints"), baseclass.get_total_hitpoints(cur_level), baseclass.get_total_hitpoints(next_level), 0f, baseclass.get_total_hitpoints(final_level), "icon_hp");

		if (cur_level != final_level) {
			// The buy price comes from the upgrade class's costs at the current level, not from
			// the unit's creation costs used by the cost bar.
			Hashtable buy_cost_data = Config.reward_manager.get_drop("create_" + cur_level, upgrade_base_class.costs);
			setup_button(buy_btn, "on_upgrade", StringHelper.format_cost(-(int) buy_cost_data["money"], " "), "text");
		}

		// Only the first priority is shown; -1 maps to the "any" label, and any other value
		// indexes SharedConfig.priorities.
		int priority_index = baseclass.get_param<int[]>("_priorities")[0];
		string priority = priority_index == -1 ? "any" : SharedConfig.priorities[priority_index];
		string primary_target_label = LanguageManager.get_key("unit_info_dialog_primary_target_" + priority);

		// The multiplier note is appended only when primary targets take more than normal damage.
		if (baseclass.primary_damage_multiplier > 1) {
			primary_target_label += LanguageManager.get_key("unit_info_dialog_primary_target_mul", new object[] { baseclass.primary_damage_multiplier });
		}

		setup_param(pararm1, LanguageManager.get_key("unit_info_dialog_primary_target"), primary_target_label);
		setup_param(pararm2, LanguageManager.get_key("unit_info_dialog_speed"), baseclass.speed.ToString());
		setup_param(pararm3, LanguageManager.get_key(is_healer ? "unit_info_dialog_attack_rate_healer" : "unit_info_dialog_attack_rate"), baseclass.attack_rate.ToString());
		setup_param(pararm4, LanguageManager.get_key(is_healer ? "unit_info_dialog_attack_range_healer" : "unit_info_dialog_attack_range"), baseclass.range.ToString());
		setup_param(pararm5, LanguageManager.get_key("unit_info_dialog_attack_type"), baseclass.attack_aoe > 0 ? LanguageManager.get_key("unit_info_dialog_attack_type_aoe") : LanguageManager.get_key("unit_info_dialog_attack_type_single"));
		setup_param(pararm6, LanguageManager.get_key("unit_info_dialog_time"), StringHelper.seconds_to_time(baseclass.stage_length, 4));

		// This dialog uses six parameter rows, so the seventh is hidden.
		pararm7.gameObject.SetActive(false);
		
		setup_preview_model();

		Hashtable skills = baseclass.get_param<Hashtable>("_skills");

		// Units without skills return here, before the skill grid is repositioned.
		if (skills == null) {
			return;
		}

		object tile_object = ResourcesManager.GetPrefab("UIItems/SkillCell");

		foreach(DictionaryEntry skill in skills) {

			// A fresh skill instance is built from each skill's class name so that it can be given
			// the unit's attributes for display.
			SkillBase skill_baseclass = ObjectBase.class_baseclass_from_name(skill.Key.ToString()).get_new_class_instance() as SkillBase;
			GameObject skill_item = NGUITools.AddChild(skills_list.gameObject, tile_object as GameObject);

			skill_baseclass.set_fake_attributes(baseclass, cur_level);

			// The entry's value is the one-based level at which the skill unlocks.
			int lvl = (int) skill.Value ;
			skill_item.name = lvl.ToString();

			SkillCellItem skill_item_cell = skill_item.GetComponent<SkillCellItem>();

			// Three cases, for example with cur_level 1 and next_level 2 in upgrade mode: a skill
			// unlocking at 3 gets the plus marker and keeps its level; one unlocking at 2 or below
			// passes 0 and is shown unlocked; anything higher keeps its level and stays locked.
			// The threshold is the displayed level (cur_level + 1) in every mode, because
			// next_level equals cur_level only at the final level.
			if (_is_upgrade && next_level + 1 == lvl && next_level != cur_level) {
				skill_item_cell.plus.SetActive(true);
				skill_item_cell.init(skill_baseclass, _unit_object, lvl);
			}
			else if ((next_level != cur_level ? next_level : next_level + 1) >= lvl) {
				skill_item_cell.init(skill_baseclass, _unit_object, 0);
			}
			else {
				skill_item_cell.init(skill_baseclass, _unit_object, lvl);
			}
		}

		skills_list.Reposition();
	}

	protected void setup_preview_model() {
		// The preview is drawn 20% larger than the class's own preview scale.
		float model_scale = baseclass.get_param<float>("_preview_scale") * 1.2f;
		string prefab_path = baseclass.get_param<string>("_preview_prefab_path");

		// Falls back to the unit's normal prefab when no preview prefab is configured.
		if (string.IsNullOrEmpty(prefab_path)) {
			prefab_path = baseclass.prefab_path;
		}

		_unit_object = ResourcesManager.GetInstatinatedPrefab(prefab_path).transform;
		_unit_object.localScale = new Vector3(model_scale, model_scale, model_scale);
		// Starts turned 125 degrees around the vertical axis; the Rotator adds a 10-degree step
		// around the same axis.
		_unit_object.rotation = Quaternion.Euler(0, 125f, 0);

		_unit_rotator = _unit_object.gameObject.AddComponent<Rotator>();
		_unit_rotator.angle = new Vector3(0f, 10f, 0f);

		Prefab prefab_component = _unit_object.GetComponent<Prefab>();

		// When the prefab loads its content later, materials are applied from the on_load
		// callback; otherwise they are applied straight away.
		if (prefab_component != null) {
			prefab_component.on_load = delegate() {
				MaterialsManager.set_materials_for_transform(_unit_object);
			};
		}
		else {
			MaterialsManager.set_materials_for_transform(_unit_object);
		}

		// The preview is a separate scene object, so it must be hidden and shown along with the
		// dialog.
		on_hide += delegate(BaseDialog dlg) {
			_unit_object.gameObject.SetActive(false);
		};

		on_active += delegate(BaseDialog dlg) {
			_unit_object.gameObject.SetActive(true);
		};

		on_close += remove_unit_object;

		scroller.on_scroll += on_unit_scroll;
	}

	protected void SetupUnitObjectPosition()
	{
		Config.gui_3d_manager.set_cam_center_at(284, 50);
		Config.gui_3d_manager.add_object_at(_unit_object, model_panel.transform, new Vector2(0f, -160f), UIAnchor.Side.Center); // 160 - offset in SizeY
	}

	protected void on_unit_scroll(float delta) {
		// A quarter of the scroll delta is added as spin force.
		_unit_rotator.add_force(delta / 4f);
	}
	
	protected void remove_unit_object(BaseDialog dlg) {
		// Unity's overloaded truth test skips an object that has already been destroyed; the
		// object is unregistered from the 3D manager before it is destroyed.
		if (_unit_object) {
			Config.gui_3d_manager.remove_object(_unit_object);
			Destroy(_unit_object.gameObject);
		}
	}

	protected void setup_param(Transform param_parent, string key, string value) {

		// Each parameter row must have children named "param_key_1" and "param_value_1".
		UILabel key_value = param_parent.Find("param_key_1").GetComponent<UILabel>();
		UILabel label_value = param_parent.Find("param_value_1").GetComponent<UILabel>();

		key_value.text = key;
		label_value.text = value;
	}

	/// <summary>
	/// Invoked by name through the message set up on buy_btn in init_dialog.
	/// </summary>
	private void on_upgrade() {

		if (_factory != null) {
			_factory.start_produce(baseclass);
		}

		close();
	}

	protected void OnDestroy() {
		// Covers the case where the dialog is destroyed without its close event running.
		if (_unit_object != null) {
			remove_unit_object(this);
		}
	}

	public override bool IsFullScreen
	{
		get {
			return true;
		}
	}

	public override void refresh()
	{
		// Money and gold are formatted with a space as the thousands separator.
		money.text = StringHelper.format_cost((long)Config.app_user.money, " ");
		gold.text = StringHelper.format_cost((int)Config.app_user.gold, " ");
	}
}
