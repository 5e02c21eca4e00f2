/*
 * Color picker: on press or drag it finds the touch offset from the wheel's on-screen center,
 * reads that texel from the texture, and reports its color to on_color_change.
 */
using UnityEngine;

public class ColorWheel : MonoBehaviour
{
	public System.Action<Color> on_color_change;

	Color _colorValue;
	Texture2D _texture;

	void Start ()
	{
		_texture = GetComponent<UITexture>().mainTexture as Texture2D;
	}

	void OnPress (bool isPress)
	{
		UpdateColor();
	}

	void OnDrag (Vector2 delta)
	{
		UpdateColor();
	}

	void UpdateColor ()
	{
		Vector3 worldPoint = UICamera.currentCamera.WorldToScreenPoint(transform.position);
		Vector2 distance = UICamera.lastTouchPosition - new Vector2(worldPoint.x, worldPoint.y);

		// An offset of (0,0) maps to the texture center, for example texel (128,128) on a 256 by
		// 256 texture.
		_colorValue = _texture.GetPixel
			(Mathf.FloorToInt(distance.x) + _texture.width / 2,
			 Mathf.FloorToInt(distance.y) + _texture.height / 2);

		if (on_color_change != null)
			on_color_change(_colorValue);
	}
}
