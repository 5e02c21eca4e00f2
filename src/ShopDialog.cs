/*
 * The hub of shop categories. Start wires seven category buttons to handlers with localized
 * captions and, in DEVELOP mode, hides the shield, premium and relics buttons. The resource, army,
 * defence and decor buttons carry badges that show LimitationManager's count of new content. The
 * four building categories open BuildingShopDialog with Shoppables content for the user's race, or
 * "common" for decor, and clear their new-content count first so the badge disappears. Relics,
 * shields and premium open their own dialogs.
 */
using System.Collections;
using UnityEngine;

public class ShopDialog : GenericBaseDialog<ShopDialog>
{
    public UIButtonMessage button_decoration;
    public UIButtonMessage button_defence;
    public UIButtonMessage button_premium;
    public UIButtonMessage button_resources;
    public UIButtonMessage button_shield;
    public UIButtonMessage button_army;
    public UIButtonMessage button_items;

    public UIButtonMessage close_btn;

    public UILabel title;

    public UILabel counter_resources;
    public UILabel counter_army;
    public UILabel counter_defence;
    public UILabel counter_decor;

    public GameObject counter_resources_container;
    public GameObject counter_army_container;
    public GameObject counter_defence_container;
    public GameObject counter_decor_container;

    public static string get_prefab_path() {
        return "Dialogs/ShopDialog";
    }

    public override void Start()
    {
        base.Start();
        setup_button(close_btn, "close");
        setup_button(button_items, "on_relics_shop", LanguageManager.get_key("shop_dialog_relics"), "text");
        setup_button(button_decoration, "on_decor_shop", LanguageManager.get_key("shop_dialog_decorations"), "text");
        setup_button(button_defence, "on_defence_shop", LanguageManager.get_key("shop_dialog_defence"), "text");
        setup_button(button_resources, "on_resource_shop", LanguageManager.get_key("shop_dialog_resource"), "text");
        setup_button(button_premium, "on_premium_shop", LanguageManager.get_key("shop_dialog_premium"), "text");
        setup_button(button_shield, "on_shilds_shop", LanguageManager.get_key("shop_dialog_sheild"), "text");
        setup_button(button_army, "on_army_shop", LanguageManager.get_key("shop_dialog_army"), "text");
        
        title.text = LanguageManager.get_key("shop_dialog_title");
        // The enum values are compared through int casts.
        if ((int)Config.mode == (int)Configuration.AppMode.DEVELOP)
        {
            button_shield.gameObject.SetActive(false);
            button_premium.gameObject.SetActive(false);
            button_items.gameObject.SetActive(false);
        }
        // Badges are computed once here and again only when a building category is opened.
        update_new_content_counters();
    }

    /// <summary>
    /// A badge is shown only for a positive count; zero or less hides its container.
    /// </summary>
    private void init_counter(UILabel label, GameObject container, string race, string department)
    {
        int count = LimitationManager.get_new_content_by_department(race, department);
        if (count > 0)
        {
            container.SetActive(true);
            label.text = count.ToString();
        }
        else
        {
            container.SetActive(false);
        }
    }

    private void update_new_content_counters()
    {
        init_counter(counter_resources, counter_resources_container, Config.app_user.race, "resource");
        init_counter(counter_army, counter_army_container, Config.app_user.race, "army");
        init_counter(counter_defence, counter_defence_container, Config.app_user.race, "defence");
        // Decor counts use the "common" race, matching the department that on_decor_shop opens.
        init_counter(counter_decor, counter_decor_container, "common", "decor");
    }

    private void show_buildings_shop(string race, string department, string title)
    {
        // Clearing before recounting is what makes this category's badge disappear as the shop
        // opens.
        LimitationManager.clear_content_by_department(race, department);
        update_new_content_counters();

        Hashtable data = new Hashtable();
        // The content and title keys are read by ShopDialogBase.init_dialog when the sub-dialog is
        // set up.
        data.Add("content", Shoppables.get_department(race, department));
        data.Add("title", title);
        GenericBaseDialog<BuildingShopDialog>.show_dialog(data);
    }

    private void on_defence_shop()
    {
        show_buildings_shop(Config.app_user.race, "defence", LanguageManager.get_key("shop_dialog_defence"));
    }

    private void on_resource_shop()
    {
        show_buildings_shop(Config.app_user.race, "resource", LanguageManager.get_key("shop_dialog_resource"));
    }

    private void on_army_shop()
    {
        show_buildings_shop(Config.app_user.race, "army", LanguageManager.get_key("shop_dialog_army"));
    }

    private void on_decor_shop()
    {
        show_buildings_shop("common", "decor", LanguageManager.get_key("shop_dialog_decorations"));
    }

    private void on_relics_shop()
    {
        Hashtable data = new Hashtable();
        // Relics come from the "common" "scrolls" department. No title is passed and no badge is
        // cleared.
        data.Add("content", Shoppables.get_department("common", "scrolls"));
        GenericBaseDialog<RelicsShopDialog>.show_dialog(data);
    }

    private void on_shilds_shop()
    {
        GenericBaseDialog<ShieldsShopDialog>.show_dialog(null);
    }

    private void on_premium_shop()
    {
        GenericBaseDialog<GoldsShopDialog>.show_dialog(null);
    }

    public override bool IsFullScreen
    {
        get
        {
            return true;
        }
    }
}
