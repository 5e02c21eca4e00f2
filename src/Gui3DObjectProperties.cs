/*
 * Placement of one 3D object shown over the GUI by Gui3DManager: the anchor side, the GUI point it
 * sits on, an extra margin in GUI pixels and its original scale.
 */
using UnityEngine;

public class Gui3DObjectProperties
{
    public UIAnchor.Side side;
    public Vector3 pos;
    public Vector2 margin;
    public Vector3 scale;
}
