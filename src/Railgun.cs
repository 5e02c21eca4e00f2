/*
 * Hits every matching object along a horizontal line from the caster's skill anchor toward the
 * target, not only the target itself. `add_effects` applies the main effect to each hit. When
 * `_spawn_projectiles` is set, it also draws a beam reaching out to the effect radius.
 * `process_skill` does nothing and returns false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Railgun : RailgunBase
{
  public Railgun()
  {
  }

  protected override void add_effects(ObjectBase obj)
  {
    foreach (ObjectBase target in this.get_targets_in_line(obj, (ISkillEffect) this._main_effect))
      target.add_effect(this._main_effect);
    if (!this._spawn_projectiles)
      return;
    // The beam end lies radius units from the anchor toward `obj`. For example, radius 20 puts it
    // 20 units away even when `obj` is only 5 away.
    Vector3 target_pos = this.caster_object.skill_anchor.position + (obj.object_transform.position - this.caster_object.skill_anchor.position).normalized * this._main_effect.radius;
    target_pos.y = obj.object_transform.position.y;
    this.base_spawn_projectile(target_pos, 0.0f);
  }

  private IEnumerable get_targets_in_line(ObjectBase target, ISkillEffect effect)
  {
    Vector3 direction = target.object_transform.position - this.caster_object.skill_anchor.position;
    // Direction and origin are both flattened to y = 0, so the ray runs level at ground height
    // whatever the anchor's height.
    direction.y = 0f;
    Vector3 origin = this.caster_object.skill_anchor.position;
    origin.y = 0.0f;
    Ray ray = new Ray(origin, direction);
    // `RaycastAll` returns every collider within `effect.radius` on the layers for the caster's
    // player and `effect.target`, in no guaranteed order.
    foreach (RaycastHit hit in Physics.RaycastAll(ray, effect.radius, ObjectsInRadiusManager.get_physics_mask((UserBase) this.caster_object.player, effect.target)))
    {
      ObjectBase obj = hit.transform.GetComponent<ObjectBase>();
      // Skips hits with no `ObjectBase`, and objects whose mask for the caster's player shares no
      // bit with `effect.target`.
      if ((Object) obj != (Object) null && (obj.object_mask((UserBase) this.caster_object.player) & effect.target) > 0)
        yield return (object) obj;
    }
  }

  protected override bool process_skill(object param)
  {
    return false;
  }

  public override List<SkillDescriptionParameter> get_skill_description()
  {
    return new List<SkillDescriptionParameter>()
      {
        new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_aiming_time"), LanguageManager.get_key("seconds_medium", (object) this._casting_time), SkillDescriptionParameter.ParameterType.Netural, false),
        new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_turret_damage"), (attributes.damage.value * this._main_effect.value).ToString(), SkillDescriptionParameter.ParameterType.Negative, false)
      };
  }

  /// <summary>
  /// Places the prefab at the anchor facing `target_pos`, sets its x scale to 4 and its z scale to
  /// the distance, e.g. 20 units away gives z = 20. It destroys itself after 0.3 s. The `duration`
  /// argument is unused.
  /// </summary>
  protected override GameObject base_spawn_projectile(Vector3 target_pos, float duration)
  {
    GameObject instatinatedPrefab = ResourcesManager.GetInstatinatedPrefab(this._projectile_prefab_path);
    instatinatedPrefab.transform.position = this.caster_object.skill_anchor.position;
    instatinatedPrefab.transform.LookAt(target_pos);
    Vector3 localScale = instatinatedPrefab.transform.localScale;
    localScale.z = (target_pos - this.caster_object.skill_anchor.position).magnitude;
    localScale.x = 4f;
    instatinatedPrefab.transform.localScale = localScale;
    instatinatedPrefab.AddComponent<AutoDestroy>().destroy_timeout = 0.3f;
    return instatinatedPrefab;
  }
}
