/*
 * Keeps an integer within a range, shows it on a label and notifies a listener on each change.
 * init_dialog matches each parameter key against the class's non-public writable properties
 * through a reflection table built once for the type. This lets keys such as min_value, max_value,
 * step_value or number_changed configure the dialog by name. Increment and Decrement both go
 * through the current_value setter, which clamps and reports.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class NumberSelectorDialog : BaseDialog
{
    public UILabel _used_label;

    private int _min_value;
    private int _step_value = 1;
    private int _current_value;

    private Action _number_changed;

    public override void Start()
    {
        // The default minimum of 0 equals the initial stored 0; in that case the setter does
        // nothing and the label is left untouched.
        current_value = min_value;
    }

    private int step_value
    {
        get
        {
            return _step_value;
        }
        set
        {
            _step_value = value;
        }
    }

    private int min_value
    {
        get
        {
            return _min_value;
        }
        set
        {
            _min_value = value;
        }
    }

    private int _max_value = 10;

    private int max_value
    {
        get
        {
            return _max_value;
        }
        set
        {
            _max_value = value;
        }
    }

    public int current_value
    {
        get
        {
            return _current_value;
        }
        set
        {
            // The comparison happens before clamping: at max 10, Increment sets 11, which differs
            // from 10, so it is clamped back to 10 and number_changed still fires.
            if (_current_value != value) {
                _current_value = value > max_value ? max_value :
                    value < min_value ? min_value : value;
                _used_label.text = current_value.ToString();
                if (number_changed != null) {
                    number_changed();
                }
            }
        }
    }

    private void AssignValue(string name, object value)
    {

        // Unknown or null names are ignored. The value must be non-null because its runtime type
        // is checked; a boxed long sent to an int property is skipped with a warning.
        if (name != null && current_class_info.ContainsKey(name))
        {
            if (current_class_info[name].PropertyType.IsAssignableFrom(value.GetType()))
            {
                current_class_info[name].SetValue(this, value, null);
            }
            else
            {
                Debug.LogWarning(string.Format("Incompartible types. Attempt to assign {0} to {1}, skipping.", 
                    value.GetType(), current_class_info[name].PropertyType));
            }
        }
    }

    private static Dictionary<string, PropertyInfo> current_class_info = new Func<Dictionary<string, PropertyInfo>>(() =>
    {
        Type klass = typeof(NumberSelectorDialog);
        Dictionary<string, PropertyInfo> ret = new Dictionary<string, PropertyInfo>();
        // Lists only non-public, instance, declared, writable properties, so the public
        // current_value cannot be set through init_dialog.
        foreach (PropertyInfo info in klass.GetProperties(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            if (info.CanWrite)
            {
                ret.Add(info.Name, info);
            }
        }

        return ret;
    })();

    public override void init_dialog(Hashtable @params)
    {
        foreach (var k in @params.Keys)
        {
            AssignValue(k.ToString(), @params[k]);
        }
    }

    private void Increment()
    {
        current_value += step_value;
    }


    private Action number_changed
    {
        get;
        set;
    }

    private void Decrement()
    {
        current_value -= step_value;
    }
}
