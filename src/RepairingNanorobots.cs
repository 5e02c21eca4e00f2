/*
 * The first cast creates a stationary `DummyObject` at the caster's ground position, and the dummy
 * carries this skill from then on. `process_skill` copies the named attribute to the dummy, makes
 * the dummy the caster, has it use this skill and attaches an optional aura. `_casted` then sends
 * every later "tick" straight to `base.process_skill` instead of the normal event handling.
 */
using System.Collections.Generic;
using UnityEngine;

public class RepairingNanorobots : RepairingNanorobotsBase
{
  /// <summary>
  /// Set once the dummy exists. Nothing in this class resets it.
  /// </summary>
  private bool _casted;

  public RepairingNanorobots()
  {
  }

  public override bool process_event(string skill_event, object param = null)
  {
    if (this._casted && skill_event == "tick")
      return base.process_skill(null);
    return base.process_event(skill_event, param);
  }

  protected override bool process_skill(object param)
  {
    // The caster's x and z become the dummy's 2D position, so height is dropped.
    DummyObject dummyObject = DummyObject.CreateDummy(new Vector2(((Component) this.caster_object).transform.position.x, ((Component) this.caster_object).transform.position.z), (SkillBase) this);
    if (!string.IsNullOrEmpty(this._main_effect.field))
      dummyObject.attributes.SetAttribute(this._main_effect.field, this.caster_object.attributes.GetAttribute(this._main_effect.field));
    // From here `caster_object` is the dummy, so the sound below and all later ticks act from the
    // dummy's position.
    this.caster_object = (ObjectBase) dummyObject;
    dummyObject.use_skill((SkillBase) this, (ObjectBase) null);
    string path = this.base_class.get_param<string>("_aura_effect_path");
    if (!string.IsNullOrEmpty(path))
    {
      GameObject instatinatedPrefab = ResourcesManager.GetInstatinatedPrefab(path);
      instatinatedPrefab.transform.parent = dummyObject.object_transform;
      instatinatedPrefab.transform.localPosition = Vector3.zero;
      // Uniform scale is twice `_range`, e.g. a range of 6 gives a scale of 12.
      instatinatedPrefab.transform.localScale = Vector3.one * this.base_class.get_param<float>("_range") * 2f;
    }
    MonoSingleton<SoundManager>.Instance.play("resource_collect", this.caster_object.object_transform.position);
    this._casted = true;
    return true;
  }

  public override List<SkillDescriptionParameter> get_skill_description()
  {
    return new List<SkillDescriptionParameter>()
      {
        new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_healing"), LanguageManager.get_key("skill_dialog_over_time", (object) (this.attributes.GetAttribute(this._main_effect.field).value * this._main_effect.value)), SkillDescriptionParameter.ParameterType.Positive, false),
        new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_range_use"), this.range.ToString(), SkillDescriptionParameter.ParameterType.Netural, false),
        new SkillDescriptionParameter(LanguageManager.get_key("skill_dialog_duration"), LanguageManager.get_key("seconds_medium", (object) this.base_class.get_param<object>("_duration")), SkillDescriptionParameter.ParameterType.Netural, false)
      };
  }
}
