// Stand-in for the NGUI 3 widgets (UIWidget, UILabel, UISprite, UITexture, UIAtlas, UIFont): the NGUI package can't be had here.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }
	public enum AspectRatioSource { Free, BasedOnWidth, BasedOnHeight }

	protected Color mColor = Color.white;
	protected Pivot mPivot = Pivot.Center;
	protected int mWidth = 100;
	protected int mHeight = 100;
	protected int mDepth;
	protected Texture mTexture;
	protected AspectRatioSource mKeepAspect = AspectRatioSource.Free;
	protected float mAspectRatio = 1f;
	public bool autoResizeBoxCollider;

	public GameObject cachedGameObject { get { return gameObject; } }
	public Transform cachedTransform { get { return transform; } }

	public Color color { get { return mColor; } set { mColor = value; } }
	public float alpha { get { return mColor.a; } set { Color c = mColor; c.a = value; mColor = c; } }
	public int depth { get { return mDepth; } set { mDepth = value; } }
	public Pivot pivot { get { return mPivot; } set { mPivot = value; } }
	public virtual Texture mainTexture { get { return mTexture; } set { mTexture = value; } }

	public virtual int width
	{
		get { return mWidth; }
		set { set_size(value, mKeepAspect == AspectRatioSource.BasedOnWidth ? Mathf.RoundToInt(value / mAspectRatio) : mHeight); }
	}

	public virtual int height
	{
		get { return mHeight; }
		set { set_size(mKeepAspect == AspectRatioSource.BasedOnHeight ? Mathf.RoundToInt(value * mAspectRatio) : mWidth, value); }
	}

	public AspectRatioSource keepAspectRatio
	{
		get { return mKeepAspect; }
		set
		{
			mKeepAspect = value;
			if (value != AspectRatioSource.Free && width > 0 && height > 0) mAspectRatio = (float)width / height;
		}
	}

	// Project addition: the widget's size as a Vector2 (HOTween tweens it by name).
	public Vector2 dimension
	{
		get { return new Vector2(width, height); }
		set
		{
			if (mKeepAspect == AspectRatioSource.BasedOnWidth) width = Mathf.RoundToInt(value.x);
			else if (mKeepAspect == AspectRatioSource.BasedOnHeight) height = Mathf.RoundToInt(value.y);
			else set_size(Mathf.RoundToInt(value.x), Mathf.RoundToInt(value.y));
		}
	}

	protected void set_size(int w, int h)
	{
		mWidth = Mathf.Max(w, 2);
		mHeight = Mathf.Max(h, 2);
		if (autoResizeBoxCollider) resize_collider();
	}

	void resize_collider()
	{
		var box = GetComponent<BoxCollider>();
		if (box == null) return;
		Vector3[] c = local_corners();
		box.center = new Vector3((c[0].x + c[2].x) * 0.5f, (c[0].y + c[2].y) * 0.5f, box.center.z);
		box.size = new Vector3(c[2].x - c[0].x, c[2].y - c[0].y, box.size.z);
	}

	// Natural size of the content (sprite data, texture); zero when unknown.
	protected virtual Vector2 native_size() { return Vector2.zero; }

	public virtual void MakePixelPerfect()
	{
		Vector2 n = native_size();
		if (n.x > 0f && n.y > 0f)
		{
			AspectRatioSource keep = mKeepAspect;
			mKeepAspect = AspectRatioSource.Free;
			set_size(Mathf.RoundToInt(n.x), Mathf.RoundToInt(n.y));
			mKeepAspect = keep;
			if (keep != AspectRatioSource.Free) mAspectRatio = n.x / n.y;
		}
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), p.z);
	}

	float aspect()
	{
		Vector2 n = native_size();
		if (n.x > 0f && n.y > 0f) return n.x / n.y;
		return height > 0 ? (float)width / height : 1f;
	}

	// Project addition: resize to the given width (or height), keeping the aspect ratio.
	public void scale_reliative_width(float w)
	{
		float a = aspect();
		AspectRatioSource keep = mKeepAspect;
		mKeepAspect = AspectRatioSource.Free;
		set_size(Mathf.RoundToInt(w), Mathf.RoundToInt(w / a));
		mKeepAspect = keep;
	}

	public void scale_reliative_height(float h)
	{
		float a = aspect();
		AspectRatioSource keep = mKeepAspect;
		mKeepAspect = AspectRatioSource.Free;
		set_size(Mathf.RoundToInt(h * a), Mathf.RoundToInt(h));
		mKeepAspect = keep;
	}

	internal Vector2 pivot_offset()
	{
		int p = (int)mPivot;
		float x = (p % 3) * 0.5f;
		float y = 1f - (p / 3) * 0.5f;
		return new Vector2(x, y);
	}

	// Bottom-left, top-left, top-right, bottom-right in the widget's local space.
	internal Vector3[] local_corners()
	{
		Vector2 po = pivot_offset();
		float x0 = -po.x * width, y0 = -po.y * height;
		float x1 = x0 + width, y1 = y0 + height;
		return new[] { new Vector3(x0, y0, 0f), new Vector3(x0, y1, 0f), new Vector3(x1, y1, 0f), new Vector3(x1, y0, 0f) };
	}
}

