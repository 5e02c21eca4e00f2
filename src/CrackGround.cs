/*
 * Fades a copy of the material made for this object, which is destroyed with it; alpha is 1 minus
 * the square of the seconds since enable.
 */
using UnityEngine;

public class CrackGround : MonoBehaviour
{

    private Material m_mat;
    private float m_startTime = 0;

    // Use this for initialization
    void Start()
    {
        m_mat = new Material(renderer.sharedMaterial);
        renderer.material = m_mat;
    }

    void OnDestroy()
    {
        if (m_mat != null)
            Destroy(m_mat);
    }

    private void OnEnable()
    {
        m_startTime = Time.time;
    }

    // Update is called once per frame
    void Update()
    {
        // At 0.5 s alpha is 0.75, it reaches 0 at 1 s and keeps falling below zero after that.
        m_mat.SetFloat("_Alpha", 1 - (Time.time - m_startTime)*(Time.time - m_startTime));
    }
}
