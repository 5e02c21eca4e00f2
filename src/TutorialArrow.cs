/*
 * Tutorial arrow that follows a target transform each frame with an offset and fixed rotation.
 * set_target chooses the coordinate mode: a target on another layer is a world object whose screen
 * position is mapped into GUI space, while one on the same layer has its position copied with the
 * arrow's own z. While pointing it hides any tooltip belonging to the target. It deactivates when
 * the autohide timer expires or the target is gone, and shows its sprite only while the target is
 * active in the hierarchy.
 */
using UnityEngine;

public class TutorialArrow : MonoBehaviour
{
	[HideInInspector]
	public Transform cached_transform;
	public GameObject sprite;
	
	Transform _cur_target;
	float _margin_x;
	float _margin_y;
	bool _is_field_coords;
	
	bool is_autohide;
	
	float hide_timer = -1f;
	
	TooltipTarget tooltipComponent;
	
	public void Start()
	{
		cached_transform = transform;
	}
	
	public void Update()
	{
		if(_cur_target != null)
		{
			update_position();
			
			// Suppresses the target's own tooltip while the arrow points at it.
			if(tooltipComponent && Tooltip.Instance.Target == tooltipComponent
					&& Tooltip.Instance.gameObject.activeSelf)
			{
				Tooltip.hide();
			}
		}
		
		if(is_autohide)
		{
			hide_timer -= Time.deltaTime;
			if(hide_timer < 0f)
			{
				is_autohide = false;
				gameObject.SetActive(false);
			}
		}
		
		// Unity's == also reports a destroyed target as null, so the arrow switches itself off
		// when its target is destroyed.
		if(_cur_target == null)
		{
			gameObject.SetActive(false);
		}
		else if(_cur_target.gameObject.activeInHierarchy != sprite.activeSelf)
		{
			sprite.SetActive(_cur_target.gameObject.activeInHierarchy);
		}
	}
	
	void update_position()
	{
		if(_is_field_coords)
		{
			// Example: on a 1024x768 screen a target at pixel (612, 484) becomes (100, 100) from
			// centre, then is scaled into GUI units.
			Vector3 worldPos = Camera.main.WorldToScreenPoint(_cur_target.position);
			worldPos.x -= Screen.width / 2;
      		worldPos.y = - Screen.height / 2 + worldPos.y;
      		worldPos.z = 0;
      		
			cached_transform.localPosition 
				= worldPos * Config.gui_manager.current_scale;
		}
		else
		{
			Vector3 new_position = _cur_target.position;
			new_position.z = cached_transform.position.z;
			cached_transform.position = new_position;
		}
		
		 // Margin is added in local space after either mode.
		 Vector3 pos = cached_transform.localPosition;
		 pos.x += _margin_x;
		 pos.y += _margin_y;
		 cached_transform.localPosition = pos;
	}
	
	public void set_target(Transform target, float margin_x, float margin_y, float rot, float hide_time = - 1f)
	{
		_is_field_coords = target.gameObject.layer != gameObject.layer;
		
		// Re-read here because set_target can run before Start has cached the transform.
		cached_transform = transform;
		
		_cur_target = target;
		_margin_x = margin_x;
		_margin_y = margin_y;
		
		update_position();
		
		tooltipComponent = _cur_target.GetComponent<TooltipTarget>();
		
		cached_transform.localRotation = Quaternion.Euler(0, 0, rot);		
		
		// The default -1 means no autohide; any larger value, 0 included, starts the timer.
		if(hide_time > -1f)
		{
			is_autohide = true;
			hide_timer = hide_time;
		}
	}
}
