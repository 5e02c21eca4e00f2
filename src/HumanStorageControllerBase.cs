/*
 * Storage building that shows its fill as the z scale of a "bar" child. update_prefab only records
 * the target fraction, and Update eases the bar toward it each frame. Below level 6, its shadow
 * uses a smaller footprint and a fixed margin.
 */
using UnityEngine;

public class HumanStorageControllerBase : StorageBase
{
	Transform _bar_transform = null;
	float _percents = 0f;
    float _new_percents = 0f;
	
	public override void on_materials_loaded ()
	{
		base.on_materials_loaded ();
        _bar_transform = _prefab.FindChild("bar");
		// Marker so that the first Update snaps the bar to the target instead of easing toward it.
		_percents = -0.1f;
    }
	
	protected	override void update_prefab (float percents)
	{	
		_new_percents = percents;
	}
	
	void Update ()
	{
		if(_bar_transform)
		{
			if(_percents == -0.1f)
			{
				_percents = _new_percents;
				_bar_transform.localScale = new Vector3(1,1,_percents);
			}
			else if(_percents != _new_percents)
			{
				float diff = _percents > _new_percents ? _percents - _new_percents : _new_percents - _percents;
				// With t = deltaTime/diff the bar moves about one unit of fraction per second;
				// diff cannot be zero here because the two values differ.
				_percents = Mathf.Clamp(Mathf.Lerp(_percents, _new_percents, 1f*Time.deltaTime/diff),0f,1f);
				_bar_transform.localScale = new Vector3(1,1,_percents);
			}
		}
    }

    public override Vector3 shadow_size
    {
        get
        {
            int level = base_class.level;
            if(level < 6)
            {
                return new Vector3(
                    width * Config.CELL_SIZE * 0.9f,
                    0.0f,
                    height * Config.CELL_SIZE * 0.9f
                );
            }

            return base.shadow_size;
        }
    }

    public override Vector2 shadow_margin
    {
        get
        {
            int level = base_class.level;
            if(level < 6)
            {
                return new Vector2(0.70f, -0.71f);
            }
            return base.shadow_margin;
        }
    }
}
