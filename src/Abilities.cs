/*
 * Concrete game-object classes that sit on top of matching base classes; most add nothing, while
 * some override shadow settings, sounds, gun lookup or init flags. Shadow overrides build their
 * sizes from the footprint (width, height) times Config.CELL_SIZE and a per-class factor, and the
 * vegetation-style classes also multiply by base_class.scale. DummyObject is a temporary,
 * prefab-less and shadowless caster. In live play it registers with ReplayManager and records
 * skill-use events. During replay those events come back through play_event and are re-run with
 * stored target positions. Outside replay it destroys itself once a deadline built from the
 * skill's "_duration" parameter passes.
 */
using System.Collections.Generic;
using UnityEngine;

public class AncientHeroScroll : AncientHeroScrollBase
{
}

public class AncientHeroScrollPackX6 : AncientHeroScrollPackX6Base
{
}

public class AncientRuin1 : AncientRuin1Base
{
    /// <summary>
    /// A fixed (2, 5) style vector is used instead of a BuildingShadowManager preset.
    /// </summary>
    protected override UnityEngine.Vector2 shadow_style { get { return new UnityEngine.Vector2(2f, 5f); } }
    /// <summary>
    /// The shadow covers the footprint enlarged by 20% on both axes, with y at 0 for a flat shadow;
    /// a width of 3 gives 3 * CELL_SIZE * 1.2 = 3.6 cells' worth. base_class.scale is not applied
    /// here.
    /// </summary>
    public override UnityEngine.Vector3 shadow_size { get { return new UnityEngine.Vector3(width * Config.CELL_SIZE * 1.2f, 0, height * Config.CELL_SIZE * 1.2f); } }
    /// <summary>
    /// The margin is a fixed (3.2, 0) and does not change with width or height.
    /// </summary>
    public override UnityEngine.Vector2 shadow_margin { get { return new UnityEngine.Vector2(3.2f, 0); } }
}

public class AncientRuin2 : AncientRuin2Base
{
    /// <summary>
    /// Same values as AncientRuin1; each class states its own copy, so changing one does not change
    /// the other.
    /// </summary>
    protected override UnityEngine.Vector2 shadow_style { get { return new UnityEngine.Vector2(2f, 5f); } }
    public override UnityEngine.Vector3 shadow_size { get { return new UnityEngine.Vector3(width * Config.CELL_SIZE * 1.2f, 0, height * Config.CELL_SIZE * 1.2f); } }
    public override UnityEngine.Vector2 shadow_margin { get { return new UnityEngine.Vector2(3.2f, 0); } }
}

public class BoletusA : BoletusABase
{
    /// <summary>
    /// Round preset; the size below is scaled by both footprint and base_class.scale.
    /// </summary>
    protected override UnityEngine.Vector2 shadow_style { get { return BuildingShadowManager.DEFAULT_ROUND; } }
    /// <summary>
    /// Size is footprint * CELL_SIZE * 0.6 * scale, read fresh on every get. For a 2x2 footprint
    /// with scale 1.5, each axis is 2 * CELL_SIZE * 0.9.
    /// </summary>
    public override UnityEngine.Vector3 shadow_size { get { var scale = base_class.scale; return new UnityEngine.Vector3(width * Config.CELL_SIZE * 0.6f * scale, 0, height * Config.CELL_SIZE * 0.6f * scale); } }
}

public class BoletusB : BoletusBBase
{
    /// <summary>
    /// Cone preset with the smallest factor in this group (0.35), so for equal footprint and scale
    /// the shadow is narrower than Bush or Crag.
    /// </summary>
    protected override UnityEngine.Vector2 shadow_style { get { return BuildingShadowManager.DEFAULT_CONE; } }
    public override UnityEngine.Vector3 shadow_size { get { var scale = base_class.scale; return new UnityEngine.Vector3(width * Config.CELL_SIZE * 0.35f * scale, 0, height * Config.CELL_SIZE * 0.35f * scale); } }
}

