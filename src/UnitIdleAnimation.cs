/*
 * Gives an idle object a random starting yaw, then turns it a little at random moments. After 1 to
 * 20 seconds it spins at up to 50 degrees per second in either direction for 0.5 to 2 seconds,
 * then schedules the next turn.
 */
using UnityEngine;

public class UnitIdleAnimation : MonoBehaviour
{
	public Transform cached_transform;
	
	private float _idle_timer;
	private float _rotate_timer;
	private float _rotate_val;
	
	// Use this for initialization
	void Start () 
	{
		cached_transform = transform;
		cached_transform.localRotation = Quaternion.Euler(0, 360*Random.value, 0);
		random_rotation();
	}
	
	private void random_rotation()
	{
		_idle_timer = Time.time + Random.Range(1f,20f);	
		_rotate_timer = Random.Range (0.5f, 2);
		_rotate_val = Random.Range (-50f,50f);
	}
		
	// Update is called once per frame
	void Update () 
	{
	
		if (Time.time > _idle_timer)
		{
		
			if (_rotate_timer>0)
			{
				cached_transform.Rotate(0, _rotate_val*Time.deltaTime, 0);
				_rotate_timer-=Time.deltaTime;
			}
			else
			{
				random_rotation();
			}
		
		}
	}
}
