/*
 * Static settings for the level editor: data file paths, id margins, prefab path lists, and
 * default rotation, pivot and size values.
 */
using UnityEngine;

public class EditorConfig {
	/// <summary>
	/// Holds no instance until some code assigns one.
	/// </summary>
	public static EditorField field;
	
	/// <summary>
	/// These paths are relative strings, and nothing here resolves them against a root folder.
	/// </summary>
	public static string SHARED_CONFIG_PATH = "Server/config/items/editor_shared_config.yml";
	public static string EDITORS_ITEMS_PATH = "Server/config/items/editor_items.yml";
	public static string EDITORS_SKILLS_PATH = "Server/config/items/editor_skills.yml";
	public static string TEMP_MAP_PATH = "Maps/temp_editor_scenario.tmp";
	
	/// <summary>
	/// Two distinct offsets, 1000 for items and 2000 for skills.
	/// </summary>
	public static int EDITOR_ITEMS_ID_MARGIN = 1000;
	public static int EDITOR_SKILLS_ID_MARGIN = 2000;

	/// <summary>
	/// Building and unit prefab paths for the Human and Gallar groups, ordered as listed. Every
	/// entry keeps the Prefubs folder spelling, so a new path should use that same spelling.
	/// </summary>
	public static string[] ITEMS_PREFABS = new string[]
	{
		//estractors
		"Prefubs/Buildings/Human/extractor",
		"Prefubs/Buildings/Gallar/extractorGallar",
		//Gallar buildings
		"Prefubs/Buildings/Gallar/gallar_camp",
		"Prefubs/Buildings/Gallar/gallar_stash",
		"Prefubs/Buildings/Gallar/gallar_storage",
		"Prefubs/Buildings/Gallar/hq_gallar",
		"Prefubs/Buildings/Gallar/hq_human",
		//humans
		"Prefubs/Buildings/Human/human_barrak",
		"Prefubs/Buildings/Human/human_camp",
		"Prefubs/Buildings/Human/human_stash",
		"Prefubs/Buildings/Human/human_storage",
		"Prefubs/Buildings/Human/human_turret",
		"Prefubs/Buildings/Human/human_turret_2",
		"Prefubs/Buildings/Human/human_turret_3",
		"Prefubs/Buildings/Human/human_wall",
		//humans
		"Prefubs/Units/Human/worker_unit",
		"Prefubs/Units/Human/melee",
		"Prefubs/Units/Human/tank",
		"Prefubs/Units/Human/damastor",
		"Prefubs/Units/Human/sniper",
		//Gallar
		"Prefubs/Units/Gallar/gallar_worker",
		"Prefubs/Units/Gallar/gallar_warrior",
		"Prefubs/Units/Gallar/gallar_shaman",
		"Prefubs/Units/Gallar/gallar_golem"
	};
	
	/// <summary>
	/// Skill, projectile and effect prefab paths. Several assets come in _r and _b variants that
	/// sit next to each other in the list.
	/// </summary>
	public static string[] SKILLS_PREFABS = new string[]
	{
		//skills
		"Prefubs/Skills/heal_line",
		"Prefubs/Skills/bolt",
		"Prefubs/Skills/bolt_r",
		"Prefubs/Skills/bolt_b",		
		"Prefubs/Skills/fireball",
		"Prefubs/Skills/fireball_r",
		"Prefubs/Skills/fireball_b",
		"Prefubs/Skills/effect_bash",
		"Prefubs/Skills/effect_bash_r",
		"Prefubs/Skills/effect_bash_b",
		"Prefubs/Skills/effect_heal",
		"Prefubs/Skills/effect_heal_r",
		"Prefubs/Skills/effect_heal_b",
		//projectiles
		"Prefubs/Projectiles/projectile_bash_b",
		"Prefubs/Projectiles/projectile_bash_r",
		"Prefubs/Projectiles/projectile_heal_b",
		"Prefubs/Projectiles/projectile_heal_r",
		"Prefubs/Projectiles/projectile_range_unit_b",
		"Prefubs/Projectiles/projectile_range_unit_r",
		"Prefubs/Projectiles/test_projectile",
		"Prefubs/Projectiles/test_range_unit_projectile",
		//effects
		"Prefubs/Misc/muzzleflash",
		"Prefubs/Misc/explosion",
		"Prefubs/Misc/teleport_in",
		"Prefubs/Misc/teleport_out",
		"Prefubs/Misc/tank_muzzleflash",
		"Prefubs/Misc/tank_target_hit",
		"Prefubs/Misc/robot_muzzleflash"
	};
	
	/// <summary>
	/// Built directly from four raw components rather than from Euler angles.
	/// </summary>
	public static Quaternion default_rotation = new Quaternion(0.4f, 0.3f, -0.1f, 0.8f);
	public static Vector3 default_pivot = new Vector3(87, 4.6f, 87);
	public static float default_size = 150;
	/// <summary>
	/// Static, so toggling it changes the value for every reader for the rest of the session.
	/// </summary>
	public static bool draw_grid = false;
}
