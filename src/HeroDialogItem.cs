/*
 * Carousel card for one hero class in the hero shop; null data makes a locked "coming soon" card.
 * init binds the buy and info buttons, the title, tooltips and large icon, then calls refresh.
 * refresh asks the owning HeroShopDialog whether the class is available and HeroesManager whether
 * it was bought. It then toggles level, power-up, rest timer, level-up and speed-up widgets.
 * FixedUpdate polls the bought hero, calling refresh when its resting state changes and once per
 * new whole second while resting, so the countdown ticks.
 */
using System.Collections;
using UnityEngine;

public class HeroDialogItem : UICarouselItem {
    public UILabel time_to_rest;
    public UIButtonMessage speed_up_button;
    public UIButtonMessage info_button;
    public UILabel level_label;
    public UILabel powerup_label;
    public UILabel hero_ready_text;
    public UILabel soon_text;
    public UILabel m_levelup_label;
    public UILabel lock_text;
    public UILabel title;
    public UISprite m_buttonSprite;
    public IconInstaller icon_installer;
    public GameObject m_power_tooltip;
    public GameObject m_level_tooltip;
    public BaseDialog wnd;

    public GameObject timer_container;
    public GameObject ancient_power_container;
    public GameObject leveup_container;
    public GameObject locked_container;
    public GameObject status_container;

    protected Baseclass base_class = null;
    protected HeroItem hero = null;
    bool isAvailable = false;

    private int m_lastSecond = 0;

    /// <summary>
    /// The setter refreshes only when the whole second changes, so the more frequent FixedUpdate
    /// calls trigger at most one refresh per second.
    /// </summary>
    private int LastSecond {
        get {
            return m_lastSecond;
        }
        set {
            if (value != m_lastSecond) {
                refresh();
                m_lastSecond = value;
            }
        }
    }

    private bool m_HeroCurrentState = false;

    /// <summary>
    /// Setting the same value does nothing; only a real change refreshes.
    /// </summary>
    public bool HeroCurrentState {
        get {
            return m_HeroCurrentState;
        }

        set {
            if (m_HeroCurrentState != value) {
                m_HeroCurrentState = value;
                refresh();
            }
        }
    }

    private void FixedUpdate() {
        // hero stays null until refresh finds a bought hero, so polling starts only after
        // purchase.
        if (hero != null) {
            HeroCurrentState = hero.is_resting;
            if (hero.is_resting) {
                // Truncation makes Time.time 12.3 and 12.9 both give 12, so the next refresh comes
                // on reaching 13.
                LastSecond = (int)(Time.time);
            }
        }
    }

    public virtual void init(object data) {
        base_class = data as Baseclass;

        if (base_class != null) {

            Hashtable productCost = Config.reward_manager.get_drop("create",
                                                                    base_class.costs);

            // The money entry is negated before formatting, so a drop value of -500 shows as a
            // price of 500.
            setup_button(speed_up_button, "buy_hero", StringHelper.format_cost(-(int)productCost["money"], " "), "text");
            setup_button(info_button, "on_info");

            title.text = base_class.name;

            setup_tooltip(m_power_tooltip, LanguageManager.get_key("hero_dialog_tooltip_powerup"));
            setup_tooltip(m_level_tooltip, LanguageManager.get_key("hero_dialog_tooltip_lvl"));

            m_levelup_label.text = LanguageManager.get_key("hero_dialog_levelup");

            timer_container.SetActive(false);

            icon_installer.depth = 1;
            icon_installer.IconScale = new Vector3(346, 332, 1);
            icon_installer.SetupIcon(base_class.shop_icon + "Large", Config.gui_manager.icons_atlas);
        } else {
            title.text = LanguageManager.get_key("hero_dialog_new_hero");
            soon_text.text = LanguageManager.get_key("hero_dialog_soon");

            status_container.SetActive(false);
          
            speed_up_button.gameObject.SetActive(false);
            level_label.gameObject.SetActive(false);
            
            locked_container.SetActive(true);
            m_levelup_label.gameObject.SetActive(false);
            lock_text.gameObject.SetActive(false);

            ancient_power_container.SetActive(false);
        }
        // For the placeholder, refresh returns at once, so the layout above stays as set.
        refresh();
    }

