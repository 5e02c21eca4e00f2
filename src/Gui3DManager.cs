/*
 * Places 3D objects, seen by a separate GUI camera, at anchored screen positions. add_object_at
 * reparents an object under this component, moves its whole hierarchy to the "3DGUI" layer and
 * stores its anchor side, position, margin and scale. refresh then casts a ray from the GUI camera
 * through each object's screen point and moves the object to where that ray meets the z=0 plane.
 * Stored positions are in units multiplied by Config.gui_manager.current_scale and are divided by
 * it again when applied. Update reruns the layout only when the screen size changes, and refresh
 * enables the GUI camera only while objects are registered.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Gui3DManager : MonoBehaviour
{
    public Camera gui_camera;

    /// <summary>
    /// Maps each Transform to its Gui3DObjectProperties; entries whose object has been destroyed
    /// are pruned during refresh.
    /// </summary>
    Hashtable objects;
    /// <summary>
    /// Plane through the origin facing along z; every object is placed on it.
    /// </summary>
    Plane plane = new Plane(Vector3.forward, Vector3.zero);

    int layer;

    Vector2 last_screen_size;
    OffCenterCamera off_center_cam;

    // Use this for initialization
    public void Start()
    {
        Config.gui_3d_manager = this;
        objects = new Hashtable();
        layer = LayerMask.NameToLayer("3DGUI");
        off_center_cam = gui_camera.GetComponent<OffCenterCamera>();

        // Recorded here so that Update does not repeat the layout until the size actually changes.
        last_screen_size = new Vector2(Screen.width, Screen.height);
        refresh();
    }

    public void set_cam_center_at(float w, float h)
    {
        off_center_cam.set_center(w, h);
    }

    public void add_object_at(Transform obj, Vector2 coords, UIAnchor.Side side)
    {
        add_object_at(obj, coords, Vector2.zero, side);
    }

    public void add_object_at(Transform obj, Vector2 coords, Vector2 margin, UIAnchor.Side side)
    {
        obj.parent = transform;

        SetLayerRecursively(obj.gameObject, layer);

        Gui3DObjectProperties prop = new Gui3DObjectProperties();
        prop.side = side;
        prop.pos = new Vector3(coords.x, coords.y);
        prop.margin = margin;
        prop.scale = obj.localScale;

        // Adding the same Transform again replaces its earlier properties.
        objects[obj] = prop;
        refresh();
    }

    public void add_object_at(Transform obj, Transform gui_object, Vector2 margin, UIAnchor.Side side = UIAnchor.Side.Center)
    {
        // Takes the object's screen point from the main GUI camera. For Center it is made relative
        // to the screen centre, then multiplied by current_scale so refresh's division restores
        // it. Example: scale 2, an 800x600 screen and point (500,400) give (100,100), then
        // (200,200); refresh gives (100,100) + (400,300) = (500,400).
        Vector2 screen_point = Config.gui_manager.ui_camera.camera.WorldToScreenPoint(gui_object.position);

        switch (side)
        {
            case (UIAnchor.Side.Center):
                screen_point.x -= Screen.width / 2.0f;
                screen_point.y -= Screen.height / 2.0f;
                break;
        }

        screen_point *= Config.gui_manager.current_scale;
        add_object_at(obj, screen_point, margin, side);
    }

    public void remove_object(Transform obj)
    {

        if (objects.ContainsKey(obj))
        {
            objects.Remove(obj);
        }
        refresh();

    }

    // Update is called once per frame
    public void Update()
    {
        if (last_screen_size.x == Screen.width && last_screen_size.y == Screen.height)
            return;

        // Renders once by hand while the camera is disabled.
        if (!gui_camera.enabled)
        {
            gui_camera.Render();
        }

        // The GUI manager and the off-centre camera update before refresh, so the scale and
        // projection used for placement match the new size.
        Config.gui_manager.Update();
        
        off_center_cam.LateUpdate();

        refresh();
        last_screen_size = new Vector2(Screen.width, Screen.height);
    }

    public void refresh()
    {
        List<object> obj_for_remove = new List<object>();

        foreach (DictionaryEntry d in objects)
        {
            Transform t = d.Key as Transform;

            // Destroyed Unity objects compare equal to null. They are collected here and removed
            // after the loop, because changing a Hashtable during enumeration throws.
            if (t == null)
            {
                obj_for_remove.Add(d.Key);
                continue;
            }

                Gui3DObjectProperties prop = d.Value as Gui3DObjectProperties;
                float k = 1.0f;

                // The current dialog's dialog_scale scales only the margin, not the anchored
                // position.
                BaseDialog cd = Config.gui_manager.get_current_dialog();
                if (cd != null)
                {
                    k *= cd.dialog_scale;
                }

                Vector3 screen_point = new Vector3(prop.pos.x / Config.gui_manager.current_scale,
                                                   prop.pos.y / Config.gui_manager.current_scale, 0);

                switch (prop.side)
                {
                    case (UIAnchor.Side.Center):
                        screen_point.x += Screen.width / 2;
                        screen_point.y += Screen.height / 2;
                        break;
                }


                screen_point.x += prop.margin.x / Config.gui_manager.current_scale * k;
                screen_point.y += prop.margin.y / Config.gui_manager.current_scale * k;

                Ray ray = gui_camera.ScreenPointToRay(screen_point);

                // If the ray misses the plane, the object keeps its previous position.
                float dist = 100.0f;
                if (plane.Raycast(ray, out dist))
                {
                    Vector3 pt = ray.GetPoint(dist);
                    t.position = pt;
                }
            
        }

        foreach (var o in obj_for_remove)
        {
            objects.Remove(o);
        }
        gui_camera.enabled = objects.Count > 0;
    }

    /// <summary>
    /// Applies the layer to every child at any depth, not only to the root.
    /// </summary>
    private void SetLayerRecursively(GameObject obj, int newLayer)
    {
        obj.layer = newLayer;

        foreach (Transform child in obj.transform)
        {
            SetLayerRecursively(child.gameObject, newLayer);
        }
    }

    public Vector2 CameraCenter
    {
        get { return off_center_cam.Center; }
    }
}
