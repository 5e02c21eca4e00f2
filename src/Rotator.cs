/*
 * Spins its transform: angle is the constant speed in degrees per second around each local axis.
 * add_force gives an extra spin around the main axis (the largest component of angle, Y by default)
 * that a drag adds and friction slowly removes.
 */
using UnityEngine;

public class Rotator : MonoBehaviour
{
    public Vector3 angle = new Vector3(0, 10, 0);
    public float friction = 3f;

    float _force;

    public void add_force(float force)
    {
        _force += force;
    }

    public void Update()
    {
        float dt = Time.deltaTime;
        Vector3 step = angle * dt;
        if (_force != 0f)
        {
            step += main_axis * _force * 60f * dt;
            // Exponential decay of the extra spin; tiny remainders are dropped.
            _force = Mathf.Lerp(_force, 0f, Mathf.Clamp01(friction * dt));
            if (Mathf.Abs(_force) < 0.01f)
                _force = 0f;
        }
        transform.Rotate(step);
    }

    Vector3 main_axis
    {
        get
        {
            float ax = Mathf.Abs(angle.x), ay = Mathf.Abs(angle.y), az = Mathf.Abs(angle.z);
            if (ax > ay && ax > az) return Vector3.right;
            if (az > ay && az > ax) return Vector3.forward;
            return Vector3.up;
        }
    }
}
