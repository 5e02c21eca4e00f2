/*
 * Places a straight line sprite at the start node, sets its pixel width to the distance to the end
 * node and turns it about Z toward that node.
 */
using UnityEngine;

public class PveLineStraight : MonoBehaviour
{
    public UISprite sprite;

    public void set_from_to(PveDialogItem start, PveDialogItem end)
    {
        Vector3 start_point = start.transform.localPosition;
        Vector3 end_point = end.transform.localPosition;


        transform.localPosition = start.transform.localPosition;
        var full_length = (start_point - end_point).magnitude;

        // Length comes from the sprite width instead of scale, so height stays fixed; a distance
        // of 150.6 gives width 151.
        sprite.width = Mathf.RoundToInt(full_length);

        Vector3 new_rot = Quaternion.LookRotation(start_point - end_point).eulerAngles;
        transform.localRotation = Quaternion.Euler(0, 0, new_rot.x);
    }
}
