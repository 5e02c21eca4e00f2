/// <summary>
/// Multiplies damage by value when the struck object's mask, as reported for the caster's player,
/// shares any bit with damage_target; other hits pass through unchanged. damage_target is read from
/// the data key of the same name, stays 0 otherwise so that no object matches, and is kept by
/// make_copy. Each call writes debug log lines.
/// </summary>
public class SkillEffectTargetDamageModifier : SkillEffectBase<SkillEffectTargetDamageModifier>
{
    public int damage_target = 0;

    public SkillEffectTargetDamageModifier(System.Collections.Hashtable data) : base(data)
    {
    }

    public SkillEffectTargetDamageModifier() : base()
    {
    }


    public override void load_data (System.Collections.Hashtable data)
    {
        base.load_data (data);
        if (data.ContainsKey("damage_target"))
            damage_target = int.Parse (data["damage_target"].ToString ());

    }

    public override ISkillEffect make_copy ()
    {
        SkillEffectTargetDamageModifier copy = base.make_copy () as SkillEffectTargetDamageModifier;
        copy.damage_target = damage_target;
        return copy;
    }

    public override float affect_damage (float input_damage, ObjectBase target_obj)
    {
        if (target_obj)
            UnityEngine.Debug.Log (target_obj + " " + target_obj.object_mask (caster_player));
        if (target_obj && (target_obj.object_mask (caster_player) & damage_target) > 0) {
            input_damage *= value;
            UnityEngine.Debug.Log ("Attaking" + target.ToString ());
        }
        return input_damage;
    }
}
