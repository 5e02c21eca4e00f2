/*
 * Central controller for the game's NGUI interface. It holds references to the HUD panels, keeps a
 * stack of open dialogs, and spawns per-object world GUI, float texts and the object menu. Dialogs
 * are instantiated from prefab paths and pushed onto _showed_dialog. After every open or close,
 * update_dialog_layers activates the top dialog, optionally hides the ones beneath, and sets the
 * overlay, fullscreen background, camera and loading indicator from the stack. refresh_mode
 * chooses panels per StageMode, while refresh_gui and update_language pass the call on to open
 * dialogs and panels. A single popup lives outside the stack and is closed whenever a regular
 * dialog opens.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GuiManager : BaseGuiManager<GuiManager>
{
	public Transform dialog_overlay;
	public UISprite dialog_overlay_sprite;
	public Transform dialog_container;
	public Transform game_container;
	public GameObject fullScreenBackground;
	public UIButtonMessage overlay_clicker;
	public Transform object_menu_container;
	public Transform float_text_container;
	public GameObject loading_object;
	public UIAtlas icons_atlas;
	public UIAtlas gui_atlas;
	public UIAtlas bonus_atlas;

	public TopPanel top_panel;
	public PlayerPanel player_panel;
	public AttackPlayerPanel attack_player_panel;
	public AttackUnitsPanel attack_units_panel;
	public AttackUnitsPanel deploy_units_panel;
	public AttackRightBottomPanel attack_rb_panel;
	public AttackBottomPanel attack_bottom_panel;
	public AttackTopPanel attack_top_panel;
	public PlayerResourcePanel resources_panel;
	public NewChatPanel chat_panel;
	public QuestsPanel quest_panel;
	public BottomLeftShopPanel shop_panel;
	public DeployRightPanel deploy_right_panel;
	public EditorPanel editor_panel;
	public GameObject deploy_conteiner;
	public ReplayPanel replay_panel;
	public ScreenPanel screen_panel;
	public TutorialOverlay overlay_panel;
	public RightBottomPanel bottom_right_panel;
	public FriendListPanel friend_list_panel;
	public TutorialArrow tutorial_arrow;
	public UISprite www_progress;

	public OnDialogOpen on_dialog_open;
	public OnCloseDelegate on_dialog_close;

	/// <summary>
	/// Open dialogs in opening order; the last entry is the top dialog, which stays active and
	/// receives overlay clicks.
	/// </summary>
	private List<BaseDialog> _showed_dialog;
	/// <summary>
	/// Camp capacity widgets registered by show_camp_capacity so that refresh_gui can refresh them.
	/// </summary>
	public List<CampObjectGUI> _camp_gui;
	private ObjectMenu _current_object_menu;
	private BaseDialog _current_dialog;
	/// <summary>
	/// Popup opened by show_popup, kept apart from the dialog stack and replaced by the next popup.
	/// </summary>
	private BaseDialog _popup_friend;
	private GameObject _float_text_prefab;
	private GameObject _float_text_world_prefab;

	/// <summary>
	/// Only one screen float text exists at a time; spawning a new one destroys the previous one.
	/// </summary>
	private GameObject _current_float_text;

	public GuiManager()
	{
		_showed_dialog = new List<BaseDialog>();
		_camp_gui = new List<CampObjectGUI>();
	}

	public override void Awake()
	{
		base.Awake();
		Config.gui_manager = this;
		base.Awake();
		// Locks the screen to landscape unless the Android rotation setting allows autorotation.
		if (!AndroidRotationLockUtil.AllowAutorotation())
		{
			Screen.orientation = ScreenOrientation.Landscape;
		}
		else
		{
			Screen.orientation = ScreenOrientation.AutoRotation;
		}
	}

	public override void Start()
	{
		dialog_overlay.gameObject.SetActive(false);
		www_progress_visibility = false;
		ui_root = GetComponent<UIRoot>();

		// Every regular dialog that opens also closes the current popup.
		on_dialog_open += close_popup_friend;
		// Creates the object menu once and hides it, so later show_menu_for_object calls reuse the
		// same instance.
		preload_resources();
		_float_text_prefab = (ResourcesManager.GetPrefab("UIItems/FloatText") as GameObject);
		_float_text_world_prefab = (ResourcesManager.GetPrefab("UIItems/FloatTextWorld") as GameObject);
	}

	private void close_popup_friend(BaseDialog dlg)
	{
		if (_popup_friend != null)
		{
			_popup_friend.close();
			_popup_friend = null;
		}
	}

	private void OnApplicationPause(bool _pause)
	{
		// Only on resume is the orientation rule from Awake applied again; pausing changes
		// nothing.
		if (!_pause && !AndroidRotationLockUtil.AllowAutorotation())
		{
			Screen.orientation = ScreenOrientation.Landscape;
		}
		else if (!_pause && AndroidRotationLockUtil.AllowAutorotation())
		{
			Screen.orientation = ScreenOrientation.AutoRotation;
		}
	}

	private void on_overlay_click()
	{
		// Overlay clicks are ignored during a tutorial and otherwise go only to the topmost
		// dialog.
		if (TutorialManager.tutorial_active)
			return;
		if (_showed_dialog.Count > 0)
			_showed_dialog[_showed_dialog.Count - 1].on_overlay_click();

	}

	public override void Update()
	{
		base.Update();
		// Spins the network progress sprite at 180 degrees per second, independent of frame rate.
		www_progress.transform.Rotate(0, 0, 180*Time.deltaTime);
	}

	protected override void on_resolution_changed()
	{
		for (int i = 0; i < _showed_dialog.Count; i++)
			_showed_dialog[i].on_resolution_changed();
		quest_panel.UpdateGrid();
		screen_panel.refresh();
		deploy_units_panel.Reposition();
		attack_units_panel.Reposition();
	}

	public bool www_progress_visibility
	{
		set
		{
			www_progress.gameObject.SetActive(value);
		}
	}

	public BaseDialog show_dialog(DialogType type, Hashtable param = null)
	{
		return show_dialog(DialogList.list[type], param);
	}

	/// <summary>
	/// Walks the stack from the top down. The top dialog is activated and refreshed and decides the
	/// overlay tint and the loading indicator; with lock_hud the others are hidden. Fullscreen is
	/// set if any dialog in the stack is fullscreen. For example, with A fullscreen under B, B
	/// stays active and A is hidden, the overlay is off, the background is on and the game camera
	/// is off.
	/// </summary>
	private void update_dialog_layers(bool lock_hud = true)
	{
		var is_top_layer = false;
		var is_fullscreen = false;
		var show_overlay = true;
		var is_loading2 = false;

		for (int i = _showed_dialog.Count - 1; i >= 0; i--)
		{
			if (!is_top_layer)
			{
				_showed_dialog[i].activate();
				_showed_dialog[i].refresh();
				is_top_layer = true;
				show_overlay = _showed_dialog[i].show_overlay;
				is_loading2 = _showed_dialog[i].is_loading;
			}
			else
			{
				if (lock_hud)
				{
					_showed_dialog[i].hide();
				}
			}
			if (!is_fullscreen)
			{
				is_fullscreen = _showed_dialog[i].IsFullScreen;
			}

		}
		// The dark overlay shows only when the HUD is locked, a dialog is open and none is
		// fullscreen; show_overlay then toggles just its sprite.
		var _is_overlay_active = lock_hud && (is_top_layer && !is_fullscreen);
		dialog_overlay.gameObject.SetActive(_is_overlay_active);
		if (_is_overlay_active)
		{
			dialog_overlay_sprite.enabled = show_overlay;
		}
		fullScreenBackground.SetActive(is_fullscreen);
		// The game camera is switched off behind fullscreen dialogs and back on otherwise.
		Config.camera_manager.toggle_cam(!is_fullscreen);
		toggle_loading(is_loading2);

	}

	/// <summary>
	/// Order matters here. The dialog is pushed and initialised before update_dialog_layers runs,
	/// so it is the top entry activated and refreshed there. show and the open handlers run only
	/// after layering.
	/// </summary>
	public BaseDialog show_dialog(string prefab_path, Hashtable param = null)
	{
		hide_all_float_texts();
		TutorialManager.hide_arrow();

		// A no_lock key in param, whatever its value, keeps lower dialogs visible and the overlay
		// off.
		var _lock_hud = !(param != null && param.ContainsKey("no_lock"));

		var dialog_prefab = ResourcesManager.GetInstatinatedPrefab(prefab_path);
		dialog_prefab.transform.parent = dialog_container;
		dialog_prefab.transform.localScale = Vector3.one;
		dialog_prefab.transform.localPosition = Vector3.zero;
		var dlg = dialog_prefab.GetComponent<BaseDialog>();
		_showed_dialog.Add(dlg);
		_current_dialog = dlg;
		dlg.resize_dialog();
		// Closing the dialog calls on_dialog_closed, which removes it from the stack and updates
		// the layers again.
		dlg.on_close += on_dialog_closed;
		dlg.init_dialog(param);

		update_dialog_layers(_lock_hud);

		dlg.show();
		dlg.play_open_sound();
		if (on_dialog_open != null)
		{
			on_dialog_open.Invoke(dlg);
		}

		return dlg;
	}

	/// <summary>
	/// Places the popup 150 units above the sender, under the sender's parent and outside the
	/// dialog stack, so it gets no overlay or layering. param must hold a sender that is a
	/// BaseGuiElement, and any earlier popup is closed.
	/// </summary>
	public BaseDialog show_popup(DialogType type, Hashtable param = null)
	{
		var sender = param["sender"] as BaseGuiElement;
		var dialog_prefab = ResourcesManager.GetInstatinatedPrefab(DialogList.list[type]);
		dialog_prefab.transform.parent = sender.transform.parent;
		dialog_prefab.transform.localPosition = sender.transform.localPosition + new Vector3(0, 150, 0);
		dialog_prefab.transform.localScale = Vector3.one;
		var dlg = dialog_prefab.GetComponent<BaseDialog>();
		dlg.init_dialog(param);

		SoundManager.Instance.play("open_dialog", Vector3.zero);

		if (_popup_friend != null)
		{
			_popup_friend.close();
		}
		_popup_friend = dlg;

		return dlg;

	}

	public void close_all_dialogs()
	{
		for (int i = _showed_dialog.Count - 1; i >= 0; i--)
		{
			_showed_dialog[i].close();
		}
		// Clearing afterwards empties the stack whether or not each close has already removed its
		// own entry.
		_showed_dialog.Clear();
		_current_dialog = null;

	}

	public void on_back_all_dialogs()
	{
		for (int i = _showed_dialog.Count - 1; i >= 0; i--)
		{
			_showed_dialog[i].on_back();
		}
	}

	public void on_dialog_closed(BaseDialog dlg)
	{
		_showed_dialog.Remove(dlg);
		if (_showed_dialog.Count > 0)
		{
			// The highest remaining dialog becomes current. With an empty stack
			// update_dialog_layers still runs, and it turns the fullscreen background and loading
			// indicator off and the camera back on.
			_current_dialog = _showed_dialog[_showed_dialog.Count - 1];
			update_dialog_layers();
		}
		else
		{
			dialog_overlay.gameObject.SetActive(false);
			_current_dialog = null;
			update_dialog_layers();
		}
		if (on_dialog_close != null)
		{
			on_dialog_close.Invoke(dlg);
		}
	}

	public Healthbar create_health_bar()
	{
		var hp_obj = ResourcesManager.GetInstatinatedPrefab("UIItems/healthbar");
		hp_obj.transform.parent = game_container;
		hp_obj.transform.localScale = Vector3.one;

		return hp_obj.GetComponent<Healthbar>();
	}

	public BaseDialog get_current_dialog()
	{
		return _current_dialog;
	}

	public int shown_dialog_count
	{
		get { return _showed_dialog.Count; }
	}

	public bool is_open_dialog()
	{
		return _showed_dialog.Count > 0 ? true : false;
	}

	public void refresh_gui()
	{
		for (int i = _showed_dialog.Count - 1; i >= 0; i--)
		{
			_showed_dialog[i].refresh();
		}

		if (_camp_gui.Count > 0)
		{
			foreach (var capacity in _camp_gui)
			{
				capacity.refresh();
			}
		}
		resources_panel.refresh();
		player_panel.refresh();
		deploy_units_panel.refresh();
		screen_panel.refresh();
		top_panel.refresh();
		chat_panel.refresh();
		attack_rb_panel.refresh();
		attack_bottom_panel.refresh();
		bottom_right_panel.refresh();
		friend_list_panel.refresh();

		// The player's own base refreshes the quest panel; any other user's base refreshes the
		// attack panels instead.
		if (Config.is_player_user())
		{
			quest_panel.refresh();
		}
		else
		{
			attack_player_panel.refresh();
			attack_top_panel.refresh();
			attack_units_panel.refresh();
		}
	}

	/// <summary>
	/// Maps the current StageMode to the HUD groups that show, and does nothing while a tutorial
	/// runs. A mode missing from the switch, such as the PvE editor, leaves every flag false, so
	/// only the editor panel can appear.
	/// </summary>
	public void refresh_mode()
	{
		if (TutorialManager.tutorial_active) return;

		var show_player_panel = false;
		var is_battle_mode = false;
		var show_deploy_panel = false;
		var show_resource_panel = false;
		var is_replay = false;
		var show_task_panel = false;
		var is_pvp_preview_mode = false;

		switch (Config.mode)
		{
			case StageMode.MODE_PVP_PREVIEW:
				is_pvp_preview_mode = true;
				is_battle_mode = true;
				show_resource_panel = true;
				show_task_panel = true;
				break;
			case StageMode.MODE_PVP_BATTLE:
				is_pvp_preview_mode = true;
				is_battle_mode = true;
				show_resource_panel = true;
				break;
			case StageMode.MODE_PVE_PREVIEW:
				is_battle_mode = true;
				show_resource_panel = true;
				show_task_panel = true;
				break;
			case StageMode.MODE_PVE_BATTLE:
				is_battle_mode = true;
				show_resource_panel = true;
				break;
			case StageMode.MODE_FRIEND_TRAINING:
				is_battle_mode = true;
				is_pvp_preview_mode = true;
				show_task_panel = true;
				break;
			case StageMode.MODE_FRIEND_VIEW:
				is_battle_mode = true;
				show_resource_panel = true;
				show_task_panel = true;
				break;
			case StageMode.MODE_USER_VIEW:
				is_battle_mode = true;
				break;
			case StageMode.MODE_BUILDER:
				show_player_panel = true;
				show_resource_panel = true;
				break;
			case StageMode.MODE_REPLAY:
				is_replay = true;
				break;
			case StageMode.MODE_DEPLOY:
				// Entering deploy mode rebuilds the deploy inventory from scratch before the panel
				// is shown.
				deploy_units_panel.clear_inventory();
				deploy_units_panel.update_inventory();
				show_deploy_panel = true;
				break;
		}


		player_panel.gameObject.SetActive(show_player_panel);
		shop_panel.gameObject.SetActive(show_player_panel);
		quest_panel.gameObject.SetActive(show_player_panel);
		top_panel.gameObject.SetActive(show_player_panel);
		chat_panel.gameObject.SetActive(show_player_panel);

		attack_rb_panel.gameObject.SetActive(is_battle_mode);
		attack_units_panel.gameObject.SetActive(is_battle_mode);
		// The attack top panel shows only for PvP preview, PvP battle and friend training.
		attack_top_panel.gameObject.SetActive(is_pvp_preview_mode);
		attack_player_panel.gameObject.SetActive(is_battle_mode);
		attack_bottom_panel.gameObject.SetActive(show_task_panel);
		deploy_conteiner.SetActive(show_deploy_panel);
		replay_panel.gameObject.SetActive(is_replay);

		bottom_right_panel.gameObject.SetActive(show_player_panel && !TutorialManager.tutorial_active);
		resources_panel.gameObject.SetActive(show_resource_panel);
		editor_panel.cachedGameObject.SetActive(Config.mode == StageMode.MODE_PVE_EDITOR);
		replay_panel.on_mode_changed();

		deploy_units_panel.Reposition();
		attack_units_panel.Reposition();
	}

	public void update_language()
	{
		for (int i = _showed_dialog.Count - 1; i >= 0; i--)
		{
			_showed_dialog[i].update_language();
		}

		resources_panel.update_language();
		player_panel.update_language();
		attack_player_panel.update_language();
		attack_top_panel.update_language();
		attack_rb_panel.update_language();
		attack_units_panel.update_language();
		deploy_units_panel.update_language();
		top_panel.update_language();
		bottom_right_panel.update_language();
		chat_panel.update_language();
		screen_panel.update_language();
		shop_panel.update_language();
		quest_panel.update_language();

	}

	/// <summary>
	/// Reuses the one cached menu and reinitialises it for the new object. Only the first call
	/// instantiates the prefab, and that path returns without calling show.
	/// </summary>
	public ObjectMenu show_menu_for_object(ObjectBase obj)
	{
		if (_current_object_menu != null)
		{
			_current_object_menu.init(obj);
			_current_object_menu.show();
			return _current_object_menu;
		}

		var menu_prefab = ResourcesManager.GetPrefab("UIItems/ObjectMenu") as GameObject;
		var object_menu = NGUITools.AddChild(object_menu_container.gameObject, menu_prefab);
		_current_object_menu = object_menu.GetComponent<ObjectMenu>();
		_current_object_menu.init(obj);

		return _current_object_menu;
	}

	public void refresh_object_menu()
	{
		if (_current_object_menu == null)
		{
			return;
		}

		_current_object_menu.refresh();
	}

	public ObjectGuiElement add_object_gui(Transform trans, string prefab_path)
	{
		var prefab = ResourcesManager.GetPrefab(prefab_path) as GameObject;
		var go = NGUITools.AddChild(game_container.gameObject, prefab);
		// Copies the prefab's scale onto the new child so the widget keeps its authored size.
		go.transform.localScale = prefab.transform.localScale;
		var gui_obj = go.GetComponent<ObjectGuiElement>();
		gui_obj.init(trans);

		return gui_obj;
	}

	public ObjectGuiElement add_object_gui(ObjectBase obj, string prefab_path)
	{
		var prefab = ResourcesManager.GetPrefab(prefab_path) as GameObject;
		var go = NGUITools.AddChild(game_container.gameObject, prefab);
		go.transform.localScale = prefab.transform.localScale;
		var gui_obj = go.GetComponent<ObjectGuiElement>();
		gui_obj.init(obj);

		return gui_obj;
	}

	public ObjectProgress show_progres_for_object(ObjectBase obj)
	{
		return add_object_gui(obj, "UIItems/ObjectProgress") as ObjectProgress;
	}

	public UnitsFactoryProgress show_progress_for_factory(ObjectBase obj)
	{
		return add_object_gui(obj, "UIItems/UnitsFactoryProgress") as UnitsFactoryProgress;
	}

	public UnitProduceStoped show_unit_produce_stoped_for_factory(ObjectBase obj)
	{
		return add_object_gui(obj, "UIItems/UnitProduceStoped") as UnitProduceStoped;
	}

	public CampObjectGUI show_camp_capacity(ObjectBase obj)
	{
		var obj_gui = add_object_gui(obj, "UIItems/CampCapacityObjectGUI") as CampObjectGUI;
		_camp_gui.Add(obj_gui);
		return obj_gui;
	}
	public GameObject add_move_arrows_for_object(ObjectBase obj)
	{
		var obj_gui = add_object_gui(obj, "UIItems/MoveArrows");
		return obj_gui.gameObject;
	}

	public ObjectTitle add_title_for_object(ObjectBase obj)
	{
		return add_object_gui(obj, "UIItems/ObjectTitle") as ObjectTitle;
	}

	public GameObject add_buy_menu_for_object(ObjectBase obj)
	{
		var menu = add_object_gui(obj, "UIItems/BuyBuildingMenu");
		return menu.gameObject;
	}

	public GameObject add_collect_for_object(ObjectBase obj)
	{
		var menu = add_object_gui(obj, "UIItems/CollectMoney");
		return menu.gameObject;
	}

	public GameObject add_recharge_icon_for_object(ObjectBase obj)
	{
		var menu = add_object_gui(obj, "UIItems/Recharge");
		return menu.gameObject;
	}

	public void hide_all_float_texts()
	{
		// Removes world and screen float texts alike, since both kinds are parented to
		// float_text_container.
		for (int i = float_text_container.childCount - 1; i >= 0; i--)
		{
			Destroy(float_text_container.GetChild(i).gameObject);
		}
	}

	public void spawn_float_text_world(string text, Vector3 position, Color c, int size = 18)
	{
		var obj = NGUITools.AddChild(float_text_container.gameObject, _float_text_world_prefab);
		var float_text = obj.GetComponent<FloatTextWorld>();
		float_text.init(text, size, c, position);
	}

	public void spawn_float_text(string text, Vector3 position, Color c, int size = 18, bool back_visible = false)
	{
		if (_current_float_text)
		{
			Destroy(_current_float_text);
		}
		// A zero position means the centre of the virtual screen; a 1280 by 720 virtual size gives
		// (640, 360, 1).
		if (position == Vector3.zero)
		{
			position = new Vector3(screen_virtual_width / 2f, screen_virtual_height / 2f, 1f);
		}

		_current_float_text = NGUITools.AddChild(float_text_container.gameObject, _float_text_prefab);
		_current_float_text.transform.localPosition = position;

		var float_text = _current_float_text.GetComponent<FloatingText>();
		float_text.init(text, c, size, back_visible);
	}

	public void spawn_error_text(string text)
	{
		SoundManager.Instance.play("gui/impossible");
		// Error texts are always reddish and size 20, and they play the impossible sound first.
		spawn_float_text(text, Vector3.zero, new Color(1f, 0.29411766f, 0.29411766f), 20);
	}

	public void spawn_notice_text(string text, Color color)
	{
		spawn_float_text(text, Vector3.zero, color, 20);
	}

	public void disable_cancel_btn()
	{
		BuyBuildingMenu menu = game_container.GetComponentInChildren<BuyBuildingMenu>();
		if (menu != null)
		{
			menu.disable_cancel_btn();
		}
	}

	public void preload_resources()
	{
		ObjectMenu instance = show_menu_for_object(null);
		instance.hide();
	}

	public void toggle_loading(bool visible)
	{
		loading_object.SetActive(visible);
	}

	/// <summary>
	/// Only the current top dialog may toggle the loading indicator through this overload.
	/// </summary>
	public void toggle_loading(bool visible, BaseDialog dlg)
	{
		if (_current_dialog == dlg)
		{
			loading_object.SetActive(visible);
		}
	}

	public float screen_virtual_width
	{
		// Screen size in UI units: pixels times current_scale from the base manager.
		get { return Screen.width * current_scale; }
	}

	public float screen_virtual_height
	{
		get { return Screen.height * current_scale; }
	}

	public void reset()
	{
		close_all_dialogs();
		// Drops all open handlers but re-adds close_popup_friend, which Start subscribed, so
		// popups still close when a dialog opens.
		on_dialog_open = null;
		on_dialog_open += close_popup_friend;
		on_dialog_close = null;
	}

	public void OnDestroy()
	{
		on_dialog_open = null;
		on_dialog_close = null;
	}

	public bool show_next_user_bt
	{
		get
		{
			// The next-user button is hidden while attacking, against PvE, in friend training and
			// during a revenge attack.
			return !Config.current_user.attacking && !Config.current_user.is_pve_user && Config.mode != StageMode.MODE_FRIEND_TRAINING && !AttackManager.Instance.is_revenging;
		}
	}
}
