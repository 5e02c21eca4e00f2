using UnityEngine;

public class PanelAutoScroll : MonoBehaviour {
	
	public UIScrollView scroll_view;
	
	public Vector2 scrollValue;
	public float delay;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (delay > 0)
            delay -= Time.deltaTime;
		else
		{
            float _scale = scroll_view.momentumAmount * 0.01f;
			scroll_view.currentMomentum = _scale * scrollValue;
		}

	}
}
