/*
 * Each object's active tint names are kept in _tints, and apply_tints recolours its main
 * renderers' materials to their cached original colour times the product of those tints. The first
 * tint a material receives stores its original colour in _original_colors. Once no tints remain,
 * the colour is restored and the cache entry is dropped. Team colours are separate:
 * apply_player_color updates _team_colors, and set_materials_for_transform paints previews from
 * them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Material looks of field objects: team colours, and colour tints for being built, selected,
/// attack-highlighted or buffed. Tints multiply the materials' own colour and are undone when the
/// last one goes. Team colours also go into the Resources materials "Materials/team_<team>".
/// </summary>
public static class MaterialsManager
{
	private const string TINT_BUILD = "build";
	private const string TINT_SELECT = "select";
	private const string TINT_ATTACK = "attack";
	private const string TINT_BUFF = "buff";

	private static readonly Dictionary<string, Color> TINTS = new Dictionary<string, Color>
	{
		{TINT_BUILD, new Color(0.55f, 0.8f, 1f, 1f)},
		{TINT_SELECT, new Color(1.3f, 1.3f, 1.3f, 1f)},
		{TINT_ATTACK, new Color(1f, 0.4f, 0.4f, 1f)},
		{TINT_BUFF, new Color(1f, 0.9f, 0.4f, 1f)},
	};

	/// <summary>
	/// Index 0 starts red and index 1 blue; apply_player_color overwrites them, and
	/// set_materials_for_transform reads them.
	/// </summary>
	private static readonly Color[] _team_colors = { Color.red, Color.blue };
	/// <summary>
	/// Each object's tint names, each at most once; an entry is removed when its list empties.
	/// </summary>
	private static readonly Dictionary<ObjectBase, List<string>> _tints = new Dictionary<ObjectBase, List<string>>();
	/// <summary>
	/// A material's colour from before its first tint, so repeated applications multiply from it
	/// instead of compounding.
	/// </summary>
	private static readonly Dictionary<Material, Color> _original_colors = new Dictionary<Material, Color>();

	#region team colours

	public static void apply_player_color(int team, int color)
	{
		// Only teams 0 and 1 exist, so any other team number is ignored.
		if (team < 0 || team >= _team_colors.Length)
		{
			return;
		}
		_team_colors[team] = ColorExtensions.FromIntColor(color);
		Material material = Resources.Load("Materials/team_" + team) as Material;
		if (material != null)
		{
			material.color = _team_colors[team];
		}
	}

	/// <summary>
	/// Gives a loose model (dialog previews) the team's colour on its main materials.
	/// </summary>
	public static void set_materials_for_transform(Transform target, int team = 0)
	{
		if (target == null)
		{
			return;
		}
		// Out-of-range teams are clamped rather than rejected, so team 5 gets index 1's colour.
		Color color = _team_colors[Mathf.Clamp(team, 0, _team_colors.Length - 1)];
		foreach (Renderer renderer in main_renderers(target.GetComponent<Prefab>(), target))
		{
			foreach (Material material in renderer.materials)
			{
				material.color = color;
			}
		}
	}

	/// <summary>
	/// Minimap marks: green for the player's side, red for the enemy.
	/// </summary>
	public static void set_minimap_material(ObjectBase obj, GameObject minimap)
	{
		if (obj == null || minimap == null || minimap.renderer == null)
		{
			return;
		}
		// Player 0 is green; every other player number is red.
		minimap.renderer.material.color = obj.player == 0 ? Color.green : Color.red;
	}

	#endregion

	#region tints

	public static void build_object(ObjectBase obj) { add_tint(obj, TINT_BUILD); }
	/// <summary>
	/// Uses the same tint as build_object, so unbuild_object clears either one.
	/// </summary>
	public static void prebuild_object(ObjectBase obj) { add_tint(obj, TINT_BUILD); }
	public static void unbuild_object(ObjectBase obj) { remove_tint(obj, TINT_BUILD); }
	public static void select_object(ObjectBase obj) { add_tint(obj, TINT_SELECT); }
	public static void unselect_object(ObjectBase obj) { remove_tint(obj, TINT_SELECT); }
	public static void attack_highlight_object(ObjectBase obj) { add_tint(obj, TINT_ATTACK); }
	public static void unattack_highlight_object(ObjectBase obj) { remove_tint(obj, TINT_ATTACK); }
	public static void add_building_buff(ObjectBase obj) { add_tint(obj, TINT_BUFF); }
	public static void remove_building_buff(ObjectBase obj) { remove_tint(obj, TINT_BUFF); }

	private static void add_tint(ObjectBase obj, string tint)
	{
		if (obj == null)
		{
			return;
		}
		List<string> list;
		if (!_tints.TryGetValue(obj, out list))
		{
			list = new List<string>();
			_tints[obj] = list;
		}
		// Adding a tint twice doesn't stack: select, select, then unselect leaves no select tint.
		if (!list.Contains(tint))
		{
			list.Add(tint);
		}
		apply_tints(obj, list);
	}

	private static void remove_tint(ObjectBase obj, string tint)
	{
		List<string> list;
		// Removing a tint the object doesn't have changes nothing.
		if (obj == null || !_tints.TryGetValue(obj, out list) || !list.Remove(tint))
		{
			return;
		}
		// Runs before the dictionary entry goes, so an empty list still restores the original
		// colours.
		apply_tints(obj, list);
		if (list.Count == 0)
		{
			_tints.Remove(obj);
		}
	}

	private static void apply_tints(ObjectBase obj, List<string> tints)
	{
		// With select and attack active, the multiplier is (1.3, 1.3, 1.3) times (1, 0.4, 0.4),
		// giving (1.3, 0.52, 0.52, 1).
		Color multiplier = Color.white;
		foreach (string tint in tints)
		{
			Color c = TINTS[tint];
			multiplier = new Color(multiplier.r * c.r, multiplier.g * c.g, multiplier.b * c.b, multiplier.a * c.a);
		}
		foreach (Renderer renderer in main_renderers(obj.prefab_class, obj.transform))
		{
			foreach (Material material in renderer.materials)
			{
				Color original;
				if (!_original_colors.TryGetValue(material, out original))
				{
					original = material.color;
					_original_colors[material] = original;
				}
				material.color = new Color(original.r * multiplier.r, original.g * multiplier.g, original.b * multiplier.b, original.a * multiplier.a);
				// With no tints left the multiplier is white, so the original is written back. Its
				// cache entry is then dropped, and the next tint re-reads the material's current
				// colour.
				if (tints.Count == 0)
				{
					_original_colors.Remove(material);
				}
			}
		}
	}

	/// <summary>
	/// The renderers of the model's textured materials (Prefab), else all renderers under root.
	/// </summary>
	private static List<Renderer> main_renderers(Prefab prefab, Transform root)
	{
		List<Renderer> result = new List<Renderer>();
		if (prefab != null && prefab.textures != null)
		{
			foreach (TexturesToMaterials texture in prefab.textures)
			{
				foreach (MaterialRenderers group in texture.materials)
				{
					foreach (Renderer renderer in group.renderers)
					{
						// A renderer listed under several materials is taken once.
						if (renderer != null && !result.Contains(renderer))
						{
							result.Add(renderer);
						}
					}
				}
			}
		}
		// Falls back to every renderer under root when the Prefab names none.
		if (result.Count == 0 && root != null)
		{
			result.AddRange(root.GetComponentsInChildren<Renderer>());
		}
		return result;
	}

	#endregion
}
