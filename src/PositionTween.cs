/*
 * Moves this transform's localPosition to end_position. By default the run starts from wherever
 * the object is when the tween starts, so NotifyDialog can place the dialog off-screen right after
 * adding the component and have it slide in.
 */
using UnityEngine;

public class PositionTween : BaseTween
{
    public Vector3 start_position;
    public Vector3 end_position;
    public bool from_current = true;

    protected override void on_start()
    {
        if (from_current)
            start_position = transform.localPosition;
    }

    protected override void apply(float t)
    {
        transform.localPosition = Vector3.Lerp(start_position, end_position, t);
    }
}
