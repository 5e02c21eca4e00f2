/*
 * Moves an effect (a turret's bullet trail) from where it is towards EndPos at MoveSpeed world
 * units per second. ManualStart arms it again when the pooled effect is reused.
 */
using UnityEngine;

public class PointLerp : MonoBehaviour
{
    public Vector3 EndPos;
    public float MoveSpeed = 100f;

    bool _moving;

    public void ManualStart()
    {
        _moving = true;
        EndPos = transform.position;
    }

    public void Update()
    {
        if (!_moving)
            return;
        Vector3 to_end = EndPos - transform.position;
        float step = MoveSpeed * Time.deltaTime;
        if (to_end.magnitude <= step)
        {
            transform.position = EndPos;
            _moving = false;
        }
        else
            transform.position += to_end.normalized * step;
    }
}
