/*
 * A units factory that finds three light children on prefab load, turns them off, and then each
 * tick shows them only while producing. It has a shadow 60% deep and picks a busy or idle
 * selection sound.
 */
using UnityEngine;

public class HumanBarrakControllerBase : UnitsFactoryBase
{
    private GameObject _light_a;
    private GameObject _light_b;
    private GameObject _light_door;

    public override void on_prefab_loaded()
    {
        base.on_prefab_loaded();
        _light_a = _prefab.Find("light_a").gameObject;
        _light_b = _prefab.Find("light_b").gameObject;
        _light_door = _prefab.Find("door_light").gameObject;
        _light_a.SetActive(false);
        _light_b.SetActive(false);
        _light_door.SetActive(false);
    }

    protected override void tick()
    {
        base.tick();
        // The lights are unassigned before the prefab loads, so this check guards them.
        if ((bool)_prefab)
        {
            _light_a.SetActive(producing);
            _light_b.SetActive(producing);
            _light_door.SetActive(producing);
        }
    }

    public override Vector3 shadow_size
    {
        get
        {
            return new Vector3(width * Config.CELL_SIZE, 0f, (float)height * Config.CELL_SIZE * 0.6f);
        }
    }

    public override Vector2 shadow_margin
    {
        get
        {
            return new Vector2((float)width * 0.7f, -4f);
        }
    }

    protected override void play_select_sound()
    {
        // Upgrading plays the same busy sound as producing.
        if (producing || is_upgrading)
        {
            MonoSingleton<SoundManager>.Instance.play("kazarma_process", object_transform.position);
        }
        else
        {
            MonoSingleton<SoundManager>.Instance.play("kazarma_idle", object_transform.position);
        }
    }
}