public class UISpriteData
{
	public string name = "Sprite";
	/// <summary>
	/// Only the rectangle is kept here; NGUI's sprite data also carries border and padding values.
	/// </summary>
	public int x, y, width, height;
}

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		foreach (var s in spriteList)
			if (s != null && s.name == name) return s;
		return null;
	}
}

/// <summary>
/// Empty here, so there are no glyphs to measure text with, unlike NGUI's UIFont, which holds a
/// bitmap font's glyph data.
/// </summary>
public class UIFont : MonoBehaviour
{
}

public class UISprite : UIWidget
{
	UIAtlas mAtlas;
	string mSpriteName;

	public UIAtlas atlas { get { return mAtlas; } set { mAtlas = value; } }
	public string spriteName { get { return mSpriteName; } set { mSpriteName = value; } }

	public UISpriteData GetAtlasSprite()
	{
		return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;
	}

	protected override Vector2 native_size()
	{
		UISpriteData d = GetAtlasSprite();
		return d != null ? new Vector2(d.width, d.height) : Vector2.zero;
	}
}

public class UITexture : UIWidget
{
	public Rect uvRect = new Rect(0f, 0f, 1f, 1f);

	protected override Vector2 native_size()
	{
		Texture t = mainTexture;
		if (t == null) return Vector2.zero;
		return new Vector2(t.width * uvRect.width, t.height * uvRect.height);
	}
}

public class UILabel : UIWidget
{
	public enum Effect { None, Shadow, Outline }

	static readonly Regex codes = new Regex(@"\[(?:[0-9a-fA-F]{6}(?:[0-9a-fA-F]{2})?|-|/?[bius]|/?sub|/?sup|/?url(?:=[^\]]*)?)\]");

	string mText = "";
	int mFontSize = 16;
	bool mFixedWidth;
	public UIFont bitmapFont;
	public Effect effectStyle = Effect.None;

	public string text { get { return mText; } set { mText = value ?? ""; } }
	public int fontSize { get { return mFontSize; } set { mFontSize = Mathf.Max(value, 1); } }

	// Text without colour/style codes, as printed.
	public string processedText { get { return codes.Replace(mText, ""); } }

	// Printed size estimated as half a font size per character, one font size per line; lines
	// wrap at the width once a width has been set.
	public Vector2 printedSize
	{
		get
		{
			string[] lines = processedText.Split('\n');
			float cw = mFontSize * 0.5f, maxw = 0f;
			int count = 0;
			foreach (string l in lines)
			{
				float w = l.Length * cw;
				if (mFixedWidth && mWidth > 0 && w > mWidth)
				{
					count += Mathf.CeilToInt(w / mWidth);
					maxw = mWidth;
				}
				else
				{
					count++;
					maxw = Mathf.Max(maxw, w);
				}
			}
			// NGUI measures the printed text with the label's font instead.
			return new Vector2(maxw, count * mFontSize);
		}
	}

	public override int width
	{
		get { return mFixedWidth ? mWidth : Mathf.Max(2, Mathf.CeilToInt(printedSize.x)); }
		set { mFixedWidth = true; base.width = value; }
	}

	public override int height
	{
		// Height always follows the estimated text, so a value set below is stored but never
		// returned; in NGUI the label's overflow mode decides whether a set height is kept.
		get { return Mathf.Max(2, Mathf.CeilToInt(printedSize.y)); }
		set { base.height = value; }
	}

	public override void MakePixelPerfect()
	{
		// Only the position is rounded; the size is not fitted to the text as NGUI's label does.
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3(Mathf.Round(p.x), Mathf.Round(p.y), p.z);
	}
}
