/*
 * A trap that, when fired, hits every object in its attack radius that matches the mask with its
 * full damage. It marks the spot with a large explosion effect, a
 * substrate_manager.SetRandomExplode call and a sound.
 */
using UnityEngine;

public class HumanBlowTrapControllerBase : TrapControllerBase
{
    protected override void LookupTargetsAndFire(int mask)
    {
        ObjectBase[] array = ObjectsInRadiusManager.objects_in_radius_physics_mask(object_transform.position, attributes.attack_aoe.value, mask).ToArray();
        foreach (ObjectBase objectBase in array)
        {
            objectBase.hit(attributes.damage.value, this, DamageType.NORMAL);
        }
    }

    protected override void PlaceEffectAt(Vector3 position)
    {
        AutoDestroyEffect autoDestroyEffect = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Misc/Particles/large_explosion", 3f);
        autoDestroyEffect.cachedTransform.position = position;
        Config.substrate_manager.SetRandomExplode(this);
        MonoSingleton<SoundManager>.Instance.play("mine");
    }
}
