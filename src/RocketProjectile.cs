/*
 * Moves a homing rocket each physics step. It turns smoothly toward the target's model centre,
 * advances by speed times frame time, and hits once the target is inside the squared
 * length-plus-step radius.
 */
using UnityEngine;

public class RocketProjectile : ProjectileBase
{
    public RocketProjectile()
    {
    }

    public override void Start()
    {
        my_transform = transform;
    }

    protected override void FixedUpdate()
    {
        if (_target != null)
        {
            var direction = _target.model_center - my_transform.position;
            var move = _speed * Time.deltaTime;
            // For length 0 and a step of 0.5, the hit threshold is 0.25 + 4 = 4.25 squared units,
            // about 2.06 units.
            var validRadius = (_length + move) * (_length + move) + 4.0f; // 4.0f for more reliable hitting

            if (direction.sqrMagnitude <= validRadius)
            {
                on_goal();
                Destroy(gameObject);
                return;
            }

            transform.rotation = Quaternion.Slerp(my_transform.rotation, Quaternion.LookRotation(direction), Time.fixedDeltaTime * 5.0f);
            my_transform.Translate(Vector3.forward * move, Space.Self);
        }
        else
        {
            // When the target is gone, the rocket is removed without calling on_goal.
            Destroy(gameObject);
        }
    }
}
