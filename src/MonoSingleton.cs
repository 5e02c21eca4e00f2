/*
 * Gives each component type T one lazily resolved instance: a cached static, else an object
 * already in the scene, else a new component on the shared singleton container. Destroying the
 * instance clears the cache, so the next access resolves again.
 */
using System;
using UnityEngine;

public class MonoSingleton<T> : CachedBehaviour where T : MonoBehaviour
{
    private static T _instance;
   

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = (T)FindObjectOfType(typeof(T));

                if(_instance == null)
                {
                    if (Config.quiting)
                    {
                        throw new Exception("Try to spawn singleton while quiting");
                    }
                    _instance = SingletonContainer.container.AddComponent<T>();
                }
            }

            return _instance;
        }
    }

    public virtual void OnDestroy()
    {
        _instance = null;
    }
}
