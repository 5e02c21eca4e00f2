/*
 * A melee hero whose level comes from the player's hero records and whose attributes report every
 * hitpoint change to AttackManager. On death it disables its AI and collider and plays the death
 * animation. process_dead then spawns a teleport effect at 3 s and destroys the object at 4 s.
 * Skills load from "_skills" only when the viewing user is not the player.
 */
using System.Collections;
using UnityEngine;

public class HeroBase : MeleeUnitBase
{
    private int _powerup_level;
    private bool _teleport_spawned;

    protected override void process_dead()
    {
        if (is_dead)
        {
            // The first frame at or past 3 s spawns the effect once; a later frame at or past 4 s
            // destroys the object.
            _die_timer += Time.deltaTime;
            if (_die_timer >= 3f && !_teleport_spawned)
            {
                _teleport_spawned = true;
                AutoDestroyEffect autoDestroyEffect = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Misc/undeploy_effect", 2f);
                autoDestroyEffect.cachedTransform.position = object_transform.position;
            }
            else if (_die_timer >= 4f)
            {
                destroy();
            }
        }
    }

    public int powerup_level
    {
        get
        {
            return _powerup_level;
        }
        set
        {
            _powerup_level = value;
        }
    }

    protected override void init_attributes()
    {
        attributes = new HeroObjectAttributes();
        (attributes as HeroObjectAttributes).on_hitpoints_changed += on_hitpoints;
    }

    private void on_hitpoints()
    {
        // Reports lost health, e.g. max 1000 with 700 left reports 300.
        MonoSingleton<AttackManager>.Instance.damage_hero(this, attributes.max_hitpoints.value - attributes.hitpoints);
    }

    public override void die(ObjectBase killer)
    {
        is_dead = true;
        if (on_death != null)
        {
            on_death();
        }
        if (_ai != null)
        {
            _ai.enabled = false;
        }
        Collider component = GetComponent<Collider>();
        if ((bool)component)
        {
            component.enabled = false;
        }
        // Sound and destroy effect are skipped when the hero killed itself.
        if (killer != this)
        {
            play_death_sound();
            play_destroy_effect();
        }
        RemoveItemFromAllLists();
        deactivate();
        if (_animation_controler != null)
        {
            _animation_controler.play_die();
            _animation_controler.play_queued("death_idle");
        }
    }

    public override void show_info_window()
    {
        Hashtable _data = new Hashtable();
        _data.Add("baseclass", base_class);
        _data.Add("available", false);
        // The player index is 0 for the own user and 1 otherwise.
        _data.Add("heroitem", HeroesManager.player_hero_by_id(base_class.class_id, Config.is_player_user() ? 0 : 1));
        _data.Add("player", Config.is_player_user() ? 0 : 1);
        _data.Add("can_power_up", Config.is_player_user());
        HeroInfoDialog.show_dialog(_data);
    }

    protected override void load_skills()
    {
        if (Config.is_player_user())
        {
            return;
        }
        Hashtable param = base_class.get_param<Hashtable>("_skills");
        if (param == null)
        {
            return;
        }
        int _level = level;
        foreach (DictionaryEntry item in param)
        {
            // Each entry maps a skill name to its minimum level; a skill at 3 loads for levels 3
            // and up. Skills that report empty are dropped.
            if ((int)item.Value <= _level)
            {
                SkillBase skillBase = class_baseclass_from_name(item.Key.ToString()).get_new_class_instance() as SkillBase;
                skillBase.caster_object = this;
                skillBase.init();
                if (!skillBase.is_empty_skill())
                {
                    _skills.Add(skillBase);
                }
            }
        }
    }

    public override int level
    {
        get
        {
            // -1 marks an unresolved level; the first read looks up the hero item by id and
            // player, falls back to 1 and caches the result.
            if (_level == -1)
            {
                HeroItem heroItem = HeroesManager.player_hero_by_id(id, player);
                if (heroItem != null)
                {
                    _level = heroItem.Level;
                }
                else
                {
                    _level = 1;
                }
            }
            return _level;
        }
        set
        {
            int[] param = base_class.get_param<int[]>("_levels");
            // Capped at the number of "_levels" entries, e.g. 12 with 10 entries becomes 10.
            _level = Mathf.Min(value, param.Length);
        }
    }

    protected override void play_replay_animation(ReplayEvent ev)
    {
        base.play_replay_animation(ev);
        if (ev.value_anim.type == 4)
        {
            // Replay animation type 4 marks the hero dead so the process_dead timeline runs.
            is_dead = true;
        }
    }
}
