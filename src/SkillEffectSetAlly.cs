/*
 * Instantly turns a living, visible non-hero target over to the caster's side and plays a spinning
 * mind-control visual above it. The conversion removes the object from every list, gives it the
 * caster's player, registers it with the object manager and resets its AI, then counts it as one
 * more army unit and one more kill.
 */
using UnityEngine;
using Holoville.HOTween;

public class SkillEffectSetAlly : SkillEffectBase<SkillEffectSetAlly> {
    public SkillEffectSetAlly(System.Collections.Hashtable data) : base(data) {
        is_instant = true;
    }
    public SkillEffectSetAlly() : base() {
        is_instant = true;
    }

    public override void process_instant_effect(ObjectBase obj) {
        if (is_valid_target(obj)) {
            spawn_effect(obj);
            // Removal comes before the player switch and add comes after it, so the object is
            // registered again under its new player.
            obj.RemoveItemFromAllLists();
            obj.player = skill.caster_object.player;
            Config.object_manager.add(obj);
            (obj as UnitBase).reset_ai();
            ++MonoSingleton<AttackManager>.Instance.army_count;
            ++MonoSingleton<AttackManager>.Instance.kills;
        }
    }

    public override bool is_valid_target(ObjectBase obj) {
        // Also keeps the base hash check, so a target already holding this effect is skipped.
        return base.is_valid_target(obj) && obj.base_class.tag != "hero" && (!obj.is_dead && !obj.is_invisible);
    }

    private void spawn_effect(ObjectBase obj) {
        AutoDestroyEffect effect = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Skills/mind_control", 2f);
        Vector3 effect_position = obj.object_transform.position;
        effect_position.y = 5;
        effect.cachedTransform.position = effect_position;
        Rotator rotate = effect.cachedGameObject.AddComponent<Rotator>();
        rotate.angle = new Vector3(0, 180, 0);
        TweenParms parms = new TweenParms();
        Sequence seq = new Sequence();

        // One TweenParms serves both tweens: the show tween grows the scale to 6,0,6 linearly over
        // 0.5 seconds, then the ease and target scale change for the 1.5 second hide, 2 seconds in
        // all, the same as the time given to spawn_effect.
        parms.Prop("localScale", new Vector3(6, 0, 6));
        parms.Ease(EaseType.Linear);
        Tweener showTweener = HOTween.To(effect.cachedTransform, 0.5f, parms);
        parms.Ease(EaseType.EaseInOutQuart);
        parms.Prop("localScale", Vector3.zero);
        Tweener hideTweener = HOTween.To(effect.cachedTransform, 1.5f, parms);
        
        seq.Append(showTweener);
        seq.Append(hideTweener);
        seq.Play();
    }
}
