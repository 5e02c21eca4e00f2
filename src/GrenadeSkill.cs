/*
 * Skill whose effects are applied by the base unchanged; its helper, when projectiles are enabled,
 * spawns the configured prefab at the caster and attaches a GrenadeProjectile carrying the class
 * speed, the target and the effects.
 */
using UnityEngine;

public class GrenadeSkill : SkillBase
{
    public GrenadeSkill() : base() { }

    protected override void add_effects(ObjectBase obj)
    {
        base.add_effects(obj);
    }

    private void spawn_projectile(ObjectBase obj)
    {
        if (_spawn_projectiles) {
            GameObject projectile_gameobject = ResourcesManager.GetInstatinatedPrefab(_projectile_prefab_path);
            projectile_gameobject.transform.position = caster_object.object_transform.position;
            // Lifts the spawn two units along the prefab's own up axis so it starts above the
            // caster's position.
            projectile_gameobject.transform.Translate(Vector3.up * 2);
            GrenadeProjectile projectile = projectile_gameobject.AddComponent<GrenadeProjectile>();
            projectile.speed = base_class.projectile_speed;
            projectile.target = obj;
            projectile.effects = _effects;
        }
    }
}
