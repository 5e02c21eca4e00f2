/*
 * Adds altar actions to the building menu and, on each tick for the player's own user, shows hero
 * resting as a factory progress widget. tick stores the HeroesManager.tick result in
 * heroes_resting, which producing exposes. It then creates, updates or destroys m_ufp depending on
 * whether ChooseClosestHero returns a hero.
 */
using System.Collections;
using UnityEngine;

public class AltarBase: BuildingBase
{
    private bool heroes_resting = false;

    private UnitsFactoryProgress m_ufp = null;

    public override bool execute_tool()
    {
        base.execute_tool();
        if(_current_menu)
        {
            _current_menu.add_deploy_button();
            
            // Training and healing are offered only while the altar is not upgrading, and healing
            // also needs some hero that needs healing.
            if(!is_upgrading)
            {
                _current_menu.add_train_hero_button();
                if(HeroesManager.heroes_need_heal())
                {
                    _current_menu.add_heal_hero_button();
                }
            }
        }

        return true;
    }

    public bool producing
    {
        get { return heroes_resting; }
    }

    public override void show_window(object param = null)
    {
        var data = new System.Collections.Hashtable();
        data.Add("content", Shoppables.get_department(Config.app_user.race, "heroes"));
        data.Add("baseclass", base_class);
        data.Add("focus", param);
        HeroShopDialog.show_dialog(data);
    }

    protected override void tick()
    {
        base.tick();

        if(Config.is_player_user())
        {
            heroes_resting = HeroesManager.tick();

            HeroItem hero = HeroesManager.ChooseClosestHero();
            if(hero != null)
            {
                // The widget is created on the first tick that finds a hero and is reused after
                // that.
                if(m_ufp == null)
                {
                    m_ufp = Config.gui_manager.show_progress_for_factory(this);
                }

                if(m_ufp._icon.spriteName != hero.BaseClass.shop_icon)
                {
                    m_ufp._icon.spriteName = hero.BaseClass.shop_icon;
                }

                // Progress is one minus the resting time over a full rest of six times the hero's
                // total hitpoints for Level - 1. With 100 hitpoints and RestingTime 150, the bar
                // reads 1 - 150/600 = 0.75.
                m_ufp.update_progress(1f - hero.RestingTime / (hero.BaseClass.get_total_hitpoints(hero.Level - 1) * 6f), StringHelper.seconds_to_time(hero.RestingTime, 4));
            }
            else
            {
                if(m_ufp != null)
                {
                    NGUITools.Destroy(m_ufp.gameObject);
                }

                m_ufp = null;
            }
        }
    }
}
