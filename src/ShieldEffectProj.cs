/*
 * Fades an effect's material color from its starting value toward black at a rate set by speed,
 * restarting from the stored color each time the object is enabled.
 */
using UnityEngine;

public class ShieldEffectProj : AutoDestroyEffect
{
    public string property_name;
    public float speed;
    private Color start_color;
    private Material _current_material;
    private float _timer;

    public ShieldEffectProj() : base() { }

    public void OnEnable()
    {
        // The first enable caches the material and its original color; later enables restore that
        // color so the fade starts over.
        if (!_current_material)
        {
            _current_material = cachedGameObject.renderer.material;
            start_color = _current_material.GetColor(property_name);
        }
        else
        {
            _current_material.SetColor(property_name, start_color);
        }
        _timer = 0;
    }

    public override void Update()
    {
        base.Update();
        // At speed 2 the color is fully black after 0.5 seconds; Color.Lerp clamps beyond that.
        _timer += Time.deltaTime * speed;
        _current_material.SetColor(property_name, Color.Lerp(start_color, Color.black, _timer));
    }

    public override void OnDestroy()
    {
    }
}
