/*
 * Keeps an ordered list of child objects under this element and uses HOTween to slide them into a
 * vertical column spaced by item_height. add_item drops each new object two rows below the last
 * one so it can slide up later. reposition and remove_item kill any running tween first, so two
 * tweens never drive the same transform.
 */
using UnityEngine;
using System.Collections.Generic;
using JsonFx.Json;
using Holoville.HOTween;

public class AnimatedGrid : BaseGuiElement
{
	public float item_height = 95.0f;
	public float animation_time = 1.0f;
	
	private List<GameObject> items = new List<GameObject>();
	
	public void add_item(GameObject obj)
	{
		Vector3 pos = Vector3.zero;
		if (items.Count > 0)
			pos.y = items[items.Count - 1].transform.localPosition.y;
		pos.y -= item_height * 2;
		obj.layer = this.gameObject.layer;
		obj.transform.parent = this.transform;
		obj.transform.localScale = Vector3.one;
		obj.transform.localPosition = pos;
		items.Add(obj);
	}
	
	public void clear()
	{
		foreach (var item in items)
		{
			if (item)
				GameObject.Destroy(item);
		}
		items.Clear();
	}
	
	public void reposition()
	{
		if (ShouldReposition)
		{
			// The column starts at item_height times half the count, using integer division. With
			// 4 items and 95, rows land at 190, 95, 0 and -95.
			Vector3 pos = new Vector3(0.0f, item_height * (items.Count / 2), 0.0f);
			foreach (var item in items)
			{
				HOTween.Kill(item);
				HOTween.To(item.transform, animation_time, "localPosition", pos);
				pos.y -= item_height;
			}
		}
		else if (ShouldRepositionLast)
		{
			HOTween.Kill(items[0]);
			HOTween.To(items[0].transform, animation_time, "localPosition", Vector3.zero);
		}
	}
	
	private bool ShouldReposition
	{
		get
		{
			return items.Count > 1;
		}
	}
	
	private bool ShouldRepositionLast 
	{
		get
		{
			return items.Count == 1 && items[0].transform.position.y < 0;
		}
	}

	public void remove_item(GameObject obj)
	{
		// Only stops tweens and drops the reference. The object is neither destroyed nor moved.
		HOTween.Kill(obj);
		items.Remove(obj);
	}
}
