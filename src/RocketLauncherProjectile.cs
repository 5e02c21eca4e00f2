/*
 * Rocket that leaves the launcher at a random upward angle, curves toward a fixed point and deals
 * area damage on arrival. Setting target or target position calls capture_target, which restarts
 * the particle systems, shows the rocket mesh and aims it. The target's position is read only
 * there, so the rocket does not follow a moving target. After impact the rocket and particles
 * stop, and the object is deactivated hide_delay seconds later so the trails can fade. The
 * attacker must be set before Start, which reads its _priorities array.
 */
using UnityEngine;
using System.Collections.Generic;

public class RocketLauncherProjectile : ProjectileBase
{
    public ParticleSystem trace;
    public ParticleSystem flares;
    public GameObject rocket;
    public float hide_delay = 0.5f;
    bool is_disabled;
    int[] priorities;

    public override void Start()
    {
        my_transform = transform;
        hit_effect = "Prefubs/Misc/rocket_launcher_target_hit";
        hit_effect_timer = 0.4f;
        priorities = _attacker.base_class.get_param<int[]>("_priorities");
    }

    public override void set_target_position(Vector3 pos)
    {
        _last_target_position = pos;
        capture_target();
    }

    void capture_target()
    {
        if(my_transform == null)
            my_transform = transform;
        trace.Play();
        flares.Play();
        rocket.SetActive(true);
        is_disabled = false;
        Vector3 euler_angl = Vector3.zero;
        if(_target != null )
            _last_target_position = _target.object_transform.position;
        euler_angl = Quaternion.LookRotation(_last_target_position - my_transform.position).eulerAngles;
        // The launch direction is pitched up 20 degrees and turned by one of -20, -10, 0, 10 or 20
        // degrees, because the integer Random.Range leaves out its upper bound of 5.
        euler_angl.x += -20;
        euler_angl.y += -20 + 10*Random.Range(0, 5);
        my_transform.rotation = Quaternion.Euler(euler_angl);
    }

    public override ObjectBase target
    {
        set
        {
            base.target = value;
            capture_target();
        }
    }

    protected virtual void FixedUpdate()
    {
        if(is_disabled)
            return;
        
        Vector3 tpos2target = _last_target_position - my_transform.position;
        float distance = _speed * Time.deltaTime;
        float len_and_dist_sqrt = (_length + distance)*(_length + distance);
        if(tpos2target.sqrMagnitude <= len_and_dist_sqrt)
        {
            on_goal();
            rocket.SetActive(false);
            flares.Stop();
            trace.Stop();
            is_disabled = true;
            Invoke("Hide", hide_delay);
            return;
        }
        // The rocket turns faster as it closes in. The lerp factor adds three times the ratio of
        // squared reach to squared distance, so at twice the reach distance it adds 0.75.
        my_transform.rotation = Quaternion.Lerp(my_transform.rotation, Quaternion.LookRotation(tpos2target), Time.fixedDeltaTime *3+3*len_and_dist_sqrt/tpos2target.sqrMagnitude);
        my_transform.Translate(Vector3.forward * distance, Space.Self);
    }
    
    protected override void on_goal()
    {
        List<ObjectBase> objects = ObjectsInRadiusManager.objects_in_radius_physics_mask(_last_target_position, _aoe, target_mask);
        foreach(ObjectBase temp_base in objects)
        {
            // Only objects matching the first priority get the attacker's primary damage
            // multiplier. Because priorities[0] is read, the array needs at least one entry.
            float mult = priorities[0] == temp_base.priority_tag ? _attacker.attributes.primary_damage_multiplier : 1;
            if (!string.IsNullOrEmpty(hit_effect))
            {
                AutoDestroyEffect e = EffectsManager.Instance.spawn_effect(hit_effect, hit_effect_timer);
                e.cachedTransform.position = my_transform.position;
            }
            temp_base.hit(mult * _damage, _attacker, ObjectBase.DamageType.NORMAL);
        }
        AutoDestroyEffect explosion = EffectsManager.Instance.spawn_effect("Prefubs/Misc/Particles/medium_explosion", 5f);
        explosion.cachedTransform.position = _last_target_position;
        
        SoundManager.Instance.play("small_explosion", _last_target_position);
    }
    
    protected void Hide()
    {
        gameObject.SetActive(false);
    }
}
