/*
 * Builds each volley projectile from the prefab at the caster's position with a random yaw and
 * raises it two units. It then attaches a `RocketVoleyProjectile` that targets the given object
 * and carries this skill's effects.
 */
using UnityEngine;

public class RocketVolley : RocketVolleyBase
{
  public RocketVolley()
  {
  }

  protected override ProjectileBase spawn_projectile(ObjectBase obj)
  {
    GameObject instatinatedPrefab = ResourcesManager.GetInstatinatedPrefab(this._projectile_prefab_path);
    instatinatedPrefab.transform.position = this.caster_object.object_transform.position;
    instatinatedPrefab.transform.localRotation = Quaternion.Euler(0.0f, Random.Range(0.0f, 360f), 0.0f);
    // `Translate` works in local space, but a pure yaw leaves up unchanged, so this lifts the
    // projectile straight up.
    instatinatedPrefab.transform.Translate(Vector3.up * 2f);
    SkillProjectile skillProjectile = instatinatedPrefab.AddComponent<RocketVoleyProjectile>();
    skillProjectile.speed = this.base_class.projectile_speed;
    skillProjectile.target = obj;
    skillProjectile.hit_effect = this._effect_prefab_path;
    skillProjectile.hit_effect_timer = 0.5f;
    skillProjectile.effects = this._effects;
    return (ProjectileBase) skillProjectile;
  }
}
