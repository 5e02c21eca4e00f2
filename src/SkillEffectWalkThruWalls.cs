/// <summary>
/// Sets a unit's CanWalkThruWalls flag from value when applied, with nonzero meaning true. Its own
/// tick logs and advances the timer, and once duration is reached it sets the flag to whether the
/// unit is on the defender side.
/// </summary>
public class SkillEffectWalkThruWalls : SkillEffectBase<SkillEffectWalkThruWalls>
{
    public SkillEffectWalkThruWalls(System.Collections.Hashtable data) : base(data)
    {
    }

    public SkillEffectWalkThruWalls() : base()
    {
    }

    public override void process_instant_effect (ObjectBase obj)
    {
        if (obj is UnitBase) {
            (obj as UnitBase).CanWalkThruWalls = System.Convert.ToBoolean(value);
        }
    }

    public override void tick(ObjectBase obj)
    {
        _timer += Config.EFFECT_UPDATE_INTERVAL;
        UnityEngine.Debug.Log("TICK");
        if (_timer >= this.duration)
        {
            UnitBase unitBase = obj as UnitBase;
            if (unitBase == null) return;

            unitBase.CanWalkThruWalls = unitBase.side == Config.SIDE_DEFENDER;
            UnityEngine.Debug.Log("END TICK " + unitBase.CanWalkThruWalls);
        }
    }
}
