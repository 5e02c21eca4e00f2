/*
 * Base homing projectile. Callers set target, attacker, damage, area, speed and hit length through
 * write-only properties. Each physics step it moves toward the target and, once within reach,
 * applies damage and deactivates itself. If the target is gone, it keeps flying to the last stored
 * position. When _aoe is at most 1 damage goes to the single target; otherwise it goes to every
 * object in the radius on the target's player layer. Objects whose priority_tag equals
 * primary_target get primary_multiplier.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProjectileBase : CachedBehaviour
{
    protected ObjectBase _target;
    
    protected ObjectBase _attacker;
    
    protected Vector3 _last_target_position;

    protected float _speed = 25;
    
    protected float _damage;
    
    protected float _length;
    
    protected float _aoe;
    
    protected Transform my_transform;
    
    public string hit_effect;
    
    public float hit_effect_timer = 0.2f;
    
    protected int target_mask;
    
    public float primary_multiplier = 1;
    
    public int primary_target = -1;

    public virtual ObjectBase target
    {
        set
        {
            _target = value;
            if(_target)
                target_mask = 1 << Config.PLAYER_LAYERS[(int)_target.player];
        }
    }

    public virtual void set_target_position(Vector3 pos)
    {
        _last_target_position = pos;
    }

    public ObjectBase attacker
    {
        set
        {
            _attacker = value;
        }
    }

    public float damage
    {
        set
        {
            _damage = value;
        }
    }

    public float aoe
    {
        set 
        {
            _aoe = value;
        }
    }

    public float speed
    {
        set
        {
            _speed = value;
        }
    }

    public float length
    {
        set
        {
            _length = value;
        }
    }

    public virtual void Start()
    {
        my_transform = transform;
        if(_target)
        {
            my_transform.LookAt(_target.model_center);
        }
    }

    protected virtual void FixedUpdate()
    {
		if(_target != null )
		{
			_last_target_position = _target.model_center;
		}
        Vector3 tpos2target = _last_target_position - my_transform.position;       
        float distance = _speed * Time.deltaTime;
        float len_and_dist_sqrt = (_length + distance)*(_length + distance);
        // The arrival test compares squared distances. With length 2 and a step of 0.5, the
        // projectile hits once it is within 2.5 units, which is 6.25 squared.
        if(tpos2target.sqrMagnitude <= len_and_dist_sqrt)
        {
            on_goal();
			gameObject.SetActive(false);
			return;
        }
        my_transform.Translate(tpos2target.normalized * distance, Space.World);
        my_transform.LookAt(_last_target_position);
    }
    
    protected virtual void on_goal()
    {
        if (!string.IsNullOrEmpty(hit_effect))
        {
            AutoDestroyEffect e = EffectsManager.Instance.spawn_effect(hit_effect, hit_effect_timer);
            e.cachedTransform.position = my_transform.position;
        }
        
        // An _aoe of 1 or less means single-target damage, and nothing is hit if the target is
        // already gone.
        if (_aoe <= 1)
        {
            if(_target)
            {
                if(_target.priority_tag == primary_target)
                    _target.hit(_damage*primary_multiplier, _attacker, ObjectBase.DamageType.NORMAL);
                else
                    _target.hit(_damage, _attacker, ObjectBase.DamageType.NORMAL);
            }
            return;
        }
        
        
        List<ObjectBase> objects = ObjectsInRadiusManager.objects_in_radius_physics_mask(_last_target_position, _aoe, target_mask);
        foreach(ObjectBase temp_base in objects)
        {
            if(temp_base.priority_tag == primary_target)
                temp_base.hit(_damage*primary_multiplier, _attacker, ObjectBase.DamageType.NORMAL);
            else
                temp_base.hit(_damage, _attacker, ObjectBase.DamageType.NORMAL);
        }
    }
}
