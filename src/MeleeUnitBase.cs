/*
 * Turns the unit toward a target on the horizontal plane only, slerping a fraction of 5 times
 * fixedDeltaTime per call, so it converges over repeated calls.
 */
using UnityEngine;

public class MeleeUnitBase : UnitBase
{
    public override void look_at(ObjectBase target)
    {
        Vector3 relativePos = target.object_transform.position - object_transform.position;
        relativePos.y = 0;

        Quaternion rotation = Quaternion.LookRotation(relativePos);
        object_transform.rotation = Quaternion.Slerp(object_transform.rotation, rotation, Time.fixedDeltaTime * 5.0f);
    }
}
