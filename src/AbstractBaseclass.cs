using System;
using System.Collections;

/// <summary>
/// A static definition record: the class it describes plus its "_key" data table. Typed reads go
/// through get_param, which converts numbers and enums to the asked type and falls back to the
/// default when the key is missing or the value does not convert.
/// </summary>
public abstract class AbstractBaseclass
{
    protected Type _type;
    protected Hashtable _data;

    protected AbstractBaseclass(Type base_type, Hashtable data)
    {
        _type = base_type;
        _data = data ?? new Hashtable();
    }

    public bool contains(string key)
    {
        return _data.ContainsKey(key);
    }

    public T get_param<T>(string key, T default_value = default(T))
    {
        if (!_data.ContainsKey(key))
            return default_value;
        object value = _data[key];
        if (value is T)
            return (T)value;
        if (value == null)
            return default_value;
        try
        {
            Type t = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (t.IsEnum)
                return (T)Enum.ToObject(t, Convert.ToInt64(value));
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(t))
                return (T)Convert.ChangeType(value, t, System.Globalization.CultureInfo.InvariantCulture);
        }
        catch (Exception)
        {
        }
        return default_value;
    }

    /// <summary>A plain new object of the record's class (skills, quests).</summary>
    public object get_new_class_instance()
    {
        return Activator.CreateInstance(_type);
    }
}
