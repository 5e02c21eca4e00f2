/*
 * Wraps one image URL for loading through the shared image load manager, and reports progress as
 * events. load first calls the manager's check_image. Only when that returns false does it
 * dispatch start_load and pass itself to the manager, which later calls loaded to store the
 * texture and dispatch loaded.
 */
using UnityEngine;

public class ImageLoader : EventDispatcher
{
    private string _url;
    private Texture2D _image;
    private bool _cacheable;

    public ImageLoader(string url, bool cacheable = true)
    {
        _url = url;
        this.cacheable = cacheable;
    }

    public bool cacheable
    {
        get
        {
            return _cacheable;
        }
        set
        {
            _cacheable = value;
        }
    }

    /// <summary>
    /// start_load is dispatched synchronously here, so listeners must be attached before this call
    /// to see it.
    /// </summary>
    public void load()
    {
        if (Config.image_load_manager.check_image(this))
        {
            return;
        }

        dispatchEvent(new ImageLoaderEvent("start_load", this));
        Config.image_load_manager.load(this);
    }

    public void loaded(Texture2D image)
    {
        _image = image;
        dispatchEvent(new ImageLoaderEvent("loaded", this));
    }

    public Texture2D image
    {
        get
        {
            return _image;
        }
    }

    public string url
    {
        get
        {
            return _url;
        }
    }
}
