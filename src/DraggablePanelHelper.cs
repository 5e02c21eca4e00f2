/*
 * Wires optional arrow buttons to push a scroll view by a short burst of momentum, and resets the
 * view's position at start.
 */
using UnityEngine;

public class DraggablePanelHelper : BaseGuiElement {
	public UIButtonMessage left;
	public UIButtonMessage right;
	public UIButtonMessage up;
	public UIButtonMessage down;
	public UIScrollView panel;
	public bool continues_scroll=false;
	public float scroll_speed=1;
    public override void Start()
    {
        // In continuous-scroll mode no buttons are wired and the view is not reset.
        if (continues_scroll)
        {
            return;
        }
		if(left)
		{
			setup_button(left,"on_left");
		}
		if(up)
		{
			setup_button(up,"on_up");
		}
		if(right)
		{
			setup_button(right,"on_right");
		}
		
		if(down)
		{
			setup_button(down,"on_down");
		}
		if(panel)
		{
			panel.ResetPosition();
		}
		
	}
	void on_left( )
	{
		// Momentum is 0.01 × momentumAmount × scroll_speed along one axis; with momentumAmount 35
		// and speed 1 that is 0.35. The sign picks the direction: positive x for left, negative y
		// for up.
		panel.currentMomentum= new Vector2(0.01f*panel.momentumAmount*scroll_speed,0)  ;
	}
		
	void on_right( )
	{
		panel.currentMomentum= new Vector2(-0.01f*panel.momentumAmount*scroll_speed,0)  ;
	}
		
	void on_up( )
	{
		panel.currentMomentum= new Vector2(0,-0.01f*panel.momentumAmount*scroll_speed)  ;
	}
		
	void on_down( )
	{
		panel.currentMomentum= new Vector2(0,0.01f*panel.momentumAmount*scroll_speed)  ;
	}
}
