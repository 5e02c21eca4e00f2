/*
 * Keeps a set of cameras of which one is active, each limited to its own bounds box built in
 * Start. Setting current_cam casts a ray from the outgoing camera's screen centre onto the ground
 * plane y = 0 and moves the new camera to that point. The view therefore stays over the same spot.
 * The chosen index is saved on every switch and restored by read_settings. The setter reads
 * bounds, so it relies on Start having run first.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour
{
    public CameraController[] cameras;
    private int cur_cam; 

    private Bounds[] bounds;

    private void Start()
    {
        // The boxes are indexed like cameras, so the setter finds bounds only for camera indices 0
        // to 4.
        bounds    = new Bounds[5];
        bounds[0] = new Bounds(new Vector3(215.00f, -120, 215.00f), new Vector3(615.00f, 100, 615.00f));
        bounds[1] = new Bounds(new Vector3(220.00f, -120, 220.00f), new Vector3(425.00f, 100, 425.00f));
        bounds[2] = new Bounds(new Vector3(200.00f, -120, 200.00f), new Vector3(605.00f, 100, 605.00f));
        bounds[3] = new Bounds(new Vector3(180.00f, -120, 180.00f), new Vector3(570.00f, 100, 570.00f));
        bounds[4] = new Bounds(new Vector3(190.00f, -120, 190.00f), new Vector3(395.00f, 100, 395.00f));

        Config.camera_manager = this;
        // Only camera 0 is activated here, and no other camera is touched until the current_cam
        // setter runs.
        cameras[0].activate(bounds[0]);
        cur_cam = 0;
    }

    public void toggle_cam(bool enabled)
    {
        cameras[current_cam].toggle_cam(enabled);
    }

    public int current_cam
    {
        get { return cur_cam; }
        set
        {
            // Out-of-range values are ignored, so a stale saved index leaves the current camera as
            // it is.
            if (value >= 0 && value < cameras.Length)
            {
                Plane plane = new Plane(Vector3.up, Vector3.zero);
                // The ground point is read before cur_cam changes, because it must come from the
                // outgoing camera's view.
                Vector3 pos = cameras[cur_cam].ray_on_plane(new Vector3(Screen.width*0.5f, Screen.height*0.5f), plane);

                cur_cam = value;
                for (int i = 0; i < cameras.Length; i++)
                {
                    if (i == cur_cam)
                    {
                        cameras[i].activate(bounds[i]);
                        cameras[i].instatn_move(pos);
                        // Saved on every switch; read_settings reads it back with 0 as the
                        // default.
                        SettingsManager.write_int("selected_camera", i);
                    }else{
                        cameras[i].deactivate();
                    }
                }
            }
        }
    }

    public string current_cam_name
    {
        get { return cameras[cur_cam].camera_name; }
    }

    public void read_settings()
    {
        int pos = SettingsManager.read_int("selected_camera", 0);
        current_cam = pos;
    }
    
    public void next_cam()
    {
        // Wraps to the first camera: with 3 cameras the index goes 1, 2, then 0.
        int i = current_cam + 1;
        if (i >= cameras.Length)
        {
            i = 0;
        }
        current_cam = i;
    }
}
