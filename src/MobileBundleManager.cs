/*
 * Downloads content packs one at a time from a shared queue, caches them by version and tracks
 * autoload progress by byte size. autoload_bundles resets the counters and starts
 * check_cached_bundles, which queues every bundle for the current platform that is not cached at
 * its version and adds its size to the total. The endless start_downloading coroutine then takes
 * names from BundlesList.bundles, loads each one with retries, stores its main asset, runs any
 * waiting callback and unloads the bundle. In-flight requests sit in the static loading_streams
 * map, so LoadedBundlesSize can count partial downloads, and is_loaded turns true once the
 * finished sizes equal the total.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using JsonFx.Json;

public class MobileBundleManager : BundlesManager
{
	public MobileBundleManager()
	{}

	/// <summary>
	/// Unloads and disposes any requests left in the static map before the base start runs, so the
	/// map starts empty; Unload(false) keeps objects already taken from those bundles.
	/// </summary>
	public override void Start()
	{
		foreach (var loading_stream in MobileBundleManager.loading_streams.Values)
		{
			if (loading_stream != null)
			{
				if (loading_stream.isDone && loading_stream.assetBundle != null)
				{
					loading_stream.assetBundle.Unload(false);
				}
				loading_stream.Dispose();
			}
		}
		MobileBundleManager.loading_streams.Clear();
		base.Start();
	}

	protected override string get_bundle_url(string bundle_name)
	{
		return bundle_server_url + bundle_name + ".unity3d";
	}

	protected override IEnumerator start_downloading()
	{
		// LoadFromCacheOrDownload needs the cache system, so nothing is requested until
		// Caching.ready is true.
		while(!Caching.ready)
			yield return null;

		while(true)
		{
			// The queue is polled once per frame and the coroutine never exits, so names queued
			// later are still picked up.
			if(BundlesList.bundles.Count == 0)
			{
				yield return new WaitForEndOfFrame();
				continue;
			}

			string bundle_name = BundlesList.bundles[0];
			// The name leaves the queue before loading, so a bundle that fails is added back at
			// the tail and the other bundles get their turn first.
			BundlesList.bundles.RemoveAt(0);
			string url = this.get_bundle_url(bundle_name);

			BundleInfo bundle_info = GetBundleInfo(bundle_name);
			int try_number = 0;
			while(try_number < this.max_retries_number)
			{
				if(try_number > 0)
					yield return new WaitForSeconds(1);
				try_number++;

				RtsWWW www = new RtsWWW();
				www.LoadFromCacheOrDownload(url, bundle_info.Version);
				// Dictionary.Add throws on a duplicate key, so every path below removes this entry
				// before the next attempt.
				MobileBundleManager.loading_streams.Add(bundle_info, www);
				
				while(!www.isDone)
					yield return new WaitForEndOfFrame();
				
				if(!string.IsNullOrEmpty(www.error))
				{
					string error = www.error;
					MobileBundleManager.loading_streams.Remove(bundle_info);
					RtsDebug.Log("[Bundle] " + url + " " + error);
					www.Dispose();
					// This error counts the bundle's size as already loaded, then leaves the
					// retry loop.
					if(error.Contains("A file of the same name is already loaded from another AssetBundle"))
					{
						autoloaded_bundles_size += bundle_info.Size;
						RtsDebug.Log("[Bundle] Skipping " + url);
						break;
					}
					// Any other error is reported, the name goes back to the end of the queue, and
					// after a one-second pause the retry loop is left; retries then come from the
					// queue, not from this loop.
					if(this.on_bundle_load_failed != null)
						this.on_bundle_load_failed(www.error, bundle_name);
					BundlesList.bundles.Add(bundle_name);
					yield return new WaitForSeconds(1);
					break;
				}

				PreloaderOfflineDialog.close_all();

				MobileBundleManager.loading_streams.Remove(bundle_info);
				try
				{
					// The main asset is kept under the bundle name; the Unload(false) call further
					// down frees the bundle but keeps this object.
					objects[bundle_name] = www.assetBundle.mainAsset;
				}
				catch(Exception e)
				{
					MobileBundleManager.loading_streams.Remove(bundle_info);
					RtsDebug.Log("[Bundle] " + url + " " + e);
					www.Dispose();
					// A failed asset read is retried inside this loop; after the last attempt the
					// size is taken off the total, so the progress sums can still meet.
					if(try_number < this.max_retries_number)
						continue;
					this.bundles_to_autoload_size -= bundle_info.Size;
					callbacks.Remove(bundle_name);
					break;
				}
				
				if(callbacks.ContainsKey(bundle_name))
				{
					callbacks[bundle_name](www.assetBundle.mainAsset);
					callbacks.Remove(bundle_name);
				}

				// Sizes are only added while the first autoload is still running.
				if(!MobileBundleManager.is_loaded)
					autoloaded_bundles_size += bundle_info.Size;
				www.assetBundle.Unload(false);
				www.Dispose();

				if(callbacks.ContainsKey(bundle_name))
					callbacks.Remove(bundle_name);
				
				break;
			}
			
			// Example: two uncached bundles of 100 and 200 give a total of 300, and once both have
			// finished the sum is 300, so is_loaded turns true.
			if(autoloaded_bundles_size == this.bundles_to_autoload_size)
				MobileBundleManager.is_loaded = true;

		}
	} // start_downloading

	public float AutoloadProgress
	{
		get
		{
			// Example: 150 of 300 bytes done gives 0.5; once is_loaded is true the result is
			// always 1.
			return MobileBundleManager.is_loaded ? 1 : ((float)this.LoadedBundlesSize / (float)this.BundlesToLoadSize);
		}
	}

	public uint BundlesToLoadSize
	{
		get {return this.bundles_to_autoload_size;}
	}

	public uint LoadedBundlesSize
	{
		get
		{
			uint size = 0;
			foreach(KeyValuePair<BundleInfo,RtsWWW> pair in MobileBundleManager.loading_streams)
			{
				RtsWWW loading_stream = pair.Value;
				BundleInfo bundle_info = pair.Key;
				// Partial bytes are floored. Example: a 200-byte bundle at progress 0.25 adds 50.
				size += (uint)Mathf.FloorToInt(bundle_info.Size * loading_stream.progress);
			}
			return this.autoloaded_bundles_size + size;
		}
	}

	public void autoload_bundles()
	{
		this.bundles_to_autoload_size = 0;
		this.autoloaded_bundles_size = 0;

		StartCoroutine(this.check_cached_bundles());
	}

	private IEnumerator check_cached_bundles()
	{
		while(!Caching.ready)
			yield return null;

		// Only bundles listed for the current platform are checked; cached ones add nothing to the
		// total.
		foreach(var pair in BundlesList.bundles_info[platform])
		{
			string url = this.get_bundle_url(pair.Key);
			BundleInfo bundle_info = pair.Value;
			if(!Caching.IsVersionCached(url, bundle_info.Version))
			{
				request(pair.Key);
				this.bundles_to_autoload_size += bundle_info.Size;
			}
		}

		// When everything is already cached, loading counts as done at once.
		if(this.bundles_to_autoload_size == 0)
			MobileBundleManager.is_loaded = true;
	}
	
	public bool IsLoaded
	{
		get {return MobileBundleManager.is_loaded;}
	}

	private uint bundles_to_autoload_size;
	private uint autoloaded_bundles_size = 1;
	/// <summary>
	/// Static, so it is shared by all instances; Start clears loading_streams but leaves this flag
	/// unchanged.
	/// </summary>
	private static bool is_loaded = false;
	private static Dictionary<BundleInfo,RtsWWW> loading_streams = new Dictionary<BundleInfo, RtsWWW>();
	protected static bool is_on_line;
}
