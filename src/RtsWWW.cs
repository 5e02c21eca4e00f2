/*
 * Wraps a Unity WWW request with a timeout that isDone enforces each time it is polled. After
 * SharedConfig.connection_time_out seconds without completion, the request is disposed and marked
 * timed out. From then on, error reads "Timeout error", bytes is null, and text and url are empty.
 */
using UnityEngine;
using System;
using System.Collections;

public class RtsWWW : IHTTPRequest {

	private WWW _www;
	private double _time_out = 0d;
	private bool _timed_out = false;
	private DateTime _start_time;
	private bool _cache_mode;
	private float _progress;
	
	
	public RtsWWW() {
	}
	
	public void connect(string url, System.Collections.Hashtable prms) {
	}
	
	public void connect(string url, WWWForm form) {
		_start_time = DateTime.UtcNow;
		_www = new WWW(url, form);
		_time_out = 0.0;
		_timed_out = false;
		_cache_mode = false;
	}

	public void LoadFromCacheOrDownload(string url, int version) {
		_start_time = DateTime.UtcNow;
		_www = WWW.LoadFromCacheOrDownload(url, version);
		_time_out = 0.0;
		_timed_out = false;
		_cache_mode = true;
		_progress = 0;
	}
	
    public float progress {
		get {
			// With no request, as after a timeout, progress reports complete.
			return _www != null ? _www.progress : 1f;
		}
	}

    public AssetBundle assetBundle {
		get {
			return _www != null ? _www.assetBundle : null;
		}
	}
	
	public void Dispose() {
		if (_www != null) {
			// Errors while disposing are discarded, so cleanup cannot throw to the caller.
			try {
				_www.Dispose();
			}
			catch (Exception) {
			}
		}
	}
	
	public bool isDone {
		get {
			if (_www == null) return _timed_out;
			var download_done = _www.isDone;
			// A finished download wins over the timer, because completion is checked before
			// elapsed time.
			if (download_done || _timed_out) return true;
			
			// In cache mode the timer restarts whenever progress moves, so only a stalled load
			// times out; with a 30-second limit, a load that advances every ten seconds keeps
			// going.
			if (_cache_mode) {
				// условие на прогресс для загрузки из кэша
				if (_progress != _www.progress) {
					_progress = _www.progress;
					_start_time = DateTime.UtcNow;
					
					return false;
				}
			}
			
			_time_out = (DateTime.UtcNow - _start_time).TotalSeconds;
			if (_time_out >= SharedConfig.connection_time_out) {
				Dispose();
				_www = null;
				_timed_out = true;
				return true;
			}
			else {
				return download_done;
			}
		}
	}
	
	public string error {
		get {
			if (_timed_out) return "Timeout error";
			if (_www == null) return string.Empty;
			try {
				return _www.error;
			}
			catch (Exception e) {
				return e.ToString();
			}
		}
	}
	
	public byte[] bytes {
		get {
			if (_timed_out) return null;
			if (_www == null) return null;
			return _www.bytes;
		}
	}
	
	public string text {
		get {
			if (_timed_out) return string.Empty;
			if (_www == null) return string.Empty;
			return _www.text;
		}
	}
	
	public string url {
		get {
			if (_timed_out) return string.Empty;
			if (_www == null) return string.Empty;
			return _www.url;
		}
	}
}
