/*
 * A ranged unit that heals instead of dealing damage. attack keeps the usual fire timing but calls
 * heal_ally when the bullet timer fires, using attributes.damage as the heal amount. A medic AI is
 * added only outside builder and deploy modes. Each heal ray is recorded as replay event 10 so
 * play_event can redraw it.
 */
using UnityEngine;

public class HealerUnitBase : RangeUnitBase
{
    protected override void add_ai()
    {
        if (Config.mode == StageMode.MODE_BUILDER || Config.mode == StageMode.MODE_DEPLOY)
        {
            return;
        }
        _ai = new MedicAI(this);
    }

    protected override void init_gun()
    {
    }

    public override void attack(ObjectBase target)
    {
        if (attributes.damage.base_value == 0f || _active_skill != null)
        {
            return;
        }
        if (_fire_timer <= Time.time)
        {
            start_attack_animation();
            // Deadlines scale with attack_rate: rate 2 and attack_delay 0.5 give a 0.5 s cycle
            // with the heal at 0.25 s.
            _fire_timer = Time.time + 1f / attributes.attack_rate.value;
            _bullet_timer = Time.time + attack_delay / attributes.attack_rate.value;
            _attack_sound_timer = Time.time + attack_sound_delay / attributes.attack_rate.value;
        }
        if (_attack_sound_timer <= Time.time)
        {
            // Set to infinity so the sound plays once per cycle until the next restart.
            _attack_sound_timer = float.PositiveInfinity;
            if ((bool)object_transform)
            {
                records_event(new ReplayEvent((sbyte)7, null));
                play_attack_sound();
            }
        }
        if (_bullet_timer <= Time.time)
        {
            _bullet_timer = float.PositiveInfinity;
            if (target != null)
            {
                heal_ally(target);
            }
        }
        look_at(target);
    }

    public override void play_event(ReplayEvent ev)
    {
        if (ev.type == 10)
        {
            heal_effect((Vector3)ev.value_v);
            return;
        }
        base.play_event(ev);
    }

    protected virtual void heal_ally(ObjectBase target)
    {
        spawn_heal_effect();
        if (attributes.attack_aoe.value > 1f)
        {
            // With an area above 1, every object on the target's player layer within the radius is
            // healed.
            ObjectBase[] array = ObjectsInRadiusManager.objects_in_radius_physics_mask(target.object_transform.position, attributes.attack_aoe.value, 1 << Config.PLAYER_LAYERS[target.player]).ToArray();
            foreach (ObjectBase objectBase in array)
            {
                // Adds to current hitpoints; HeroObjectAttributes clamps the result to
                // max_hitpoints.
                objectBase.attributes.hitpoints = attributes.damage.value + objectBase.attributes.hitpoints;
            }
        }
        else
        {
            target.attributes.hitpoints = attributes.damage.value + target.attributes.hitpoints;
        }
    }

    protected virtual void spawn_heal_effect()
    {
        // The ray goes to the AI's current target, which may differ from the target passed to
        // attack.
        ObjectBase currentTarget = _ai.current_target;
        if ((bool)currentTarget)
        {
            records_event(new ReplayEvent((sbyte)10, currentTarget.model_center));
            heal_effect(currentTarget.model_center);
        }
    }

    private void heal_effect(Vector3 _pos)
    {
        AutoDestroyEffect autoDestroyEffect = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Skills/heal_ray", 0.3f);
        float z = Vector3.Distance(_pos, object_transform.position);
        Vector3 localScale = autoDestroyEffect.transform.localScale;
        localScale.z = z;
        autoDestroyEffect.transform.localScale = localScale;
        autoDestroyEffect.cachedTransform.position = bullet_inital_position;
        autoDestroyEffect.transform.LookAt(_pos);
    }

    public override void go_to(ObjectBase target, bool force)
    {
        // Starts pathing only when no path phase is running, the target exists and the unit can
        // move.
        if (_path_step != 0 || !(bool)target || !(attributes.speed.value > 0f))
        {
            return;
        }
        _path_step = PathPhase.SEARCH_PATH;
        _target_build = (target.is_building ? (target as BuildingBase) : null);
        search_path(target.object_transform.position, Config.field.grid_builds_walls_mask);
    }
}
