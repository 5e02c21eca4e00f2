/*
 * Reads quest settings such as name, description, id, rewards and type from the class data using
 * keys that start with an underscore. It also finds a quest type's shared class data by
 * reflection.
 */
using System;
using System.Collections;
using UnityEngine;

public class QuestBaseclass : AbstractBaseclass
{
    public QuestBaseclass(Type base_type, Hashtable data) : base(base_type, data)
    {
    }

    public string name
    {
        get
        {
            return get_param<string>("_name");
        }
    }

    public string description
    {
        get
        {
            return get_param<string>("_description");
        }
    }

    public int class_id
    {
        get
        {
            return get_param<int>("_id", 1);
        }
    }

    public RewardData rewards
    {
        get { return get_param<RewardData>("_rewards"); }
    }

    public bool hidden
    {
        get
        {
            return contains("_hidden");
        }
    }

    public int QuestType
    {
        get
        {
            return get_param<int>("_type");
        }
    }

    /// <summary>
    /// For the name "Daily", this looks up the type "DailyBase" and reads its public static field
    /// _base_class. A bare type name only searches the calling assembly and mscorlib. A missing
    /// type logs a warning and returns null; a missing field returns null with no warning.
    /// </summary>
    public static QuestBaseclass class_baseclass_from_name(string name)
    {
        var type = Type.GetType(name + "Base");
        System.Reflection.FieldInfo info = null;
        if (type != null)
        {
            info = type.GetField("_base_class");
        }
        else
        {
            Debug.LogWarning("Can't get baseclass for " + name);
        }
        return info != null ? (QuestBaseclass)info.GetValue(null) : null;
    }
}