public class Bush : BushBase
{
    /// <summary>
    /// Cone preset; each axis is footprint * CELL_SIZE * 0.55 * base_class.scale.
    /// </summary>
    protected override UnityEngine.Vector2 shadow_style { get { return BuildingShadowManager.DEFAULT_CONE; } }
    public override UnityEngine.Vector3 shadow_size { get { var scale = base_class.scale; return new UnityEngine.Vector3(width * Config.CELL_SIZE * 0.55f * scale, 0, height * Config.CELL_SIZE * 0.55f * scale); } }
}

public class ConcentrationScroll : ConcentrationScrollBase
{
}

public class CourageScroll : CourageScrollBase
{
}

public class Crag : CragBase
{
    /// <summary>
    /// Cone preset; each axis is footprint * CELL_SIZE * 0.7 * base_class.scale.
    /// </summary>
    protected override UnityEngine.Vector2 shadow_style { get { return BuildingShadowManager.DEFAULT_CONE; } }
    public override UnityEngine.Vector3 shadow_size { get { var scale = base_class.scale; return new UnityEngine.Vector3(width * Config.CELL_SIZE * 0.7f * scale, 0, height * Config.CELL_SIZE * 0.7f * scale); } }
}

public class Crystal1 : Crystal1Base
{
}

public class Crystal2 : Crystal2Base
{
}

public class Crystal3 : Crystal3Base
{
}

public class CrystalsA : CrystalsABase
{
    /// <summary>
    /// Only the substrate style is overridden, so shadow style, size and margin come from
    /// CrystalsABase.
    /// </summary>
    protected override UnityEngine.Vector2 substrate_style { get { return new UnityEngine.Vector2(1, 1); } }
}

public class CrystalsB : CrystalsBBase
{
    /// <summary>
    /// Round preset; each axis is footprint * CELL_SIZE * 0.45 * base_class.scale.
    /// </summary>
    protected override UnityEngine.Vector2 shadow_style { get { return BuildingShadowManager.DEFAULT_ROUND; } }
    public override UnityEngine.Vector3 shadow_size { get { var scale = base_class.scale; return new UnityEngine.Vector3(width * Config.CELL_SIZE * 0.45f * scale, 0, height * Config.CELL_SIZE * 0.45f * scale); } }
}

public class DashScroll : DashScrollBase
{
}

public class Derbis1 : Derbis1Base
{
}

public class Derbis2 : Derbis2Base
{
}

public class Derbis3 : Derbis3Base
{
}

public class DestroyerScroll : DestroyerScrollBase
{
}

public class DummyObject : DummyObjectBase
{
    /// <summary>
    /// Absolute deadline in Time.time seconds, written only through the LifeTime setter;
    /// CreateDummy assigns it before returning the object.
    /// </summary>
    float life_time;
    /// <summary>
    /// Latches after the first use_skill replay event, so any later use_skill events for this
    /// object are ignored during playback.
    /// </summary>
    bool _use_played;

    /// <summary>
    /// Left empty, so no prefab is loaded for this object.
    /// </summary>
    public override void load_prefab()
    {
    }

    /// <summary>
    /// Replay dispatch: only use_skill is handled here, and every other event type goes to the base
    /// implementation, including the use_skill_point event recorded alongside it.
    /// </summary>
    public override void play_event(ReplayEvent ev)
    {
        switch (ev.type)
        {
            case ReplayEventType.use_skill:
                if (!_use_played)
                {
                    // The recorded id is turned back into a fresh skill instance through
                    // SkillsList. The id comes from skill.base_class.class_id, written by the live
                    // overload below.
                    use_skill(SkillsList.get_by_id(ev.value_use_skill.skill_id).get_new_class_instance() as SkillBase, ev.value_use_skill.targets);
                    _use_played = true;
                }
                break;
            default:
                base.play_event(ev);
                break;
        }
    }

    /// <summary>
    /// Left empty, so this object never gets a shadow.
    /// </summary>
    public override void add_shadow()
    {
    }

    /// <summary>
    /// Replay-side overload: it prepares and keeps the skill but records nothing and does not
    /// register with ReplayManager. fake_use runs only when at least one target position exists;
    /// with an empty list the skill is initialised and stored but not fired.
    /// </summary>
    public void use_skill(SkillBase skill, System.Collections.Generic.List<Vector3> targets)
    {
        skill.caster_object = this;
        skill.init();

        _skills.Add(skill);

        if (targets.Count > 0)
            skill.fake_use(targets);
    }

