/*
 * Shows a 3D preview of a hero and lets the player spend one powerup scroll to try to raise its
 * power level, or buy the scroll with gold when none are owned. init_dialog reads the caller's
 * values and builds the model and labels through setup_preview_model and update_info. on_accept or
 * on_confirm queues the "powerup_hero" server command and starts a progress fill that Update
 * advances each frame. Once the fill is full and the command's completion callback has set
 * _cmd_completed, show_activation_result compares the hero against the values saved before the
 * attempt and plays a success or failure reaction. The caller's callback runs when the dialog is
 * closed through its buttons.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class HeroActivatePowerupDialog : GenericBaseDialog<HeroActivatePowerupDialog>
{
    public UILabel title;
    public UILabel tip;
    public UILabel currentPower;
    public UILabel nextPower;
    public UILabel item_count;
    public UILabel item_text;

    public Transform cur_param1;
    public Transform cur_param2;
    public Transform next_param1;
    public Transform next_param2;

    // text presenters
    public InfoProgressItem m_powerupProgress;

    public IconInstaller[] relic_icons;

    public UIButtonMessage btn_close;
    public UIButtonMessage btn_accept;
    public UIButtonMessage btn_back;


    public UILabel result;
    public UISlider progress;

    public UnitInfoScroll scroller;
    private Transform _unit_object;
    private Rotator _unit_rotator;

    /// <summary>
    /// Class of the hero being shown, taken from the "baseclass" parameter; setup_preview_model
    /// reads its preview scale and prefab path.
    /// </summary>
    Baseclass hero_baseclass = null;

    /// <summary>
    /// Progress of the activation bar from 0 to 1, advanced by Update while animate_unit is set.
    /// </summary>
    float fill = 0f;
    HeroItem user_hero = null;
    SimpleDelegate callback = null;

    int item_id;
    int hero_id;
    /// <summary>
    /// Sent as the command's "force" value: 1 when the caller passed any "force" key, whatever its
    /// value, else 0.
    /// </summary>
    int force = 0;

    /// <summary>
    /// While true, Update advances the progress bar and waits for the server result.
    /// </summary>
    bool animate_unit = false;
    UnitAnimation anim = null;

    /// <summary>
    /// Unmodified attack and hitpoint values given by the caller; update_info multiplies them by
    /// the powerup bonus table.
    /// </summary>
    float current_damage = 0f;
    float current_hitpoints = 0f;

    /// <summary>
    /// Snapshot of the hero's PowerUp taken in on_accept, so show_activation_result can tell
    /// whether the attempt raised it.
    /// </summary>
    int _last_powerup_level = 0;    
    bool _cmd_completed = false; // used to check if really communicated with server and was completed before updating result

    public UITexture overlay;

    /// <summary>
    /// Snapshot of UpgradesSpent taken in on_accept; a change counts as success even when the level
    /// stays the same.
    /// </summary>
    int m_lastUpgradesSpent = 0;

    public static string get_prefab_path()
    {
        return "Dialogs/HeroActivatePowerupDialog";
    }

    /// <summary>
    /// Expects "baseclass", "callback", "damage", "hitpoints", "hero_id" and "item_id" in the
    /// table; "damage" and "hitpoints" are cast straight to float, so they must be boxed floats.
    /// </summary>
    public override void init_dialog(Hashtable param)
    {
        hero_baseclass = param["baseclass"] as Baseclass;
        callback = param["callback"] as SimpleDelegate;
        current_damage = (float)param["damage"];
        current_hitpoints = (float)param["hitpoints"];

        title.text = LanguageManager.get_key("hero_dialog_powerup_title");
        tip.text = LanguageManager.get_key("hero_dialog_powerup_tip");
        
        setup_button(btn_back, "close_dialog");
        setup_button(btn_close, "close_dialog_all");
        setup_button(btn_accept, "on_accept", LanguageManager.get_key("quest_dialog_start"), "text");


        // The model must exist before the on_active and on_hide handlers below run, because both
        // use _unit_object and anim.
        setup_preview_model();
        user_hero = HeroesManager.user_hero_by_id((int)param["hero_id"]);
        force = param.ContainsKey("force") ? 1 : 0;
        item_id = (int)param["item_id"];
        hero_id = (int)param["hero_id"];

        update_info();

        on_active += new OnActiveDelegate(on_active_callback);
        on_hide += delegate(BaseDialog dlg)
        {
            _unit_object.gameObject.SetActive(false);
        };

        result.gameObject.SetActive(false);

        progress.value = fill;
        progress.gameObject.SetActive(false);

        result.gameObject.SetActive(false);

        animate_unit = false;


        // Every relic icon shows the shop icon of the ancient hero scroll class, at a fixed width
        // of 212 and depth 4.
        foreach (IconInstaller icon in relic_icons)
        {
            icon.reliativeWidth = 212;
            icon.depth = 4;
            icon.SetupIcon(AncientHeroScrollBase._base_class.shop_icon, Config.gui_manager.icons_atlas);
        }
    }

    void on_active_callback(BaseDialog dlg)
    {
        _unit_object.gameObject.SetActive(true);
        anim.play_idle();
    }

    /// <summary>
    /// Rebuilds every label from the hero's current state; show_activation_result calls it again so
    /// the texts reflect the server's reply.
    /// </summary>
    public void update_info()
    {
        // The progress row shows scrolls already spent toward the next level against the total
        // needed, and is hidden when no cost is defined for this level.
        if (next_level_items_count > 0)
        {
            m_powerupProgress.gameObject.SetActive(true);
            m_powerupProgress.init(false, LanguageManager.get_key("unit_info_dialog_upg_level"),
                user_hero.UpgradesSpent, 0, 0, next_level_items_count, " / " + next_level_items_count,
                "icon_hero_exp_upgrade");
        }
        else
        {
            m_powerupProgress.gameObject.SetActive(false);
        }

        int ks_count = ItemsManager.get_scroll_count_by_type(ItemsManager.ScrollType.hero_powerup);
        item_count.text = "x" + ks_count;

        // The bonus table's last index is the top power level; with a table of 6 entries the
        // maximum is 5, and a hero at 5 previews level 5 again because nextPowerup is clamped.
        int maxPowerup = SharedConfig.hero_powerup_attribute_bonus.Length - 1;
        int userPowerup = user_hero.PowerUp;
        int nextPowerup = Mathf.Min(userPowerup + 1, maxPowerup);
        currentPower.text = LanguageManager.get_key("hero_dialog_powerup_power", userPowerup.ToString());
        nextPower.text = LanguageManager.get_key("hero_dialog_powerup_power", nextPowerup.ToString());

        float currentPowerupBonus = SharedConfig.hero_powerup_attribute_bonus[userPowerup];
        float nextPowerupBonus = SharedConfig.hero_powerup_attribute_bonus[nextPowerup];

        // Each row shows the base value and, in green, the bonus part only; with damage 100 and a
        // bonus of 0.25 it reads "100 +25".
        setup_param(cur_param1, LanguageManager.get_key("unit_info_dialog_attack"), current_damage, current_damage * currentPowerupBonus);
        setup_param(cur_param2, LanguageManager.get_key("unit_info_dialog_hitpoints"), current_hitpoints, current_hitpoints * currentPowerupBonus);
        setup_param(next_param1, LanguageManager.get_key("unit_info_dialog_attack"), current_damage, current_damage * nextPowerupBonus);
        setup_param(next_param2, LanguageManager.get_key("unit_info_dialog_hitpoints"), current_hitpoints, current_hitpoints * nextPowerupBonus);

        // At the top level no further attempt is possible, so the accept button is hidden and the
        // tip is replaced.
        if (userPowerup == maxPowerup)
        {
            item_text.text = string.Empty;
            btn_accept.gameObject.SetActive(false);
            tip.text = LanguageManager.get_key("hero_dialog_powerup_tip_max");
        }
        else
        {
            // Remaining scrolls for the next level are the level's total minus those already
            // spent.
            item_text.text = LanguageManager.get_key("hero_dialog_powerup_item_text", next_level_items_count - user_hero.UpgradesSpent);
        }
    }

    /// <summary>
    /// Cost in scrolls of the next power level, read from the powerup cost table under the key
    /// "create_" plus the current level.
    /// </summary>
    int next_level_items_count
    {
        get 
        {
            var drop = Config.reward_manager.get_drop("create_" + user_hero.PowerUp, SharedConfig.hero_powerup_costs);
            int cost = 0;
            // Costs come back as negative amounts, so each value is negated; if the drop holds
            // several entries, the last one enumerated wins, and an empty drop gives 0.
            foreach (DictionaryEntry row in drop)
                cost = -(int)row.Value;

            return cost;
        }
    }

    /// <summary>
    /// Fills the "key" child label of the given row; both numbers are rounded to one decimal, so
    /// 12.46 shows as 12.5, and [00FF00] is NGUI colour markup that turns the bonus green.
    /// </summary>
    void setup_param(Transform param, string key, float value, float bonus)
    {
        UILabel key_l = param.Find("key").GetComponent<UILabel>();        
        key_l.text = key + " " + System.Math.Round(value, 1).ToString() + " [00FF00]+" + System.Math.Round(bonus, 1).ToString();
    }

    void on_accept()
    {
        // The button is hidden at once so the attempt cannot be started twice while it runs.
        progress.gameObject.SetActive(true);
        result.gameObject.SetActive(false);
        btn_accept.gameObject.SetActive(false);
                
        // These snapshots must be taken before the command is queued, because the server reply
        // updates the hero.
        _last_powerup_level = user_hero.PowerUp;
        m_lastUpgradesSpent = user_hero.UpgradesSpent;
        _cmd_completed = false;

        int ks_count = ItemsManager.get_scroll_count_by_type(ItemsManager.ScrollType.hero_powerup);
        // With no scroll left the player is offered one scroll for gold; if the gold is too low,
        // the no-gold dialog opens and this dialog closes.
        if (ks_count < 1)
        {
            // user has 0 powerups 
            // ask for confirmation for buying powerup
            int count = 1;
            // Gold price of a single ancient hero scroll, negated because costs are returned as
            // negative amounts.
            Hashtable drop = Config.reward_manager.get_drop("create", ObjectBase.class_baseclass_from_name("AncientHeroScroll").costs, count);
            int gold_cost = -(int)drop["gold"];
            if ((int)Config.app_user.gold < gold_cost)
            {
                NoGoldDialog.show_dialog(null);
                close();
                return;
            }

            Hashtable args = new Hashtable();
            args.Add("title", LanguageManager.get_key("hero_dlg_powerup_noscroll_title"));
            args.Add("text", LanguageManager.get_key("hero_dlg_powerup_noscroll_text", new object[] { count, gold_cost }));
            args.Add("gold", gold_cost);
            args.Add("on_ok", (SimpleDelegate)on_confirm);
            args.Add("on_cancel", (SimpleDelegate)close_dialog);

            GoldActionDialog.show_dialog(args);
        }
        else
        {
            // powerup_hero is the completion callback that marks the command as done.
            Config.request_queue.add_queued_command("powerup_hero", new Hashtable() { { "item_id", item_id }, { "hero_id", hero_id }, { "force", force } }, powerup_hero);

            anim.play_idle();
            animate_unit = true;
            progress.value = fill = 0f;
        }

    }

    /// <summary>
    /// Runs after the player agrees to pay gold; it always sends force 1, whatever the dialog was
    /// opened with.
    /// </summary>
    void on_confirm()
    {
        Config.request_queue.add_queued_command("powerup_hero", new Hashtable() { { "item_id", item_id }, { "hero_id", hero_id }, { "force", 1 } }, powerup_hero);

        animate_unit = true;
        progress.value = fill = 0f;
    }

    // powerup command completed
    void powerup_hero()
    {
        _cmd_completed = true;
    }

    /// <summary>
    /// Closes only this dialog and then runs the caller's callback, which in the hero info dialog
    /// shows its model again and refreshes it.
    /// </summary>
    void close_dialog()
    {
        close();
        if (callback != null)
            callback();
    }

    void close_dialog_all()
    {
        close_all();
        if (callback != null)
            callback();        
    }

    /// <summary>
    /// The bar fills at 0.33 per second, so it takes about three seconds; the result appears only
    /// after the bar is full and the server command has completed, whichever comes later.
    /// </summary>
    void Update()
    {
        if (!animate_unit)
            return;

        if (fill < 1f)
        {
            fill += Time.deltaTime * 0.33f;
            progress.value = fill;
        }
        else if (_cmd_completed)
        {
            show_activation_result();
        }
        
    }

    /// <summary>
    /// Destroys the preview model together with the dialog so it doesn't stay in the 3D GUI scene.
    /// </summary>
    private void OnDestroy()
    {
        Config.scene.on_response -= powerup_hero;
        if (_unit_object != null)
            Object.Destroy(_unit_object.gameObject);
    }

    /// <summary>
    /// Waits one frame, then flashes the overlay from black to light grey and back over two seconds
    /// before hiding it.
    /// </summary>
    IEnumerator IAnimRoutAttack()
    {
        yield return null;
        overlay.cachedGameObject.SetActive(true);
        overlay.color = Color.black;
        HOTween.To(overlay, 1f, "color", new Color(0.8f, 0.8f, 0.8f));
        yield return new WaitForSeconds(1f);
        HOTween.To(overlay, 1f, "color", Color.black);
        yield return new WaitForSeconds(1f);
        overlay.cachedGameObject.SetActive(false);

    }

    /// <summary>
    /// Success means the power level rose above the snapshot or the spent-upgrade count changed;
    /// anything else is shown as a failure.
    /// </summary>
    void show_activation_result()
    {
        update_info();

        if (user_hero.PowerUp > _last_powerup_level || user_hero.UpgradesSpent != m_lastUpgradesSpent)
        {
            result.text = LanguageManager.get_key("hero_dialog_powerup_luck");
            result.color = Color.green;
            // The idle animation is queued after a delay so the attack or death clip can finish
            // first.
            anim.play("attack1");
            anim.play_delayed("idle", 1f);
            MonoSingleton<SoundManager>.Instance.play("skill_smash", 0.35f);
            MonoSingleton<SoundManager>.Instance.play("level_up");

            StartCoroutine(IAnimRoutAttack());

        }
        else
        {
            result.text = LanguageManager.get_key("hero_dialog_powerup_unluck");
            result.color = Color.red;

            anim.play("die");
            anim.play_delayed("idle", 0.9f);
            MonoSingleton<SoundManager>.Instance.play("death_human_hero");
        }

        progress.gameObject.SetActive(false);

        result.gameObject.SetActive(true);
        // The accept button comes back only while the hero is below the top power level.
        btn_accept.gameObject.SetActive(user_hero.PowerUp < SharedConfig.hero_powerup_attribute_bonus.Length - 1);

        // Both flags are cleared so Update stops and a new attempt starts from a clean state.
        _cmd_completed = false;
        animate_unit = false;
    }

    /// <summary>
    /// Creates the hero model for the dialog's 3D view, using the class's preview prefab when it
    /// has one and its normal prefab otherwise.
    /// </summary>
    protected void setup_preview_model()
    {
        float scale = hero_baseclass.get_param<float>("_preview_scale");
        string prefab_path = hero_baseclass.get_param<string>("_preview_prefab_path");
        if (string.IsNullOrEmpty(prefab_path))
            prefab_path = hero_baseclass.prefab_path;

        _unit_object = ResourcesManager.GetInstatinatedPrefab(prefab_path).transform;
        _unit_object.localScale = new Vector3(scale, scale, scale);
        // A fixed 125 degree turn around the vertical axis sets the starting view angle.
        _unit_object.rotation = Quaternion.Euler(0, 125, 0);

        anim = _unit_object.GetComponent<UnitAnimation>();
        anim.play_idle();

        _unit_rotator = _unit_object.gameObject.AddComponent<Rotator>();
        _unit_rotator.angle = new Vector3(0, 10, 0);

        Prefab prefab = _unit_object.GetComponent<Prefab>();
        // When the model loads its content through a Prefab component, materials are applied only
        // after loading ends; otherwise they are applied at once.
        if (prefab != null)
            prefab.on_load = delegate
            {
                MaterialsManager.set_materials_for_transform(_unit_object, 1);
            };
        else
            MaterialsManager.set_materials_for_transform(_unit_object, 1);

        Config.gui_3d_manager.set_cam_center_at(0, 0);
        Config.gui_3d_manager.add_object_at(_unit_object, scroller.transform, new Vector2(0, -120), UIAnchor.Side.Center);

        // Closing the dialog removes the model, and scrolling the area under it spins the model.
        on_close += remove_unit_object;
        scroller.on_scroll += on_unit_scroll;
    }

    protected void on_unit_scroll(float delta)
    {
        // A quarter of the scroll delta is applied as spin, so a delta of 40 adds a force of 10.
        _unit_rotator.add_force(delta / 4);
    }

    protected void remove_unit_object(BaseDialog dlg)
    {
        // Unity's bool check on a Transform is false once the object has been destroyed, so a
        // model that is already gone is skipped.
        if (_unit_object)
        {
            Config.gui_3d_manager.remove_object(_unit_object);
            Object.Destroy(_unit_object.gameObject);
        }
    }
    public override bool IsFullScreen
    {
        get
        {
            return true;
        }
    }

    private void OnDisable()
    {
        // Hides the flash overlay if the dialog is disabled while the flash coroutine is still
        // running.
        overlay.gameObject.SetActive(false);
    }
}
