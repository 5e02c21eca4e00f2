/*
 * Laboratory building whose "light" child starts hidden and is shown on each tick only while
 * producing. Its shadow matches its footprint with a margin of 0.7 times its width and -4. Its
 * select sound differs between working and idle.
 */
using UnityEngine;

public class HumanLabControllerBase : UpgradesLaboratoryBase
{
	GameObject _light;
	
	public override void on_prefab_loaded ()
	{
		base.on_prefab_loaded();
		_light = _prefab.Find("light").gameObject;
		_light.SetActive(false);
	}
	
	protected	override	void	tick ()
	{
		base.tick();
		
		if(_prefab)
		{
			_light.SetActive(producing);
		}
	}
	
	public override Vector3 shadow_size {
		get {
			return new Vector3(
				width*Config.CELL_SIZE*1,
				0.0f,
				height*Config.CELL_SIZE*1
			);
		}
	}
	
	public override Vector2 shadow_margin {
		get {
			return new Vector2(width*0.7f,-4.0f);
		}
	}
	
	protected override void play_select_sound ()
	{
		if(producing || is_upgrading)
		{
			MonoSingleton<SoundManager>.Instance.play("laboratory_process", object_transform.position);
		}
		else
		{
			MonoSingleton<SoundManager>.Instance.play("laboratory_idle", object_transform.position);
		}
	}

}
