/*
 * Loads textures by URL through a queue served by DOWNLOAD_THREADS coroutines, backed by an
 * in-memory cache and a disk cache under the persistent data path. Callers enqueue ImageLoader
 * objects with load. Each worker dequeues one and answers from memory when it can; otherwise
 * loaders for the same URL are grouped so that only one fetch per URL runs at a time. The fetch
 * uses WWW, from the saved file when present or from the remote URL otherwise. A successful fetch
 * is saved to disk if it is new, cached when the loader is cacheable, and delivered to every
 * waiting loader; a failed one delivers error_texture.
 */
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ImageLoadManager : MonoBehaviour
{
    public Texture2D error_texture;

    /// <summary>
    /// These workers are coroutines on Unity's main loop, not OS threads.
    /// </summary>
    int DOWNLOAD_THREADS = 3;
	Queue _queue;
	Hashtable _chached_textures;
    /// <summary>
    /// URL mapped to every loader waiting on a fetch that is in progress.
    /// </summary>
    Dictionary<string, List<ImageLoader>> _current_loaders;
    /// <summary>
    /// Shared between the workers to serialise the steps from texture creation to delivery; it is
    /// cleared one frame after delivery.
    /// </summary>
    private bool work_thread_lock = false;

	public ImageLoadManager()
	{
		_queue = new Queue();		
		_chached_textures = new Hashtable();
        _current_loaders = new Dictionary<string, List<ImageLoader>>();
	}

	void Awake()
	{
		Config.image_load_manager = this;
	}

	void Start()
	{	
		for(int y = 0; y < DOWNLOAD_THREADS; y++)
		{
			StartCoroutine(worker_thread());
		}	
	}

	IEnumerator worker_thread()
	{	
		while(true)
		{
			if(_queue.Count == 0)
			{
				yield return new WaitForEndOfFrame();
				continue;
            }

            ImageLoader loader = _queue.Dequeue() as ImageLoader;

            if (_chached_textures.ContainsKey(loader.url))
            {
                loader.loaded(_chached_textures[loader.url] as Texture2D);
                yield return new WaitForEndOfFrame();
                continue;
            }

            // A loader for a URL already being fetched joins that list and receives the same
            // texture. The worker continues without yielding and takes the next item at once.
            if (_current_loaders.ContainsKey(loader.url))
            {
                _current_loaders[loader.url].Add(loader);
                continue;
            }
            else
            {
                _current_loaders[loader.url] = new List<ImageLoader>();
                _current_loaders[loader.url].Add(loader);
            }

            string url = loader.url;

            string file_name = get_file_name_from_url(loader.url);
            bool is_local_saved = is_localy_saved(file_name);
            if (is_local_saved)
            {
                url = get_local_load_url(file_name);
            }

            WWW www_loader = new WWW(url);

            while (!www_loader.isDone)
            {
                yield return new WaitForEndOfFrame();
            }

            if (!string.IsNullOrEmpty(www_loader.error))
            {
                Debug.Log(www_loader.error + "\n" + loader.url);
            }

            Texture2D final_texture;
            if (string.IsNullOrEmpty(www_loader.error))
            {
                while (work_thread_lock)
                {
                    yield return null;
                }
                work_thread_lock = true;

                final_texture = www_loader.texture;
                // HideAndDontSave keeps the texture out of the hierarchy and out of automatic
                // unloading, so it has to be destroyed by hand; OnDisable does this for cached
                // textures.
                final_texture.hideFlags = HideFlags.HideAndDontSave;
                if (loader.cacheable)
                {
                    _chached_textures[loader.url] = final_texture;
                }
                if (!is_local_saved)
                {
                    save_image(file_name, www_loader.bytes);
                }
            }
            else
            {
                final_texture = error_texture;
            }
            www_loader.Dispose();

            // Every loader grouped under this URL gets the texture, then the entry is dropped, so
            // later requests hit the cache or start a new fetch.
            if (_current_loaders.ContainsKey(loader.url))
            {
                for (int i = 0; i < _current_loaders[loader.url].Count; i++)
                {
                    _current_loaders[loader.url][i].loaded(final_texture);

                }
                _current_loaders.Remove(loader.url);
            }

            yield return null;
            work_thread_lock = false;
		}
	}

    public bool contains(ImageLoader loader)
	{
        // Checks only the memory cache, not the disk.
        return _chached_textures.ContainsKey(loader.url);
	}

    /// <summary>
    /// Synchronous check: on a hit the loader is called immediately and true is returned.
    /// </summary>
    public bool check_image(ImageLoader loader)
    {
        if (_chached_textures.ContainsKey(loader.url))
        {
            loader.loaded(_chached_textures[loader.url] as Texture2D);
            return true;
        }

        return false;
    }

    public void load(ImageLoader loader)
	{
		_queue.Enqueue(loader);
	}

	public void OnDisable()
	{
        IDictionaryEnumerator enumerator = _chached_textures.GetEnumerator();

        while (enumerator.MoveNext())
        {
            // Leaves error_texture alone, since it is an assigned asset rather than one created
            // here.
            if ((enumerator.Value as Texture2D) != error_texture)
            {
                UnityEngine.Object.Destroy(enumerator.Value as Texture2D);
            }
        }
	}

    private string images_save_path
    {
        get { return Application.persistentDataPath + "/images/"; }
    }

    bool is_localy_saved(string file_name)
    {
        return File.Exists(images_save_path + file_name);
    }

    void save_image(string file_name, byte[] bytes)
    {
        string path = images_save_path + file_name;

        var fi = Path.GetDirectoryName(path);
        try
        {
            if (!Directory.Exists(fi))
            {
                Directory.CreateDirectory(fi);
            }

            File.WriteAllBytes(path, bytes);
        }
        catch(System.Exception e)
        {
            RtsDebug.Log("[IMAGE LOAD MANAGER] " + file_name + " " + e);
        }
    }

    //example http://static.example/game_thumbs/vault.png
    //url for save system == vault.png
    string get_file_name_from_url(string url)
    {
        // For a known static server, the path after the server prefix is kept, so subfolders
        // survive; save_image creates any missing directory.
        foreach (string u in SharedConfig.static_servers)
        {
            if (url.IndexOf(u) != -1)
            {
                return url.Substring(u.Length);
            }
        }
        // Otherwise the name runs from after the last slash to three characters past the last dot.
        // Example: ".../pic.png?v=2" gives "pic.png". With no dot after the slash, or an extension
        // running past the end, the whole remainder is used.
        int n = url.LastIndexOf('/') + 1;
        int n2 = url.LastIndexOf(".") + 4;//maybe no wise but often (all) static files has about 3-sim ext. without query
        if (n2 - 4 < n || n2 > url.Length)
        {
            n2 = url.Length;
        }
        return url.Substring(n, n2 - n);
    }

    string get_local_load_url(string file_name)
    {
        return "file://" + images_save_path + file_name;
    }
}
