/*
 * Plays a drop-and-splash effect each time the object is enabled: the drop plane falls from 100
 * units up, then is hidden while the splash plane grows and fades.
 */
using UnityEngine;

public class DeployEffect : MonoBehaviour
{

    public Transform drop_plane;
    public Transform splash_plane;

    private GameObject plane_go;
    private float _timer;
    private Material _material;

    void OnEnable()
    {
        _timer = 0.0f;

        if (!plane_go)
        {
            plane_go = drop_plane.gameObject;
            _material = splash_plane.renderer.material;
        }

        _material.SetFloat("_Alpha", 1.0f);
        plane_go.SetActive(true);
        splash_plane.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        drop_plane.localPosition = Vector3.up * 100;
    }

    void Update()
    {
        _timer += Time.deltaTime;

        // Phases by elapsed time: until 0.25 s the drop plane falls at 400 per second, until 0.4 s
        // the splash grows by 5 units per second, and until 0.6 s alpha is set; after that nothing
        // changes.
        if (_timer > 0.6f)
        {
        }
        else if (_timer > 0.4f)
        {
            // Alpha is 1 at 0.4 s, 0.5 at 0.45 s and 0 at 0.5 s, and it keeps going below zero
            // until 0.6 s.
            _material.SetFloat("_Alpha", (0.1f - _timer + 0.4f) * 10f);
        }
        else if (_timer > 0.25f)
        {
            plane_go.SetActive(false);

            Vector3 newLocalScale = splash_plane.localScale + (Vector3.one * 5.0f * Time.deltaTime);

            splash_plane.localScale = newLocalScale;
        }
        else
        {
            drop_plane.Translate(Vector3.down * 400f * Time.deltaTime);
        }
    }
}
