/*
 * Lists the heroes an altar offers in a carousel of cards and shows the user's money and gold.
 * init_dialog adds one card per content entry between two cards started with null, then moves the
 * carousel one step to the right and calls refresh. Cards keep a reference to this dialog and can
 * ask is_hero_available whether the altar lists a hero; refresh updates the resource labels and
 * refreshes only the hero cards, which are the only ones kept in _items.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class HeroShopDialog : GenericBaseDialog<HeroShopDialog>
{
    Baseclass altar = null;
    /// <summary>
    /// Item names listed in the altar's "_heroes" parameter, set in init_dialog before any card is
    /// created.
    /// </summary>
    string[] available_heroes = null;

    List<HeroDialogItem> _items;

    // NGUI
    public UICarouselView view;
    public UILabel title;
    public UIButtonMessage btn_close;
    public UILabel gold;
    public UILabel money;

    public static string get_prefab_path()
    {
        return "Dialogs/HeroDialog";
    }

    public bool is_hero_available(Baseclass hero)
    {
        if (available_heroes.Contains(hero.item_name))
            return true;

        return false;

    }

    protected GameObject get_item_prefab()
    {
        return ResourcesManager.GetPrefab("UIItems/HeroDialogItem") as GameObject;
    }

    public override void init_dialog(Hashtable param)
    {
        setup_button(btn_close, "close");

        _items = new List<HeroDialogItem>();

        GameObject prefab = get_item_prefab();
        
        title.text = LanguageManager.get_key("hero_dialog_title");

        // Every content entry is expected to be a Baseclass, since its tag is compared with the
        // focus value.
        object[] content = param["content"] as object[];
        string focus = (string)param["focus"];
        altar = param["baseclass"] as Baseclass;
        available_heroes = altar.get_param<string[]>("_heroes");

        // adding "upgrade card" to carousel
        GameObject new_item = NGUITools.AddChild(view.gameObject, prefab);
        
        HeroDialogItem rect_item = new_item.GetComponent<HeroDialogItem>();
        rect_item.wnd = this;
        rect_item.init(null);
        view.add_item(new_item);

        // adding cards to carousel
        foreach (object o in content)
        {
            new_item = NGUITools.AddChild(view.gameObject, prefab);
            rect_item = new_item.GetComponent<HeroDialogItem>();
            rect_item.wnd = this;
            rect_item.init(o);

            // The card whose tag matches the requested focus gets a tutorial arrow on its speed-up
            // button.
            if ((o as Baseclass).tag == focus)
                TutorialManager.show_arrow_for(rect_item.speed_up_button.gameObject, 0, 40, -90, 2);

            _items.Add(rect_item);
            view.add_item(new_item);
        }

        // adding "upgrade card" to carousel
        new_item = NGUITools.AddChild(view.gameObject, prefab);
        rect_item = new_item.GetComponent<HeroDialogItem>();
        rect_item.wnd = this;
        rect_item.init(null);
        view.add_item(new_item);

        // Moves the view one step right, past the leading card.
        view.scroll_right(1, false);
        refresh();
    }

    void on_closed(BaseDialog dlg)
    {
        hide_hint_arrow();
    }

    void hide_hint_arrow()
    {
        TutorialManager.hide_arrow();
    }

    public override bool IsFullScreen
    {
        get
        {
            return true;
        }
    }

    public override void refresh()
    {
        // update resources
        money.text = StringHelper.format_cost((long)Config.app_user.money);
        gold.text = StringHelper.format_cost((int)Config.app_user.gold);
        
        // The two end cards aren't in _items, so only hero cards are refreshed.
        for (int i = 0; i < _items.Count; i++)
            _items[i].refresh();
    }

}