    /// <summary>
    /// Live-side overload: it prepares the skill the same way as the replay overload (caster, then
    /// init, then _skills) and, outside replay mode, records two events so playback can rebuild the
    /// use through play_event.
    /// </summary>
    public void use_skill(SkillBase skill, ObjectBase target)
    {
        // Registration and recording are both skipped in replay mode, so replayed objects do not
        // record themselves again.
        if (!_replay_mode)
        {
            MonoSingleton<ReplayManager>.Instance.register_object_replay(this);
        }

        skill.caster_object = this;
        skill.init();

        _skills.Add(skill);

        if (!_replay_mode)
        {
            var targets = new System.Collections.Generic.List<Vector3>();
            // When target tests false the list stays empty, and on playback the replay overload
            // then skips fake_use.
            if (target)
                targets.Add(target.object_transform.position);
            // use_skill_point is recorded before use_skill, so playback meets them in that order;
            // only the second carries the skill id and target positions.
            records_event(new ReplayEvent(ReplayEventType.use_skill_point, this));
            records_event(new ReplayEvent(ReplayEventType.use_skill, new ReplayUseSkillEvent(skill.base_class.class_id, targets)));
        }
    }

    /// <summary>
    /// Expiry is checked only outside replay mode; during playback this object is not destroyed by
    /// the deadline.
    /// </summary>
    protected override void FixedUpdate()
    {
        base.FixedUpdate();
        if (!_replay_mode)
        {
            // Destruction happens on the first fixed step where Time.time has passed the deadline,
            // not exactly at it.
            if (life_time < Time.time)
            {
                destroy();
            }
        }
    }

    /// <summary>
    /// Write-only: converts a duration into an absolute deadline. Set at Time.time 10 with a value
    /// of 2.5, it gives life_time 12.5.
    /// </summary>
    public float LifeTime { set { life_time = Time.time + value; } }

    /// <summary>
    /// Builds a dummy at the given 2D world position, initialises it, and force-adds it to the
    /// field. It then sets its lifetime from the skill's "_duration" parameter, or 1 second when
    /// that parameter is null.
    /// </summary>
    public static DummyObject CreateDummy(UnityEngine.Vector2 position, SkillBase skill)
    {
        // The "as" cast yields null if the factory returns an instance of another type.
        var dummy = DummyObjectBase._base_class.get_new_instance() as DummyObject;
        dummy.set_world_position(position.x, position.y);
        dummy.init();
        Config.field.add_unit_object(dummy, AddObjectDlag.FORCE_ADD);
        if (skill.base_class.get_param<object>("_duration") != null)
        {
            // The parameter is read as object and passed through ToString before float.Parse, so
            // both numeric and string values work. Text that does not parse as a float throws
            // FormatException.
            dummy.LifeTime = float.Parse(skill.base_class.get_param<object>("_duration").ToString());
        }
        else
        {
            dummy.LifeTime = 1;
        }
        return dummy;
    }

    // DummyObject's always are temp
    public override bool is_temp_object
    {
        get
        {
            return true;
        }
    }


}

public class EnergyBarrierScroll : EnergyBarrierScrollBase
{
}

public class FlagBEL : FlagBELBase
{
}

public class FlagClan : FlagClanBase
{
}

public class FlagDE : FlagDEBase
{
}

public class FlagKZ : FlagKZBase
{
}

public class FlagRU : FlagRUBase
{
}

public class FlagUA : FlagUABase
{
}

public class FlagUSSR : FlagUSSRBase
{
}

public class FlameOfAncientsScroll : FlameOfAncientsScrollBase
{
}

public class FlameOfAncientsScrollPackX6 : FlameOfAncientsScrollPackX6Base
{
}

public class Flower : FlowerBase
{
    protected override UnityEngine.Vector2 shadow_style { get { return BuildingShadowManager.DEFAULT_CONE; } }
    public override UnityEngine.Vector3 shadow_size { get { var scale = base_class.scale; return new UnityEngine.Vector3(width * Config.CELL_SIZE * 0.85f * scale, 0, height * Config.CELL_SIZE * 0.85f * scale); } }
}

