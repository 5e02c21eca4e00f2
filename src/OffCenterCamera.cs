/*
 * Sits on the camera that draws 3D models over the GUI (Gui3DManager). set_center moves the
 * camera's optical centre to a point given in GUI pixels from the screen centre, by shifting the
 * projection (a lens shift) instead of moving the camera, so models keep their perspective.
 */
using UnityEngine;

public class OffCenterCamera : MonoBehaviour
{
    Vector2 _center;
    Camera _camera;

    public Vector2 Center
    {
        get { return _center; }
    }

    public void set_center(float w, float h)
    {
        _center = new Vector2(w, h);
        LateUpdate();
    }

    public void LateUpdate()
    {
        if (_camera == null)
            _camera = GetComponent<Camera>();
        if (_camera == null || Screen.width == 0 || Screen.height == 0)
            return;

        float scale = Config.gui_manager != null ? Config.gui_manager.current_scale : 1f;
        _camera.ResetProjectionMatrix();
        Matrix4x4 m = _camera.projectionMatrix;
        // Screen-space offset in normalized device units (the screen spans -1..1).
        m.m02 = -2f * (_center.x / scale) / Screen.width;
        m.m12 = -2f * (_center.y / scale) / Screen.height;
        _camera.projectionMatrix = m;
    }
}
