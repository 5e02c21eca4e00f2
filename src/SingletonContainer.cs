/*
 * Finds or creates one GameObject named "Singletons" to host singleton components, and marks it
 * DontDestroyOnLoad so it and its components persist across scene loads.
 */
using System;
using UnityEngine;

public class SingletonContainer
{
    private static GameObject _container;
    public static GameObject container
    {
        get
        {
            if (_container == null)
            {
                _container = GameObject.Find("Singletons");
                if (_container == null)
	            {
                    _container = new GameObject();
                    _container.name = "Singletons";
	            }
                UnityEngine.Object.DontDestroyOnLoad(_container);
            }
            return _container;
        }
    }
}
