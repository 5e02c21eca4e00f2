/// <summary>
/// An always-hidden building that reads its loot multiplier from the class's "_loot_multiplier"
/// parameter and plays its own selection sound.
/// </summary>
public class StashBase : BuildingBase
{
    public float loot_multiplier {
        get {
            return base_class.get_param<float>("_loot_multiplier");
        }
    }

    public override bool is_hidden()
    {
        return true;
    }

    protected override void play_select_sound()
    {
		MonoSingleton<SoundManager>.Instance.play("tainik", object_transform.position);
    }
}
