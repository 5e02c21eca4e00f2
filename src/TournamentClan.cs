/*
 * Fills one clan standing from a server hashtable. Name, icon, member capacity, id and member
 * count are required and throw when missing. Position, rating, delta and medals are optional, and
 * keep their previous values when absent.
 */
using System.Collections;
using UnityEngine;
using JsonFx.Json;

public class TournamentClan 
{
    public int Score{get;set;}
    public int Id{get;set;}
    public int MaxMembers{get;set;}
    public int Members{get;set;}
    public int ClanIcon{get;set;}
    public string Name{get;set;}
    public int Delta{get;set;}
    public int Place{get;set;}
    public int[][] Medals{get;set;} 
    public TournamentClan()
    {
    }

    public void from_hash(Hashtable data)
    {
        Name = data["name"].ToString();
        ClanIcon = int.Parse(data["icon"].ToString());
        MaxMembers = int.Parse(data["max_members"].ToString());
        Id = int.Parse(data["clan_id"].ToString());
        Members = int.Parse(data["users_count"].ToString());
        if (data.Contains("position"))
        {
            Place = int.Parse(data["position"].ToString());
        }
        if (data.Contains("rating"))
        {
            Score = int.Parse(data["rating"].ToString());
        }
    	if (data.Contains("delta"))
        {
            Delta = int.Parse(data["delta"].ToString());       
        }
        // Medals arrive as comma-separated pairs, each joined by a colon: "1:3,2:5" becomes {{1,
        // 3}, {2, 5}}. An empty string leaves Medals unchanged, and a pair without a colon throws.
        if (data.ContainsKey("medals"))
        {
            var string_medals = data["medals"] as string;
            if (string_medals.Length > 0)
            {
                var medals = string_medals.Split(',');
                Medals = new int[medals.Length][];
                int i = 0;
                foreach (var place in medals)
                {
                    var val = place.Split(':');

                    Medals[i] = new int[2];
                    Medals[i][0] = int.Parse(val[0]);
                    Medals[i][1] = int.Parse(val[1]);
                    i++;
                }
            }
        }
    }
}