public class FogScroll : FogScrollBase
{
}

public class FortificationScroll : FortificationScrollBase
{
}

public class GallarArtileryTurret : GallarArtileryTurretBase
{
}

public class GallarArtileryTurretBuildsite : GallarArtileryTurretBuildsiteBase
{
}

public class GallarArtileryTurretLevel2 : GallarArtileryTurretLevel2Base
{
}

public class GallarArtileryTurretLevel3 : GallarArtileryTurretLevel3Base
{
}

public class GallarArtileryTurretLevel4 : GallarArtileryTurretLevel4Base
{
}

public class GallarArtileryTurretLevel5 : GallarArtileryTurretLevel5Base
{
}

public class GallarArtileryTurretLevel6 : GallarArtileryTurretLevel6Base
{
}

public class GallarArtileryTurretLevel7 : GallarArtileryTurretLevel7Base
{
}

public class GallarAvatar : GallarAvatarBase
{
}

public class GallarBarraks : GallarBarraksBase
{
}

public class GallarBarraksBuildsite : GallarBarraksBuildsiteBase
{
}

public class GallarBarraksLevel2 : GallarBarraksLevel2Base
{
}

public class GallarBarraksLevel3 : GallarBarraksLevel3Base
{
}

public class GallarBarraksLevel4 : GallarBarraksLevel4Base
{
}

public class GallarBarraksLevel5 : GallarBarraksLevel5Base
{
}

public class GallarBerserker : GallarBerserkerBase
{
    public override void play_death_sound()
    {
        // Plays the death sound at the unit's current position.
        MonoSingleton<SoundManager>.Instance.play("death_human_shocker_2", object_transform.position);
    }

    public override void play_attack_sound()
    {
        // Plays the attack sound at the unit's current position.
        MonoSingleton<SoundManager>.Instance.play("attack_gallar_warrior", object_transform.position);
    }
}
public class GallarCache : GallarCacheBase
{
}

public class GallarCacheBuildsite : GallarCacheBuildsiteBase
{
    /// <summary>
    /// Width spans the full footprint, while depth is 60% of it; base_class.scale is not applied.
    /// </summary>
    public override Vector3 shadow_size { get { return new Vector3(width * Config.CELL_SIZE, 0, height * Config.CELL_SIZE * 0.6f); } }
    /// <summary>
    /// The x margin grows with width (0.7 per cell) and y is fixed at -4; a width of 3 gives (2.1,
    /// -4).
    /// </summary>
    public override Vector2 shadow_margin { get { return new Vector2(width * 0.7f, -4f); } }
}

public class GallarCacheLevel2 : GallarCacheLevel2Base
{
}

public class GallarCacheLevel3 : GallarCacheLevel3Base
{
}

public class GallarCacheLevel4 : GallarCacheLevel4Base
{
}

public class GallarCacheLevel5 : GallarCacheLevel5Base
{
}

public class GallarCamp : GallarCampBase
{
}

public class GallarCampBuildsite : GallarCampBuildsiteBase
{
}

public class GallarCampLevel2 : GallarCampLevel2Base
{
}

public class GallarCampLevel3 : GallarCampLevel3Base
{
}

public class GallarCampLevel4 : GallarCampLevel4Base
{
}

public class GallarCampLevel5 : GallarCampLevel5Base
{
}

public class GallarCampLevel6 : GallarCampLevel6Base
{
}

public class GallarCampLevel7 : GallarCampLevel7Base
{
}

public class GallarCampLevel8 : GallarCampLevel8Base
{
}

public class GallarClanHall : GallarClanHallBase
{
    /// <summary>
    /// Same size and margin formulas as GallarCacheBuildsite; a 4-wide hall gets a margin of (2.8,
    /// -4).
    /// </summary>
    public override Vector3 shadow_size { get { return new Vector3(width * Config.CELL_SIZE, 0, height * Config.CELL_SIZE * 0.6f); } }
    public override Vector2 shadow_margin { get { return new Vector2(width * 0.7f, -4f); } }
}

