/*
 * Holds the shared state and lifecycle of a unit skill. The constructor reads all settings through
 * base_class parameters, normalises the cooldown and target count, and copies the effect
 * templates. update drives a targeted cast: it turns the caster toward skill_target, waits out the
 * casting time, then calls use_skill and starts the cooldown through on_skill_used. Event-driven
 * skills go through process_event, which checks the cooldown and trigger name before calling
 * process_skill. Replays call fake_use with recorded positions instead of selecting targets.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using HOTween = Holoville.HOTween.HOTween;

public class SkillBase
{
    public const int MASK_UNIT = ObjectsInRadiusManager.TARGET_ALLY_UNIT, MASK_UNIT_ENEMY = ObjectsInRadiusManager.TARGET_ENEMY_UNITS;
    protected ISkillEffect[] _effects;
    protected ISkillEffect _main_effect;

    protected string _projectile_prefab_path;
    protected bool _spawn_projectiles;
    protected string _effect_prefab_path;
    protected bool _spawn_effect;

    /// <summary>
    /// Seconds between uses; after construction this is never below Config.SKILL_REUSE_INTERVAL.
    /// </summary>
    protected float _countdown;
    /// <summary>
    /// Time.time after which the skill may be used again; 0 means ready at once.
    /// </summary>
    protected float _skill_timer;

    /// <summary>
    /// When the pending cast completes; _cast_end_timer stays 0 until the cast fires.
    /// </summary>
    protected float _cast_timer;
    protected float _cast_end_timer;
    protected float _casting_time;
    protected bool _casting;

    protected float _range;
    protected int _target;

    protected int _primary_target;
    protected float _primary_multiplier;

    protected int _targets_count;
    protected bool _is_aura;

    string _cast_sound;

    string _trigger;

    bool _channeling;

    public bool rotate;
    public ObjectBase caster_object;
    protected ObjectBase skill_target;
    private ObjectAttributes _fake_attributes;

    /// <summary>
    /// Skips all parameter reading and effect setup, leaving every field at its default.
    /// </summary>
    public SkillBase(bool fake)
    {
    }

    public SkillBase()
    {
        _range = base_class.get_param<float>("_range");
        _target = base_class.get_param<int>("_target");
        _primary_target = base_class.get_param<int>("_primary_target", 0);
        _primary_multiplier = base_class.get_param<float>("_primary_multiplier", 1f);
        _targets_count = base_class.get_param<int>("_targets_count");
        _countdown = base_class.get_param<float>("_countdown");
        _is_aura = base_class.get_param<bool>("_aura");
        rotate = base_class.get_param<bool>("_rotate");
        _cast_sound = base_class.get_param<string>("_cast_sound");
        _projectile_prefab_path = base_class.get_param<string>("_projectile_path");
        _effect_prefab_path = base_class.get_param<string>("_effect_path");
        // A missing path turns off projectile or effect spawning.
        _spawn_projectiles = !(_projectile_prefab_path == null);
        _spawn_effect = !(_effect_prefab_path == null);
        _trigger = base_class.get_param<string>("_trigger");

        _skill_timer = 0;
		// Casting takes at least 0.35 seconds even when the parameter is missing or smaller.
		_casting_time = Mathf.Max(base_class.get_param<float>("_casting_time"), 0.35f);
        _channeling = base_class.get_param<bool>("_channeling", false);
        // Auras reapply every reuse interval, and shorter cooldowns are raised to that interval.
        if (_is_aura || _countdown <= Config.SKILL_REUSE_INTERVAL)
        {
            _countdown = Config.SKILL_REUSE_INTERVAL;
        }
        // Zero or a negative value means no limit on the number of targets.
        if (_targets_count <= 0)
        {
            _targets_count = int.MaxValue;
        }

        init_effects();
    }

    public ObjectAttributes attributes
    {
        get
        {
            // Without a caster, falls back to the attributes built by set_fake_attributes.
            return caster_object != null ? caster_object.attributes : _fake_attributes;
        }
    }

    public void set_fake_attributes(Baseclass baseclass, int unit_current_level)
    {
        _fake_attributes = new ObjectAttributes();
        _fake_attributes.load_from_baseclass(baseclass, unit_current_level);
    }

    public bool is_empty_skill()
    {
        return _main_effect == null;
    }

    private void init_effects()
    {
        ISkillEffect[] effects = base_class.get_param<ISkillEffect[]>("_effects");

        if (effects != null)
		{
            _effects = new ISkillEffect[effects.Length];
            for (int i = 0; i < effects.Length; ++i)
            {
                _effects[i] = effects[i].make_copy();
				// The hash combines class id and index, so the second effect of class 12 becomes
				// effect_12_1.
				_effects[i].hash = "effect_" + base_class.class_id.ToString() + "_" + i;

                // An effect target of 0 means the effect inherits the skill's target mask.
                if(_effects[i].target == 0)
                    _effects[i].target = _target;

                if(caster_object != null)
                    _effects[i].caster_player = caster_object.player;

                _effects[i].skill = this;

                if (_is_aura) _effects[i].can_be_dispell = false;
                // Aura effects last two reuse intervals, so each refresh lands before the previous
                // application expires.
                _effects[i].duration = _is_aura ? Config.SKILL_REUSE_INTERVAL * 2 : _effects[i].duration;
                // Any of the low three bits of the mask marks the effect positive: mask 9 has bit
                // 1 set and counts as positive, while mask 8 does not.
                _effects[i].is_positive = (_target & 7) > 0;
                _effects[i].effect_prefab_path = _effect_prefab_path;
                _effects[i].update_bonus_damange();
			}
            // The first effect becomes the main one; with no effects, is_empty_skill returns true.
            if (_effects.Length > 0) _main_effect = _effects[0];
		}
        else
        {
            _effects = new ISkillEffect[0];
        }
    }

    public virtual void init()
    {
    }

    public virtual bool update()
    {
        // A missing or dead target ends the cast, and returning true tells the caller this update
        // is finished.
        if (skill_target == null || skill_target.is_dead)
        {
            caster_object.stop_cast_animation();
            _casting = false;
            return true;
        }
        if (_casting)
        {
            // Fires once after the casting time elapses. The true argument makes use_skill report
            // success and record the event even when no target is found.
            if (_cast_end_timer == 0 && _cast_timer < Time.time)
            {
                if (use_skill(true)) on_skill_used();
                _cast_end_timer = Time.time + 0.2f;
                caster_object.stop_cast_animation();
                _casting = false;
                return true;
            }
            return false;
        }

        // Only the horizontal direction counts, so height differences do not block the cast.
        var direction = skill_target.object_transform.position - caster_object.look_object.position;
        direction.y = 0;

        var angle = 0f;

        if (direction != Vector3.zero)
        {
            var direction_rotation = Quaternion.LookRotation(direction);
            angle = Quaternion.Angle(direction_rotation, caster_object.look_object.rotation);
        }

        // The caster must face within 5 degrees of the target before casting begins; until then
        // each update only turns it.
        if (Mathf.Abs(angle) > 5f)
        {
            caster_object.look_at(skill_target);
            return false;
        }

        _cast_timer = Time.time + _casting_time;
        _cast_end_timer = 0;
        _casting = true;
        caster_object.play_cast_animation();
        return false;
    }

    public bool can_start_cast
    {
        get
        {
            // Picks the first valid target in range, replaced by the AI's current target when that
            // one is also valid.
            if (_skill_timer < Time.time)
            {
                ObjectBase okTarget = null;
                foreach (var obj in ObjectsInRadiusManager.objects_in_radius_target_mask(caster_object, _range, _target))
                {
                    if (_effects[0].is_valid_target(obj))
                    {
                        if (okTarget == null) okTarget = obj;
                        if (caster_object.ai.current_target == obj)
                        {
                            okTarget = obj;
                            break;
                        }
                    }
                }

                if (okTarget)
                {
                    skill_target = okTarget;
                    return true;
                }
            }

            return false;
        }
    }

    protected void play_cast_sound()
    {
        if (!string.IsNullOrEmpty(_cast_sound)) SoundManager.Instance.play(_cast_sound, caster_object.object_transform.position);
    }

    public virtual bool use_skill(bool force = false)
    {
        bool flag = false;
        List<Vector3> selectedTargets = new List<Vector3>();

        int count = 0;
        foreach (var target in ObjectsInRadiusManager.objects_in_radius_target_mask(caster_object, _range, _target))
        {
            // A main effect aimed at mask 1 while the skill's mask is something else is applied
            // once to the caster, as soon as the radius query yields any object.
            if (_target != 1 && _main_effect.target == 1)
            {
                add_effects(caster_object);
                count++;
                flag = true;
                break;
            }

            if (target != null)
            {
                // Auras skip the validity check and affect every object the query returns.
                if (is_aura || _main_effect.is_valid_target(target))
                {
                    // The caster is skipped unless bit 1 of the skill's mask allows it.
                    if (target == caster_object && (_target & 1) == 0) continue;
                    add_effects(target);

                    // Positions are kept only for projectile skills, matching fake_use, which
                    // rebuilds effects only when _spawn_projectiles is set.
                    if (_spawn_projectiles) selectedTargets.Add(target.object_transform.position);

                    count++;
                    flag = true;
                    // With _targets_count at int.MaxValue, the loop covers every object returned.
                    if (count >= _targets_count) break;
                }
            }
        }

        if (flag || force)
        { 
            // Aura uses are not recorded.
            if (!_is_aura) caster_object.records_event(new ReplayEvent(ReplayEvent.ReplayEventType.USE_SKILL, new ReplayUseSkillEvent(base_class.class_id, selectedTargets)));
        }

        return flag || force;
    }

    protected virtual void on_skill_used()
    {
        // The cooldown starts from the moment of use: with a countdown of 8 at Time.time 100, the
        // skill is ready again after 108.
        _skill_timer = Time.time + _countdown;
        play_cast_sound();
        play_custom_effect();
    }

    /// <summary>
    /// Replays the skill at recorded positions without searching for targets.
    /// </summary>
    public virtual void fake_use(List<Vector3> targets)
    {
        if (_spawn_projectiles)
        {
            for (int i = 0; i < targets.Count; i++) add_effects(targets[i]);
        }

        play_cast_sound();
        play_custom_effect();
    }

    protected virtual void play_custom_effect()
    {
    }

    protected virtual void add_effects(Vector3 target)
    {
    }

    protected virtual void add_effects(ObjectBase obj)
    {
    }

    public virtual bool process_event(string skill_event, object param = null)
    {
        // Taking damage while channelling cancels the cast but still puts the skill on cooldown.
        if (_casting && _channeling && skill_event == "damage_recieved")
        {
            _casting = false;
            skill_target = null;
            on_skill_used();
            return false;
        }

        if (_skill_timer > Time.time) return false;

        if (skill_event == _trigger)
        {
            // Skills with rotate set report the match without applying anything or starting the
            // cooldown here.
            if (rotate) return true;

            if(process_skill(param))
            {
                on_skill_used();
                return true;
            }

        }
        return false;
    }

    protected virtual bool process_skill(object param)
    {
        return use_skill();
    }

    // get target in selected area for effect
    public static IEnumerable get_targets_for_effect(ISkillEffect effect, ObjectBase target_object, Vector3 target_position)
    {
        // In replay mode no targets are yielded.
        if (Config.mode == StageMode.MODE_REPLAY) yield break;

        // A radius of 1 or less means a single target: only the given object, if present.
        if (effect.radius <= 1)
        {
            if (target_object)
            {
                yield return target_object;
            }
        }
        else
        {
            // Larger radii gather every valid object around target_position, using the effect's
            // own caster player and target mask.
            foreach (var obj in ObjectsInRadiusManager.objects_in_radius_target_mask(effect.caster_player, target_position, effect.radius, effect.target))
            {
                if (effect.is_valid_target(obj))
                {
                    yield return obj;
                }
            }
        }
    }

    public virtual Baseclass base_class
    {
        get
        {
            // Subclasses supply the parameter source for the constructor by overriding this.
            return null;
        }
    }

    public virtual int primary_target
    {
        get
        {
            return _primary_target;
        }
    }

    public virtual int target
    {
        get
        {
            return _target;
        }
    }

    public virtual float primary_multiplier
    {
        get
        {
            return _primary_multiplier;
        }
    }

    public virtual float range
    {
        get
        {
            return _range;
        }
    }

    public bool is_aura
    {
        get
        {
            return _is_aura;
        }
    }

    public virtual List<SkillDescriptionParameter> get_skill_description()
    {
        var result = new List<SkillDescriptionParameter>();

        for (var i = 0; i < _effects.Length; i++)
        {
            _effects[i].add_effect_description(result);
        }

        // Range and casting time are listed only above 1 unit and 1 second, so the minimum
        // 0.35-second cast is never shown.
        if (_range > 1)
        {
            result.Add(new SkillDescriptionParameter(LanguageManager.get_key(_is_aura ? "skill_dialog_range_aura" : "skill_dialog_range_use"), _range.ToString(), SkillDescriptionParameter.ParameterType.Netural));
        }

        if (_casting_time > 1.0f)
        {
            result.Add(new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_casting_time"), LanguageManager.get_key("seconds_medium", _casting_time.ToString()), SkillDescriptionParameter.ParameterType.Netural));
        }

        return result;
    }
}
