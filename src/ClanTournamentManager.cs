/*
 * Requests clan tournament standings as an urgent command, and on the response builds the clan
 * list and the player's clan, then calls the stored callback once. Timing comes from shared
 * config: the active tournament repeats every duration plus restart seconds from its start_time,
 * and the part after duration is a pause. Prize lookup takes the smallest prize threshold at or
 * above a place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ClanTournamentManager
{
	private static List<TournamentClan> _clans;
	private static TournamentClan _player_clan;
	private static SimpleDelegate _on_loaded;

	public static void load(SimpleDelegate on_loaded)
	{
		if (on_loaded != null)
		{
			// A null argument keeps the earlier callback; load_response clears it after calling
			// it.
			_on_loaded = on_loaded;
		}
		Config.request_queue.add_urgent_command("get_clan_tournament", null);
	}

	public static List<TournamentClan> get_clans()
	{
		return _clans;
	}

	public static TournamentClan player_clan
	{
		get {
			return _player_clan;
		}
	}

	public static int seconds_left
	{
		get {
			int server_time = Config.scene.server_time;
			int tournament_start = (int)active_tournament["start_time"];
			int turntaunment_loop = (int)active_tournament["duration"] + (int)active_tournament["restart"];
			// Example: start 1000, duration 600, restart 400 gives a 1000-second loop; at server
			// time 2300 the loop index is 1 and 300 seconds are left, and at 2700 the result is
			// -100, so it is in the pause.
			int loop_index = (server_time - tournament_start) / turntaunment_loop;

			int tournament_left = loop_index * turntaunment_loop + tournament_start - server_time + (int)active_tournament["duration"];
			return tournament_left;
		}
	}

	public static bool tournament_active
	{
		get {
			return seconds_left > 0;
		}
	}

	public static void add_clan_score(int amount)
	{
		if (_player_clan != null)
		{
			_player_clan.Score += amount;
		}
	}

	public static void set_clan_score(int amount)
	{
		if (_player_clan != null)
		{
			_player_clan.Score = amount;
		}
	}

	public static Hashtable active_tournament
	{
		get 
		{
			// The active entry holds the key of the tournament that is running.
			return SharedConfig.clan_tournaments[SharedConfig.clan_tournaments["active"]] as Hashtable;
		}
	}

	public static Hashtable tournament_by_key(string key)
	{
		return SharedConfig.clan_tournaments[key] as Hashtable;
	}

	public static int get_reward_for_place(string tournament_key, int place)
	{
		Hashtable prizes = tournament_by_key(tournament_key)["prizes"] as Hashtable;
		List<int> prize_keys = new List<int>();
		foreach (string key in prizes.Keys)
		{
			prize_keys.Add(int.Parse(key));
		}
		// Keys are parsed to ints before sorting, so "10" sorts after "2".
		prize_keys.Sort(
			delegate(int x, int y)
			{
				if (x > y) return 1;
				if (x < y) return -1;
				else return 0;
		});

		for (int i=0; i < prize_keys.Count; i++)
		{
			// With keys 1, 3 and 10 and place 5, key 10 is chosen; places past every key fall
			// through to 100.
			if (prize_keys[i] >= place)
			{
				RewardData reward = (prizes[prize_keys[i].ToString()] as Hashtable)["reward"] as RewardData;
				Hashtable drop    = Config.reward_manager.get_drop("pick", reward, 1);

				return (int)drop["gold"];
			}
		}

		return 100;
	}

	public static void load_response(Hashtable data)
	{
		// Responses without the winners key are ignored and the callback isn't called.
		if (data.ContainsKey("clan_tournament_winners"))
		{
			_player_clan = new TournamentClan();
			if (data.ContainsKey("clan_tournament_players_clan"))
			{
				Hashtable player_clan_data = data["clan_tournament_players_clan"] as Hashtable;
				_player_clan.from_hash(player_clan_data);
			}
			else
			{
				// An Id of -1 marks a player without a tournament clan.
				_player_clan.Id = -1;
			}

			_clans = new List<TournamentClan>();

			var winners_table = data["clan_tournament_winners"] as Hashtable;
			int min_score = int.MaxValue;
			if (winners_table != null)
			{
				foreach (DictionaryEntry entry in winners_table)
				{
					var clan = new TournamentClan();
					clan.from_hash(entry.Value as Hashtable);
					// The lowest winner score stays int.MaxValue if the table is empty.
					min_score = Mathf.Min(min_score, clan.Score);

					if (clan.Id == Config.app_user.clan_id)
					{
						_player_clan.Place = clan.Place;
					}

					_clans.Add(clan);
				}
			}

			// запасная ветвь, в случае если бэк не рассчитал место, то на клиенте высчитывается прогнозируемое
			if (_player_clan.Place == 0)
			{
				// Estimate: score 250 against a lowest winner score of 1000 gives 0.75, so with 10
				// clans the place is 11 + 15000 = 15011; a score at or above the lowest gives 11.
				var order_hack = 1f - Mathf.Min((float)_player_clan.Score / (float)min_score, 1f);
				_player_clan.Place = _clans.Count + 1 + (int)(order_hack * 20000);
			}

			if (_on_loaded != null)
			{
				_on_loaded();
				_on_loaded = null;
			}
		}
	}
}
