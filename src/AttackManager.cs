/*
 * Keeps the running record of one attack on another player's base and reports it to the server. A
 * Hashtable holds per-attack counters for units, scrolls and drops. Separate fields count the
 * army, kills and deaths, hero damage per hero id and extractor damage per building id.
 * calc_avaliable_loot spreads the defender's lootable resources over extractors, storages and the
 * headquarters before the fight, and steal_loot then moves amounts from available to stolen as
 * buildings are hit. The start methods queue server commands, FixedUpdate sends periodic backups
 * during a real PvP attack, and Clear resets the record for the next fight.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class AttackManager : MonoSingleton<AttackManager>
{
    /// <summary>
    /// Holds "units" and "scrolls" (item id to count), "drops" (name to count), "destroyed" and
    /// "attack_id". Init rebuilds it, so every accessor assumes Init has already run.
    /// </summary>
    Hashtable _attack;

    /// <summary>
    /// Reads and writes the attack_id entry of _attack. The int cast relies on Init storing 0
    /// there.
    /// </summary>
    public int AttackId 
    {
        get
        {
            return (int)_attack["attack_id"];
        }
        set
        {
            _attack["attack_id"] = value;
        }
    }
	
	public int attack_id;
	public int kills = 0;
	public int died = 0;
	public int army_count = 0;
    public int support_units_count = 0;
	
    /// <summary>
    /// Hero id to damage record, filled by AddHeroAttack or on first damage by damage_hero.
    /// </summary>
    Dictionary<int, HeroDamageData> heroes = new Dictionary<int, HeroDamageData>();

    public AttackManager() : base()
    {
        Init();
    }

    /// <summary>
    /// Counts one more use of the unit, and the first use adds the key with 1. Three drops of unit
    /// 12 leave 12 -&gt; 3.
    /// </summary>
    public void AddAttackItem(int itemId)
    {
        Dictionary<int, int> units = _attack["units"] as Dictionary<int, int>;
        if (units.ContainsKey(itemId))
        {
            units[itemId]++;
        }
        else
        {
            units.Add(itemId, 1);
        }

    }

    /// <summary>
    /// Runs only for players in a clan. It writes the clan user's clan_icon as the value under
    /// itemId, which replaces any count already there instead of incrementing it.
    /// </summary>
    public void AddClanAttackItem(int itemId)
    {
        if (Config.app_user.has_clan)
        {
            (_attack["units"] as Dictionary<int, int>)[itemId] = Config.app_user.ClanUser.clan_icon;
        }
    }

    /// <summary>
    /// Same counting rule as AddAttackItem, but for scrolls.
    /// </summary>
    public void AddAttackScroll(int itemId)
    {
        Dictionary<int, int> scrolls = _attack["scrolls"] as Dictionary<int, int>;
        if (scrolls.ContainsKey(itemId))
        {
            scrolls[itemId]++;
        }
        else
        {
            scrolls[itemId] = 1;
        }
    }

    /// <summary>
    /// Adds count to the running total for the drop name, so drops of 5 and then 3 under one name
    /// give 8.
    /// </summary>
    public void AddAttackDrop(string item_name, int count)
    {
        Dictionary<string, int> drops = _attack["drops"] as Dictionary<string, int>;
        if (drops.ContainsKey(item_name))
        {
            drops[item_name] += count;
        }
        else
        {
            drops[item_name] = count;
        }
    }

    /// <summary>
    /// Resolves each used scroll id to its shop item through Shoppables.get_by_id and copies its
    /// count. A new dictionary is built on every call.
    /// </summary>
    public Dictionary<Baseclass, int> GetUsedScrolls()
    {
        Dictionary<Baseclass, int> result = new Dictionary<Baseclass, int>();
        foreach (var kv in _attack["scrolls"] as Dictionary<int, int>)
        {
            result.Add(Shoppables.get_by_id(kv.Key), kv.Value);
        }
        return result;
    }

    public Dictionary<Baseclass, int> GetAttackedUnits()
    {
        Dictionary<Baseclass, int> result = new Dictionary<Baseclass, int>();
        foreach (var kv in _attack["units"] as Dictionary<int, int>)
        {
            result.Add(Shoppables.get_by_id(kv.Key), kv.Value);
        }
        return result;
    }

    /// <summary>
    /// Returns the live drops dictionary, not a copy, so changes made by the caller alter the
    /// attack record.
    /// </summary>
    public Dictionary<string, int> GetDrops() {
        return _attack["drops"] as Dictionary<string, int>;
    }

    /// <summary>
    /// Serializes units as "id:count" pairs joined by '|', so {12:3, 7:1} gives "12:3|7:1". The
    /// trailing separator is trimmed, and no units give an empty string.
    /// </summary>
    public string GetAttackedUnitsString()
    {
        StringBuilder sb = new StringBuilder();
        foreach (KeyValuePair<int, int> kv in _attack["units"] as Dictionary<int, int>)
        {
            sb.Append(string.Format("{0}:{1}|", kv.Key, kv.Value));
        }
        return sb.ToString().TrimEnd("|".ToCharArray());
    }

    /// <summary>
    /// Uses the same format as GetAttackedUnitsString, with units first and scrolls appended in one
    /// '|'-separated list. This string is the units value sent in battle backups.
    /// </summary>
    public string GetAttackedItemsString()
    {
        StringBuilder sb = new StringBuilder();
        foreach (KeyValuePair<int, int> kv in _attack["units"] as Dictionary<int, int>)
        {
            sb.Append(string.Format("{0}:{1}|", kv.Key, kv.Value));
        }

        foreach (KeyValuePair<int, int> kv in _attack["scrolls"] as Dictionary<int, int>)
        {
            sb.Append(string.Format("{0}:{1}|", kv.Key, kv.Value));
        }

        return sb.ToString().TrimEnd("|".ToCharArray());
    }

	public void Clear()
    {
        Init();
    }

    /// <summary>
    /// Ends the attack, with a delay handled by the scene, once dead units plus support units reach
    /// the army size set by init_attack. For example, army 10, support 2 and died 8 trigger it.
    /// </summary>
    public void check_count()
    {
        if (died + support_units_count >= army_count)
        {
            Config.scene.end_attack_user_delayed();
        }
    }
    
    /// <summary>
    /// Recreates every collection instead of clearing it, so dictionaries returned earlier by
    /// GetDrops stay attached to the old attack. kills, died and army_count go back to zero.
    /// </summary>
    void Init()
    {
        _attack = new Hashtable
        {
            {"units", new Dictionary<int, int>()},
            {"scrolls", new Dictionary<int, int>()},
            {"drops", new Dictionary<string, int>()},
            {"destroyed", 0},
            {"attack_id", 0}
        };
        heroes = new Dictionary<int, HeroDamageData>();
        _extractors_loot = new Dictionary<int, ExtractorDamageData>();

        kills = 0;
        died = 0;
        army_count = 0;

        heroes = new Dictionary<int, HeroDamageData>();
    }

    /// <summary>
    /// Registers a hero with its owner. Dictionary.Add throws if the hero id is already present.
    /// </summary>
    public void AddHeroAttack(HeroBase obj, string user_id)
    {
        heroes.Add(obj.id, new HeroDamageData(obj,user_id));
    }
    
    /// <summary>
    /// Damage is assigned, not added, so the stored value is whatever the last call passed. Unknown
    /// heroes are first registered as belonging to Config.current_user.
    /// </summary>
    public void damage_hero(HeroBase obj, float damage)
    {
        if (!heroes.ContainsKey(obj.id))
        {
            AddHeroAttack(obj, Config.current_user.user_id);
        }
        heroes[obj.id].DamageTake = damage;
    }

    /// <summary>
    /// Builds comma-separated "heroId:damage" pairs for one user's heroes, such as "5:120.5,9:30".
    /// The result is empty when the user has none.
    /// </summary>
    public string heroes_by_user(string user_id) 
    {
        string result = string.Empty;

        foreach (var kv in heroes)
        {
            if (kv.Value.UserID == user_id) {
			
                if (!string.IsNullOrEmpty(result))
                {
                    result += ',';
                }
                result += kv.Value.HeroID + ":" + kv.Value.DamageTake;
            }
        }
        return result;
    }
	
	/// <summary>
	/// Loot totals for the current attack. calc_avaliable_loot recomputes them, and steal_loot
	/// moves amounts from available to stolen.
	/// </summary>
	private float _avaliable_loot;
	private float _stolen_loot;
	private float _max_available_resources;

	public float avaliable_loot { get { return _avaliable_loot; } set { _avaliable_loot = value; } }
	public float stolen_loot { get{ return _stolen_loot;} }
	
	public float max_available_resources { get{ return _max_available_resources;} }
	/// <summary>
	/// Friend training never moves loot. Otherwise the stolen total grows and the available total
	/// shrinks by count, and the attacker's bonus_money is capped by free storage: max_money 1000,
	/// money 900 and stolen 250 give a bonus of 100. Both GUI panels refresh after every call.
	/// </summary>
	public void steal_loot(float count)
	{
        if (Config.mode == StageMode.MODE_FRIEND_TRAINING)
        {
            return;
        }

		_stolen_loot += count;
		_avaliable_loot -= count;
		
		Config.app_user.bonus_money = (long)Mathf.Min((long)Config.app_user.max_money - (long)Config.app_user.money, (int)_stolen_loot);
		
		Config.gui_manager.attack_player_panel.refresh();
        Config.gui_manager.resources_panel.refresh();
	}

    /// <summary>
    /// Extractor id to damage data. Init and calc_avaliable_loot both reset it, so damage reports
    /// must come after the loot has been calculated.
    /// </summary>
    Dictionary<int, ExtractorDamageData> _extractors_loot = new Dictionary<int, ExtractorDamageData>();

    /// <summary>
    /// The first report for an extractor records its current_capacity at that moment. Later reports
    /// only replace damage_taken with the new total and keep the original capacity.
    /// </summary>
    public void extractor_damage(ExtractorBase obj, float total_damage)
    {
        if (_extractors_loot.ContainsKey(obj.id))
        {
            ExtractorDamageData data = _extractors_loot[obj.id];
            data.damage_taken = total_damage;
        }
        else
        {
            _extractors_loot.Add(obj.id, new ExtractorDamageData(obj.id, obj.current_capacity, total_damage));
        }
    }

	/// <summary>
	/// Resets the loot totals, then walks every field object and sorts finished (not upgrading)
	/// buildings into extractors, storages, stashes and one headquarters. A later headquarters
	/// replaces an earlier one.
	/// </summary>
	public void calc_avaliable_loot()
	{
		List<ExtractorBase> extractors = new List<ExtractorBase>();
		List<StorageBase> storages = new List<StorageBase>();
		List<StashBase> stashes = new List<StashBase>();
        _extractors_loot = new Dictionary<int, ExtractorDamageData>();
        
		HeadquarterBase hq = null;
		
		_avaliable_loot = 0;
		_stolen_loot = 0;
		_max_available_resources = 0;
		
		float loot_multiplier = 1;
		
		foreach (var kv in Config.field._id_to_object)
		{
			ObjectBase current = kv.Value;
			if (!(current is BuildingBase) || (current as BuildingBase).is_upgrading)
			{
				continue;
			}
			
			if (current is ExtractorBase)
			{
				extractors.Add(current as ExtractorBase);
			}
			else if (current is StorageBase)
			{
				storages.Add(current as StorageBase);
			}
			else if (current is HeadquarterBase)
			{
				hq = current as HeadquarterBase;
			}
			else if (current is StashBase)
			{
				stashes.Add(current as StashBase);
			}
		}

        // PvE and fake defenders: the defender's money is split by fixed shares, 40% extractors,
        // 40% storages and 20% headquarters, and each share is divided evenly among buildings of
        // that kind. A money of 0 returns before any building is given loot.
        if (Config.current_user.is_pve_user || Config.current_user.is_fake_user)
        {
            _avaliable_loot = (long)Config.current_user.money;
            float max_avaliable_loot = (long)Config.current_user.max_money;

            if (_avaliable_loot == 0.0f)
            {
                return;
            }
            float extractors_percents = 0.4f;
            float storages_percents = 0.4f;
            float reward_percents = 0.2f;
            // A missing building kind hands its share on. With storages but no extractors the
            // shares become storages 0.6 and reward 0.4, and with extractors but no storages they
            // become extractors 0.6 and reward 0.4. The divisions by count sit inside loops over
            // the same lists, so a zero count never reaches them.
            if (extractors.Count == 0)
            {
                storages_percents += (extractors_percents / 2.0f);
                reward_percents += (extractors_percents / 2.0f);
                extractors_percents = 0;
            }

            if (storages.Count == 0)
            {
                if (extractors_percents > 0)
                {
                    reward_percents += (storages_percents / 2.0f);
                    extractors_percents += (storages_percents / 2.0f);
                }
                else
                {
                    reward_percents += storages_percents;
                }
                storages_percents = 0;
            }

            // Without a headquarters, its share goes to whichever other kind still has one, split
            // in half if both do. For example, 0.4/0.4/0.2 becomes 0.5/0.5/0.
            if (hq == null)
            {
                if (extractors_percents > 0 && storages_percents > 0)
                {
                    storages_percents += (reward_percents / 2.0f);
                    extractors_percents += (reward_percents / 2.0f);
                }
                else if (extractors_percents > 0)
                {
                    extractors_percents += reward_percents;
                }
                else
                {
                    storages_percents += reward_percents;
                }

                reward_percents = 0;
            }

            int extractors_count = extractors.Count;
            int stotages_count = storages.Count;
            foreach (ExtractorBase extractor in extractors)
            {
                extractor.set_loot_capacity(
                    _avaliable_loot * (extractors_percents / extractors_count),
                    (float)max_avaliable_loot * (extractors_percents / extractors_count));
            }
            foreach (StorageBase storage in storages)
            {
                storage.set_loot_capacity(
                    _avaliable_loot * (storages_percents / stotages_count),
                    (float)max_avaliable_loot * (storages_percents / stotages_count));
            }
            // The headquarters' share is both its available loot and its current capacity, and
            // unlike the other buildings it gets no maximum.
            if(hq != null)
            {
                hq.avaliable_loot = _avaliable_loot * reward_percents;
                hq.current_capacity = hq.avaliable_loot;
            }
            
            return;
        }

        // Player defenders: every stash multiplies the loot of storages and the headquarters, so
        // two stashes of 1.5 give 2.25. Extractor loot is not multiplied.
        foreach (StashBase stash in stashes)
        {
            loot_multiplier *= stash.loot_multiplier;
        }
        
		float extractors_loot = 0;
		float storages_loot = 0;
		float hq_loot = 0;
		// Attacker HQ level minus defender HQ level, clamped to 0..4, selects the coefficient. An
		// attacker three levels above uses steal_hq_coef[3], and one level below uses index 0.
		int hqLevel = Config.app_user.hq_level - Config.current_user.hq_level;
		if(hqLevel < 0)
			hqLevel = 0;
		if(hqLevel > 4)
			hqLevel = 4;
		
		float hq_coef = SharedConfig.steal_hq_coef[hqLevel];
		
		// Indexed by defender HQ level minus one, so the defender's level must be at least 1.
		float extractors_cap = SharedConfig.steal_storages_factor[Config.current_user.hq_level-1];
		
		// Each extractor offers its current fill times steal_extractors_factor, scaled by hq_coef.
		// The maximum uses its class capacity instead of the fill.
		foreach (ExtractorBase extractor in extractors)
		{
			extractor.set_loot_capacity(hq_coef * extractor.get_current_fill() *SharedConfig.steal_extractors_factor, hq_coef * extractor.base_class.capacity*SharedConfig.steal_extractors_factor);
			extractors_loot += extractor.avaliable_loot;
		}
		
		int summ_cap = 0;
		foreach (StorageBase storage in storages)
		{
			summ_cap += storage.capacity;
		}

		// The lootable storage amount is the defender's money times the storage factor, capped by
		// steal_cap for the attacker's HQ level. The same cap applies to max money.
		float cap_money = Mathf.Min((long)Config.current_user.money*extractors_cap, SharedConfig.steal_cap[Config.app_user.hq_level-1]);
		float cap_max_money = Mathf.Min((long)Config.current_user.max_money*extractors_cap, SharedConfig.steal_cap[Config.app_user.hq_level-1]);
	
		// Each storage gets a capacity-weighted share of the cap, limited by its own capacity
		// times the factor. With capacities 3000 and 1000, factor 0.2 and cap_money 2000, the
		// first gets min(600, 1500) = 600 and the second min(200, 500) = 200, before hq_coef and
		// the stash multiplier.
		foreach (StorageBase storage in storages)
		{
			float percents = (float)storage.capacity / summ_cap;
			int money = (int)Mathf.Min((storage.capacity * extractors_cap),  (cap_money*percents));
			int max_money =(int)Mathf.Min((storage.capacity * extractors_cap),  (cap_max_money*percents));
			
			storage.set_loot_capacity(hq_coef * money * loot_multiplier, hq_coef * max_money * loot_multiplier);
			// _max_available_resources adds the storage amount before hq_coef and the multiplier
			// are applied.
			_max_available_resources += money;
			storages_loot += storage.avaliable_loot;
			
		}
		
				
		if (hq != null)
		{
			// The headquarters offers its full capacity times the stash multiplier, without
			// hq_coef.
			hq.avaliable_loot = hq.capacity * loot_multiplier;
			_max_available_resources += hq.capacity;
			hq.current_capacity = hq.avaliable_loot;
			hq_loot += hq.avaliable_loot;
		}
		
		_avaliable_loot = extractors_loot + storages_loot + hq_loot;
	}

    /// <summary>
    /// Lists damaged extractors as comma-separated "id:damage" pairs with one decimal, such as
    /// "14:0.5,20:1.0".
    /// </summary>
    public string GetExtractorsString()
    {
        List<string> extractors = new List<string>();
        foreach (var kv in _extractors_loot)
        {
            extractors.Add(kv.Value.item_id + ":" + kv.Value.damage_taken.ToString("0.0", System.Globalization.CultureInfo.InvariantCulture));
        }

        return string.Join(",", extractors.ToArray());
    }

    /// <summary>
    /// Takes stolen loot and subtracts, for each damaged extractor, its recorded capacity times
    /// damage_taken, then truncates to int. Stolen 500 and one extractor of capacity 200 with
    /// damage 0.5 give 400.
    /// </summary>
    public int player_stolen
    {
        get
        {
            float failed_resources = stolen_loot;
            foreach (var kv in _extractors_loot)
            {
                failed_resources -= kv.Value.capacity * kv.Value.damage_taken;
            }
            return (int)failed_resources;
        }
    }

    /// <summary>
    /// Logs the same split as player_stolen: loot taken from the base, and the remainder attributed
    /// to extractors.
    /// </summary>
    public void print_attack_stats()
    {
        float failed_resources = stolen_loot;
        foreach (var kv in _extractors_loot)
        {
            Debug.Log("Extractor " + kv.Value.item_id + " damaged for " + kv.Value.damage_taken);
            failed_resources -= kv.Value.capacity * kv.Value.damage_taken;
        }

        Debug.Log("Resources stolen from base : " + failed_resources);
        Debug.Log("Resources stolen from extractors : " + (stolen_loot - failed_resources));
    }

    /// <summary>
    /// Time.time at which the next backup is due. A value of 0 makes the first check pass at once.
    /// </summary>
    float _nextAttackBackupPending = 0f;

    /// <summary>
    /// Sends backups only during a started real attack while the defender record is flagged
    /// attacking. The next due time is set before sending, so one backup goes out per interval.
    /// </summary>
    public void FixedUpdate()
    {
        if (is_real_attack && Config.current_user.attacking && _nextAttackBackupPending < Time.time)
        {
            _nextAttackBackupPending = Time.time + Config.BATTLE_BACKUP_INTERVAL;
            send_battle_backup();
        }
        
    }

    /// <summary>
    /// Backups are sent only in PvP battle mode. The payload is JSON-encoded into a single backup
    /// parameter and queued as an urgent command with no callback.
    /// </summary>
    void send_battle_backup()
    {
        if (Config.mode != StageMode.MODE_PVP_BATTLE)
        {
            return;
        }
        Hashtable data = new Hashtable
        {
            {"second_user_id", Config.current_user.user_id},
            {"hq", DestructionManager.hq_destoyed ? 1 : 0},
            {"units", GetAttackedItemsString()},
            {"stolen", Mathf.RoundToInt(stolen_loot)},
            {"player_stolen", player_stolen},
            {"destroyed", DestructionManager.percents},
            {"user_heroes", heroes_by_user(Config.app_user.user_id)}
        };

        Config.request_queue.add_urgent_command("attack_backup", new Hashtable { { "backup", MiniJsonExtensions.toJson(data) } }, null);
    }

    /// <summary>
    /// Runs only before the attack is flagged as started. The army is the unit count, plus one per
    /// clan donation, plus each hero that is neither resting nor defending. Support units among the
    /// donations are added to support_units_count, which check_count adds to the dead.
    /// </summary>
    void init_attack()
    {
        if (!Config.current_user.attacking)
        {
            Config.current_user.attack_time = SharedConfig.player_attack_time;
            army_count = ItemsManager.units_count();
            support_units_count = ItemsManager.support_units_count;

            if (Config.app_user.has_clan)
            {
                MonoSingleton<AttackManager>.Instance.army_count += Config.app_user.ClanUser.donate_data.Count;
                foreach (DonateData data in Config.app_user.ClanUser.donate_data)
                {
                    Baseclass item = Shoppables.get_by_id(data.item_id);
                    if (item.get_param<bool>("_support"))
                    {
                        support_units_count++;
                    }
                }
                
            }

            foreach (var user_hero in HeroesManager.user_heroes())
            {
                if (!user_hero.is_resting && !user_hero.is_inDefence)
                {
                    MonoSingleton<AttackManager>.Instance.army_count++;
                }
            }

            
        }
    }

    /// <summary>
    /// Set by the first check_attack of an attack and cleared by start_attack_user_time and
    /// reset_attack. is_real_attack reads it.
    /// </summary>
    bool _real_attack_started = false;
    /// <summary>
    /// Only the first call per attack starts it, and that call also forces a backup on the next
    /// FixedUpdate.
    /// </summary>
    public void check_attack()
    {
        if (!_real_attack_started)
        {
            start_attack_user();
            _real_attack_started = true;
            _nextAttackBackupPending = 0f;
        }
    }

    /// <summary>
    /// Prepares the counts before the attack is flagged running. In PvP preview it also clears the
    /// field tool and asks the server to start the attack timer.
    /// </summary>
    public void start_attack_user_time()
    {
        if (!Config.current_user.attacking)
        {
            _real_attack_started = false;
            init_attack();
            
            if (Config.mode == StageMode.MODE_PVP_PREVIEW)
            {
                Config.field.set_tool("none");
                Config.request_queue.add_queued_command("start_attack_time", new Hashtable { { "second_user_id", Config.current_user.user_id } });
            }
        }
    }

    /// <summary>
    /// Chooses the start command by opponent: PvE, friend training, or a normal attack. The normal
    /// attack records a replay and sends the revenge log id, which is then cleared so later attacks
    /// send 0.
    /// </summary>
    void start_attack_user()
    {
        init_attack();

        if (Config.current_user.is_pve_user)
        {
            Config.request_queue.add_queued_command("start_pve_attack", new Hashtable());
        }
        else
        {
            MonoSingleton<ReplayManager>.Instance.start_record();
            if (Config.mode == StageMode.MODE_FRIEND_TRAINING) 
            {
                Config.request_queue.add_queued_command("start_training_attack", new Hashtable { { "second_user_id", Config.current_user.user_id } });    
            }
            else
            {
                Config.request_queue.add_queued_command("start_attack", new Hashtable
                {
                    {"second_user_id", Config.current_user.user_id},
                    { "log_id", _current_revenge_id },
                    {"time", Config.current_user.attack_time}
                });
                _current_revenge_id = 0;
            }
            
        }
    }
    
    
    public void reset_attack()
    {
        _current_revenge_id = 0;
        _real_attack_started = false;
    }

    /// <summary>
    /// Id of the attack log being revenged, greater than 0 while revenging.
    /// </summary>
    int _current_revenge_id = 0;
    public bool is_revenging
    {
        get
        {
            return _current_revenge_id > 0;
        }
    }

    public bool is_real_attack
    {
        get
        {
            return _real_attack_started;
        }
    }

    /// <summary>
    /// Stores the log id for start_attack_user to send, then switches to PvP preview and asks the
    /// server for the revenge target.
    /// </summary>
    public void revenge_user(int attack_log_id)
    {
        _current_revenge_id = attack_log_id;
        Config.scene.load_screen.close();
        Config.mode = StageMode.MODE_PVP_PREVIEW;
        Config.request_queue.add_queued_command("revenge_user", new Hashtable() { { "id", attack_log_id } });
    }

    /// <summary>
    /// Clears the inventory, defence units and heroes before switching to friend training mode and
    /// requesting the friend's base.
    /// </summary>
    public void train_attack(string user_id)
    {
        Config.scene.load_screen.close();
        Config.gui_manager.attack_units_panel.clear_inventory();
        Config.mode = StageMode.MODE_FRIEND_TRAINING;
        Config.gui_manager.attack_units_panel.restore_end_btn_position();
        DefenceUnitsManager.clear();
        HeroesManager.clear();
        Config.request_queue.add_queued_command("training_attack", new Hashtable() { { "attacked_user_id", user_id } });
    }
}
