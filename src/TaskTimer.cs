/*
 * Component that raises three optional callbacks from Update, every quarter, half and full second,
 * and runs a delayed callback through a coroutine.
 */
using UnityEngine;
using System.Collections;

public delegate void SimpleDelegate();

public class TaskTimer : MonoBehaviour {
	public SimpleDelegate on_quater_second;
	public SimpleDelegate on_half_second;
	public SimpleDelegate on_full_second;
	
	private float _quater_timer;
	private float _half_timer;
	private float _full_timer;
	private float _corountime_timer;

	private void Start()
	{
		// Zeroed deadlines make all three callbacks fire on the first frame.
		_quater_timer = _half_timer = _full_timer = 0;
	}

	private void Update()
	{
		if(_quater_timer <= Time.time)
		{
			if(on_quater_second != null)
			{
				on_quater_second();
			}
			// The next deadline counts from this frame's time, so intervals are never shorter than
			// the period and stretch with frame length.
			_quater_timer = Time.time + 0.25f;
		}

		if(_half_timer <= Time.time)
		{
			if(on_half_second != null)
			{
				on_half_second();
			}
			_half_timer = Time.time + 0.5f;
		}

		if(_full_timer <= Time.time)
		{
			if(on_full_second != null)
			{
				on_full_second();
			}
			_full_timer = Time.time + 1.0f;
		}
	}

	public void call_after (SimpleDelegate callback, float timeout)
	{
		// The timeout travels through a field because the coroutine is started by name with a
		// single argument.
		_corountime_timer = timeout;
		StartCoroutine ("corountine_call", callback);
	}

	private IEnumerator corountine_call (SimpleDelegate callback)
	{
		yield return new WaitForSeconds (_corountime_timer);
		
		callback();
	}
}
