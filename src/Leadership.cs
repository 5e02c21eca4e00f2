/*
 * After the base `init`, instantiates an aura prefab and parents it to the caster at local zero,
 * so it moves with the caster.
 */
using UnityEngine;

public class Leadership : LeadershipBase
{
  public Leadership()
  {
  }

  public override void init()
  {
    base.init();
    GameObject instatinatedPrefab = ResourcesManager.GetInstatinatedPrefab("Prefubs/Skills/lidership_aura");
    instatinatedPrefab.transform.parent = this.caster_object.object_transform;
    instatinatedPrefab.transform.localPosition = Vector3.zero;
  }
}
