/*
 * Process-wide static settings and shared references for the game client: tuning constants, cached
 * manager instances, session and audio state, and the current stage mode. Manager fields such as
 * field, scene and gui_manager have no initializer here, so they stay null until some code assigns
 * them. Two properties have side effects. Changing mode calls gui_manager.refresh_mode, so
 * gui_manager must be set before the first real mode change. Setting time_scale writes through to
 * Unity's global Time.timeScale.
 */
using UnityEngine;

public class Config
{
	public static User app_user = new User();
	public static User current_user = new User();

	public static string DEFAULT_LANG = "en";

	public static int FIELD_LAYER = 8;
	public static int CELL_SIZE = 5;

	public const float RECONECT_TIME = 10.0f;

	/// <summary>
	/// The float cast avoids integer division. CELL_SIZE is declared above, so static
	/// initialization in textual order has already set it to 5; if field_unit_cells were 2, this
	/// would be 2.5.
	/// </summary>
	public static float UNIT_CELL_SIZE = (float)CELL_SIZE / SharedConfig.field_unit_cells;
	public static float SENSETIVITY = 1;
	public static float ARMOR_COEF = 0.06f;

	public static float AI_UPDATE_INTERVAL = 0.25f;
	public static float AI_HELP_INTERVAL = 1.0f;

	public static float SKILL_REUSE_INTERVAL = 0.5f;
	public static float EFFECT_UPDATE_INTERVAL = 0.5f;
	public static float TICK_UPDATE_INTERVAL = 0.5f;


	public static int MAX_EFFECTS = 5; 



	public static int SIDE_ATTACKER = 1;
	public static int SIDE_DEFENDER = 2;

	public static float HIDE_HEALTHBAR_CLDWN = 2.0f;
	public static int[] PLAYER_LAYERS = new int[] {9, 10};
	public static Color[] PLAYER_COLORS = new Color[2]{new Color(0.4549020f, 0.7725490f, 1), new Color(1, 0.3137255f, 0.3137255f)};
	public static int MAX_PLAYER_NAME_CHARS = 12;
	public static int current_player = 0;

	public static float DIRECT_PATH_COEF = 1.6f;
	public static float WALLS_PATH_COEF = 2.0f;
	public static bool show_float_texts = false;
	public static Vector3 CAMERA_HOLDER_DEFAULT_POSITION = new Vector3(160, 10, 160);
	public static Quaternion CAMERA_HOLDER_DEFAULT_ROTATION = Quaternion.Euler(50, 45, 0);
	private static float iosCameraSpeedFactor = 0.5f;

	/// <summary>
	/// Perspective zoom values are negative and grow more negative toward CAMERA_MAX_ZOOM, so the
	/// allowed range runs from -50 down to -300 with both defaults inside it.
	/// </summary>
	public static float CAMERA_MIN_ZOOM = -50;
	public static float CAMERA_MIN_DEFAULT_ZOOM = -120;
	public static float CAMERA_DEFAULT_ZOOM = -220;
	public static float CAMERA_MAX_ZOOM = -300;

	public static float MOBILE_CAMERA_ZOOM_SPEED
	{
		get
		{
			float speed = 0.01f;
			return speed;
		}
	}

	public static float CAMERA_ORT_MIN_ZOOM = 10;
	public static float CAMERA_ORT_MIN_DEFAULT_ZOOM = 30;
	public static float CAMERA_ORT_DEFAULT_ZOOM = 55;
	public static float CAMERA_ORT_MAX_ZOOM = 70;

	public static float MOBILE_ORT_CAMERA_ZOOM_SPEED
	{
		get
		{
			float speed = 40f;
			return speed;
		}
	}




	public static int FIELD_BLD_CLICK_THRESHOLD = 1;
	public static float BUY_UNIT_DELAY_MIN = 0.1f;
	public static float BUY_UNIT_DELAY_MAX = 0.35f;
	/// <summary>
	/// True for builder, null and deploy modes; battle modes and any other mode give false.
	/// </summary>
	public static bool is_player_user()
	{
		return mode == StageMode.MODE_BUILDER || mode == StageMode.MODE_NULL || mode == StageMode.MODE_DEPLOY;
	}
	/// <summary>
	/// Any mode outside these three, including builder, reports false.
	/// </summary>
	public static bool is_battle_mode()
	{
		return mode == StageMode.MODE_PVE_BATTLE || mode == StageMode.MODE_PVP_BATTLE || mode == StageMode.MODE_FRIEND_TRAINING;
	}

