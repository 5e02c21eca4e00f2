/*
 * Fires the rocket held by a `HumanGunner` caster instead of creating a new projectile.
 * `spawn_base_projectile` detaches that rocket, copies speed, attacker, hit effect and effect list
 * onto it, and launches it. Both `spawn_projectile` overloads then aim it at an object or a point.
 * The description lists damage, target, casting time and explosion radius.
 */
using System.Collections.Generic;
using UnityEngine;

public class NuclearRocket : NuclearRocketBase
{
  public NuclearRocket()
  {
  }

  protected override SkillProjectile spawn_base_projectile()
  {
    // The caster must be a `HumanGunner`, or the `as` cast gives null and this line throws.
    NuclearRocketProjectile rocketProjectile = (this.caster_object as HumanGunner).detach_rocket();
    rocketProjectile.speed = this.base_class.projectile_speed;
    rocketProjectile.attacker = this.caster_object;
    rocketProjectile.hit_effect = this._effect_prefab_path;
    rocketProjectile.hit_effect_timer = 1.5f;
    rocketProjectile.effects = this._effects;
    // Launch happens before any target is set, because both overloads below assign the target only
    // after this method returns.
    rocketProjectile.launch();
    return (SkillProjectile) rocketProjectile;
  }

  protected override ProjectileBase spawn_projectile(ObjectBase obj)
  {
    SkillProjectile baseProjectile = this.spawn_base_projectile();
    baseProjectile.target = obj;
    return (ProjectileBase) baseProjectile;
  }

  protected override ProjectileBase spawn_projectile(Vector3 target)
  {
    SkillProjectile baseProjectile = this.spawn_base_projectile();
    baseProjectile.set_target_position(target);
    return (ProjectileBase) baseProjectile;
  }

  public override List<SkillDescriptionParameter> get_skill_description()
  {
    // Damage rounds to a whole number with format "0", e.g. 50 × 2 shows "100".
    return new List<SkillDescriptionParameter>()
      {
        new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_damage"), (attributes.damage.value * this._main_effect.value).ToString("0"), SkillDescriptionParameter.ParameterType.Negative, false),
        new SkillDescriptionParameter(LanguageManager.get_key("skill_effect_target"), LanguageManager.get_key("nuclear_rocket_skill_target"), SkillDescriptionParameter.ParameterType.Negative, false),
        new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_casting_time"), LanguageManager.get_key("seconds_medium", (object) this._casting_time.ToString()), SkillDescriptionParameter.ParameterType.Netural, false),
        new SkillDescriptionParameter(LanguageManager.get_key("skill_effect_explode"), this._main_effect.radius.ToString(), SkillDescriptionParameter.ParameterType.Netural, false)
      };
  }
}
