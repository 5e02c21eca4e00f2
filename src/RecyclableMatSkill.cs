/*
 * When the triggering object is a building, applies the first effect to the caster, with a value
 * equal to a percentage of that building's maximum hitpoints.
 */
using UnityEngine;

public class RecyclableMatSkill : InstantSkill
{
    float value;

    public RecyclableMatSkill()
    {
    }

    public override void init()
    {
        base.init();
        // The percentage is cached here because process_skill overwrites _effects[0].value; for
        // example, 10 with a 500-hitpoint building gives 50.
        value = _effects[0].value;
    }

    protected override bool process_skill(object param)
    {
        var obj = param as ObjectBase;

        if (obj.is_building)
        {
            float hitpoints = obj.attributes.max_hitpoints.value * value / 100;

            _effects[0].value = hitpoints;
            _effects[0].process_instant_effect(caster_object);

            return true;
        }

        return false;
    }
}
