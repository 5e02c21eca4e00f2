/*
 * Holds a unit's class data and its scene transform, and can attach a shadow prefab as a child of
 * that transform.
 */
using UnityEngine;

public class CampUnit
{
    public Baseclass baseclass;
    public Transform field_object;

    public CampUnit(Baseclass baseclass, Transform field_object)
    {
        this.baseclass = baseclass;
        this.field_object = field_object;
    }

    public GameObject _shadow;

    public void add_shadow()
    {
        _shadow = ResourcesManager.GetInstatinatedPrefab("Prefubs/Misc/shadow");
        _shadow.transform.parent = field_object.transform;
        _shadow.transform.localPosition = Vector3.up * 0.1f;
        // The shadow is scaled to twice the class's _shadow_size on x and z, so a size of 0.5
        // gives a scale of (1, 1, 1).
        _shadow.transform.localScale = new Vector3(baseclass.get_param<float>("_shadow_size") * 2f, 1f, baseclass.get_param<float>("_shadow_size") * 2f);
        // At quality level 0 the shadow is still created and parented, but left inactive.
        if (QualityManager.current_quality == 0)
        {
            _shadow.SetActive(false);
        }
    }
}
