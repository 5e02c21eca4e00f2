/*
 * Forces every use through the base with `force` set, plays a 3-second explosion at the caster's
 * position, and describes damage and radius.
 */
using System.Collections.Generic;
using UnityEngine;

public class Kamikaze : KamikazeBase
{
  public Kamikaze()
  {
  }

  public override bool use_skill(bool force = false)
  {
    // The base result is discarded, so callers get true whatever the base did.
    base.use_skill(true);
    return true;
  }

  protected override void play_custom_effect()
  {
    AutoDestroyEffect autoDestroyEffect = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Misc/explosion", 3f);
    autoDestroyEffect.cachedTransform.position = this.caster_object.object_transform.position;
  }

  public override List<SkillDescriptionParameter> get_skill_description()
  {
    // Damage is the damage attribute times the main effect value, e.g. 40 × 1.5 shows 60.
    return new List<SkillDescriptionParameter>()
      {
        new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_damage"), (attributes.damage.value * this._main_effect.value).ToString(), SkillDescriptionParameter.ParameterType.Negative, false),
        new SkillDescriptionParameter(LanguageManager.get_key("skill_effect_radius"), this._range.ToString(), SkillDescriptionParameter.ParameterType.Netural, false)
      };
  }
}
