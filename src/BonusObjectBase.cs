/*
 * Represents a collectable bonus placed as a building. set_bonus_data turns a reward into an
 * amount and a currency, execute_tool offers a collect button for that currency, and pick queues
 * the server request and shows the floating amount. It reports a zero object mask and no shadow,
 * and it does nothing when its prefab loads.
 */
using System;
using System.Collections;
using UnityEngine;

public class BonusObjectBase : BuildingBase
{
    #region Public methods

    public override bool execute_tool()
    {
        // The base execute_tool is not called, so the menu holds only the collect button.
        _current_menu = Config.gui_manager.show_menu_for_object(this);

        _current_menu.add_collect_bonus_button(_is_gold);

        play_select_sound();

        return true;
    }

    public void set_bonus_data(String key, RewardData reward)
    {
        _bonus_key = key;

        var drop = Config.reward_manager.get_drop("pick", reward, 1f);

        // Money takes precedence over gold. If the drop has neither, output is left unchanged and
        // the bonus stays non-gold.
        if (drop.ContainsKey("money"))
        {
            output = (int)drop["money"];
        }
        else 
        {
            if (drop.ContainsKey("gold"))
            {
                output = (int)drop["gold"];
                _is_gold = true;
            }
        }
    }

    public void pick()
    {
        // The command carries only the bonus key, and the float text is shown at once without
        // waiting for the queued request.
        Config.request_queue.add_queued_command("pick_daily_bonus",
                                                new System.Collections.Hashtable
                                                {
                                                    { "key", _bonus_key }
                                                },
                                                null, null
            );

        if (_is_gold)
        {
            Config.gui_manager.spawn_float_text_world("+" + output, object_transform.position, Config.c_gold, 20);
        }
        else
        {
            Config.gui_manager.spawn_float_text_world("+" + output, object_transform.position, Config.c_money, 20);
        }
    }

    #endregion

    #region Inherited methods

    public override void on_prefab_loaded()
    {
    }

    public override int object_mask(int caster_player)
    {
        return 0;
    }

    protected override void play_select_sound()
    {
        SoundManager.Instance.play("select_military_building", object_transform.position);
    }

    public override void play_death_sound()
    {
        SoundManager.Instance.play("destroy_bonus", object_transform.position);
    }

    public override bool is_bonus
    {
        get { return true; }
    }

    public override Vector3 shadow_size
    {
        get { return BuildingShadowManager.NONE; }
    }

    #endregion

    #region Private fields

    private String _bonus_key;
    private bool _is_gold;

    #endregion
}
