/*
 * Drag input drives a carousel here, and items track their panels and visibility. UICarouselDrag
 * feeds horizontal mouse movement to a UICarouselView while the object is pressed. UICarouselItem
 * passes alpha and depth through to its own panel. UIFastClipItem turns its object on or off as a
 * watched widget enters or leaves its scroll view's panel.
 */
using UnityEngine;

public class UICarouselDrag : MonoBehaviour
{
    public UICarouselView view = null;
    private bool pressed = false;
    private Vector3 last_pos;

    private void FindCarouseView()
    {
        if (view == null)
        {
	        var track = NGUITools.FindInParents<UICarouselView>(transform);
	        view = track;
        }
    }

    public void Start()
    {
        FindCarouseView();
    }

    private void OnPress(bool isPressed)
    {
        // The end-of-scroll call fires only on a press-to-release change, and only if a view was
        // found.
        if(pressed && !isPressed && view != null)
        {
            view.on_end_scroll();
        }
        pressed = isPressed;
        // Resetting last_pos on every press change means the first Update measures movement from
        // the press point, not from an older position.
        last_pos = Input.mousePosition;
    }


    void Update()
    {
        if (pressed)
        {     
            if(view != null)
            {
                // The delta is the old x minus the new x, so dragging right by 10 pixels passes
                // -10.
                view.on_scroll( (last_pos - Input.mousePosition).x );
            }
            last_pos = Input.mousePosition;
        }
    }
}
[RequireComponent (typeof(UIPanel))]
public class UICarouselItem : BaseGuiElement
{
	bool _enabled;
	[HideInInspector]
	public UIPanel panel;
	
	public UICarouselItem()
	{
		_enabled = true;
	}
			
	public void Awake()
	{	
		panel = GetComponent<UIPanel>();
	}
	public bool item_enabled
	{
		get
		{
			return _enabled;
		}
		set
		{
			// Writing the current value again does nothing, so on_item_state only sees real
			// changes.
			if(_enabled != value)
			{				
				_enabled = value;
				on_item_state(value);
			}
		}
	}

	virtual protected void on_item_state(bool enabled)
	{
		
	}

	public float alpha
	{
		get
		{
			return panel.alpha;
		}
		set
		{
			panel.alpha = value;
		}
	}
	public int depth
	{
		get
		{
			return panel.depth;
		}
		set
		{
			panel.depth = value;
		}
	}
}
public class UIFastClipItem : BaseGuiElement 
{
    public UIDragScrollView scroll;
    public UIWidget object_to_check;

    public override void Start()
    {
        if ((bool)scroll && (bool)scroll.scrollView)
        {
            scroll.scrollView.onPositionUpdated += UpdateVisibility;
        }
    }

    public void OnDestroy()
    {
        if ((bool)scroll && (bool)scroll.scrollView)
        {
            // Unsubscribing stops the scroll view from calling UpdateVisibility on a destroyed
            // item.
            scroll.scrollView.onPositionUpdated -= UpdateVisibility;
        }
    }

	public void UpdateVisibility() {
		bool vtemp = scroll.scrollView.panel.IsVisible(object_to_check);
		// A deactivated item stays subscribed, so it is turned back on when the panel sees
		// object_to_check again.
		cachedGameObject.SetActive(vtemp);
	}
	
}
