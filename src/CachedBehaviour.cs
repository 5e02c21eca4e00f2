using UnityEngine;

/// <summary>A MonoBehaviour that looks up its transform and game object once and keeps them.</summary>
public class CachedBehaviour : MonoBehaviour
{
    private Transform _cachedTransform;
    private GameObject _cachedGameObject;

    public Transform cachedTransform
    {
        get
        {
            if (_cachedTransform == null)
                _cachedTransform = transform;
            return _cachedTransform;
        }
    }

    public GameObject cachedGameObject
    {
        get
        {
            if (_cachedGameObject == null)
                _cachedGameObject = gameObject;
            return _cachedGameObject;
        }
    }
}
