/*
 * Base for dialog tabs: show and hide toggle the tab's object, while init, refresh and PrefabPath
 * are empty defaults for subclasses to override.
 */
using UnityEngine;
using System.Collections;

public class DialogTab : BaseGuiElement
{
	public virtual void  init (Hashtable data, SimpleDelegate on_loaded = null)
	{	
		return;
	}
	
	public virtual void  hide ()
	{
		cachedGameObject.SetActive(false);
	}
	
	public virtual void  show ()
	{
		cachedGameObject.SetActive(true);
	}
	
	/// <summary>
	/// Called when dialog does show with instance call.
    /// Not in a regular show() method.
	/// </summary>
	public virtual void refresh()
	{
		return;
	}
	
	protected virtual string PrefabPath
	{
		get { return string.Empty; }
	}
}
