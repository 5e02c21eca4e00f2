/*
 * A ranged unit that turns its look object toward targets on the horizontal plane and fires either
 * instantly through the base unit or by spawning a moving projectile effect from its gun.
 * Projectiles take their settings from the unit's attributes, aim at a live target or at a fixed
 * position, and come with a muzzle flash.
 */
using UnityEngine;

public class RangeUnitBase : UnitBase
{
    public override void look_at(ObjectBase target) {
        look_at(target.object_transform.position);
    }

    public override void look_at(Vector3 target_pos) {
        var dir = target_pos - look_object.position;
        // Ignoring height keeps the turn to a yaw; a target straight above or below gives a zero
        // direction, and the unit does not turn.
        dir.y = 0;
        if(dir == Vector3.zero)
            return;
        var rot = Quaternion.LookRotation(dir);

        // Turns at most 150 degrees per second of fixed step, for example 3 degrees per call at a
        // 0.02 s step.
        look_object.rotation = Quaternion.RotateTowards(look_object.rotation,
            rot, Time.fixedDeltaTime * 150f);
    }

    public override void on_prefab_loaded()
    {
		init_gun();

        base.on_prefab_loaded();
    }

    protected virtual Vector3 bullet_inital_position
    {
        // Falls back to the model center when there is no gun transform.
        get { return _gun == null ? model_center : _gun.position; }
    }

    protected virtual void spawn_muzzleflash()
    {
        if(!string.IsNullOrEmpty(muzzleflash_prefab) &&
            _gun != null)
        {
            var fire_effect = MonoSingleton<EffectsManager>.Instance.spawn_effect(muzzleflash_prefab, 0.1f);
            fire_effect.cachedTransform.position = _gun.position;
            fire_effect.cachedTransform.rotation = _gun.rotation;
        }
    }
    
    protected override ProjectileBase spawn_bullet(ObjectBase target, Vector3 fake_target,
        ObjectBase.DamageType dt)
    {
        // instant attacks
        if(attributes.projectile_speed == 0)
        {
            // Zero projectile speed means an instant hit through the base unit, always with NORMAL
            // damage.
            var result = base.spawn_bullet(target, fake_target, ObjectBase.DamageType.NORMAL);
            spawn_muzzleflash();
            return result;
        }

        var bullet = MonoSingleton<EffectsManager>.Instance.spawn_effect(projecctile_prefab, 15f);
        bullet.cachedTransform.position = bullet_inital_position; 
        var projectile = bullet.GetComponent<ProjectileBase>();
        if(projectile == null)
            projectile = bullet.gameObject.AddComponent<ProjectileBase>();
        
        if(target)
        {
            projectile.target = target;
            bullet.cachedTransform.LookAt(target.model_center); 
        } else
        {
            // Without a target, the projectile flies to the fake position.
            projectile.set_target_position(fake_target);
            bullet.cachedTransform.LookAt(fake_target);
        }
        
        projectile.attacker = this;
        projectile.damage = get_result_damage(target);
		projectile.primary_target = priorities[0];
		projectile.primary_multiplier = attributes.primary_damage_multiplier;
        projectile.aoe = attributes.attack_aoe.value;
        projectile.speed = attributes.projectile_speed;

		projectile.length = projectile_length;

        spawn_muzzleflash();
        
        return projectile;
    }

	protected virtual float projectile_length
	{
		get{ return 0f; }
	}
}
