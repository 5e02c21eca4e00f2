/*
 * Plays an ancient-ray effect for 0.8 s at a position, with a sound and a camera shake. The object
 * overload uses the object's position, and `fake_use` repeats this for each position.
 */
using System.Collections.Generic;
using UnityEngine;

public class RayOfAncientsScrollSkill : RayOfAncientsScrollSkillBase
{
  public RayOfAncientsScrollSkill()
  {
  }

  protected override void spawn_effect(ObjectBase obj, float duration)
  {
    this.spawn_effect(obj.object_transform.position, duration);
  }

  protected override void spawn_effect(Vector3 target, float duration)
  {
    AutoDestroyEffect autoDestroyEffect = MonoSingleton<EffectsManager>.Instance.spawn_effect(this._effect_prefab_path, 0.8f);
    autoDestroyEffect.cachedTransform.position = target;
    MonoSingleton<SoundManager>.Instance.play("ancient_ray", target);
    Config.field_camera.shake(1f, 0.01f, 5f);
  }

  /// <summary>
  /// The 0 duration passed here has no effect, because `spawn_effect` always uses 0.8 s.
  /// </summary>
  public override void fake_use(List<Vector3> targets)
  {
    for (int index = 0; index < targets.Count; ++index)
      this.spawn_effect(targets[index], 0.0f);
  }
}
