using System.Text;
using UnityEngine;

public static class ComponentEtension
{
	/// <summary>
	/// Path of the component's transform from its root, e.g. "a/b/c" (the root's own name first).
	/// </summary>
	public static string GetPath(this Component component)
	{
		if (component == null)
		{
			return string.Empty;
		}
		Transform t = component.transform;
		StringBuilder sb = new StringBuilder(t.name);
		for (t = t.parent; t != null; t = t.parent)
		{
			sb.Insert(0, t.name + "/");
		}
		return sb.ToString();
	}
}
