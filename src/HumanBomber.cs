/// <summary>
/// Turns this unit's attack into a self-destruct: spawn_bullet plays an explosion effect and sound,
/// records an explode replay event and calls suicide before handing off to the base spawn. On
/// replay, play_event redraws that effect from the recorded event. add_ai gives attackers a BombAI,
/// and other sides a UnitAI with teleport enabled.
/// </summary>
public class HumanBomber : HumanBomberBase {
    protected override ProjectileBase spawn_bullet(ObjectBase target) {
        play_effect();
        // Type 6 with value "explode" must match the check in play_event, or replays will not
        // redraw the blast.
        records_event (new ReplayEvent(6, "explode"));
        suicide();
        return base.spawn_bullet(target);
    }

    void play_effect() {
        AutoDestroyEffect e = EffectsManager.Instance.spawn_effect("Prefubs/Misc/Particles/medium_explosion", 5);
        e.cachedTransform.position = object_transform.position;
        SoundManager.Instance.play("bomb_attack", object_transform.position);
    }

    public override void die(ObjectBase killer) {
        base.die(killer);
        // When this unit is its own killer it is destroyed straight away; any other killer plays
        // the death sound instead.
        if (killer == this) {
            destroy();
        }
		else {
            SoundManager.Instance.play("bomb_death", object_transform.position);
        }
    }

    public override void play_event(ReplayEvent ev) {
        if (ev.type == 6 && ev.value_s == "explode") {
            play_effect();
        }
        base.play_event(ev);
    }

    protected override void add_ai() {
        // Builder and deploy modes get no AI, so _ai is not assigned here.
        if (Config.mode == StageMode.MODE_BUILDER || Config.mode == StageMode.MODE_DEPLOY) return;
        if (side == Config.SIDE_ATTACKER) {
            _ai = new BombAI(this);
        } else {
            _ai = new UnitAI(this);
            _use_teleport = true;
        }
    }
}
