/*
 * Adds visible projectiles to a skill's effect application, aimed either at an object or at a
 * point. Both add_effects overrides first run the base behaviour, then spawn a projectile built by
 * spawn_base_projectile. That projectile is placed two units above the caster and takes the
 * skill's speed, effects and length. Subclasses can override projectile_length or the spawn
 * methods to change the missile.
 */
using UnityEngine;

public class ProjectileSkill : SkillBase
{
    public ProjectileSkill()
    {
    }

    protected override void add_effects(ObjectBase obj)
    {
        base.add_effects(obj);
        // Only the object overload checks the flag here; the point overload relies on
        // spawn_projectile(Vector3) checking it and returning null.
        if (_spawn_projectiles) spawn_projectile(obj);
    }

    protected override void add_effects(Vector3 target)
    {
        base.add_effects(target);
        spawn_projectile(target);
    }
    
    protected virtual SkillProjectile spawn_base_projectile()
    {
        var prefab = ResourcesManager.GetInstatinatedPrefab(_projectile_prefab_path);
        prefab.transform.position = caster_object.object_transform.position;
        prefab.transform.Translate(Vector3.up * 2);

        var projectile = prefab.AddComponent<SkillProjectile>();
        projectile.speed = base_class.projectile_speed;
        // The projectile receives the skill's own effect array reference, so both share the same
        // effect objects.
        projectile.effects = _effects;
        projectile.length = projectile_length;

        return projectile;
    }

    protected virtual ProjectileBase spawn_projectile(ObjectBase obj)
    {
        SkillProjectile projectile = spawn_base_projectile();
        projectile.transform.LookAt(obj.object_transform.position);
        projectile.target = obj;

        return projectile;
    }

    protected virtual ProjectileBase spawn_projectile(Vector3 target)
    {
        if (_spawn_projectiles)
        {
            SkillProjectile projectile = spawn_base_projectile();
            projectile.transform.LookAt(target);
            projectile.set_target_position(target);

            return projectile;
        }

        return null;
    }

    protected virtual float projectile_length
    {
        get { return 0; }
    }

}
