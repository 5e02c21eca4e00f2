/*
 * Stretches and rotates a line sprite between two PVE nodes that share one local space.
 */
using UnityEngine;

public class PveLine : MonoBehaviour
{
    public static float DEFAULT_WIDTH = 214;
    public static float DEFAULT_HEIGHT = 50;

    public void set_from_to(PveDialogItem start, PveDialogItem end)
    {
        Vector3 start_point = start.transform.localPosition;
        Vector3 end_point = end.transform.localPosition;

        transform.localPosition = start.transform.localPosition;
        var full_length = (start_point - end_point).magnitude;
        // Width is scaled to the node distance and height keeps the 214 by 50 ratio, so a distance
        // of 428 gives a scale of 428 by 100.
        var new_len = full_length/DEFAULT_WIDTH * DEFAULT_HEIGHT;
        transform.localScale = new Vector3(full_length, new_len, 1.0f);

        // The x Euler angle of a look rotation along start minus end becomes the line's roll
        // around Z.
        Vector3 new_rot = Quaternion.LookRotation(start_point-end_point).eulerAngles;
        transform.localRotation = Quaternion.Euler(0, 0, new_rot.x);
    }
}
