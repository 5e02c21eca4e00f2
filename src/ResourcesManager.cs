/*
 * Caches assets loaded from Resources by path and reaches bundled assets through
 * Config.bundles_manager. unload_unused_assets empties the cache before Unity frees unreferenced
 * assets.
 */
using UnityEngine;
using System.Collections;

public static class ResourcesManager
{
	static Hashtable _prefabs;
	
	static ResourcesManager()
	{
		_prefabs = new Hashtable();
	}

	static public Object GetPrefab(string path)
	{
		// A path whose load gave null is loaded again on each call, because a null entry counts as
		// missing.
		if (_prefabs[path] == null)
		{
			_prefabs[path] = Resources.Load(path);
		}
		return _prefabs[path] as Object;
	}
	
	public static GameObject GetInstatinatedPrefab(string path)
	{
		Object o = GetPrefab(path);
		
		return o != null ? Object.Instantiate(o) as GameObject : null;
	}
	
	/// <summary>
	/// Returns the object and calls back at once when the bundle holds it. Otherwise it returns
	/// null and leaves the callback to the bundle request.
	/// </summary>
	public static Object Request(string path, OnBudleLoadDelegate callback)
	{
        Object result = null;

        BundlesManager bm = Config.bundles_manager;
        if (bm.contains(path))
        {
           result = bm.get_object(path);
           if (callback != null)
               callback(result);
		}
		else
		{
		    bm.request(path, callback);
        }
		return result;
    }

    public static void clear_all()
    {
        _prefabs.Clear();
    }

    static public void unload_unused_assets()
    {
        clear_all();
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
}