public class GallarClanHallBuildsite : GallarClanHallBuildsiteBase
{
}

public class GallarClanHallLevel2 : GallarClanHallLevel2Base
{
}

public class GallarClanHallLevel3 : GallarClanHallLevel3Base
{
}

public class GallarClanHallLevel4 : GallarClanHallLevel4Base
{
}

public class GallarClanHallLevel5 : GallarClanHallLevel5Base
{
}

public class GallarCleric : GallarClericBase
{
    protected override void init_gun()
    {
        // The gun is looked up by child name under _prefab, so renaming that node in the model
        // changes what _gun finds.
        _gun = _prefab.Find("Gallar_sh_Weapon_R");
    }
}

public class GallarExtractor : GallarExtractorBase
{
}

public class GallarExtractorBuildsite : GallarExtractorBuildsiteBase
{
}

public class GallarExtractorLevel10 : GallarExtractorLevel10Base
{
}

public class GallarExtractorLevel2 : GallarExtractorLevel2Base
{
}

public class GallarExtractorLevel3 : GallarExtractorLevel3Base
{
}

public class GallarExtractorLevel4 : GallarExtractorLevel4Base
{
}

public class GallarExtractorLevel5 : GallarExtractorLevel5Base
{
}

public class GallarExtractorLevel6 : GallarExtractorLevel6Base
{
}

public class GallarExtractorLevel7 : GallarExtractorLevel7Base
{
}

public class GallarExtractorLevel8 : GallarExtractorLevel8Base
{
}

public class GallarExtractorLevel9 : GallarExtractorLevel9Base
{
}

public class GallarExtractorTutorial : GallarExtractorTutorialBase
{
}

public class GallarFactory : GallarFactoryBase
{
    /// <summary>
    /// Same footprint-based size and margin formulas as the other Gallar buildings here.
    /// </summary>
    public override Vector3 shadow_size { get { return new Vector3(width * Config.CELL_SIZE, 0, height * Config.CELL_SIZE * 0.6f); } }
    public override Vector2 shadow_margin { get { return new Vector2(width * 0.7f, -4f); } }
}

public class GallarFactoryBuildsite : GallarFactoryBuildsiteBase
{
}

public class GallarFactoryLevel2 : GallarFactoryLevel2Base
{
}

public class GallarFactoryLevel3 : GallarFactoryLevel3Base
{
}

public class GallarGolem : GallarGolemBase
{

}

public class GallarGunTurret : GallarGunTurretBase
{
}

public class GallarGunTurretBuildsite : GallarGunTurretBuildsiteBase
{
}

public class GallarGunTurretLevel10 : GallarGunTurretLevel10Base
{
}

public class GallarGunTurretLevel2 : GallarGunTurretLevel2Base
{
}

public class GallarGunTurretLevel3 : GallarGunTurretLevel3Base
{
}

public class GallarGunTurretLevel4 : GallarGunTurretLevel4Base
{
}

public class GallarGunTurretLevel5 : GallarGunTurretLevel5Base
{
}

public class GallarGunTurretLevel6 : GallarGunTurretLevel6Base
{
}

public class GallarGunTurretLevel7 : GallarGunTurretLevel7Base
{
}

public class GallarGunTurretLevel8 : GallarGunTurretLevel8Base
{
}

public class GallarGunTurretLevel9 : GallarGunTurretLevel9Base
{
}

public class GallarGunTurretTutorial : GallarGunTurretTutorialBase
{
}

public class GallarHg : GallarHgBase
{
}

public class GallarHgLevel10 : GallarHgLevel10Base
{
}

public class GallarHgLevel2 : GallarHgLevel2Base
{
}

public class GallarHgLevel3 : GallarHgLevel3Base
{
}

public class GallarHgLevel4 : GallarHgLevel4Base
{
}

public class GallarHgLevel5 : GallarHgLevel5Base
{
}

public class GallarHgLevel6 : GallarHgLevel6Base
{
}

public class GallarHgLevel7 : GallarHgLevel7Base
{
}

public class GallarHgLevel8 : GallarHgLevel8Base
{
}

