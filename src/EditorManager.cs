/*
 * Switches the game into PvE editor mode and loads or saves the field as JSON. enabled_edtior sets
 * the mode, disables the request queue, clears the field and resets managers. It then makes both
 * HQ classes shoppable and appends them to each department's resource list. next_object_id hands
 * out increasing ids and is moved past the highest id after a load.
 */
using UnityEngine;
using System.Collections;

public class EditorManager : MonoSingleton<EditorManager> 
{
    private int _next_object_id = 1;

    public void enabled_edtior()
    {
        Config.mode = StageMode.MODE_PVE_EDITOR;
        Config.request_queue.disable();
        Config.field.clear_field();
        Config.scene.reset_managers();
        // Calling this again pushes the HQ classes onto the resource arrays a second time.
        HumanHgBase._base_class.set_param("_shoppable", true);
        GallarHgBase._base_class.set_param("_shoppable", true);
        (Shoppables.departments["human"] as Hashtable)["resource"] = ArrayHelper.Push<Baseclass>((Shoppables.departments["human"] as Hashtable)["resource"] as Baseclass[], HumanHgBase._base_class);
        (Shoppables.departments["gallar"] as Hashtable)["resource"] = ArrayHelper.Push<Baseclass>((Shoppables.departments["gallar"] as Hashtable)["resource"] as Baseclass[], GallarHgBase._base_class);
    }

    public int next_object_id
    {
        // Post-increment: the first read returns 1, the next 2.
        get { return _next_object_id++; }
    }

    public void disable_editor()
    {
    }

    public void start_load()
    {
    }

    private IEnumerator download_file(string path)
    {
        Debug.Log(path);
        WWW wwwl = new WWW(path);
        // The coroutine waits for the download, then passes the body text straight to load_data.
        yield return wwwl;
        load_data(wwwl.text);
    }

    public void load_data(string json)
    {
        Config.field.from_json(json);
        // New ids continue past the largest id in the loaded field, avoiding collisions.
        _next_object_id = Config.field.max_id + 1;
    }

    public void start_save()
    {
        string data = Config.field.to_json();
        // Passes the field JSON to a function named saveFile in the hosting page.
        Application.ExternalCall("saveFile", data);
    }
}
