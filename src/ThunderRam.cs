/*
 * Plays a 0.3-second muzzle effect at the caster's skill anchor. When `_spawn_effect` is set, it
 * also plays a hit effect five units above each affected object.
 */
using UnityEngine;

public class ThunderRam : ThunderRamBase
{
  public ThunderRam()
  {
  }

  protected override void play_custom_effect()
  {
    AutoDestroyEffect autoDestroyEffect = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Misc/human_thunder_ram_muzzle", 0.3f);
    autoDestroyEffect.cachedTransform.position = this.caster_object.skill_anchor.position;
    autoDestroyEffect.cachedTransform.rotation = this.caster_object.skill_anchor.rotation;
    // The -90° turn about y is applied on top of the copied anchor rotation, in the effect's local
    // space.
    autoDestroyEffect.cachedTransform.Rotate(0.0f, -90f, 0.0f);
  }

  protected override void spawn_effect(ObjectBase obj, float duration)
  {
    if (!this._spawn_effect)
      return;
    AutoDestroyEffect autoDestroyEffect = MonoSingleton<EffectsManager>.Instance.spawn_effect(this._effect_prefab_path, duration);
    autoDestroyEffect.cachedTransform.position = obj.object_transform.position + Vector3.up * 5f;
  }
}
