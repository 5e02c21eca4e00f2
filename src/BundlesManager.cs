/*
 * Downloads named asset bundles in the background and keeps their main assets in a static
 * name-to-object table. request puts a name on the shared BundlesList queue and stores its
 * callback. Two coroutines started in Start take names from the front of that queue and fetch them
 * through Unity's cache, using the version from BundlesList.bundles_info. They then store the main
 * asset and call the callback. Readers should call contains before get_object or
 * get_instatinated_prefab, since both index the table directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Предоставляет удобный способ для загрузки наборов файлов.
/// Процесс загрузки асинхронен.
/// </summary>
public class BundlesManager : MonoBehaviour
{
	public static BundlesManager Instance;
    
    /// <summary>
    /// Pending callbacks per bundle name. An entry exists only while that bundle's download has not
    /// finished.
    /// </summary>
    protected Dictionary<string, OnBudleLoadDelegate> callbacks = new Dictionary<string, OnBudleLoadDelegate>();

    public OnBundleLoadFailed on_bundle_load_failed;

    private int coroutine_count = 2;
    protected string _server_url = string.Empty;
    protected int max_retries_number = 3;
    protected string platform = "android";
    public static Material loading_material;

    protected static Dictionary<string, UnityEngine.Object> objects = new Dictionary<string, UnityEngine.Object>();

    public BundlesManager() : base()
    {
        Instance = this;
    }

    /// <summary>
    /// Chooses one static server per device and caches it. The index is the hash of the device id
    /// modulo the server count, made non-negative, so a hash of -7 with 3 servers gives index 1.
    /// </summary>
    public string static_server_url
    {
        get
        {
            if (string.IsNullOrEmpty(_server_url))
            {
                long num = UnityEngine.SystemInfo.deviceUniqueIdentifier.GetHashCode();
                int index = Math.Abs((int)(num % SharedConfig.static_servers.Length));
                _server_url = SharedConfig.static_servers[index];
                RtsDebug.Log("[Bundle] Selected server " + _server_url);
            }

            return _server_url;
        }
    }
    
    public string bundle_server_url
    {
        get
        {
            return static_server_url + platform + "/";
        }
    }

    public bool contains(string name)
    {
        return objects.ContainsKey(name);
    }

    public GameObject get_instatinated_prefab(string name)
    {
        return UnityEngine.Object.Instantiate(objects[name]) as GameObject;
    }

    public UnityEngine.Object get_object(string name) 
    {
        return objects[name];
    }

    /// <summary>
    /// If a callback is already waiting for the name, the new one is chained to it and nothing is
    /// queued again. A null callback still queues the name but registers nothing. The IndexOf check
    /// keeps a name from entering the queue twice.
    /// </summary>
    public void request(string name, OnBudleLoadDelegate callback = null)
    {
        if (callbacks.ContainsKey(name))
        {
            if (callback != null)
            {
                callbacks[name] += callback;
            }
            return;
        }

        if (callback != null)
        {
            callbacks.Add(name, callback);
        }
        if (BundlesList.bundles.IndexOf(name) == -1)
        {
            BundlesList.bundles.Add(name);
        }
    }

    public void init()
    {
    }

    public virtual void Start()
    {
        loading_material = Resources.Load("Prefubs/Misc/loading_material") as Material;
        for (int i = 0; i < coroutine_count; i++)
        {
            StartCoroutine(start_downloading());
        }
    }

    /// <summary>
    /// Waits for Unity's cache, then loops forever, polling once per frame while the queue is
    /// empty. Coroutines run on the main thread and take a name without yielding in between, so the
    /// two workers never get the same name.
    /// </summary>
    protected virtual IEnumerator start_downloading()
    {
        while (!Caching.ready){
            yield return null;
        }

        while (true) {          
            if(BundlesList.bundles.Count == 0){
                yield return new WaitForEndOfFrame();
                continue;
            }
            
            string bundle_name = BundlesList.bundles[0];
            BundlesList.bundles.RemoveAt(0);
            string url = get_bundle_url(bundle_name);
            
            BundleInfo bundle_info = GetBundleInfo(bundle_name);
            
            int retry_number = 0;
            
            // Allows up to max_retries_number attempts, with a one-second pause before each retry.
            // A download error reports to on_bundle_load_failed and ends the attempts. Only an
            // exception while reading the asset reaches continue for another attempt.
            while (retry_number < max_retries_number) {
                if (retry_number > 0) {
                    yield return new WaitForSeconds(1);
                }
                retry_number++;
                
                using (WWW www = WWW.LoadFromCacheOrDownload(url, bundle_info.Version)) {
                    yield return www;
                    
                    if (www.error != null) {
                        RtsDebug.Log("[Bundle] " + url + " " + www.error);
                        
                        if (this.on_bundle_load_failed != null){
                            on_bundle_load_failed(www.error, bundle_name);
                        }
                    } else {
                        try {
                            objects[bundle_name] = www.assetBundle.mainAsset;
                            www.assetBundle.Unload(false);
                        } catch (Exception ex) {
                            RtsDebug.Log("[Bundle] " + url + " " + ex);
                            www.Dispose();
                            
                            if (retry_number < max_retries_number) {
                                continue; // try again
                            }
                            else {
                                if (this.on_bundle_load_failed != null){
                                    on_bundle_load_failed(ex.Message, bundle_name);
                                }
                                callbacks.Remove(bundle_name);
                                break;
                            }
                        }
                        
                        // On success the callback runs once with the main asset and is then
                        // removed.
                        if (callbacks.ContainsKey(bundle_name)){
                            callbacks[bundle_name](objects[bundle_name]);
                            callbacks.Remove(bundle_name);
                        }
    	            }
                    
                    www.Dispose();
	            }
                
                // Drops any callback left after a failure, so a later request for the name starts
                // over.
                if (callbacks.ContainsKey(bundle_name)) {
                    callbacks.Remove(bundle_name);
                }
                
                break;
            }
        }
    }

    /// <summary>
    /// Names missing from the platform's info get BundleInfo.Empty.
    /// </summary>
    protected BundleInfo GetBundleInfo(string bundle_name)
    {
        if (BundlesList.bundles_info[platform].ContainsKey(bundle_name))
        {
            return BundlesList.bundles_info[platform][bundle_name];
        }
        else
        {
            return BundleInfo.Empty;
        }

    }
    
    /// <summary>
    /// Derived classes supply the address, and the base returns an empty string.
    /// </summary>
    protected virtual string get_bundle_url(string bundle_name)
    {
        return string.Empty;

    }
}
