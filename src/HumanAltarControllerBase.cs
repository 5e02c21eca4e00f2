/*
 * An altar that hides its "light" child on load and then, each tick, shows it only while
 * producing; it also has its own selection sound.
 */
using UnityEngine;

public class HumanAltarControllerBase : AltarBase
{
    private GameObject _light;

    public override void on_prefab_loaded()
    {
        base.on_prefab_loaded();
        _light = _prefab.Find("light").gameObject;
        _light.SetActive(false);
    }

    protected override void play_select_sound()
    {
        MonoSingleton<SoundManager>.Instance.play("elite_kazarma", object_transform.position);
    }

    protected override void tick()
    {
        base.tick();
        // Guards ticks before the prefab loads, when _light is still unset.
        if ((bool)_prefab)
        {
            _light.SetActive(producing);
        }
    }
}
