/// <summary>
/// Buff icons over objects: pooled effects from EffectsManager that remove themselves after the buff's time.
/// </summary>
public static class SkillBuffManager
{
	public static AutoDestroyEffect get_buff_plane(string prefab_path, float duration)
	{
		return MonoSingleton<EffectsManager>.Instance.spawn_effect(prefab_path, duration);
	}
}
