/*
 * Selector button for one hero on the attack or deploy screen. Clicking a hero that isn't deployed
 * selects it and installs a placement tool with set_deployed as its callback. When the tool
 * reports the placed unit, set_deployed stores it, marks the hero deployed and clears selection.
 * deployed starts true when the hero already has a defence assignment. Update redraws the icon
 * alpha and health bar every frame from that state.
 */
using System.Collections;
using UnityEngine;

public class HeroAttackItem : UnitSelectorItem {
    public UISprite progress_bar;
    public GameObject progress_conainer;

    private bool deployed;
    private HeroItem hero;
    private UnitBase _deployed_hero;

    /// <summary>
    /// If the button is destroyed while selected, this resets the field tool so the placement tool
    /// doesn't stay active without its button.
    /// </summary>
    private void OnDestroy() {
        if (selected) {
            Config.field.set_tool("none");
        }
    }

    public void init(HeroItem hero_item) {
        hero = hero_item;
        init_icon();

        count.gameObject.SetActive(false);
        deployed = !string.IsNullOrEmpty(hero_item.Defence);
        setup_tooltip(use_btn.gameObject, hero.HeroName);
        refresh();
    }

    protected override void init_icon() {
        icon_sprite.IconPivot = UIWidget.Pivot.Bottom;
        icon_sprite.depth = 1;
        icon_sprite.reliativeWidth = icon_width;
        icon_sprite.SetupIcon(hero.BaseClass.shop_icon, Config.gui_manager.icons_atlas);
    }

    void Update() {
        // There are three cases. A hero not deployed shows at full alpha. A deployed hero with a
        // placed unit shows at full alpha with a health bar. A hero deployed without a unit from
        // this screen, such as one already in defence, is faded to 0.2 with no bar.
        if (_deployed_hero || !deployed) {
            icon_sprite.alpha = 1;
           
            if (_deployed_hero && _deployed_hero.attributes.max_hitpoints.value > 0) {
                progress_conainer.SetActive(true);
                // The bar is 107 wide at full health; a ratio of 0.25 gives RoundToInt(26.75) =
                // 27.
                float progress = (_deployed_hero.attributes.hitpoints / _deployed_hero.attributes.max_hitpoints.value);
                progress_bar.width = Mathf.RoundToInt(107 * progress);
            }
        } else {
            icon_sprite.alpha = 0.2f;
            progress_conainer.SetActive(false);
        }
    }

    public override void refresh() {

    }

    private void set_deployed(UnitBase unit) {
        _deployed_hero = unit;
        deployed = true;
        selected = false;
        refresh();
    }

    protected override void on_use() {
        if (deployed) {
            // A deployed hero's button only installs unit_tool in dev builds outside deploy mode;
            // otherwise the click does nothing.
            if (Config.is_dev && Config.mode != StageMode.MODE_DEPLOY) {
                Config.field.set_tool("unit_tool", hero.BaseClass);
            }
        } else {
            panel.on_use(null);
            selected = true;
            if (Config.mode == StageMode.MODE_DEPLOY) {
                Config.field.set_tool("hero_deploy_tool", hero.BaseClass, new Hashtable { { "hero", hero }, { "callback", new UnitAttackDelegate(set_deployed) } });
            } else {
                Config.field.set_tool("hero_attack_tool", hero.BaseClass, new Hashtable { { "hero", hero }, { "callback", new UnitAttackDelegate(set_deployed) } });
            }
        }
    }
}
