/*
 * Groups field objects into lists by a key taken from each object. ObjectCache keys by item_name
 * and TagCache by tag. FieldCacheManager holds named caches, with only the tag cache registered.
 * It adds and removes each object in all of them and answers lookups, including whether a barracks
 * or factory class is above every placed one with its tag.
 */
using System.Collections.Generic;

public class ObjectCache
{
    /// <summary>
    /// Replaced wholesale by clear, so callers holding an old list keep stale data.
    /// </summary>
    private Dictionary<string, List<ObjectBase>> _data;

    public ObjectCache()
    {
        clear();
    }

    public void add(ObjectBase obj)
    {
        string key = get_key(obj);

        List<ObjectBase> tags_list;
        if (_data.ContainsKey(key))
        {
            tags_list = _data[key];
        }
        else
        {
            tags_list = new List<ObjectBase>();
            _data[key] = tags_list;
        }

        // There is no duplicate check; adding an object twice stores it twice, and one remove
        // deletes a single copy.
        tags_list.Add(obj);
    }

    public void remove(ObjectBase obj)
    {
        string key = get_key(obj);

        if (_data.ContainsKey(key))
        {
            // Emptied lists stay in the dictionary, so get can return an empty list.
            _data[key].Remove(obj);
        }
    }

    public int count(ObjectBase obj)
    {
        string key = get_key(obj);

        if (_data.ContainsKey(key))
        {
            return _data[key].Count;
        }

        return 0;
    }

    public int count(string key)
    {
        if (_data.ContainsKey(key))
        {
            return _data[key].Count;
        }

        return 0;
    }

    public List<ObjectBase> get(string key)
    {
        if (_data.ContainsKey(key))
        {
            return _data[key];
        }

        // An unknown key gives null, while a known key returns the live list, not a copy.
        return null;
    }  
   
    protected virtual string get_key(ObjectBase obj)
    {
        return obj.base_class.item_name;
    }

    public void clear()
    {
        _data = new Dictionary<string, List<ObjectBase>>();
    }
}

public class TagCache : ObjectCache
{
    protected override string get_key(ObjectBase obj)
    {
        return obj.base_class.tag;
    }
}

public class FieldCacheManager
{
    public static string TAG_CACHE = "tag";
    private static Dictionary<string, ObjectCache> _caches;

    static FieldCacheManager()
    {
        _caches = new Dictionary<string, ObjectCache>();
        // Only the tag cache is registered, so every add and remove touches just that one.
        _caches[TAG_CACHE] = new TagCache();
    }

    public static void add_to_caches(ObjectBase obj)
    {
        foreach (var cache in _caches)
        {
            cache.Value.add(obj);
        }
    }

    public static void remove_from_caches(ObjectBase obj)
    {
        foreach (var cache in _caches)
        {
            cache.Value.remove(obj);
        }
    }

    public static bool check_highest_level_factory(Baseclass base_class)
    {
        int level = base_class.level;
        string tag = base_class.tag;

        // Other tags always return false.
        if(tag == "barraks" || tag == "factory")
        {
            List<ObjectBase> objects = get_from_cache(FieldCacheManager.TAG_CACHE, tag);
            if (objects == null)
                return true;
            foreach(ObjectBase obj in objects)
            {
                // A level-3 class against placed levels 1 and 2 returns true; any placed level 3
                // or higher makes it false.
                if (obj.base_class.level >= level)
                    return false;
            }
            return true;
        }
        return false;
    }

    public static List<ObjectBase> get_from_cache(string cache, string key)
    {
        if (!_caches.ContainsKey(cache))
        {
            return null;
        }

        return _caches[cache].get(key);
    }

    public static void add_to_cache(string cache, ObjectBase obj)
    {
        if (!_caches.ContainsKey(cache))
        {
            return;
        }

        _caches[cache].add(obj);
    }

    public static int count(string cache, string key)
    {
        // An unregistered cache name throws KeyNotFoundException instead of returning 0.
        return _caches[cache].count(key);
    }

    public static void clear()
    {
        foreach (var cache in _caches)
        {
            cache.Value.clear();
        }
    }
}
