/*
 * Holds one attack-log entry built from a server hashtable and exposes it as read-only properties,
 * except Flag, which can also be set. from_json_data creates an instance and fills it through
 * from_hash, which reads the top-level fields first and then the optional opponent data.
 */
using System;
using System.Collections;

#pragma warning disable 414

public class AttackListItemBase
{
    #region Public properties

    public int Buildings { get { return _buildings; } }
    /// <summary>
    /// Any nonzero revenged value counts as true.
    /// </summary>
    public bool Revenged { get { return _revenged != 0; } }
    public bool HasReplay { get { return !String.IsNullOrEmpty(_replay_hash); } }
    public String ReplayFilename { get { return _replay_hash; } }
    public int Money { get { return _money; } }
    public int DbId { get { return _dbId; } }
    public int Success { get { return _success; } }
    public string Title { get { return _title; } }
    public string Units { get { return _units; } }
    public int EndTime { get { return _end_time; } }
    public int PvpPoints { get { return _pvp_points; } }
    public int ClanIcon { get { return _attacker_clan_icon; } }
    public string ClanName { get { return _attacker_clan_name; } }
    public string AttackerNetworkId { get { return _attacker_network_id; } }
    public int AttackerClanId { get { return _attacker_clan_id; } }
    public int Flag { get { return _flag; } set { _flag = value; } }
    public int Rating { get { return _rating; } }
    public int Stars { get { return _stars; } }
    public int Level { get { return _level; } }
    /// <summary>
    /// Flag 3 counts as both training and attack, because IsTraining accepts 3 or 4 and IsAttack
    /// accepts 2 or 3.
    /// </summary>
    public bool IsTraining { get { return _flag == 4 || _flag == 3; } }
    public bool IsAttack { get { return _flag == 2 || _flag == 3; } }

    #endregion

    #region Marshaling

    /// <summary>
    /// Every top-level key read here must be present and non-null, since ToString is called on the
    /// value directly. A value that fails int.TryParse leaves its field at 0.
    /// </summary>
    public void from_hash(Hashtable data)
    {
        int.TryParse(data["stolen_money"].ToString(), out _money);
        _units = data["units"].ToString();
        int.TryParse(data["id"].ToString(), out _dbId);
        int.TryParse(data["destroyed"].ToString(), out _buildings);
        int.TryParse(data["success"].ToString(), out _success);
        int.TryParse(data["end_time"].ToString(), out _end_time);
        int.TryParse(data["flag"].ToString(), out _flag);
        int.TryParse(data["stars"].ToString(), out _stars);
        int.TryParse(data["rating"].ToString(), out _rating);

        int.TryParse(data["revenged"].ToString(), out _revenged);

        // An empty replay string makes HasReplay false.
        _replay_hash = data["replay"].ToString();

        // If the opponent entry is missing or is not a Hashtable, the title, points, level and all
        // clan fields keep their defaults.
        var opp_data = data["opponent"] as System.Collections.Hashtable;
        if (opp_data != null)
        {
            // try lookup opponent data
            if (opp_data.Contains("name") && opp_data["name"]!=null)
            {
                _title = opp_data["name"].ToString();
            }
            else
            {
                _title = "Noname";
            }

            // Opponent numbers use int.Parse, so a present but non-numeric value throws instead of
            // falling back. PvpPoints comes from the opponent's rating and is separate from the
            // top-level rating held in Rating.
            if (opp_data.Contains("rating"))
            {
                _pvp_points = int.Parse(opp_data["rating"].ToString());
            }
            else
            {
                _pvp_points = 0;
            }

            if (opp_data.Contains("level"))
            {
                _level = int.Parse(opp_data["level"].ToString());
            }
            else
            {
                // An opponent with no level is shown as level 1.
                _level = 1;
            }

            if (opp_data.Contains("clan_name") && opp_data["clan_name"] != null)
            {
                _attacker_clan_name = opp_data["clan_name"].ToString();
            }
            else
            {
                _attacker_clan_name = string.Empty;
            }

            // Clan icon, clan id and user id have no fallback branch and keep 0 or null when
            // absent.
            if (opp_data.Contains("clan_icon"))
                _attacker_clan_icon = int.Parse(opp_data["clan_icon"].ToString());

            if (opp_data.Contains("clan_id"))
                _attacker_clan_id = int.Parse(opp_data["clan_id"].ToString());

            if (opp_data.Contains("user_id"))
                _attacker_network_id = opp_data["user_id"].ToString();
        }
    }

    public static AttackListItemBase from_json_data(Hashtable data)
    {
        AttackListItemBase res = new AttackListItemBase();
        res.from_hash(data);
        return res;
    }

    #endregion

    #region Private fields

    private int _money;
    private int _buildings;
    private int _dbId;
    private string _units;
    private int _success;
    private string _title;
    private int _end_time;
    private int _pvp_points;
    private string _attacker_clan_name;
    private int _attacker_clan_icon;
    private string _attacker_network_id;
    private int _attacker_clan_id;
    private int _flag;
    private int _stars;
    private int _level;
    private int _rating;
    private int _revenged;
    private string _replay_hash;

    #endregion
}
