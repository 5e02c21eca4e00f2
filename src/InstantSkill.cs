/*
 * Applies a skill's effects at once and draws a short beam from the caster's skill anchor to the
 * target. For an object target, each effect goes to every target that get_targets_for_effect
 * returns, and spawn_effect runs once per effect for its first target. For a point target, this
 * class adds only visuals to what the base does. Subclasses supply those visuals through the
 * virtual spawn_effect and spawn_projectile hooks, which do nothing or build the default beam
 * here.
 */
using UnityEngine;
using System;

public class InstantSkill : SkillBase
{
    public InstantSkill() : base() { }

    protected override void add_effects(ObjectBase obj)
    {
        base.add_effects(obj);
        float max_duration = 0;

        if (_effects != null) {
            for (int i = 0; i < _effects.Length; i++) {
                // max_duration is a running maximum, so spawn_effect gets the longest duration
                // among the effects up to this one: durations 3 then 1 give 3 both times.
                max_duration = Math.Max(max_duration, _effects[i].duration);
                bool got_spawned = false;
                foreach (ObjectBase target_obj in SkillBase.get_targets_for_effect(_effects[i], obj, obj.object_transform.position)) {
                    // Instant effects share one instance across targets; lasting ones get a copy
                    // each, so every target keeps its own timer, which starts from the remaining
                    // duration.
                    if (_effects[i].is_instant) {
                        target_obj.add_effect(_effects[i]);
                    }
                    else {
                        target_obj.add_effect(_effects[i].make_copy());
                    }
                    if (!got_spawned) {
                        got_spawned = true;
                        spawn_effect(target_obj, max_duration);
                    }
                }
            }
        }
        if (_spawn_projectiles)
        {
            spawn_projectile(obj, max_duration);
        }
    }

    protected override void add_effects(Vector3 target)
    {
        base.add_effects(target);
        float max_duration = 0;

        for (int i = 0; i < _effects.Length; i++) {
            max_duration = Math.Max(max_duration, _effects[i].duration);
        }
        spawn_projectile(target, 0);
        spawn_effect(target, max_duration);
    }

    protected virtual GameObject base_spawn_projectile(Vector3 target_pos, float duration)
    {
        GameObject obj = ResourcesManager.GetInstatinatedPrefab(_projectile_prefab_path);
        obj.transform.position = caster_object.skill_anchor.position;
        obj.transform.LookAt(target_pos);
        Vector3 scl = obj.transform.localScale;
        // Stretches the beam along local z by the anchor-to-target distance, so a target 8 units
        // away gives a z scale of 8.
        scl.z = (target_pos - caster_object.skill_anchor.position).magnitude;
        obj.transform.localScale = scl;
        AutoDestroy d = obj.AddComponent<AutoDestroy>();
        // The beam is removed after 0.3 seconds whatever duration is passed in.
        d.destroy_timeout = 0.3f;
        return obj;
    }

    protected virtual void spawn_projectile(ObjectBase obj, float duration)
    {
        base_spawn_projectile(obj.object_transform.position, duration);
    }

    protected virtual void spawn_projectile(Vector3 target, float duration)
    {
        base_spawn_projectile(target, duration);
    }

    protected virtual void spawn_effect(Vector3 target, float duration) { }
    protected virtual void spawn_effect(ObjectBase obj, float duration) { }
    protected virtual float projectile_length { get { return 0; } }
}
