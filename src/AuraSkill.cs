/*
 * When a caster is present, the skill plays a sound at the caster and can attach an aura effect to
 * the caster, sized from the skill's range.
 */
using UnityEngine;

public class AuraSkill : InstantSkill
{
    protected string soundName;

    public override void init()
    {
        base.init();
        if(!caster_object)
            return;
        string aura_effect_path = base_class.get_param<string>("_aura_effect_path");
        SoundManager.Instance.play("resource_collect", caster_object.object_transform.position);
        if(!string.IsNullOrEmpty(aura_effect_path))
        {
            GameObject aura_effect = ResourcesManager.GetInstatinatedPrefab(aura_effect_path);
            aura_effect.transform.parent = caster_object.object_transform;
            aura_effect.transform.localPosition = Vector3.zero;
            // The scale is twice _range, so a range of 5 gives a uniform scale of 10.
            aura_effect.transform.localScale = Vector3.one * base_class.get_param<float>("_range")*2f;
        }
    }
}
