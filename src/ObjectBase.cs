/*
 * Defines the shared state and per-frame loop of every battlefield object, which subclasses extend
 * through the many virtual hooks. The order of calls is Awake, then init once, and after that
 * FixedUpdate and LateUpdate each step. Awake builds the effect and skill lists and reads
 * priorities. init loads attributes, fills hitpoints and, through on_init, loads skills.
 * FixedUpdate drives health-bar visibility, death handling, damage popups, effect ticks, the
 * active skill, server ticks, skill ticks, movement and the AI. hit and attack carry damage
 * between objects, while records_event and play_event write and replay a battle through a
 * ReplayObject. to_json_data, to_hash and from_json_data move the object's state to and from
 * server hashtables.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
/// <summary>
/// Базовый класс для всех игровых объектов Zombie Iron Klad
/// Управляет их положением в игровом поле, 
/// а также хранит актуальное состояние

/// 
/// Данный класс в числе прочего отвечает за то чтобы в любой момент времени
/// имелась возможность переместить объект в клиент-серверную игру
/// 
/// Серверные объекты хранятся в хэш-мапе, вида:
/// {
/// 	class : "ClassName",
/// 	end_time: <Время окончания работы>,
/// 	x: <x>, y: <y>,
/// 	input: <Вход>,		// Если объект поточного типа (например - производит юнитов, то тут будет количество ресурсов, затраченное на производство юнита)
/// 	output: <выход>		// Если объекта поточного типа, содержит добычу от производства
/// }
/// </summary>

public class ObjectBase : MonoBehaviour, ILightListItem, IReplayable
{	
	/// <summary>
	/// Only single values matter here, because hit compares with equality; a combined value such as
	/// MAGIC|ANTI_ARMOR gets neither armour rule and is counted as non-magic damage.
	/// </summary>
	[Flags]
	public enum DamageType : byte
	{
		NORMAL = 0,
		MAGIC = 1,
		ANTI_ARMOR = 2,
		physical = NORMAL, raycast = NORMAL
	}	
	
	/// <summary>
	/// The state constants are distinct bits (1, 2, 4), so they can be OR'ed into one mask.
	/// </summary>
	public static int STATE_BASH = 1 << 0;
	public static int STATE_SILENCE = 1 << 1;
	public static int STATE_INVISIBLE = 1 << 2;
	
	/// <summary>
	/// Grid coordinates are kept as floats so set_world_position can store fractional cells; the
	/// int x and y properties truncate them, so 3.7 reads as 3.
	/// </summary>
	protected float _x;
	protected float _y;
	
	public Transform object_transform;
	public Prefab prefab_class;
	
	public int side;
	public int id; // Идентификатор объекта, присутствует только у объектов бэкэнда 
	/// <summary>
	/// Counts down in tick by the server time elapsed between ticks.
	/// </summary>
	public float end_time;
	public int input;
	public string extra_input;
	/// <summary>
	/// Cast to int when written to server data and rebuilt from an int in from_json_data.
	/// </summary>
	public PInt output;
	public float progress;
	public int end_boost_time;
	/// <summary>
	/// Write through the player property rather than this field, so that the layer and side stay in
	/// step with it.
	/// </summary>
	public int _player;
	
	/// <summary>
	/// Invoked in die before the "death" skill event and before the collider and health bar are
	/// switched off.
	/// </summary>
	public SimpleDelegate on_death;	
	
	/// <summary>
	/// The cast truncates toward zero, so both 0.9 and -0.9 give 0.
	/// </summary>
	public virtual int x { 
		get { return (int)_x; }
		set { _x = value; } 
	}
	
	public virtual int y {
		get { return (int)_y; }
		set { _y = value; }
	}
	
	// Плавающее значеие координаты (используется для определенния позиции между ячеек - например, вызов скелета на кладбище - для того чтобы спаун был гарантированно сбоку)
	public virtual float xf { 
		get { return _x; }
	}
	
	public virtual float yf {
		get { return _y; }
	}	
	
	public AIBase ai {
		get { return _ai; }
	}
	
	/// <summary>
	/// Created in Awake by init_attributes; subclasses override that method to supply their own
	/// attribute set.
	/// </summary>
	public ObjectAttributes attributes;
	
	/// <summary>
	/// Guards init so it runs once, and keeps FixedUpdate idle until init has run.
	/// </summary>
	private bool _inited = false;
	
	/// <summary>
	/// The attack cooldown is an absolute Time.time value; a new attack cycle may start once
	/// Time.time reaches it.
	/// </summary>
	protected float _fire_timer; // time object will wait until next attack
	/// <summary>
	/// PositiveInfinity means no bullet is pending in the current attack cycle.
	/// </summary>
	protected float _bullet_timer = 0f;	// time object will wait unit bullet will spawn
	protected float _attack_sound_timer = 0f;
	
	/// <summary>
	/// The effect, tick and skill timers all hold the absolute Time.time at which FixedUpdate next
	/// runs that step.
	/// </summary>
	private float _effect_timer;	// timer for updating effects
	private float _tick_timer;	// timer for sending ticks to server
	private float _skill_timer; // таймер для проверки навыков на перезарядку и возможность старта
	/// <summary>
	/// The baseline from which tick measures elapsed server time; reset_tick_timer sets it.
	/// </summary>
	private double _last_tick_time; // last tick time received from server - used for caluclating end_time		
	
	
	/// <summary>
	/// -1 means never hit; the health bar stays visible only for Config.HIDE_HEALTHBAR_CLDWN
	/// seconds after this time.
	/// </summary>
	private float _lastTimeHit = -1f;	// Последний раз, когда его атаковали
	
	/// <summary>
	/// Damage accumulated since the last popup, split by magic and non-magic; show_damage flushes
	/// and zeroes both.
	/// </summary>
	private float _damage_taken = 0f;
	private float _damage_taken_magic = 0f;
	private float _damage_show_timer = 0f;
	
	public bool is_dead = false;
	public bool is_bashed = false;
	public bool is_silenced = false;
	public bool is_invisible = false;
	
	/// <summary>
	/// Iterated backwards by effects(), so entries can be removed while ticking.
	/// </summary>
	protected List<ISkillEffect> _effects;
	protected List<SkillBase> _skills;
	/// <summary>
	/// While this is set, FixedUpdate runs only this skill's update, and attack returns at once.
	/// </summary>
	protected SkillBase _active_skill;
	/// <summary>
	/// Only one buff visual is shown at a time; it is named after the hash of the effect that
	/// created it.
	/// </summary>
	private AutoDestroyEffect _active_buff;
	
	/// <summary>
	/// Only priorities[0] is used: targets whose priority_tag equals it take
	/// primary_damage_multiplier.
	/// </summary>
	public int[] priorities;
	
	public int priority_tag;
	
	
	private bool _show_health_bar = false;
	private Healthbar _health_bar = null;
	private Vector3 _health_bar_shift;
	
	protected Transform _skill_anchor;
	
	protected bool _replay_mode;
	
	/// <summary>
	/// Reads its params through base_class, which returns null in this class, so a subclass has to
	/// override base_class before Awake can succeed.
	/// </summary>
	public void Awake() {
		object_transform = transform;
		_effects = new List<ISkillEffect>(Config.MAX_EFFECTS);
		_skills = new List<SkillBase>(3);
		
		priorities = base_class.get_param<int[]>("_priorities");
		priority_tag = base_class.get_param<int>("_priority_tag");
		
		_lastTimeHit = -1f;
		
		// Unsubscribed in OnDestroy, so a destroyed object is not called on quality changes.
		QualityManager.quality_changed += add_shadow;
		
		init_attributes();
	}
	
	protected virtual void init_attributes() {
		attributes = new ObjectAttributes();	
	}
	
	/// <summary>
	/// -1 is the "not yet resolved" sentinel for both lazily loaded values below.
	/// </summary>
	protected int _selected_skill_index = -1;
	protected int _level = -1;
	public virtual int level {
		// Resolved on first read from the player's upgrade: upgrade level 2 gives object level 3,
		// and no upgrade gives 1. The value is cached until the setter replaces it.
		get {
			if (_level == -1) {
				UserUpgrade up = UpgradesManager.get_upgrade(base_class.upgrade_id, player);
				if (up != null) {
					_level = (int)up.level + 1;
				} else {
					_level = 1;
				}
			}
			return _level;
		}
		// Clamped only from above: with max_level 5, setting 7 stores 5; without an upgrade record
		// the value is stored as given.
		set {
			UpgradeBaseclass ubc = UpgradesList.get_by_id(base_class.upgrade_id);
			if (ubc != null) {
				_level = Mathf.Min(value, ubc.max_level);
			} else {
				_level = value;
			}
		}
	}
	
	public virtual int selected_skill_index {
		get {
			// The value is cached only once the manager returns something other than -1.
			if (_selected_skill_index == -1) {
				_selected_skill_index = UpgradesManager.get_selected_skill_index(base_class.upgrade_id, player);
			}
			
			return _selected_skill_index;
		}
	}
		
	protected virtual void init_skill_anchor() {
		_skill_anchor = object_transform;
	}
	
	public virtual Transform skill_anchor {
		get { return _skill_anchor; }
	}
	
	// Метод для загрузки объектов каждый класс юнита у себя переопределяет
	// Так как определене всяких там юнитов, заклинани и тп происходит по-разному
	protected virtual void load_skills() {
		// Skills are loaded only for attackers, outside the player-user check and outside replay
		// and preview modes.
		if (Config.is_player_user()) return;
		if (disable_skills) return;
		
		if (side != Config.SIDE_ATTACKER) return;
			
		Hashtable skills_data = base_class.get_param<Hashtable>("_skills");
		
		if (skills_data == null) return;
		
		bool fs = TutorialManager.ForceAddSkills;
		int level = this.level;
		int counter = -1;
		
		// The Hashtable maps a skill name to its unlock level; keying by level sorts the skills by
		// unlock level, and two skills with the same level keep only the one enumerated last.
		SortedDictionary<int, string> sds = new SortedDictionary<int, string>();
		
		foreach (DictionaryEntry de in skills_data) {
			sds[(int)de.Value] = de.Key.ToString();	
		}
		
		int max = skills_data.Count - 1;
		
		foreach (KeyValuePair<int, string> pair in sds) {
			counter++;
			// A skill is taken when its sorted position equals selected_skill_index and its unlock
			// level is at most the object level. For example, with A:1, B:3, C:5 at level 3, index
			// 1 adds B and index 2 adds nothing, since 5 > 3. The tutorial flag also forces the
			// last entry.
			if ( (fs && counter == max) || (pair.Key <= level && counter == selected_skill_index)) {
				Baseclass bc = class_baseclass_from_name(pair.Value);
				SkillBase skill = bc.get_new_class_instance() as SkillBase;
				
				skill.caster_object = this;
				skill.init();
				
				// A skill that reports itself empty after init is dropped, but it has already been
				// given this object as caster.
				if (skill.is_empty_skill()) continue;
				
				_skills.Add(skill);
			}
		}
		
		// Fired once after loading, even when no skill qualified; dispatching to an empty list
		// simply returns false.
		dispatch_skill_event("birth");
	}
	
	/// <summary>
	/// Effects are matched by hash, not by reference, so two instances of the same kind count as
	/// present.
	/// </summary>
	public bool has_effect(ISkillEffect new_effect) {
		foreach (ISkillEffect effect in _effects) {
			if (effect.hash == new_effect.hash) {
				return true;	
			}
		}
		return false;
	}
	
	/// <summary>
	/// The instant part always runs first, and purely instant effects are never stored. An effect
	/// whose hash is already present stacks into the existing one and refreshes its buff timer,
	/// returning without recalc_attributes. A new effect gets the buff visual only when none is
	/// shown, is appended, started and then folded into the attributes.
	/// </summary>
	public void add_effect(ISkillEffect new_effect) {
		new_effect.process_instant_effect(this);
		if (new_effect.is_instant) return;
		
		new_effect.obj = this;
		
		// Пробуем применить его к существующим эффектам 
		foreach (ISkillEffect effect in _effects) {
			if (effect.hash == new_effect.hash) {
				effect.stack_effect(new_effect);
				if (_active_buff != null && _active_buff.name == effect.hash) {
					_active_buff.reset_timer();	
				}
				return;
			}
		}
		
		if (_active_buff == null && !String.IsNullOrEmpty(new_effect.effect_prefab_path)) {
			_active_buff = SkillBuffManager.get_buff_plane(new_effect.effect_prefab_path, new_effect.duration);
			_active_buff.name = new_effect.hash;
			_active_buff.cachedTransform.parent = object_transform;
			_active_buff.cachedTransform.localPosition = _health_bar_shift;
		}	
			
		
		_effects.Add(new_effect);
		new_effect.start_effect();
		recalc_attributes();
	}
	
	/// <summary>
	/// Walks from the end, so an effect removing itself during tick does not shift the entries not
	/// yet visited. The loop stops once the object dies, because die clears the list.
	/// </summary>
	public IEnumerable effects() {
		// Причетенность каждого экземпялра эффектов определяется классом 
		// а если объект умер в процессе выполнения начнется хрень
		// поэтому итератор будет останавливаться после смерти объекта
		for (int i = _effects.Count - 1; i >= 0 && !is_dead; --i) {
			yield return _effects[i];	
		}
	}
	
	/// <summary>
	/// Rechecks Count on every step, so skills appended during iteration (for example by
	/// play_event) are still visited.
	/// </summary>
	public IEnumerable skills() {
		int i = 0;
		while (i < _skills.Count) {
			yield return _skills[i];	
			++i;
		}
	}
	
	/// <summary>
	/// Removes the buff visual only if that visual belongs to this effect's hash, then rebuilds the
	/// attributes without the removed bonuses.
	/// </summary>
	public void remove_effect(ISkillEffect effect) {
		if (_effects.Contains(effect)) {
			_effects.Remove(effect);
			if (_active_buff != null && _active_buff.name == effect.hash) {
				_active_buff.destroy();
			}
			recalc_attributes();
		}
	}
	
	/// <summary>
	/// Moves end_time and the baseline by the same elapsed time. For example, with a baseline of
	/// 100.0 and a server time of 102.5, end_time drops by 2.5 and the baseline becomes 102.5, so
	/// the next call measures from there.
	/// </summary>
	protected virtual void tick() {
		// Во время обработки тика - нельзя обрабатывать другие действия
		
		float dt = (float)((Config.scene.real_server_time - _last_tick_time));
		
		end_time -= dt;
		_last_tick_time += dt;	
		
		if (_title)
			_title.refresh();
	}
	
	/// <summary>
	/// The flags are rebuilt from scratch on each pass, so a state ends as soon as no remaining
	/// effect carries it.
	/// </summary>
	protected void tick_effects() {
		is_bashed = false;
		is_silenced = false;
		is_invisible = false;
		
		foreach (ISkillEffect effect in effects()) {
			effect.tick(this);
			
			is_bashed = is_bashed || effect.is_bash;
			is_silenced = is_silenced || effect.is_silince;
			is_invisible = is_invisible || effect.is_invisible;
		}
	}
	
	/// <summary>
	/// A short 0.2-second lockout keeps attack from starting a new cycle right after a skill fires.
	/// </summary>
	public virtual void on_skill_used() {
		// задержка для перезарядки навыка
		_fire_timer = Time.time + 0.2f;	
	}
	
	// LateUpdate used for HP
	protected void LateUpdate() {
		if (_show_health_bar && !is_dead) {
			if (_health_bar == null) {
				_health_bar = Config.gui_manager.create_health_bar();				
				_health_bar.bar.color = healthbar_color;
			}
			Vector2 screen = Camera.main.WorldToScreenPoint(object_transform.position + _health_bar_shift) * Config.gui_manager.current_scale;			
			Vector3 adj_scale = Config.gui_manager.game_container.localScale;
			Vector3 hbar_pos = new Vector3(screen.x / adj_scale.x, screen.y / adj_scale.y, 0f);
			
			_health_bar.cached_transform.localPosition = hbar_pos;
		
			// hp is a 0..1 fraction of max hitpoints; it is also what the replay HP event stores.
			float hp = attributes.hitpoints / attributes.max_hitpoints.value;
			_health_bar.fill = hp;
			
			// HP replay events are throttled to at most one every 0.25 seconds.
			if (_hp_event_timer < Time.time) {
				records_event(new ReplayEvent(ReplayEvent.TYPE_HP_EVENT, hp));
				_hp_event_timer = Time.time + 0.25f;
			}
		} else if (_health_bar) {
			GameObject.Destroy(_health_bar.gameObject);
			_health_bar = null;
		}
	}
	
	protected virtual Color healthbar_color {
		get {
			// Player 0 gets magenta and every other player gets red.
			return _player == 0 ? Color.magenta : Color.red;	
		}
	}
	
	/// <summary>
	/// Each call turns the damage accumulated since the last call into at most one popup per damage
	/// type. The recorded replay colour is always white or yellow, whatever the live colour was.
	/// </summary>
	protected void show_damage() {
		if (TutorialManager.is_first_war_task) return;
		if (!SettingsManager.show_damage_float_text) return; 
		if (_damage_taken > 0f) {
			string text = "-" + _damage_taken.ToString("0");
			Color color = _player == 0 ? Color.red : Color.white;
			Config.gui_manager.spawn_float_text_world(text, object_transform.position + _health_bar_shift, color);
			_damage_taken = 0f;
			records_event(new ReplayEvent(ReplayEvent.TYPE_DAMAGE_EVENT, new FloatTextEvent(text, ((Color)Color.white).GetIntColor())));
				
		}
		
		if (_damage_taken_magic > 0f) {
			string text = "-" + _damage_taken_magic.ToString("0");
			Color color = _player == 0 ? Color.red : Color.yellow;
			Config.gui_manager.spawn_float_text_world(text, object_transform.position + _health_bar_shift, color);
			_damage_taken_magic = 0f;
			records_event(new ReplayEvent(ReplayEvent.TYPE_DAMAGE_EVENT, new FloatTextEvent(text,  ((Color)Color.yellow).GetIntColor())));
				
		}
	}
	
	/// <summary>
	/// The step order matters: health-bar visibility, death, replay cutoff, damage popups, effects,
	/// bash check, active skill, server tick, skill tick, movement and then AI.
	/// </summary>
	protected virtual void FixedUpdate() {
		if (!_inited) return;	// Себя не обрабатываем
		
		// The bar shows only while the object is damaged and was hit within the cooldown, and
		// never during the first war tutorial task.
		if (attributes.hitpoints < attributes.max_hitpoints.value && (_lastTimeHit + Config.HIDE_HEALTHBAR_CLDWN > Time.time)) {
			_show_health_bar = !TutorialManager.is_first_war_task;
		}
		else {
			_show_health_bar = false;
		}
	
		// Dead objects only run process_dead from here on.
		if (is_dead) {
			process_dead();
			return;
		}
		
		// In replay mode the state comes from play_event, so no gameplay logic runs locally.
		if (_replay_mode) {
			return;
		}
		
		// Отображение ущерба
		if (_damage_show_timer < Time.time) {
			show_damage();
			_damage_show_timer = Time.time + Config.DMG_SHOW_INTERVAL;
		} 
		
		if (_effect_timer < Time.time ) {
			tick_effects();
			_effect_timer = Time.time + Config.EFFECT_UPDATE_INTERVAL;
			
			// The buff visual is released once it reports itself inactive.
			if (_active_buff != null && _active_buff.inactive) {
				_active_buff.destroy();
				_active_buff = null;
			}
		}
		
		// A bashed object skips everything below, including its active skill, movement and AI.
		if (is_bashed) return;
		
		if (_active_skill != null) {
			// update returns true when the cast has finished; the skill then gets a final "tick"
			// event and the slot is freed. Until then nothing else runs.
			if (_active_skill.update()) {
				_active_skill.process_event("tick");
				_active_skill = null;
			}
			return;
		}
		
		if (_tick_timer < Time.time) {
			// Server ticks are processed only when Config.is_player_user() holds.
			if (Config.is_player_user())
				tick();
			
			_tick_timer = Time.time + Config.TICK_UPDATE_INTERVAL;
		}
		
		// Если юнит не атакует в данный момент и нет блокировки навыков
		if (!is_silenced && _fire_timer <= Time.time && _skill_timer < Time.time) {
			// Если у юзера большой конец дела не значит поиск уязвимых целей не завершен
			// и если все еще нету цели
			if (Config.current_user.attacking) {
				dispatch_skill_event("tick");
			}
			_skill_timer = Time.time + Config.SKILL_REUSE_INTERVAL;
		}
		
		// Movement runs before the AI step, so the AI sees the position for this step.
		process_move();
		if (_ai != null) _ai.FixedUpdate();
	}
	
	// Реализуется данным образом, где каждый ребенок сам описывет, что он хочет сделать при смерти
	// Так как каждый объект в игре имеет свою спецификацию смерти
	protected virtual void process_dead() {
	}
	
	protected virtual void process_move() {
	}
	
	private float _hp_event_timer = 0f;
	
	// Метод для получения строкового описания действий объекта
	public virtual string get_status_text() {
		return String.Empty;
	}

	protected Transform _prefab;		// В данный момент все юниты идут через эту переменную
	
	/// <summary>
	/// Инициализация объекта. Вызывается после того как всем игровым объектам
	/// созданы соответствующие градиентные объекты
	/// </summary>
	public virtual void init() {
		
		if (!_inited) {
			_inited = true;
			
			_bullet_timer = float.PositiveInfinity;
			_attack_sound_timer = float.PositiveInfinity;
			
			update_position();
			
			attributes.load_from_obj(this);
			attributes.recalc();	
			
			attributes.hitpoints = attributes.max_hitpoints.value;
			is_dead = false;
			
			// The health bar, buff visual and damage text are placed this far above the object's
			// pivot.
			_health_bar_shift = Vector3.up * base_class.object_height;
			
			on_init();
		}
	}
	
	public Vector3 health_bar_shift {
		get {
			return _health_bar_shift;
		}
	}
	
	public virtual int width { get { return 1; } }
	public virtual int height { get { return 1; } }
	
	public virtual void on_init() {
		load_skills();
	}
		
	/// <summary>
	/// Сторона игрока, которому пренадлежит объект
	/// </summary>
	public virtual int player {
		get { return _player; }
		set {
			_player = value;
			gameObject.layer = Config.PLAYER_LAYERS[_player];
			side = _player == 0 ? Config.SIDE_ATTACKER : Config.SIDE_DEFENDER;
		}
	}
	
	/// <summary>
	/// Rebuilds the bonuses from zero each time, so calling it repeatedly never applies an effect's
	/// bonus twice.
	/// </summary>
	public virtual void recalc_attributes() {
		attributes.reset_bonuses();
		
		foreach (ISkillEffect effect in _effects) {
			effect.apply_bonuses(this);
		}
		
		attributes.recalc();
	}
	
	/// <summary>
	/// If any effect dodges, the whole hit is ignored, including the hit time. A shield absorbs
	/// min(damage, shield): 30 damage against a shield of 10 leaves the shield at 0 and 20 damage.
	/// That 20 is then scaled by armour: NORMAL with an armor_coef of 0.8 gives 16, ANTI_ARMOR
	/// gives 20 × 1.2 = 24, and MAGIC stays at 20. The AI is told the raw damage, not the reduced
	/// amount.
	/// </summary>
	public virtual void hit(float damage, ObjectBase attacker, DamageType dt = DamageType.NORMAL) {		
		if (is_dead) return;
		
		for (int i = 0; i < _effects.Count; ++i) {
			if (_effects[i].affect_dodge()) return;
		}
		
		_lastTimeHit = Time.time;
		
		float ad = damage;
		
		if (attributes.shield > 0f) {
			float s_ded = ad - Mathf.Max(0f, ad - attributes.shield);
			attributes.shield -= s_ded;
			ad -= s_ded;
			spawn_shield_effect();
		}
		
		if (dt == DamageType.NORMAL) {
			ad *= attributes.armor_coef;
		} else if (dt == DamageType.ANTI_ARMOR) {
			ad *= (2f - attributes.armor_coef);
		}
		
		
		if (ad > 0f) {
			attributes.hitpoints -= ad;
			if (dt == DamageType.MAGIC) {
				_damage_taken_magic += ad;
			} else {
				_damage_taken += ad;
			}
			
			dispatch_skill_event("damage_recieved", ad);
		}
		
	
		if (attributes.hitpoints <= 0f) {
			// The attacker's "target_killed" event fires before die, while this object still has
			// its skills.
			if (attacker)
				attacker.dispatch_skill_event("target_killed", this);
			
			die(attacker);
		} else {
			if (attacker)
				attacker.dispatch_skill_event("success_attack", this);

			if (_ai != null) {
				_ai.on_attacked(damage, attacker);
			}
		}
	}
	
	// Обработка события - возвращает true, если хотя бы один из навыков обработал
	public bool dispatch_skill_event(string skill_event, object param = null) {
		bool result;
		result = false;
		
		foreach (SkillBase skill in _skills) {
			if (skill.process_event(skill_event, param)) {
				result = true;
				if (skill.rotate == true && _active_skill == null && skill.can_start_cast) {
					_active_skill = skill;
					play_idle_animation();
					on_skill_used();
				}
			}
		}
		
		return result;
	}
	
	/// <summary>
	/// The effect is placed at a random point on the upper half of a sphere with radius width ×
	/// CELL_SIZE × 0.25; a negative y is mirrored upward.
	/// </summary>
	public virtual void play_on_hit_effect(ObjectBase attacker) {
		AutoDestroyEffect ae = MonoSingleton<EffectsManager>.Instance.spawn_effect(attacker.base_class.get_param<string>("_target_hit_effect"), 1f);
		Vector3 shift = UnityEngine.Random.onUnitSphere * width * Config.CELL_SIZE * 0.25f;
		
		if (shift.y < 0) {
			shift.y = -shift.y;
		}
		ae.cachedTransform.localPosition = object_transform.position + shift;
	}
	
	public virtual void play_destroy_effect() {
	}
	
	/// <summary>
	/// Red keeps the prefab's own material colour; any other colour is written into the material.
	/// </summary>
	public void spawn_float_text(string text, Color color) {
		GameObject result = ResourcesManager.GetInstatinatedPrefab("Prefubs/Misc/float_text");
		result.transform.position = object_transform.position + Vector3.up * Config.CELL_SIZE;
		TextMesh fl_text = result.GetComponent<TextMesh>();
		fl_text.text = text; 
		
		if (color != Color.red) {
			result.renderer.material.SetColor("_Color", color);
		}
	}
	
	/// <summary>
	/// Passing itself as killer makes die skip the death sound, the destroy effect and the last
	/// damage popup.
	/// </summary>
	public void suicide() {
		die(this);
	}
	
	/// <summary>
	/// is_dead is set first, so hit, the effects iterator and FixedUpdate's normal path all stop
	/// for this object during the rest of this call.
	/// </summary>
	public virtual void die(ObjectBase killer) {
		
		is_dead = true;
	
		// В контроллере для объектов есть такие делегаты, чтобы 
		// выполняь обработку, при смерти объекта, например подсчет побед
		if (on_death != null) {
			on_death();
		}
		
		dispatch_skill_event("death", killer);
		if (_ai != null) _ai.enabled = false;
		if (object_transform) {
			Collider col = GetComponent<Collider>();
			if (col) {
				col.enabled = false;
			}
		}
		_show_health_bar = false;
		if (_health_bar) {
			Destroy(_health_bar.gameObject);	
		}
	
		if (killer != this) {
			play_death_sound();
			play_destroy_effect();
			show_damage();
		}

		// Effects are cleared without remove_effect, so their attribute bonuses are not
		// recalculated.
		_effects.Clear();
		
		// Unlinks the object from every LightList that holds it and tells the object manager it
		// was removed.
		RemoveItemFromAllLists();
		
		deactivate();
	}
	
	// Return collision mask for intres_target
	// If NOT hovered, return 0
	public virtual int object_mask(int caster_player) {
		return 0;
	}
	
	// Метод используется для тех объектов, для каторых задержка
	// атаки определяется не перезарядкой, так как внутриигровая
	// логика оценивает целенаправленность (например, мортиры - нестабилизированные огнестрельные орудия)
	public virtual float attack_delay {
		get { return 0.4f; }
	}
	
	public virtual float attack_sound_delay {
		get { return attack_delay; }
	}
	
	public virtual void attack(Vector3 targetPosition, int mask) {

	}
	
	/// <summary>
	/// Meant to be called every step while engaging a target. A new cycle starts only once the
	/// cooldown has passed; the sound and the bullet then fire on their own timers in later calls.
	/// </summary>
	public virtual void attack(ObjectBase target) {
		
		if (attributes.damage.base_value == 0f || _active_skill != null) return;
		
		if (_fire_timer <= Time.time) {
			
			// When a skill handles "start_attack" at cycle start, the regular shot is skipped and
			// the timers are not set.
			if (dispatch_skill_event("start_attack")) {
				on_skill_used();
				
				Debug.Log("SKILL TRIGGERED !");
				return;
			}
			
			start_attack_animation();		
			
			// Время задержки до первого выстрела
			_fire_timer = Time.time + 1f / attributes.attack_rate.value;
			// Задержка до появления пульки и до того как она нанесет урон
			_bullet_timer = Time.time + attack_delay / attributes.attack_rate.value;
			_attack_sound_timer = Time.time + attack_sound_delay / attributes.attack_rate.value;
		} 
		
		// Each timer is pushed back to infinity after firing, so the sound and the bullet happen
		// once per cycle.
		if (_attack_sound_timer <= Time.time) {
			_attack_sound_timer = float.PositiveInfinity;
			
			if (object_transform) {
				records_event(new ReplayEvent(ReplayEvent.TYPE_ATTACK_SOUND));
				play_attack_sound();
			}
			
		}
		
		if (_bullet_timer <= Time.time) {
			_bullet_timer = float.PositiveInfinity;
			if (target != null) {
				records_event(new ReplayEvent(ReplayEvent.TYPE_SPAWN_BULLET, target.object_transform.position));
				spawn_bullet(target);
			}
		}
		
		look_at (target);
	}
	
	public virtual void play_death_sound() {
	}
	
	public virtual void play_attack_sound() {
	}
	
	public virtual void play_deploy_sound() {
		records_event(new ReplayEvent(ReplayEvent.TYPE_DEPLOY_SOUND));
	}
	
	/// <summary>
	/// Cancels the pending bullet and sound of the current cycle without touching the cooldown.
	/// </summary>
	public virtual void stop_attack() {
		_bullet_timer = float.MaxValue; // нехорошее число
		_attack_sound_timer = float.MaxValue;
	}
	
	/// <summary>
	/// The base version deals damage at once to everything on the mask within attack_aoe of the
	/// point, and returns no projectile.
	/// </summary>
	protected virtual ProjectileBase spawn_bullet(Vector3 targetPosition, int mask, DamageType dt = DamageType.NORMAL) {
		foreach (ObjectBase re in ObjectsInRadiusManager.objects_in_radius_physics_mask(targetPosition, attributes.attack_aoe.value, mask)) {
			float coef = (priorities[0] == re.priority_tag) ? attributes.primary_damage_multiplier : 1f;			
			re.hit(coef * attributes.damage.value, this, dt);	
		}
		
		return null;
	}
	
	protected virtual ProjectileBase spawn_bullet(ObjectBase target) {
		return spawn_bullet(target, Vector3.zero, DamageType.NORMAL);
	}
	
	/// <summary>
	/// Effects are chained in list order, each receiving the previous effect's result.
	/// </summary>
	protected virtual float get_result_damage(ObjectBase target) {
		float damage = attributes.damage.value;
		for (int i = 0; i < _effects.Count; ++i) {
			damage = _effects[i].affect_damage(damage, target);		
		}
		return damage;
	}
	
	/// <summary>
	/// Without a target nothing happens, so replayed bullet events, which pass null, deal no damage
	/// here. With area damage, every object on the target's player layer inside the radius is hit,
	/// the target included.
	/// </summary>
	protected virtual ProjectileBase spawn_bullet(ObjectBase target, Vector3 fake_target, DamageType dt = DamageType.NORMAL) {
		if (!target) return null;
		float damage = get_result_damage(target);		
		if (attributes.attack_aoe.value == 0f) {
			float coef = (priorities[0] == target.priority_tag) ? attributes.primary_damage_multiplier : 1f;
			target.hit(coef * damage, this, dt);	
		} else {
			foreach (ObjectBase re in ObjectsInRadiusManager.objects_in_radius_physics_mask(target.object_transform.position, attributes.attack_aoe.value, 1 << Config.PLAYER_LAYERS[target.player])) {
				float coef = (priorities[0] == re.priority_tag) ? attributes.primary_damage_multiplier : 1f;			
				re.hit(coef * damage, this, dt);	
			}
		}
		
		return null;
	}
	
	protected virtual void start_attack_animation() {
		
	}
	
	public virtual void play_cast_animation() {
		
	}
	
	public virtual void stop_cast_animation() {
		
	}
	
	public virtual void play_idle_animation(){
		
	}
	
	public virtual void look_at(Vector3 targetPosition) {
		
	}
	
	public virtual void look_at(ObjectBase target) {
		
	}
	
	// Когда объект выбираетс в игре или в привьюхи
	public virtual void on_select(BaseTool tool) {
		MaterialsManager.select_object(this);
		
		_title = Config.gui_manager.add_title_for_object(this);
	}
	
	// Когда объает больше нет выбор в игре или привьюхи
	public virtual void on_deselect(BaseTool tool) {
		MaterialsManager.unselect_object(this);		
		
		if (_title)
			Destroy(_title.gameObject);
	}
	
	// Когда объект удален с уровня - в режиме редактора
	public virtual void on_remove() {
	}
	
	// Когда пользователи кликнул правой кнопкой мыши
	// по объекту 
	public virtual bool execute_tool() { 
		return true; 
	}
	
	// Когда взаимодействие идет в режиме выбора стороны атаки
	// в этом режиме есть просмотр, и все остальное
	public virtual bool execute_view_tool() { 
		return true; 
	}
	
	// Когда пользователь взаимодействует с объектом, находясь в режиме редактора уровня
	public virtual bool execute_editor_tool() { 
		return true; 
	}
	
	// отключить ли искусственный интеллект (изначально для боссов,
	// так как перемещаются по карте по-особенному
	public virtual bool disable_ai {
		get { return false; }
	}
	
	public virtual void stop(bool play_idle = true) { 
		return; 
	}

	public virtual bool is_moving {
		get { return false; }
	}
	
	public virtual bool is_building {
		get { return false; }
	}
	
	public virtual bool is_wall {
		get { return false; }
	}
	
	// Параметр возвращает информацию, предназначен для декоров
	// является ли объект декором
	public virtual bool is_decor {
		get { return false; }
	}
	
	// Если объект не вписывается, в концепцию бонусов или декоров (например для циферблата амбара)
	public virtual bool is_natural {
		get { return is_decor; }
	}
	
	// параметр возвращает информацию о том, является ли объект бонусом
	public virtual bool is_bonus {
		get { return false; }
	}
	
	// Временные юниты (особенные юниты)
	public virtual bool is_temp_object {
		get { return false; }
	}
	
	// Центр модели для крепления пуль, звуков и тп
	public virtual Vector3 model_center { 
		get { 
			return object_transform.position + Vector3.up * 2.5f; 
	  	} 
	}
	
	public Transform prefab {
		get { return _prefab; }	
	}
	
	public virtual Transform look_object {
		get {
			return object_transform;	
		}
	}
	
	/// <summary>
	/// Используемые для создания объекта через PrefabFactory параметра контейнер -
	/// это объект-загрузчик объектного префаба.
	/// Например, для Castle, прикрепляются ворота, крыши, с помощью особого аттачмента, так как
	/// эти объекты, могут иметь состояние (например закрыта\открыта, или одна башня или две)
	/// 
	/// В объектом префабе указывается, как все устроено через параметр local (наследник класов SObject)
	/// </summary>
	public virtual void load_prefab() {
		// Only the first call loads the prefab; if loading fails, a visible cube with a Prefab
		// component is used instead. Later calls only re-parent and re-centre the prefab, keeping
		// its rotation.
		if (_prefab == null) {
			GameObject loaded_prefab = ResourcesManager.GetInstatinatedPrefab(prefab_path);
			
			if (!loaded_prefab) {
				_prefab = GameObject.CreatePrimitive(PrimitiveType.Cube).transform;
				_prefab.renderer.enabled = true;
				prefab_class = _prefab.gameObject.AddComponent<Prefab>();
			} else {
				_prefab = loaded_prefab.transform;
				Prefab cpref = loaded_prefab.GetComponent<Prefab>();
				prefab_class = cpref;
				if (cpref != null) {
					cpref.on_load = on_materials_loaded;
				}
			}
			
			float scale = base_class.scale;
			_prefab.localScale = _prefab.localScale * scale;
			on_prefab_loaded();
			add_shadow();
		}
		
		Quaternion currentRotation = _prefab.localRotation;
		_prefab.parent = transform;		
		_prefab.localPosition = Vector3.zero;
		_prefab.localRotation = currentRotation;
		update_position();
	}
	
	public virtual void update_position() {
	}
	
	// Объект для получения границ объекта, что бы близко к объекту не подкрадывался супостат
	public virtual Bounds bounds {
		get { return new Bounds(); }
	}
	
	/// <summary>
	/// Настраивает материалы для объекта
	/// </summary>
	public virtual void on_prefab_loaded() {
		init_skill_anchor();
	}
	
	public virtual void on_materials_loaded() {
		
	}
	
	public virtual Baseclass base_class {	
		get { return null; }
	}
	
	public string prefab_path {
		get { return base_class.prefab_path; }
	}
	
	/// <summary>
	/// Strips everything from "Level" onward and appends the requested level: "TowerLevel3" with
	/// level 2 gives "TowerLevel2", and with level 1 gives "Tower".
	/// </summary>
	public static Baseclass class_level_baseclass(Baseclass bc, int level) {
		string item_name = bc.item_name;
		if (item_name.Contains("Level")) {
			item_name = item_name.Substring(0, item_name.IndexOf("Level"));
		}
		if (level > 1) {
			return class_baseclass_from_name(item_name + "Level" + level.ToString());	
		}
		return class_baseclass_from_name(item_name);
	}
	
	/// <summary>
	/// Looks up a type named name + "Base" and reads its public static _base_class field.
	/// Type.GetType with a bare name searches only the calling assembly and mscorlib. A missing
	/// type returns null with a warning; a missing field returns null silently.
	/// </summary>
	public static Baseclass class_baseclass_from_name(string name) {
		Type lookedUpType = Type.GetType(name + "Base");
		System.Reflection.FieldInfo bcField = null;
		if (lookedUpType != null) {
			bcField = lookedUpType.GetField("_base_class");
		} else {
			Debug.LogWarning("Can't get baseclass for " + name);
		}

		return bcField != null ? (Baseclass)bcField.GetValue(null) : null;
	}
	
	/// <summary>
	/// Определяет растояние до объекта
	/// </summary>
	/// <param name='source'>
	/// Source.
	/// </param>
	/// <param name='target'>
	/// Target.
	/// </param>
	public static float sqr_distance_to_target(Vector3 source, ObjectBase target) {
		float sr;
		if (target.is_building) {
			sr = target.bounds.SqrDistance(source);
		} else {
			sr = (target.object_transform.position - source).sqrMagnitude;
		}
		return sr - 1f;
	}
	
	public virtual void add_shadow() {
		
	}
	
	public virtual void add_minimap() {
	}
	
	/// <summary>
	/// Unlike to_hash, this includes end_time but not player.
	/// </summary>
	public virtual Hashtable to_json_data() {
		Hashtable result = new Hashtable();
		result["class"] = base_class.item_name;
		result["x"] = x;
		result["y"] = y;
		result["id"] = id;
		result["output"] = (int)output;
		result["input"] = input;
		result["end_time"] = end_time;
		if (!String.IsNullOrEmpty(extra_input))
			result["extra_input"] = extra_input;
		result["end_boost_time"] = end_boost_time;

		return result;
	}
	
	public virtual Hashtable to_hash() {
		Hashtable result = new Hashtable();
		result["class"] = base_class.item_name;
		result["x"] = x;
		result["y"] = y;
		result["player"] = player;
		result["id"] = id;
		result["output"] = (int)output;
		result["input"] = input;
		if (!String.IsNullOrEmpty(extra_input))
			result["extra_input"] = extra_input;
		result["end_boost_time"] = end_boost_time;
		
		return result;
	}
	
	/// <summary>
	/// Метод для переноса информации, из JSON объекта в игровой
	/// используется, например, когда нужно добавить объект на карту из выбора
	/// новых объектов в модальном окне выбора нового объекта
	/// </summary>
	public virtual void from_json_data(Hashtable data) {
		int new_x = int.Parse(data["x"].ToString());
		int new_y = int.Parse(data["y"].ToString());
		
		_x = new_x;
		_y = new_y;
		
		update_position();
		
		if (data.ContainsKey("player")) {
			player = int.Parse(data["player"].ToString());
		} else {
			player = 1;	
		}
			
		if (data.ContainsKey("id"))
			id = int.Parse(data["id"].ToString());
		if (data.ContainsKey("end_time"))
			end_time = float.Parse(data["end_time"].ToString());
		if (data.ContainsKey("output"))
			output = (PInt)int.Parse(data["output"].ToString());
		else
			output = (PInt)0;
		
		if (data.ContainsKey("input"))
			input = int.Parse(data["input"].ToString());
		else
			input = 0;
		
		if (data.ContainsKey("extra_input")) {
			extra_input = data["extra_input"].ToString();
		} else {
			extra_input = String.Empty;	
		}
		
		if (data.ContainsKey("end_boost_time")) {
			end_boost_time = int.Parse(data["end_boost_time"].ToString());
		} else {
			end_boost_time = 0;	
		}
		
		// Zeroing the timer makes the next FixedUpdate run a server tick straight away.
		if (Config.is_player_user())
			_tick_timer = 0f;
	}
	
	public void reset_tick_timer() {
		_last_tick_time = Config.scene.real_server_time;
	}
	
	/// <summary>
	/// The active buff is destroyed but the reference is kept; FixedUpdate stops running for dead
	/// objects, so it is not revisited there.
	/// </summary>
	public virtual void deactivate() {
		if (_health_bar) {
			GameObject.Destroy(_health_bar.gameObject);	
			_show_health_bar = false;
		}
		
		if (_active_buff) {
			_active_buff.destroy();
		}
	}
	
	/// <summary>
	/// Обработка уничтожения объекта
	/// </summary>
	public void OnDestroy() {
		if (_ai != null) _ai.enabled = false;
		if (_active_buff != null && _active_buff.cachedTransform) _active_buff.destroy();
		
		QualityManager.quality_changed -= add_shadow;
	}
	
	protected virtual void OnDisable() {
	}
	
	/// <summary>
	/// Back-links to every LightList node that holds this object, so all of them can be unlinked
	/// together.
	/// </summary>
	private List<ILightListNode> _container_nodes;
	
	// LightList' Nodes: 
	public void AddItemToList(ILightListNode node) {
		if (_container_nodes == null) _container_nodes = new List<ILightListNode>();
		_container_nodes.Add(node);
		
	}
	
	/// <summary>
	/// Walks backwards so that removing by index never shifts entries that have not been visited
	/// yet.
	/// </summary>
	public void RemoveItemFromAllLists() {
		if (_container_nodes == null) { 
			return;
		}
		for (int h = _container_nodes.Count - 1; h >= 0; --h) {
			// Гребанное сомнительное условие, но сомнительна вообще вся эта
			// затея (я про двухстороний связанный онлок) - бросить бы и найти
			// более целесообразно пусть и не оптимизированное решение.
			if (_container_nodes[h] != null)
				_container_nodes[h].RemoveNodeFromList();
			_container_nodes.RemoveAt(h);
		}
		// Это не относится к ектам нового описания задачи
		Config.object_manager.on_removed_units(this);
	}
	
	public void RemoveNodeLinkFromItem(ILightListNode node) {
		if (_container_nodes != null)
			_container_nodes.Remove(node);
	}
	
	/// <summary>
	/// Выделение объекта
	/// </summary>
	public virtual void on_over(BaseTool tool) {
		// Any existing highlights are replaced; each circle is scaled to a
		// diameter of 2 × radius, and only radii larger than one cell are shown.
		if (_range_highlight != null) {
			DestroyImmediate(_range_highlight);
		}
		if (_agr_highlight != null) {
			DestroyImmediate(_agr_highlight);
		}
		if (_skill_highlight != null) {
			DestroyImmediate(_skill_highlight);
		}
		if (_safety_range_highlight != null) {
			DestroyImmediate(_safety_range_highlight);
		}
		
		if (attributes.range.value > Config.CELL_SIZE) {
			_range_highlight = ResourcesManager.GetInstatinatedPrefab("Prefubs/Misc/object_radius");
			_range_highlight.transform.parent = transform;
			_range_highlight.transform.localPosition = Vector3.zero;
			_range_highlight.transform.localScale = new Vector3(attributes.range.value * 2f, 1f, attributes.range.value * 2f);	
		}
		
		if (attributes.safety_range.value > Config.CELL_SIZE) {
			_safety_range_highlight  = ResourcesManager.GetInstatinatedPrefab("Prefubs/Misc/artillery_safe_radius");
			_safety_range_highlight.transform.parent = transform;
			// The safety circle is lifted by 0.1 so it does not overlap the range circle drawn at
			// the same height.
			_safety_range_highlight.transform.localPosition = Vector3.zero + Vector3.up * 0.1f;
			_safety_range_highlight.transform.localScale = new Vector3(attributes.safety_range.value * 2f, 1f, attributes.safety_range.value * 2f);	
		}

		// The aggro circle is drawn only when it reaches beyond the attack range, since otherwise
		// the range circle would hide it.
		if (attributes.agr_radius.value > Config.CELL_SIZE && attributes.agr_radius.value > attributes.range.value) {
			_agr_highlight = ResourcesManager.GetInstatinatedPrefab("Prefubs/Misc/object_agr_radius");
			_agr_highlight.transform.parent = transform;
			_agr_highlight.transform.localPosition = Vector3.zero;
			_agr_highlight.transform.localScale = new Vector3(attributes.agr_radius.value * 2f, 1f, attributes.agr_radius.value * 2f);	
		}

		// Only the first aura skill gets a circle, sized by that skill's "_range" param.
		foreach (SkillBase skill in _skills) {
			if (skill.is_aura) {
				float r = skill.base_class.get_param<float>("_range");
				_skill_highlight = ResourcesManager.GetInstatinatedPrefab("Prefubs/Misc/object_skill_radius");
				_skill_highlight.transform.parent = transform;
				_skill_highlight.transform.localPosition = Vector3.zero;	
				_skill_highlight.transform.localScale = new Vector3(r * 2f, 1f, r * 2f);		
				break;
			}
			
		}
		
		
	}
	
	protected GameObject _range_highlight = null;
	protected GameObject _safety_range_highlight = null;
	private GameObject _agr_highlight = null;
	private GameObject _skill_highlight = null;
	
	/// <summary>
	/// Выведение из выделения объекта
	/// </summary>
	public virtual void on_out(BaseTool tool) {
		if (_range_highlight != null) {
			DestroyImmediate(_range_highlight);
		}
		if (_safety_range_highlight != null) {
			DestroyImmediate(_safety_range_highlight);
		}
		if (_agr_highlight != null) {
			DestroyImmediate(_agr_highlight);
		}
		if (_skill_highlight != null) {
			DestroyImmediate(_skill_highlight);
		}
	}
	
	// Для размещения декоров функция абсолютно бесполезна !
	public virtual void set_world_position(float x, float y) {
		object_transform.position = new Vector3(x, 0f, y);
		_x = x / Config.CELL_SIZE;
		_y = y / Config.CELL_SIZE;
	}
	
	public virtual void set_position(int new_x, int new_y) {
		_x = new_x;
		_y = new_y;
		update_position();
	}

	/// <summary>
	/// Events are stored only between start_record and the end of the object's life; otherwise they
	/// are dropped.
	/// </summary>
	public virtual void records_event(ReplayEvent ev) {
		if (_recording)
			_r_obj.add_event(ev);
	}
	
	/// <summary>
	/// Returns the current server data with the new coordinates from the request; the cast requires
	/// new_x and new_y to be boxed ints.
	/// </summary>
	public virtual Hashtable process_local_move(Hashtable json, RequestData RequestData) {
		Hashtable res = to_json_data();
		
		res["x"] = (int) RequestData.data["new_x"];
		res["y"] = (int) RequestData.data["new_y"];
		
		return res;
	}
	
	/// <summary>
	/// These local handlers return null in this class; subclasses that support an action return its
	/// resulting server data.
	/// </summary>
	public virtual Hashtable process_local_pick(Hashtable json, RequestData request_data) {
		return null;
	} 
	
	public virtual Hashtable process_local_boost(Hashtable json, RequestData request_data) {
		return null;
	}
	
	public virtual Hashtable process_local_try_upgrade(Hashtable json, RequestData request_data) {
		return null;
	}
	
	public virtual Hashtable process_local_speedup(Hashtable json, RequestData request_data) {
		return null;
	}
	
	public virtual Hashtable process_local_upgrade(Hashtable json, RequestData request_data) {
		return null;
	}
	
	public virtual Hashtable process_local_finish_build(Hashtable json, RequestData request_data) {
		return null;
	}

	public virtual Hashtable process_local_start_produce(Hashtable json, RequestData request_data) {
		return null;
	}
	
	public virtual Hashtable process_local_tick(Hashtable json, RequestData request_data) {
		return null;
	}
	
	public virtual Hashtable process_local_finish_produce(Hashtable json, RequestData request_data) {
		return null;
	}
	
	public virtual Hashtable process_local_cancel_produce(Hashtable json, RequestData request_data) {
		return null;
	}
	
	public virtual Hashtable process_local_remove(Hashtable json, RequestData request_data) {
		return null;
	}

	public virtual Hashtable process_local_cancel_construction(Hashtable json, RequestData request_data) {
		return null;
	}
	
	public virtual Hashtable process_local_charge(Hashtable json, RequestData request_data) {
		return null;
	}
	
	public virtual Hashtable process_local_use_item_on_object(Hashtable json, RequestData request_data) {
		return null;
	}

	public virtual Hashtable process_local_set_object_level(Hashtable json, RequestData request_data) {
		return null;
	}

	/// <summary>
	/// Re-enacts one recorded event on this object. Each case mirrors a records_event call made
	/// live, so new recorded types need a matching case here.
	/// </summary>
	public virtual void play_event(ReplayEvent ev) {
		switch (ev.type) {
		case ReplayEvent.TYPE_ATTACK_SOUND:
			play_attack_sound();
			break;
		case ReplayEvent.TYPE_SPAWN_BULLET:
			spawn_bullet(null, ev.value_v);
			break;
		case ReplayEvent.TYPE_DAMAGE_EVENT:
			if (object_transform) {
				Config.gui_manager.spawn_float_text_world(ev.value_ftext.text, object_transform.position + _health_bar_shift, ColorExtensions.FromIntColor(ev.value_ftext.color));
			}
			break; 
		case ReplayEvent.TYPE_HP_EVENT:
			_lastTimeHit = Time.time;
			_show_health_bar = true;
			// The hitpoints are restored from the recorded 0..1 fraction, for example 0.5 × 200 =
			// 100.
			attributes.hitpoints = attributes.max_hitpoints.value * ev.value_f;
			break;
		case ReplayEvent.TYPE_DEPLOY_EFFECT:
			Config.field.play_deploy_effect(object_transform.position);
			play_deploy_sound();
			break;
		case ReplayEvent.TYPE_INSTALL_INFO: 
			// The recorded level is applied before the object is forcibly placed on the field, so
			// placement uses it.
			level = _r_obj.level;
			Config.field.add_object(this, AddObjectDlag.FORCE_ADD);
			break;
		case ReplayEvent.TYPE_USE_SKILL: {
			// An existing skill with the same class id is reused; otherwise one is created,
			// attached to this caster and initialised before its use is faked.
			SkillBase skill =  _skills.Find(x => (x.base_class.class_id == ev.value_use_skill.skill_id));
			if (skill == null) {
				skill = SkillsList.get_by_id(ev.value_use_skill.skill_id).get_new_class_instance() as SkillBase;
				_skills.Add(skill);
				skill.caster_object = this;
				skill.init();
			}
			skill.fake_use(ev.value_use_skill.targets);
		} break;
		}
	}
	
	private bool _recording = false;
	private ReplayObject _r_obj;
	private float _shiled_effect_timer;
	
	// Причина по которой его нет в базовом классе
	// тот, что при игровой записи нес стирать не только SObject, но и многие связанные игровые объекты
	public virtual ReplayObject start_record() {
		if (_recording) 
			return null;
		_recording = true;
		_r_obj = gameObject.AddComponent<ReplayObject>();
		_r_obj.class_name = base_class.item_name;
		_r_obj.player = player;
		_r_obj.level = level;
		return _r_obj;
	}
	
	public Vector3 replay_position {
		get { return object_transform.position; }
		set { object_transform.position = value; }
	}
	
	/// <summary>
	/// Takes the recorded world x and z and derives the grid position through set_world_position.
	/// </summary>
	public Vector3 replay_inital_position {
		set { 
			set_world_position(value.x, value.z);
		}
	}
	
	public void replay_translate(Vector3 delta) {
		object_transform.Translate(delta);
	}
	
	public Quaternion replay_rotation {
		get { return object_transform.rotation; }
		set { object_transform.rotation = value; }
	}
	
	public void replay_rotate(Quaternion delta) {
		object_transform.Rotate(delta.eulerAngles);
	}
	
	/// <summary>
	/// From now on FixedUpdate stops before gameplay logic, and play_event uses this record.
	/// </summary>
	public void replay_mode(ReplayObject r_obj) {
		_replay_mode = true;
		_r_obj = r_obj;	
	}
	
	public virtual void show_info_window() {
	}
	
	private void spawn_shield_effect() {
		// The shield flash is throttled to one every 0.3 s and placed halfway up the health-bar
		// height.
		if (_shiled_effect_timer < Time.time) {
			AutoDestroyEffect shield_eff = MonoSingleton<EffectsManager>.Instance.spawn_effect("Prefubs/Skills/shield", 0.25f);
			Vector3 vec = object_transform.position + health_bar_shift / 2f;
			shield_eff.cachedTransform.position = vec;
			_shiled_effect_timer = Time.time + 0.3f;
		}
	}
	
	private bool disable_skills {
		get {
			// Skills stay off in replay and in both preview modes.
			return Config.mode == StageMode.MODE_REPLAY || Config.mode == StageMode.MODE_PVE_PREVIEW || Config.mode == StageMode.MODE_PVP_PREVIEW;
		}
	}
	
	// Уважаемый программист, не обращайте особый выбор
	// событий возникающих здесь с вашими в родительский
	protected ObjectTitle _title;
	
	protected ObjectMenu _current_menu;
	
	/// <summary>
	/// May be null; every use in this class checks for that first.
	/// </summary>
	protected AIBase _ai;
}
