/*
 * Shared tooltip panel kept in the static _instance. show clones the prefab registered in
 * TooltipList for the target's type, gives it the current instance's parent and layer, destroys
 * the old instance and makes the clone current before show_tooltip fills it and fades it in.
 * Update follows the mouse, converting it to centred GUI coordinates and flipping the box left
 * when it would cross the right edge. hide fades out over 0.15 s, then deactivates. An instance
 * must already exist, since Start registers it and show, hide and the cloning all read _instance.
 */
using UnityEngine;
using Holoville.HOTween;

public class Tooltip : MonoBehaviour 
{
	protected static Tooltip _instance;
	
	public UISprite background;
	public UILabel text;
	public UIPanel panel;
	
	protected Transform _transform;
	
	protected TooltipTarget _target;

	public static Tooltip Instance
	{
		get
		{
			return _instance;
		}
	}
	
	void OnDestroy()
	{
		if(Instance == this)
		{
			_instance = null;	
		}
	}

	public TooltipTarget Target
	{
		get
		{
			return _target;
		}
	}
	
	public void Start()
	{
		_instance = this;
		
		_transform = transform;
		// With no target yet the panel deactivates itself, so Update, which reads _target.margin,
		// does not run.
		if(_target == null)
		{
			gameObject.SetActive(false);
		}
	}
	
	public void Update()
	{
		Vector2 pos = Input.mousePosition;
		pos.x -= Screen.width / 2;
		pos.y -= Screen.height / 2;
		
		pos *= Config.gui_manager.current_scale;
		
		// Example: screen width 1024, mouse x 400, margin 12, width 150 gives 562 > 512, so the
		// box sits at 400 - 150 with the x margin mirrored to -12.
		if(pos.x + _target.margin.x + background.width > Screen.width / 2)
		{
			_transform.localPosition = new Vector3(pos.x - background.width, pos.y, - 30) + Vector3.Scale(_target.margin, new Vector3(-1, 1, 0));	
		}
		else
		{
			_transform.localPosition = new Vector3(pos.x, pos.y, - 30) + _target.margin;	
		}
	}
	
	protected virtual void show_tooltip(TooltipTarget target)
	{
		_target = target;
		
		panel.alpha = 0f;
		
		gameObject.SetActive(true);
		
		text.text = target.content as string;
		
		// Padding of 18 across and 12 down around the text.
		background.width = 18 + text.width;
		background.height = 12 + text.height;
		
		HOTween.Kill(panel);
		HOTween.To(panel, 0.3f, "alpha", 1f);
	}
	
	void hide_tooltip()
	{
		HOTween.Kill(panel);
		HOTween.To(panel, 0.15f, new TweenParms().Prop("alpha", 0f).OnComplete(() => gameObject.SetActive(false)));
	}

	public static void show(TooltipTarget target)
	{
		Tooltip instance = create_valid_instance(target);
		// The old instance is destroyed only after the clone exists, because cloning copies its
		// parent and layer.
		Destroy(_instance.gameObject);
		
		_instance = instance;
		
		_instance.show_tooltip(target);
	}
	
	public static void hide()
	{
		_instance.hide_tooltip();
	}
	
	protected virtual TooltipType TooltipType
	{
		get
		{
			return TooltipType.String;
		}
	}
	
	static bool is_valid_instance_for_target(TooltipTarget target)
	{
		return _instance.TooltipType == target.tooltip_type;
	}

	static Tooltip create_valid_instance(TooltipTarget target)
	{
		GameObject go = Object.Instantiate(
						ResourcesManager.GetPrefab(TooltipList.list[target.tooltip_type])) as GameObject;
		go.transform.parent = _instance.transform.parent;
		go.layer = _instance.gameObject.layer;
      	go.transform.localScale = Vector3.one;
        go.transform.rotation = Quaternion.identity;
		return go.GetComponent<Tooltip>();
	}
}
