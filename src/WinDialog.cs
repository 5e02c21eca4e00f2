/*
 * Shows the battle result: a title and sound for a win or a loss, the destruction percent and
 * stars, a centred row of loot icons, and cells for the units and scrolls used. Everything is
 * built in init_dialog from the params and from AttackManager. Friend training hides the loot and
 * money, and PvE users get no rating entry. Both OK and back close the dialog and send the scene
 * home.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class WinDialog : GenericBaseDialog<WinDialog>
{
	public UILabel title;
	public UILabel damage_value;
	public GameObject loot_object_anhor;
	public UILabel resources_label;
	public UILabel units_used_label;
	public UIGrid units_used_grid;
	public UIButtonMessage ok_btn;
	public GameObject star1, star2, star3;
	public GameObject training_label;
	
	private List<WinDialogLootIcon> _loot;
	private List<WinDialogLootIcon> _effects_loot;
	private List<WinDialogUnitItem> _units;

	public static string get_prefab_path()
	{
		return "Dialogs/WinDialog";
	}

	public override void Start()
	{
		base.Start();
		setup_button(ok_btn, "on_ok", LanguageManager.get_key("win_dialog_ok"), "text");
		resources_label.text = LanguageManager.get_key("win_dialog_total_resources");
	}
	
	public override void play_open_sound()
	{
		//dummy
	}

	public override void init_dialog(Hashtable param)
	{
		bool win = (bool)param["win"];
		title.text = (win) ? LanguageManager.get_key("win_dialog_title_win") : LanguageManager.get_key("win_dialog_title_lose");
		
		if(win)
		{
			SoundManager.Instance.play("gui/victory");
		}
		else
		{
			SoundManager.Instance.play("gui/defeat");
		}
		
		int destroyed = (int)param["damage"];
		damage_value.text = destroyed.ToString() + "%";
        // One star for 50 percent or the headquarters, two for both, three for full destruction.
        // Example: 60 percent without the headquarters lights only star1.
        star1.SetActive(destroyed >= 50 || DestructionManager.hq_destoyed);
        star2.SetActive(destroyed >= 50 && DestructionManager.hq_destoyed);
        star3.SetActive(destroyed >= 100);

		if (Config.mode == StageMode.MODE_FRIEND_TRAINING)
		{
			loot_object_anhor.SetActive(false);
			resources_label.cachedGameObject.SetActive(false);
			training_label.gameObject.SetActive(true);
			
			units_used_label.text = LanguageManager.get_key("win_dialog_possible_units_used");
		}
		else
		{
			units_used_label.text = LanguageManager.get_key("win_dialog_units_used");
		}
		
		_units = new List<WinDialogUnitItem>();
		_loot = new List<WinDialogLootIcon>();
		_effects_loot = new List<WinDialogLootIcon>();
		
		if (Config.mode != StageMode.MODE_FRIEND_TRAINING)
		{
			add_loot_item("money", (int)param["resources"]); 
		}

		if (!Config.current_user.is_pve_user)
		{
			add_loot_item("rating", (int)param["elo"]);
			
			// Tournament points appear only while t_strateg is active and the points are positive.
			if (TournamentManager.is_active("t_strateg") && (int)param["points"] > 0)
			{
				add_loot_item("points", (int)param["points"]);
			}
		}
		
		int hero_exp = 0;
		string hero_id = AttackManager.Instance.heroes_by_user(Config.app_user.user_id);
		// Hero experience: in PvP it is the exp param when the user has a hero; in PvE it is the
		// stage's hero_exp, given only with a hero, full destruction and a stage not already at
		// three stars.
		switch (Config.mode)
		{
			case StageMode.MODE_PVP_BATTLE:
				if (!string.IsNullOrEmpty(hero_id))
				{
					hero_exp = (int)param["exp"];
				}
				break;
		
			case StageMode.MODE_PVE_BATTLE:
			{
				UserPve pve = PveManager.pve_by_id(Config.current_user.level_id);
				if (!string.IsNullOrEmpty(hero_id) && pve.stars != 3 && destroyed >= 100)
				{
					hero_exp = pve.hero_exp;
				}
				break;
			}
		}

		foreach (KeyValuePair<string, int> drop in AttackManager.Instance.GetDrops())
		{
			add_loot_item (drop.Key, drop.Value);
		}
		
		if (hero_exp > 0)
		{
            add_loot_item ("hero_exp", hero_exp);
		}

		GameObject prefab = ResourcesManager.GetPrefab("UIItems/WinDialogUnitItem") as GameObject;
		fill_attacked_item_grid(prefab, AttackManager.Instance.GetAttackedUnits());
		// Scrolls used go into the same grid, after the units.
		fill_attacked_item_grid(prefab, AttackManager.Instance.GetUsedScrolls());
		units_used_grid.Reposition();
		
	}
	
	void fill_attacked_item_grid(GameObject prefab, Dictionary<Baseclass, int> items)
	{
		foreach (KeyValuePair<Baseclass, int> item_count in items)
		{
			GameObject go = NGUITools.AddChild(units_used_grid.gameObject, prefab);
			WinDialogUnitItem item = go.GetComponent<WinDialogUnitItem>();
			item.init(item_count.Key, item_count.Value);
			_units.Add(item);
		}
	}
	
	private void add_loot_item(string item_name, int count)
	{
		GameObject prefab = ResourcesManager.GetPrefab("UIItems/WinDialogLootIcon") as GameObject;
		GameObject go = NGUITools.AddChild(loot_object_anhor, prefab);
		WinDialogLootIcon loot_icon = go.GetComponent<WinDialogLootIcon>();
		loot_icon.init(item_name, count);
		
		// Names containing Scroll go to a second row 45 units lower, and each row is recentred
		// after every addition.
		if (!item_name.Contains("Scroll"))
		{
			_loot.Add(loot_icon);
			reposition_loot(_loot, 0);
		}
		else
		{
			_effects_loot.Add(loot_icon);
			reposition_loot(_effects_loot, -45);
		}
	}
	
	/// <summary>
	/// Centres a row on x = 0 by starting at minus half the summed width. Example: widths 40 and 60
	/// give a start of -50 and positions of -50 and -10.
	/// </summary>
	void reposition_loot(List<WinDialogLootIcon> loot, float marginY)
	{
		float items_width = 0;
		float x0 = 0;
		
		foreach (WinDialogLootIcon item in loot)
		{
			items_width += item.Width;
		}
		
		x0 -= items_width / 2;
		
		for (int i = 0; i < loot.Count; ++i)
		{
			loot[i].transform.localPosition = new Vector3(x0, marginY, 0);
			x0 += loot[i].Width;
		}
	}
	
	private void on_ok()
	{
		close();

		Config.scene.return_home();
        Config.scene.disable_restart = false;
	}
	
	public override void on_back()
	{
		// Back behaves exactly like OK.
		on_ok();
	}
	
	public override bool animate { get { return true; } }
}
