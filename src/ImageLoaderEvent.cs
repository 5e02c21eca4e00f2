/// <summary>
/// Event carrying an ImageLoader under LOADED or START; the inherited clone returns a plain
/// SimpleEvent without the loader.
/// </summary>
public class ImageLoaderEvent : SimpleEvent
{
	public const string LOADED  = "loaded";
	public const string START  = "start_load";

	public ImageLoader loader;

	public ImageLoaderEvent(string type, ImageLoader loader) : base(type)
	{
		this.loader = loader;
	}
	
	public override string ToString()
	{
		return string.Format("[{0}] {1} - {2}", "ImageLoaderEvent", type, loader);
	}
}
