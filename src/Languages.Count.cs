/*
 * Exposes the number of entries in lang_list as a read-only Count.
 */
using UnityEngine;

public sealed partial class Languages
{
    public int Count { get { return lang_list.Count; } }
}
