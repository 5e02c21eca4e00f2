/*
 * Marks an object as a tooltip source holding its content, tooltip type, offset margin and delay;
 * if the object is disabled while it is the visible tooltip's target, the tooltip is hidden.
 */
using UnityEngine;

public class TooltipTarget : MonoBehaviour 
{
	public object content;
  	public TooltipType tooltip_type;
	public Vector3 margin = new Vector3(12f, 12f, 0f);
  	public float delay = 1.0f;
	
	void OnDisable()
	{
		if(Tooltip.Instance.Target == this && Tooltip.Instance.gameObject.activeSelf)
		{
			Tooltip.hide();
		}
	}
}
