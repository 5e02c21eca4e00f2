/*
 * Fills the clan tournament ranking once. init starts the load and turns on the dialog's loading
 * state. on_loaded builds one row per clan, shows the player's clan separately and clears the
 * loading state.
 */
using System;
using UnityEngine;

public class RatingClansTournament : BaseGuiElement
{
    public ClanTournamentListItem players_clan;
    public BaseDialog parent_dialog;
    public UIGrid grid;
    public UIScrollView view;

    private bool _inited = false;

    public void init()
    {
        // _inited makes later init calls do nothing, so rows are not added twice.
        if(!_inited)
        {
            players_clan.gameObject.SetActive(false);
            _inited = true;
            parent_dialog.is_loading = true;
            ClanTournamentManager.load(on_loaded);
        }
    }

    private void on_loaded()
    {
        GameObject clan_prefab = ResourcesManager.GetPrefab("UIItems/ClanTournamentListItem") as GameObject;
        var clans = ClanTournamentManager.get_clans();
        // Sorted by Score, highest first.
        clans.Sort(delegate(TournamentClan x, TournamentClan y)
        {
            if(x.Score > y.Score)
                return -1;
            if (x.Score < y.Score)
                return 1;
            return 0;
        });

        foreach (var info in clans)
        {
            // Stops at the first clan whose Place exceeds clans_top_size, which relies on Place
            // rising along the sorted order.
            if(info.Place > SharedConfig.clans_top_size)
                break;

            var instance = NGUITools.AddChild(this.grid.gameObject, clan_prefab);
            var item = instance.GetComponent<ClanTournamentListItem>();

            item.init(info);
        }

        this.grid.Reposition();
        // An Id above 0 means the player belongs to a clan; otherwise the separate row stays
        // hidden.
        if(ClanTournamentManager.player_clan.Id > 0)
        {
            this.players_clan.gameObject.SetActive(true);
            this.players_clan.init(ClanTournamentManager.player_clan);
        }
        else
        {
            this.players_clan.gameObject.SetActive(false);
        }


        this.view.ResetPosition();
        this.parent_dialog.is_loading = false;
    }
}
