/// <summary>
/// Ties a scroll's class data to a skill effect. Each tick passes the buff to its effect, and
/// removal goes through the BuffManager singleton.
/// </summary>
public class BuffData
{
    public Baseclass scroll_class;
    public ISkillEffect effect;

    public BuffData(Baseclass scroll_class, ISkillEffect effect)
    {
        this.scroll_class = scroll_class;
        this.effect = effect;
    }

    public void tick()
    {
        effect.tick(this);
    }

    public void remove_effect()
    {
        MonoSingleton<BuffManager>.Instance.remove_buff(this);
    }

}
