/*
 * Shows a hero's stats, experience, skills and a 3D model, together with the action that fits its
 * state: buy an unowned hero, upgrade an owned one, or open the powerup dialog. init_dialog sets
 * the fixed parameter rows and builds one skill cell per skill, while refresh recomputes the
 * experience bar, stat bars, title and buttons from the hero's level and power level. The buttons
 * queue server commands ("create_hero", "upgrade_hero", "lvlup_hero"). on_ancient_power opens the
 * powerup dialog and passes it the current stats, with a callback that calls refresh again when
 * that dialog closes.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class HeroInfoDialog : GenericInfoDialog<HeroInfoDialog>
{
    public UIButtonMessage btn_AncientPower;
    public HeroItem hero;
    public UILabel m_accept_levelup_label;
    public UISprite level_up_glow;
    /// <summary>
    /// Whether an unowned hero may be bought; the buy button is shown only when this is true.
    /// </summary>
    bool isAvailable = false;
    SkillCellItem[] skill_cells = null;

    public SimpleDelegate on_lvl_up_clicked;

    /// <summary>
    /// Hero level used for skill locks, 1 for a hero that isn't owned; it is set only in
    /// init_dialog.
    /// </summary>
    int current_level = 0;
    /// <summary>
    /// Stats at the hero's current level, stored by refresh and passed on to the powerup dialog.
    /// </summary>
    float current_damage = 0;
    float current_defence = 0;
    float current_health = 0;

    Baseclass scroll;

    /// <summary>
    /// Defaults to true; when the caller sets it to false, refresh shows the unowned layout even
    /// for an owned hero.
    /// </summary>
    bool canPowerUp = true;

    public static string get_prefab_path()
    {
        return "Dialogs/HeroInfoDialog";
    }

    /// <summary>
    /// Pulses the level-up glow forever: its alpha eases to 0.2 and back in one-second halves, with
    /// int.MaxValue yoyo loops.
    /// </summary>
    public override void Start()
    {
        base.Start();

        TweenParms parms = new TweenParms();
        Color col = level_up_glow.color;
        col.a = 0.2f;
        parms.NewProp("color", col);
        parms.Loops(int.MaxValue, LoopType.Yoyo);
        HOTween.To(level_up_glow, 1, parms);
    }

    public override void init_dialog(Hashtable param)
    {    
        baseclass = param["baseclass"] as Baseclass;
        // "available" must be present and boxed as a bool, while "heroitem" and "can_power_up" are
        // optional.
        isAvailable = (bool)param["available"];

        if (param.ContainsKey("heroitem"))
            hero = param["heroitem"] as HeroItem;

        current_level = hero == null ? 1 : hero.Level;

        if (param.ContainsKey("can_power_up"))
            canPowerUp = (bool)param["can_power_up"];

        // Only the first priority counts; -1 means any target, and any other value indexes the
        // shared priority names, which then form the end of a localization key.
        int prior_id = baseclass.get_param<int[]>("_priorities")[0];
        string priority_text = prior_id == -1 ? "any" : SharedConfig.priorities[prior_id];
        setup_param(pararm1, LanguageManager.get_key("unit_info_dialog_primary_target"), LanguageManager.get_key("unit_info_dialog_primary_target_" + priority_text));
        setup_param(pararm2, LanguageManager.get_key("unit_info_dialog_speed"), baseclass.speed.ToString());
        setup_param(pararm3, LanguageManager.get_key("unit_info_dialog_attack_rate"), baseclass.attack_rate.ToString());
        setup_param(pararm4, LanguageManager.get_key("unit_info_dialog_attack_range"), baseclass.range.ToString());
        setup_param(pararm5, LanguageManager.get_key("unit_info_dialog_attack_type"), baseclass.attack_aoe > 0 ? LanguageManager.get_key("unit_info_dialog_attack_type_aoe") : LanguageManager.get_key("unit_info_dialog_attack_type_single"));
        pararm7.gameObject.SetActive(false);
        refresh();

        setup_preview_model();

        // A class without skills returns here, so the show and hide handlers below are only
        // registered for classes that have skills.
        Hashtable skills = baseclass.get_param<Hashtable>("_skills");
        if (skills == null)
            return;

        // The array has room for three cells, filled in the order the skills table is enumerated.
        skill_cells = new SkillCellItem[3];
        int i = 0;
        GameObject skill_cell_prefab = ResourcesManager.GetPrefab("UIItems/SkillCell") as GameObject;
        foreach (DictionaryEntry row in skills)
        {
            SkillBase skill = ObjectBase.class_baseclass_from_name(row.Key.ToString()).get_new_class_instance() as SkillBase;

            GameObject go = NGUITools.AddChild(skills_list.gameObject, skill_cell_prefab);

            // Each skill entry maps a skill class name to the hero level that unlocks it; the cell
            // is named after that level.
            int lvl = (int)row.Value;
            go.name = lvl.ToString();

            SkillCellItem item = go.GetComponent<SkillCellItem>();

            // A skill above the current level is shown locked, with its unlock level passed to the
            // cell.
            if (current_level < lvl)
                item.init(skill, _unit_object, lvl);
            else
                item.init(skill, _unit_object);

            skill_cells[i++] = item;
        }
        skills_list.Reposition();

        on_active += delegate(BaseDialog dlg)
        {
            _unit_object.gameObject.SetActive(true);
        };

        on_hide += delegate(BaseDialog dlg)
        {
            _unit_object.gameObject.SetActive(false);
        };
    }

    void on_upgrade_hero()
    {
        if (hero != null)
        {
            if (hero.CanUpgrade)
            {
                // The upgrade is sent only for an owned hero that can upgrade; the level-up
                // callback runs right after the command is queued, before any reply.
                Config.request_queue.add_queued_command("upgrade_hero", new Hashtable() { { "hero_id", hero.HeroId } });

                if (on_lvl_up_clicked != null)
                    on_lvl_up_clicked();
            }
        }
    }

    void on_buy_hero()
    {
        // Buys the hero by its class id and closes every open dialog.
        Config.request_queue.add_queued_command("create_hero", new Hashtable() { { "hero_id", baseclass.class_id } });
        close_all();
    }

    /// <summary>
    /// Reached only through the button refresh offers in dev builds for a hero below its top level.
    /// </summary>
    void force_lvl_up()
    {
        Config.request_queue.add_queued_command("lvlup_hero", new Hashtable() { { "hero_id", baseclass.class_id } });
    }

    public override void refresh()
    {
        base.refresh();

        // Levels are stored 1-based but _levels is indexed from 0, so min_lvl is the current
        // level's index and max_lvl the next one's.
        int min_lvl = hero == null ? 0 : (hero.Level - 1);
        int max_lvl = min_lvl + 1;
        int current_power_up = hero == null ? 0 : hero.PowerUp;
        // Index of the last level, used to clamp the next level and to scale every bar to the top
        // level's value.
        int max_level = baseclass.get_param<int[]>("_levels").Length - 1;

        if (hero != null)
        {
            setup_param(pararm6, LanguageManager.get_key("hero_dialog_powerup_currentpower"), hero.PowerUp.ToString());
        }
        else
        {
            pararm6.gameObject.SetActive(false);
        }

        max_lvl = Mathf.Min(max_lvl, max_level);

        

        int[] exps = baseclass.get_param<int[]>("_levels");
        if (hero != null)
        {            
            // With exps [0, 100, 250] and a level 2 hero holding 180 exp, the bar shows 80 of 150;
            // the value is clamped so it never passes the level's span.
            int this_lvl_exp = exps[min_lvl];
            int next_lvl_exp = exps[max_lvl];
            int level_exp_left = next_lvl_exp - this_lvl_exp;
            int current_enp = Mathf.Min(hero.Exp - this_lvl_exp, level_exp_left);

            // At the top level min and max point to the same entry, the span is 0, and the bar is
            // hidden.
            if (level_exp_left != 0)
                cost_bars.init(false, LanguageManager.get_key("unit_info_dialog_exp"), current_enp, 1, 0, level_exp_left,
               " / " + level_exp_left, "icon_hero_exp");
            else
                cost_bars.gameObject.SetActive(false);
        }
        else
        {
            // An unowned hero shows the span of the first level, so _levels needs at least two
            // entries.
            cost_bars.init(false, LanguageManager.get_key("unit_info_dialog_exp"), exps[0], 1, exps[0], exps[1], "icon_hero_exp");
        }

        current_damage = baseclass.get_total_damage(min_lvl);
        current_defence = baseclass.get_total_armor(min_lvl); ;
        current_health = baseclass.get_total_hitpoints(min_lvl);

        // The power level indexes the shared bonus table; the bonus shown is the base stat times
        // this multiplier.
        float printPowerBonusMultiplier = SharedConfig.hero_powerup_attribute_bonus[current_power_up];

        float dmgPowerBonus = current_damage * printPowerBonusMultiplier;
        // The bars use this flag to mark that the next level is reachable now.
        bool heroVisualPlaceholder = hero != null && hero.CanUpgrade;

        attack_bars.init(heroVisualPlaceholder, LanguageManager.get_key("unit_info_dialog_attack"), current_damage, baseclass.get_total_damage(max_lvl), 0, baseclass.get_total_damage(max_level),
            dmgPowerBonus > 0 ? "[00FF00] +" + System.Math.Round(dmgPowerBonus, 1).ToString() + "[-]" : string.Empty,
            baseclass.get_param<string>("_attack_icon"));

        // Armor gets no power bonus, so its extra text is always empty.
        dmgPowerBonus = 0f; // no powerup bonus for armor
        def_bars.init(heroVisualPlaceholder, LanguageManager.get_key("unit_info_dialog_deffence"), current_defence, baseclass.get_total_armor(max_lvl), 0, baseclass.get_total_armor(max_level),
            dmgPowerBonus > 0 ? "[00FF00] +" + System.Math.Round(dmgPowerBonus, 1).ToString() + "[-]" : string.Empty,            
            "icon_defence");

        dmgPowerBonus = current_health * printPowerBonusMultiplier;
        health_bars.init(heroVisualPlaceholder, LanguageManager.get_key("unit_info_dialog_hitpoints"), current_health, baseclass.get_total_hitpoints(max_lvl), 0, baseclass.get_total_hitpoints(max_level),
            dmgPowerBonus > 0 ? "[00FF00] +" + System.Math.Round(dmgPowerBonus, 1).ToString() + "[-]" : string.Empty, 
            "icon_hp");


        // Only an owned hero that may power up gets the powerup button and the upgrade flow;
        // everything else takes the unowned layout with the class name as title.
        if (hero != null && canPowerUp)
        {
            setup_button(btn_AncientPower, "on_ancient_power", LanguageManager.get_key("hero_dialog_powerup"), "text");

            if (hero.CanUpgrade)
            {
                title.text = LanguageManager.get_key("hero_dialog_levelup_title", hero.HeroName, (hero.Level + 1));
                title.color = Color.red;

                UpgradeBaseclass cl = UpgradesList.get_by_id(hero.BaseClass.upgrade_id);
                // The upgrade cost is read under "create_" plus the current level's index from the
                // class's upgrade costs, with amounts stored as negatives.
                Hashtable drop = Config.reward_manager.get_drop("create_" + (hero.Level - 1), cl.costs);

                // if there's hq_level, then we could not upgrade hero
                bool needMoreHqLevel = false;
                // An "hq_level" entry stores the required headquarters level as a negative number;
                // when that exceeds the user's level, the buy button is hidden and the label names
                // the level needed.
                if (drop.ContainsKey("hq_level") && (-(int)drop["hq_level"]) > (int)Config.app_user.hq_level)
                    needMoreHqLevel = true;

                if (!needMoreHqLevel)
                {
                    setup_button(buy_btn, "on_upgrade_hero", StringHelper.format_cost(-(int)drop["money"], " "), "text");
                }
                else
                {
                    buy_btn.gameObject.SetActive(false);
                }

                m_accept_levelup_label.text = needMoreHqLevel ?
                    LanguageManager.get_key("hero_dialog_levelup_accept_no_hq_level", -(int)drop["hq_level"]) :
                    LanguageManager.get_key("hero_dialog_levelup_accept");
            }
            else
            {
                title.text = hero.HeroName + " " + hero.Level + " " + LanguageManager.get_key("level");
                title.color = Color.white;
                
                // A hero that can't upgrade yet gets a forced level-up button only in dev builds
                // and below its top level.
                if (Config.is_dev && !hero.is_max_level())
                {
                    setup_button(buy_btn, "force_lvl_up", "Levelup", "text");
                }
                else
                {
                    buy_btn.gameObject.SetActive(false);
                }
                m_accept_levelup_label.text = string.Empty;
            }
        }
        else
        {
            title.text = baseclass.name;
            btn_AncientPower.gameObject.SetActive(false);

            if (isAvailable)
            {
                Hashtable drop = Config.reward_manager.get_drop("create", baseclass.costs);                
                setup_button(buy_btn, "on_buy_hero", (-(int)drop["money"]).ToString(), "text");
            }
            else
            {
                buy_btn.gameObject.SetActive(false);
            }
        }

        // The model is moved and its idle clip played only while this dialog is active.
        if (_unit_object != null && this.gameObject.activeSelf)
        {
            SetupUnitObjectPosition();
            _unit_object.animation.Play("idle");
        }

        refresh_skill_cells();
    }

    /// <summary>
    /// Hides this dialog's model while the powerup dialog shows its own, and restores it and
    /// refreshes the stats in that dialog's callback.
    /// </summary>
    void on_ancient_power()
    {
        scroll = ObjectBase.class_baseclass_from_name("AncientHeroScroll");
        _unit_object.gameObject.SetActive(false);

        Hashtable args = new Hashtable();
        args.Add("item_id", scroll.class_id);
        args.Add("hero_id", hero.HeroId);
        args.Add("baseclass", hero.BaseClass);
        args.Add("callback", (SimpleDelegate)delegate
        {
            _unit_object.gameObject.SetActive(true);
            refresh();
        });
        args.Add("damage", current_damage);
        args.Add("armor", current_defence);
        args.Add("hitpoints", current_health);
        HeroActivatePowerupDialog.show_dialog(args);
    }

    /// <summary>
    /// Rebuilds each skill instance, sets its shown attributes for the current level index and
    /// refreshes its lock; it does nothing before init_dialog has created the cells.
    /// </summary>
    private void refresh_skill_cells()
    {
        Hashtable skills = baseclass.get_param<Hashtable>("_skills");
        if (skills == null || skill_cells == null)
            return;

        int i = 0;
        foreach (DictionaryEntry row in skills)
        {
            SkillBase skill = ObjectBase.class_baseclass_from_name(row.Key.ToString()).get_new_class_instance() as SkillBase;            

            int lvl = (int)row.Value;
            // Cells are matched to skills by enumeration position, in the same order init_dialog
            // used to fill them.
            SkillCellItem item = skill_cells[i++];
            skill.set_fake_attributes(baseclass, current_level - 1);

            // Here the lock uses the hero's live level, so a hero that isn't owned shows every
            // skill unlocked.
            if (hero != null && hero.Level < lvl)
                item.init(skill, _unit_object, lvl);
            else
                item.init(skill, _unit_object);
        }

    }

}