	public static Field field;
	public static Scene scene;
	public static RewardManager reward_manager;
	public static CameraController field_camera;
	public static GuiManager gui_manager;
	public static ObjectManager object_manager;
	public static RequestQueue request_queue;
	public static SafeZoneManager safe_zone_manager;
	public static CameraManager camera_manager;
	public static WallManager wall_manager;
	public static BuildingShadowManager shadow_manager;
	public static BuildingSubstrateManager substrate_manager;
	public static Gui3DManager gui_3d_manager;

	public static BundlesManager bundles_manager;
	public static ImageLoadManager image_load_manager;
	public static ClientStats client_stats;

	public static bool is_dev
	{
		get
		{
			// Role is tested as a bit flag, so any nonzero result of the AND with role_dev counts,
			// and the shared development switch overrides it.
			return SharedConfig.development || (app_user.role & Role.role_dev) > 0;
		}
	}
	public static bool is_mobile
	{
		get
		{
			return SharedConfig.social_network == "mobile";
		}
	}
	public static bool is_connected 
	{
		get
		{
			// Short-circuiting keeps this false rather than throwing while scene is still null.
			return scene != null && scene.is_connected;
		}
	}

	public static float time_scale
	{
		get
		{
			return _time_scale;
		}
		set
		{
			// Clamped into 0..2, so setting 5 stores 2 and setting -1 stores 0; a value of 0
			// freezes Unity's scaled time.
			_time_scale = Mathf.Clamp(value, MIN_TIME_SCALE, MAX_TIME_SCALE);
			UnityEngine.Time.timeScale = _time_scale;
		}
	}
	public static readonly float MIN_TIME_SCALE = 0;
	public static readonly float MAX_TIME_SCALE = 2;

	public static float DMG_SHOW_INTERVAL = 1.0f;
	public static float BATTLE_BACKUP_INTERVAL = 10;

	/// <summary>
	/// Starts at 1 but is not pushed to Time.timeScale until the setter runs.
	/// </summary>
	private static float _time_scale = 1.0f;

	public static bool first_run;
	public static bool install = false;
	public static bool quiting = false;

	public static string session_id = string.Empty;
	public static string viewer_id = string.Empty;
	public static string force_viewer_id = string.Empty;

	public static float MUSIC_VOLUME = 0.1f;
	public static float SOUND_VOLUME = 0.5f;
	public static bool sound_muted = false;
	public static bool music_muted = false;
	
	/// <summary>
	/// The initializer bypasses the setter, so no GUI refresh happens for the starting builder
	/// mode.
	/// </summary>
	private static StageMode _mode = StageMode.MODE_BUILDER;
	
	public static Color green_safe_zone = new Color(76f/255, 255f/255, 249f/255, 1);
	public static Color red_safe_zone = new Color(255f/255, 0, 0, 1);
	public static float DEPLOY_UNIT_RADIUS = 1f;
	public static int SEARCH_PLACE_SIZE = 10;
	
	public static Color c_defeat = new Color32(255, 000, 000, 255);
	public static Color c_victory = new Color32(255, 255, 000, 255);
	public static float EXTRACTOR_SHOW_ICON_DELAY = 45;
	public static int MAX_CHAT_MESSAGES = 20;

	public static Color c_exp = new Color32(12, 151, 151, 255);
	public static Color c_gold = new Color32(51, 200, 150, 255);
	public static Color c_money = new Color32(255, 102, 255, 255);

	public static float NORMAL_ARMOR_VALUE = 15.0f;
	public static float SILVER_ARMOR_VALUE = 70.0f;

	public static StageMode mode
	{
		get
		{
			return _mode;
		}
		set
		{
			// Equality is checked before assigning, since afterwards the values would always
			// match; assigning the same mode again leaves the GUI untouched.
			var refresh = !(_mode == value);
			_mode = value;
			if (refresh)
			{
				gui_manager.refresh_mode();
			}
		}
	}
}
