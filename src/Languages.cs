using System.Collections.Generic;
using System.Collections;

public sealed partial class Languages
{
    private Hashtable ru;

    /// <summary>
    /// List of language. LangString - short code of language, Hashtable Language data
    /// </summary>
    public Dictionary<string, Hashtable> lang_list;
}
