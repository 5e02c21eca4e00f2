/*
 * Fades the material shared by all child renderers in and out each time the object is enabled:
 * alpha rises over 0.3 seconds, then falls over the next 0.5.
 */
using UnityEngine;

public class AcncientRayEffect : MonoBehaviour {
    private Material mat;
    private float _timer;


    private void OnEnable()
    {
        if (mat)
            mat.SetColor("_TintColor", new Color(1, 1, 1, 0));
        _timer = 0;
    }

    public void Start() {
        Renderer[] _renderers = GetComponentsInChildren<Renderer>();
        // Every child renderer gets the first renderer's material instance, so one SetColor call
        // tints them all.
        mat = _renderers[0].material;

        for (int i = 1; i < _renderers.Length; i++) 
            _renderers[i].material = mat;

        mat.SetColor("_TintColor", new Color(1, 1, 1, 0));
    }

	/// <summary>
	/// At 0.15 s alpha is 0.5, and at 0.55 s it is 1 - 0.25/0.5 = 0.5; after 0.8 s it is left at
	/// its last value.
	/// </summary>
	public void Update () {
        _timer += Time.deltaTime;

        if (_timer <= 0.3f)
            mat.SetColor("_TintColor", new Color(1, 1, 1, _timer / 0.3f));
        else if (_timer <= 0.8f)
            mat.SetColor("_TintColor", new Color(1, 1, 1, 1 - (_timer - .3f) / .5f));

	}
}