public class GallarHgLevel9 : GallarHgLevel9Base
{
}

public class GallarHgTutorial : GallarHgTutorialBase
{
}

public class GallarIceMage : GallarIceMageBase
{
}

public class GallarLab : GallarLabBase
{
    /// <summary>
    /// Same footprint-based size and margin formulas as the other Gallar buildings here.
    /// </summary>
    public override Vector3 shadow_size { get { return new Vector3(width * Config.CELL_SIZE, 0, height * Config.CELL_SIZE * 0.6f); } }
    public override Vector2 shadow_margin { get { return new Vector2(width * 0.7f, -4f); } }
}

public class GallarPlasmaTurretBuildsite : GallarPlasmaTurretBuildsiteBase
{
}

public class GallarPlasmaTurretLevel2 : GallarPlasmaTurretLevel2Base
{
}

public class GallarPlasmaTurretLevel3 : GallarPlasmaTurretLevel3Base
{
}

public class GallarPlasmaTurretLevel4 : GallarPlasmaTurretLevel4Base
{
}

public class GallarPlasmaTurretLevel5 : GallarPlasmaTurretLevel5Base
{
}

public class GallarPlasmaTurretLevel6 : GallarPlasmaTurretLevel6Base
{
}

public class GallarPlasmaTurretLevel7 : GallarPlasmaTurretLevel7Base
{
}

public class GallarServant : GallarServantBase
{
}

public class GallarStorage : GallarStorageBase
{
}

public class GallarStorageBuildsite : GallarStorageBuildsiteBase
{
}

public class GallarStorageLevel10 : GallarStorageLevel10Base
{
}

public class GallarStorageLevel2 : GallarStorageLevel2Base
{
}

public class GallarStorageLevel3 : GallarStorageLevel3Base
{
}

public class GallarStorageLevel4 : GallarStorageLevel4Base
{
}

public class GallarStorageLevel5 : GallarStorageLevel5Base
{
}

public class GallarStorageLevel6 : GallarStorageLevel6Base
{
}

public class GallarStorageLevel7 : GallarStorageLevel7Base
{
}

public class GallarStorageLevel8 : GallarStorageLevel8Base
{
}

public class GallarStorageLevel9 : GallarStorageLevel9Base
{
}

public class GallarWall : GallarWallBase
{
}

public class GallarWallLevel10 : GallarWallLevel10Base
{
}

public class GallarWallLevel2 : GallarWallLevel2Base
{
}

public class GallarWallLevel3 : GallarWallLevel3Base
{
}

public class GallarWallLevel4 : GallarWallLevel4Base
{
}

public class GallarWallLevel5 : GallarWallLevel5Base
{
}

public class GallarWallLevel6 : GallarWallLevel6Base
{
}

public class GallarWallLevel7 : GallarWallLevel7Base
{
}

public class GallarWallLevel8 : GallarWallLevel8Base
{
}

public class GallarWallLevel9 : GallarWallLevel9Base
{
}

public class GallarWitch : GallarWitchBase
{
}

public class HealingScroll : HealingScrollBase
{
}

public class HealingScrollPackX6 : HealingScrollPackX6Base
{
}

public class HumanAltar : HumanAltarBase
{
}

public class HumanAltarBuildsite : HumanAltarBuildsiteBase
{
}

public class HumanAltarLevel2 : HumanAltarLevel2Base
{
}

public class HumanAltarLevel3 : HumanAltarLevel3Base
{
}

public class HumanAnnihilatorTurret : HumanAnnihilatorTurretBase
{
}

public class HumanAnnihilatorTurretBuildsite : HumanAnnihilatorTurretBuildsiteBase
{
    /// <summary>
    /// Cone preset with a factor of 1, so each axis is footprint * CELL_SIZE * base_class.scale.
    /// </summary>
    protected override UnityEngine.Vector2 shadow_style { get { return BuildingShadowManager.DEFAULT_CONE; } }
    public override UnityEngine.Vector3 shadow_size { get { var scale = base_class.scale; return new UnityEngine.Vector3(width * Config.CELL_SIZE * 1 * scale, 0, height * Config.CELL_SIZE * 1 * scale); } }

