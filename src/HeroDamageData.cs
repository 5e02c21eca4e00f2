/// <summary>
/// Builds up the damage taken by one hero for a given user. Damage starts at zero, and callers
/// raise it through DamageTake.
/// </summary>
public class HeroDamageData
{
    public HeroDamageData(HeroBase hero, string user_id)
    {
        this.hero = hero;
        this.user_id = user_id;
        damage_taken = 0;
    }

    private HeroBase hero;
    private float damage_taken;
    private string user_id;

    public float DamageTake
    {
        get
        {
            return damage_taken;
        }

        set
        {
            damage_taken = value;
        }
    }

    public string UserID
    {
        get
        {
            return user_id;
        }
    }

    /// <summary>
    /// Read from the hero's base class on each access rather than stored.
    /// </summary>
    public int HeroID
    {
        get
        {
            return hero.base_class.class_id;
        }
    }
}
