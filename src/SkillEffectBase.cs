/// <summary>
/// Holds the shared state and default behavior of skill effects, with T naming the concrete type
/// that make_copy creates. load_data reads value, radius, duration, field, type, target and
/// can_be_dispell from a hashtable, adding level_bonus times the user's hq_level to value: value
/// 10, bonus 2 and level 5 give 20. update_bonus_damange recomputes value the same way from
/// raw_data. Each tick adds Config.EFFECT_UPDATE_INTERVAL to _timer and removes the effect once
/// _timer reaches duration; stacking restarts the timer. is_valid_target rejects null and objects
/// already holding an effect with the same hash. make_copy carries only the remaining duration.
/// </summary>
public class SkillEffectBase<T> : ISkillEffect where T: new() {

    protected bool invisibility = false;
    protected float _timer;
    private float _per_level_bonus;

    public SkillEffectBase(System.Collections.Hashtable data) { load_data(data); }
    public SkillEffectBase() {

    }

    public bool is_instant { get; set; }
    public bool can_be_dispell { get; set; }
    public float duration { get; set; }
    public float radius { get; set; }
    public string hash { get; set; }
    public float value { get; set; }
    public string field { get; set; }
    public int type { get; set; }
    public ObjectBase obj { get; set; }
    public System.Collections.Hashtable raw_data { get; set; }
    public int target { get; set; }
    public SkillBase skill { get; set; }
    public int caster_player { get; set; }
    public bool is_positive { get; set; }
    public string effect_prefab_path { get; set; }

    public float duration_left { get { return duration - _timer; } }

    public void update_bonus_damange() {
        if (raw_data.ContainsKey("value"))
            value = float.Parse(raw_data["value"].ToString());
        if (raw_data.ContainsKey("level_bonus"))
            value += float.Parse(raw_data["level_bonus"].ToString()) * (int)Config.app_user.hq_level;
    }

    public virtual void load_data(System.Collections.Hashtable data) {
        raw_data = data;
        if (data.ContainsKey("value"))
            value = float.Parse(data["value"].ToString());
        if (data.ContainsKey("level_bonus"))
            value += float.Parse(data["level_bonus"].ToString()) * (int)Config.app_user.hq_level;
        if (data.ContainsKey("radius"))
            radius = float.Parse(data["radius"].ToString());
        if (data.ContainsKey("duration"))
            duration = float.Parse(data["duration"].ToString());
        if (data.ContainsKey("field"))
            field = data["field"] as string;
        if (data.ContainsKey("type"))
            type = int.Parse(data["type"].ToString());
        if (data.ContainsKey("target"))
            target = int.Parse(data["target"].ToString());
        if (data.ContainsKey("can_be_dispell"))
            can_be_dispell = bool.Parse(data["can_be_dispell"].ToString());
    }

    public virtual bool is_valid_target(ObjectBase obj) {
        if (obj == null)
            return false;
        foreach (ISkillEffect effect in obj.effects()) {
            if (hash == effect.hash)//prevent same skill to stack in same target
                return false;
        }
        return true;
    }
    public virtual void process_instant_effect(ObjectBase obj) { }
    public virtual bool affect_dodge() { return false; }
    public virtual void tick(ObjectBase obj) {
        _timer += Config.EFFECT_UPDATE_INTERVAL;
        if (_timer >= duration) {
            obj.remove_effect(this);
        }
    }

    public virtual void tick(BuffData obj) {
        _timer += Config.EFFECT_UPDATE_INTERVAL;
        if (_timer >= duration) {
            obj.remove_effect();
        }
    }

    public void reset_timer() {
        _timer = 0;
    }

    public virtual void stack_effect(ISkillEffect new_effect) {
        reset_timer();
    }

    public void end_effect() { duration = 0; }

    public virtual void apply_bonuses(ObjectBase obj) {
    }

    public virtual float affect_damage(float input_damage, ObjectBase target) {
        return input_damage;
    }
    public virtual bool is_bash { get { return false; } }
    public virtual bool is_silince { get { return false; } }
    public virtual bool is_invisible { get { return false; } }
    public virtual ISkillEffect make_copy() {
        ISkillEffect copy = new T() as ISkillEffect;
        copy.raw_data = raw_data;
        copy.value = value;
        copy.duration = duration - _timer;
        copy.radius = radius;
        copy.field = field;
        copy.type = type;
        copy.is_positive = is_positive;
        copy.can_be_dispell = can_be_dispell;
        copy.target = target;
        copy.skill = skill;
        copy.caster_player = caster_player;
        copy.effect_prefab_path = effect_prefab_path;
        copy.hash = hash;
        return copy;
    }

    public virtual void add_effect_description(System.Collections.Generic.List<SkillDescriptionParameter> desk) { }

    public virtual void start_effect() {
        
    }
}