    protected override void on_item_state(bool enabled) {
        // Disabling the colliders stops clicks while the carousel marks this item inactive.
        // speed_up and on_info also check item_enabled.
        speed_up_button.collider.enabled = enabled;
        info_button.collider.enabled = enabled;
    }

    void speed_up() {
        if (!item_enabled) {
            return;
        }
        hero.show_heal_dialog();
    }

    protected void buy_hero() {
        // Queues a create_hero request with the class id. The card shows the purchase once a later
        // refresh finds the hero through HeroesManager.
        Config.request_queue.add_queued_command("create_hero", new Hashtable { { "hero_id", base_class.class_id } });
    }

    protected virtual void on_info() {
        if (!item_enabled) {
            return;
        }

        Hashtable param = new Hashtable();
        param.Add("baseclass", base_class);
        param.Add("heroitem", hero);
        param.Add("available", isAvailable);

        GenericBaseDialog<HeroInfoDialog>.show_dialog(param);
    }

    public virtual void refresh() {

        if (base_class == null) {
            return;
        }

        title.text = hero == null ? base_class.name : hero.HeroShortName;

        // The as-cast gives null when wnd is not a HeroShopDialog, and the call then throws, so
        // wnd must be a HeroShopDialog.
        if (!(wnd as HeroShopDialog).is_hero_available(base_class)) {
            icon_installer.Widget.color = Color.gray;
            // A locked class gets a grey icon and a lock text built from its "_open_on_level"
            // parameter.
            lock_text.text = LanguageManager.get_key("altar_dialog_hero_upgrade", base_class.get_param<object>("_open_on_level"));
        } else {
            icon_installer.Widget.color = Color.white;
            m_level_tooltip.gameObject.SetActive(true);
            m_power_tooltip.gameObject.SetActive(true);
            // hero is looked up only for an available class; for a locked class it keeps its
            // earlier value, null at first.
            hero = HeroesManager.check_purshed_hero(base_class);
            lock_text.gameObject.SetActive(false);
            isAvailable = true;
            if (hero != null) {
                level_label.gameObject.SetActive(true);
                powerup_label.gameObject.SetActive(true);

                level_label.text = hero.Level.ToString();
                powerup_label.text = hero.PowerUp.ToString();

                timer_container.SetActive(false);
                hero_ready_text.gameObject.SetActive(true);
                hero_ready_text.text = LanguageManager.get_key("hero_dialog_bought");

                if (hero.is_resting) {
                    hero_ready_text.gameObject.SetActive(false);
                    timer_container.SetActive(true);
                    leveup_container.SetActive(hero.CanUpgrade);
                    time_to_rest.text = StringHelper.seconds_to_time(hero.RestingTime);
                } else {
                    timer_container.SetActive(false);
                    leveup_container.SetActive(hero.CanUpgrade);
                    // A hero that isn't resting shows white defence text when in defence, or green
                    // bought text otherwise.
                    hero_ready_text.text = hero.is_inDefence ? LanguageManager.get_key("hero_dialog_defence") : LanguageManager.get_key("hero_dialog_bought");
                   
                    hero_ready_text.color = hero.is_inDefence ? Color.white : Color.green;
                    if(hero.CanUpgrade) {
                        timer_container.SetActive(false);
                    }
                }

            } else {
                level_label.gameObject.SetActive(false);
                powerup_label.gameObject.SetActive(false);
                hero_ready_text.gameObject.SetActive(false);
                m_level_tooltip.gameObject.SetActive(false);
                m_power_tooltip.gameObject.SetActive(false);
                
                hero_ready_text.cachedGameObject.SetActive(false);
                m_levelup_label.cachedGameObject.SetActive(false);
                // An unbought hero's buy button shows the money icon; the resting branch below
                // switches it to gold.
                m_buttonSprite.spriteName = "icon_hud_money";
            }
        }

        if (hero != null) {
            if (hero.is_resting) {
                speed_up_button.gameObject.SetActive(true);
                // The button is rebound on every refresh, so its gold cost follows the remaining
                // rest seconds as the countdown runs.
                setup_button(speed_up_button, "speed_up", LanguageManager.get_key("altar_dialog_hero_speed_button", CostsManager.get_gold_for_seconds(hero.RestingTime)), "text");
                m_buttonSprite.spriteName = "icon_hud_gold";
            } else {
                speed_up_button.gameObject.SetActive(false);
            }
        }
    }
}
