/*
 * Pools effect instances per prefab path. spawn_effect reuses the first inactive instance in that
 * path's list or instantiates and registers a new one under this manager. disable_effect
 * deactivates an effect and reparents it here for reuse. destroy_effect drops it from its list,
 * and clear_effects calls destroy on every pooled effect.
 */
using System.Collections.Generic;
using UnityEngine;

public class EffectsManager : MonoSingleton<EffectsManager>
{
    private Dictionary<string, List<AutoDestroyEffect>> _effects_pool = new Dictionary<string, List<AutoDestroyEffect>>();

    public EffectsManager()
    {
        // Lists for the skill prefabs are created up front with room for 32 each; other paths get
        // theirs on first spawn.
        foreach (string key in EditorConfig.SKILLS_PREFABS)
        {
            _effects_pool[key] = new List<AutoDestroyEffect>(32);
        }
    }

    public AutoDestroyEffect spawn_effect(string effect_path, float time = 0.1f)
    {
        if (!_effects_pool.ContainsKey(effect_path))
        {
            _effects_pool[effect_path] = new List<AutoDestroyEffect>(32);
        }

        List<AutoDestroyEffect> list_effects = _effects_pool[effect_path];

        foreach (AutoDestroyEffect effect in list_effects)
        {
            // An inactive instance is reused as is, with only its timeout reset and init called
            // again.
            if (!effect.cachedGameObject.activeSelf)
            {
                effect.cachedGameObject.SetActive(true);
                effect.destroy_timeout = time;
                effect.init();
                return effect;
            }
        }

        GameObject go = ResourcesManager.GetInstatinatedPrefab(effect_path);

        AutoDestroyEffect auto_effect = go.GetComponent<AutoDestroyEffect>();

        if (!auto_effect)
        {
            auto_effect = go.AddComponent<AutoDestroyEffect>();
        }

        auto_effect.destroy_timeout = time;
        // The stored path lets destroy_effect find the right list later.
        auto_effect.effect_path = effect_path;
        auto_effect.cachedTransform.parent = cachedTransform;
        auto_effect.init();
        list_effects.Add(auto_effect);
        return auto_effect;
    }

    public void disable_effect(AutoDestroyEffect effect)
    {
        effect.cachedGameObject.SetActive(false);
        effect.inactive = true;
        // Reparenting keeps pooled effects grouped under this manager.
        effect.cachedTransform.parent = cachedTransform;
    }

    public void destroy_effect(AutoDestroyEffect effect)
    {
        if (!_effects_pool.ContainsKey(effect.effect_path))
        {
            return;
        }

        List<AutoDestroyEffect> list_effects = _effects_pool[effect.effect_path];

        // Only removes the effect from the pool; the game object itself is not touched.
        list_effects.Remove(effect);
    }

    public void clear_effects()
    {
        foreach (string key in _effects_pool.Keys)
        {
            List<AutoDestroyEffect> list_effects = _effects_pool[key];

            foreach (AutoDestroyEffect effect in list_effects)
            {
                effect.destroy();
            }
        }
    }
}
