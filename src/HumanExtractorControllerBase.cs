/*
 * Animates an extractor's pump between two local heights as its fill fraction changes.
 * update_prefab only records the target fraction and, when asked, spawns a collect effect five
 * units above the building. Update eases the pump toward the target each frame once the prefab's
 * "pump" child has been found.
 */
using UnityEngine;

public class HumanExtractorControllerBase : ExtractorBase
{
	const float PUMP_MIN_Y = -2.21f;
	const float PUMP_MAX_Y = 0.12f;
	Transform _pump = null;
	float _percents = 0;
    float _new_percents = 0;
	
	public override void on_materials_loaded ()
	{
		base.on_materials_loaded();
		// -0.1 is a marker read by Update: the first frame after materials load snaps the pump
		// straight to the target instead of easing toward it.
		_percents = -0.1f;
	}
	
	protected override void play_select_sound ()
	{
		MonoSingleton<SoundManager>.Instance.play("extractor_idle", object_transform.position);
	}
	
	public override void on_prefab_loaded ()
    {
        base.on_prefab_loaded();
        _pump = _prefab.Find("pump");
	}
	
	protected override void update_prefab (float percents,  bool play_animation = false)
	{
		_new_percents = percents;
		
		if(play_animation)
		{
			AutoDestroyEffect pump_effect = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Misc/Particles/HumanExtractorCollect",1.0f);
            pump_effect.cachedTransform.position = object_transform.position+Vector3.up*5.0f;
		}
	}
	
	void Update ()
	{
		if(_pump)
		{
			if(_percents == -0.1f)
			{
				_percents = _new_percents;
				// The fraction maps linearly to height, e.g. 0.5 gives -2.21 + 2.33 * 0.5 =
				// -1.045.
				Vector3 v3 = new Vector3(0, PUMP_MIN_Y + (PUMP_MAX_Y - PUMP_MIN_Y)*_percents, 0);
                _pump.localPosition = v3;
			}
			else if(_percents != _new_percents)
			{
				float diff = _percents > _new_percents ? _percents - _new_percents : _new_percents - _percents;
				// With t = deltaTime/diff each step equals deltaTime, so the fill moves about one
				// whole unit per second; Mathf.Lerp clamps t at 1, so the last step lands exactly
				// on the target.
				_percents = diff != 0 ? Mathf.Clamp(Mathf.Lerp(_percents, _new_percents, 1f*Time.deltaTime/diff),0,1) : 0;
				
				Vector3 v3 = new Vector3(0, PUMP_MIN_Y + (PUMP_MAX_Y - PUMP_MIN_Y)*_percents, 0);
                _pump.localPosition = v3;
			}
		}
	}
}
