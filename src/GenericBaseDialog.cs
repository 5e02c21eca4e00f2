/*
 * Opens a dialog of type T by finding its static get_prefab_path through reflection. One overload
 * hands the prefab path to the GUI manager. The other creates the prefab under a given transform,
 * resets its scale and position, and initializes it directly. Both log a warning and return null
 * when T lacks the method.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Reflection;

public class GenericBaseDialog<T> : BaseDialog where T : BaseDialog
{
	public static T show_dialog(Hashtable param = null)
	{
		Type type = typeof(T);
		
		// The lookup is by name at runtime, so each dialog declares a public static
		// get_prefab_path.
		MethodInfo mi = type.GetMethod("get_prefab_path");
		if (mi != null)
		{
			return Config.gui_manager.show_dialog(mi.Invoke(type, null) as string, param) as T;
		}
		Debug.LogWarning(type.ToString() + " has no get_prefab_path mehtod. Doing nothing");
		return null;
	}
	
	public static T show_dialog(Transform dialog_container,
		Hashtable param = null)
	{
		Type type = typeof(T);

		MethodInfo mi = type.GetMethod("get_prefab_path");
		if (mi != null)
		{
			GameObject dialog_go = ResourcesManager.GetInstatinatedPrefab(mi.Invoke(type, null) as string);
			dialog_go.transform.parent = dialog_container;
			dialog_go.transform.localScale = Vector3.one;
			dialog_go.transform.localPosition = Vector3.zero;
			T dialog = dialog_go.GetComponent<T>();
			// This path bypasses the GUI manager, so init_dialog is called here.
			dialog.init_dialog(param);
			return dialog;
		}
		Debug.LogWarning(type.ToString() + " has no get_prefab_path mehtod. Doing nothing");
		return null;
	}
}
