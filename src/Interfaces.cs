using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>A skill effect (see SkillEffectBase&lt;T&gt;).</summary>
public interface ISkillEffect
{
    bool is_instant { get; }
    bool can_be_dispell { get; set; }
    float duration { get; set; }
    float radius { get; set; }
    string hash { get; set; }
    float value { get; set; }
    string field { get; set; }
    int type { get; set; }
    ObjectBase obj { get; set; }
    Hashtable raw_data { get; set; }
    int target { get; set; }
    SkillBase skill { get; set; }
    int caster_player { get; set; }
    bool is_positive { get; set; }
    string effect_prefab_path { get; set; }
    bool is_bash { get; }
    bool is_silince { get; }
    bool is_invisible { get; }

    void update_bonus_damange();
    bool is_valid_target(ObjectBase obj);
    void process_instant_effect(ObjectBase obj);
    bool affect_dodge();
    void tick(ObjectBase obj);
    void tick(BuffData obj);
    void stack_effect(ISkillEffect new_effect);
    void apply_bonuses(ObjectBase obj);
    float affect_damage(float input_damage, ObjectBase target);
    ISkillEffect make_copy();
    void add_effect_description(List<SkillDescriptionParameter> desk);
    void start_effect();
}

/// <summary>An HTTP request to the game server (RtsRequest, RtsWWW).</summary>
public interface IHTTPRequest
{
    void connect(string url, WWWForm form);
    bool isDone { get; }
    string error { get; }
    string text { get; }
}

/// <summary>An item that keeps links to the LightList nodes holding it.</summary>
public interface ILightListItem
{
    void AddItemToList(ILightListNode node);
    void RemoveNodeLinkFromItem(ILightListNode node);
}

public interface ILightListNode
{
    void RemoveNodeFromList();
}

/// <summary>An object that can be recorded into and played back from a replay (ObjectBase).</summary>
public interface IReplayable
{
    Vector3 replay_position { get; set; }
    Vector3 replay_inital_position { set; }
    Quaternion replay_rotation { get; set; }
    void replay_mode(ReplayObject r_obj);
    ReplayObject start_record();
    void play_event(ReplayEvent ev);
}
