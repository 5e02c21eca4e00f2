/*
 * Lists the player's app friends as RatingItem rows, highest rating first; the list is built from
 * Start, and the scroll view is then reset.
 */
using System;
using UnityEngine;

public class RatingFriendsPanel : BaseGuiElement
{
    public UIGrid grid;
    public UIScrollView view;

    #region BaseGuiElement implementation


    public override void Start()
    {
        init();
    }

    #endregion

    public void init()
    {
        var all_friends = socialapi.FriendsAppList.getFullFriendsInfo();

        if (all_friends != null)
        {
            GameObject rating_prefab = ResourcesManager.GetPrefab("UIItems/RatingItem") as GameObject;
            all_friends.Sort(delegate(socialapi.SocApiUser l, socialapi.SocApiUser r)
            {
                if (l.rating > r.rating)
                    return -1;
                if (l.rating < r.rating)
                    return 1;
                return 0;
            });
            int i = 0;
            // Friends with a level of 0 or less get no row and take no position, so positions stay
            // consecutive among the friends shown.
            foreach (var friend in all_friends)
            {
                if (friend.level > 0) {
                    var instance = NGUITools.AddChild(this.grid.gameObject, rating_prefab);
                    var item = instance.GetComponent<RatingItem>();
                    item.init(friend, ++i);
                }
            }

            this.grid.Reposition();
        }

        // A zero-delay Invoke runs reset_position on a later frame rather than inside init; it
        // runs even when the friend list is null.
        Invoke("reset_position", 0);
    }

    private void reset_position()
    {
        this.view.ResetPosition();
        this.view.refresh_scrollbar();
    }
}