    /// <summary>
    /// A fixed margin of (0.7, -0.7), independent of footprint, unlike the width-based margins of
    /// the barracks and Gallar buildings.
    /// </summary>
    public override Vector2 shadow_margin { get { return new Vector2(0.7f, 0.7f * -1); } }
}

public class HumanAnnihilatorTurretLevel2 : HumanAnnihilatorTurretLevel2Base
{
}

public class HumanAnnihilatorTurretLevel3 : HumanAnnihilatorTurretLevel3Base
{
}

public class HumanAnnihilatorTurretLevel4 : HumanAnnihilatorTurretLevel4Base
{
}

public class HumanAnnihilatorTurretLevel5 : HumanAnnihilatorTurretLevel5Base
{
}

public class HumanArtileryTurret : HumanArtileryTurretBase
{
}

public class HumanArtileryTurretBuildsite : HumanArtileryTurretBuildsiteBase
{
}

public class HumanArtileryTurretLevel2 : HumanArtileryTurretLevel2Base
{
}

public class HumanArtileryTurretLevel3 : HumanArtileryTurretLevel3Base
{
}

public class HumanArtileryTurretLevel4 : HumanArtileryTurretLevel4Base
{
}

public class HumanArtileryTurretLevel5 : HumanArtileryTurretLevel5Base
{
}

public class HumanArtileryTurretLevel6 : HumanArtileryTurretLevel6Base
{
}

public class HumanArtileryTurretLevel7 : HumanArtileryTurretLevel7Base
{
}

public class HumanAssassin : HumanAssassinBase
{
    public override void on_init()
    {
        base.on_init();
        // Runs after base.on_init, so base initialisation finishes first. Teleport is switched on
        // only when both conditions hold: level 4 with skill index 2 enables it, while level 3, or
        // index 1 at any level, leaves the flag as it was.
        if (level >= 4 && selected_skill_index == 2)
            _use_teleport = true;
    }

    public override void play_death_sound()
    {
        // string.Format with no arguments returns the key text unchanged.
        MonoSingleton<SoundManager>.Instance.play(string.Format("killer_death"), object_transform.position);
    }

    public override void play_attack_sound()
    {
        MonoSingleton<SoundManager>.Instance.play("killer_attack", object_transform.position);
    }
}

public class HumanBarraks : HumanBarraksBase
{
}

public class HumanBarraksBuildsite : HumanBarraksBuildsiteBase
{
    /// <summary>
    /// Uses the DEFAULT_SHADOW preset together with the same footprint-based size and margin
    /// formulas as the Gallar buildings.
    /// </summary>
    protected override UnityEngine.Vector2 shadow_style { get { return BuildingShadowManager.DEFAULT_SHADOW; } }
    public override Vector3 shadow_size { get { return new Vector3(width * Config.CELL_SIZE, 0, height * Config.CELL_SIZE * 0.6f); } }
    public override Vector2 shadow_margin { get { return new Vector2(width * 0.7f, -4f); } }
}

public class HumanBarraksLevel2 : HumanBarraksLevel2Base
{
}

public class HumanBarraksLevel3 : HumanBarraksLevel3Base
{
}

public class HumanBarraksLevel4 : HumanBarraksLevel4Base
{
}

public class HumanBarraksLevel5 : HumanBarraksLevel5Base
{
}

public class HumanBarraksLevel6 : HumanBarraksLevel6Base
{
}

public class HumanBarraksLevel7 : HumanBarraksLevel7Base
{
}

public class HumanBlowTrap : HumanBlowTrapBase
{
    /// <summary>
    /// The NONE preset gives this trap no building shadow style.
    /// </summary>
    protected override UnityEngine.Vector2 shadow_style { get { return BuildingShadowManager.NONE; } }
}

public class HumanBlowTrapLevel2 : HumanBlowTrapLevel2Base
{
}

public class HumanBlowTrapLevel3 : HumanBlowTrapLevel3Base
{
}

public class HumanBlowTrapLevel4 : HumanBlowTrapLevel4Base
{
}

public class HumanBlowTrapLevel5 : HumanBlowTrapLevel5Base
{
}
