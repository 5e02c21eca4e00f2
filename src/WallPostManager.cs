/*
 * Keeps a static table of posts already shown. AddPost returns true only the first time a post
 * type, or a post type with a given tag, is recorded.
 */
using System.Collections;
using UnityEngine;

public class WallPostManager 
{
    static Hashtable posts_showed = new Hashtable();
    
    public static bool AddPost(string post_type, string tag = "")
    {
        if(posts_showed.ContainsKey(post_type))
        {
            if(string.IsNullOrEmpty(tag)) return false;
            Hashtable tags = posts_showed[post_type] as Hashtable;
            // A type first added without a tag stores true instead of a table, so every later tag
            // for it is rejected.
            if(tags == null || tags.ContainsKey(tag)) return false;
        }
        
        if(string.IsNullOrEmpty(tag))
        {
            posts_showed.Add(post_type, true);
        }
        else
        {
            if(!posts_showed.ContainsKey(post_type))
                posts_showed.Add(post_type, new Hashtable());
            (posts_showed[post_type] as Hashtable).Add(tag, true);
        }
        return true;
    }
}
