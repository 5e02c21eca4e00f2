using UnityEngine;

public sealed class Languages
{
    public System.Collections.Generic.Dictionary<string, System.Collections.Hashtable> lang_list;

    public int Count { get { return lang_list.Count; } }
}
