/*
 * Applies the skill's effects to the object passed with the trigger event, with a percentage
 * chance set by the integer "_probability" parameter.
 */
using UnityEngine;

public class ProbabilitySkill : InstantSkill
{
    protected int _probability;

    public ProbabilitySkill()
    {
        _probability = base_class.get_param<int>("_probability");
    }

    protected override bool process_skill(object param)
    {
        var obj = param as ObjectBase;

        if (obj)
        {
            // The integer Random.Range excludes its upper bound, giving 0 to 99, so a probability
            // of 30 succeeds on 30 of 100 values.
            var probability = Random.Range(0, 100);

            if (probability < _probability)
            {
                add_effects(obj);
                return true;
            }
        }

        return false;
    }
}
