/*
 * Wraps an HTTP.Request POST with a polling timeout behind IHTTPRequest. Callers call connect and
 * then poll isDone. Only that poll detects the timeout. After a timeout the request is dropped,
 * and error, bytes, text and url report the timed-out state instead of reading the request.
 */
using System;
using System.Collections;
using UnityEngine;

public class RtsRequest : IHTTPRequest
{
	public RtsRequest()
	{

	}

    private HTTP.Request _r;
    /// <summary>
    /// Holds the elapsed seconds at the last isDone poll, not the limit. It is compared against
    /// SharedConfig.connection_time_out.
    /// </summary>
    private double _time_out;
    private bool _timed_out;

    //обнуление/инициализация таймаута
    private System.DateTime _start_time;

	public void connect(String url, WWWForm form)
	{
        _start_time = System.DateTime.UtcNow;
        // Each connect replaces any earlier request and resets the timer and the timeout flag, so
        // one instance can be reused for a new call.
        _r = new HTTP.Request("post", url, form);
		_r.Send();
        _time_out = 0;
        _timed_out = false;
	}

	public void connect(String url, Hashtable prms)
	{
        _start_time = System.DateTime.UtcNow;
        _r = new HTTP.Request("post", url, prms);
		_r.Send();
        _time_out = 0;
        _timed_out = false;
	}

	public bool isDone
	{
        get
        {
            if (_r == null)
            {
                return true;
            }

            bool done = _r.isDone;
            if (done || _timed_out)
            {
                return true;
            }

            //проверяем таймаут запроса
            _time_out = (System.DateTime.UtcNow - _start_time).TotalSeconds;
            if (_time_out >= SharedConfig.connection_time_out)
            {
                // Dropping the request here makes later reads of bytes, text and url return their
                // empty values, even if a late response arrives.
                _r = null;
                _timed_out = true;
                return true;
            }
            
            return done;
        }
	}

	public String error
	{
		get
		{
            if (_timed_out)
            {
                return "Timeout error";
            }

            if (_r == null)
            {
                return string.Empty;
            }

            if (_r.exception != null)
				return _r.exception.ToString() + _r.exception.StackTrace;

			return string.Empty;
		}
	}

	public byte[] bytes
	{
		get
		{
            if (_timed_out || _r == null)
            {
                return null;
            }

			return _r.bytes;
		}
	}

	public String text
	{
		get
		{
            if (_timed_out || _r == null)
            {
                return string.Empty;
            }

            return _r.response.Text;
		}
	}

	public String url
	{
		get
		{
            if (_timed_out || _r == null)
            {
                return string.Empty;
            }

			return _r.uri.AbsoluteUri;
		}
	}
}
