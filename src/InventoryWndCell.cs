/*
 * One inventory slot. refresh(InventoryItem) binds an item or empties the slot, and refresh() then
 * shows the delete button only while the icon is visible. Deleting asks for confirmation, removes
 * one unit locally through ItemsManager and queues remove_item, then refreshes the whole window
 * through InventoryWnd.m_currentWnd and this cell. Clicking a filled slot does something only for
 * AncientHeroScroll, opening the altar or the shop page that sells it.
 */
using P31;
using UnityEngine;
using System.Collections;

public class InventoryWndCell : BaseGuiElement
{
    /// <summary>
    /// The item class on display; it is cleared when the last unit is deleted.
    /// </summary>
    public Baseclass            m_displayedItem = null;

    public UIButtonMessage      button;
    public IconInstaller        icon;
    public UIButtonMessage      delete_btn;
    public UILabel              count;

    [HideInInspector] public InventoryItem m_item;

    public override void Start()
    {
        setup_button(button, "click");
    }

    public void on_delete_click()
    {
        Hashtable parameters = new Hashtable();

        parameters.Add("on_ok", new SimpleDelegate(Delete));
        parameters.Add("title", LanguageManager.get_key("remove_item_alert_title"));
        parameters.Add("text", LanguageManager.get_key("remove_item_alert_text", m_displayedItem.name));
        parameters.Add("cancel_label", LanguageManager.get_key("cancel"));

        GenericBaseDialog<AlertDialog>.show_dialog(parameters);
    }

    private void Delete()
    {
        var item_id = m_displayedItem.class_id;

        // The server command is queued only if the local removal succeeds; otherwise nothing
        // changes.
        if (ItemsManager.add_user_item(item_id, -1))
        {
            Config.request_queue.add_queued_command(
                "remove_item", new Hashtable()
                {
                    { "count", 1 },
                    { "item_id", item_id }
                });
        }
        else
        {
            return;
        }

        // Example: a count of 1 leaves nothing, so the cell is emptied; a count of 3 becomes 2 and
        // the cell is redrawn.
        if (m_item.count - 1 < 1)
        {
            m_displayedItem = null;

            InventoryWnd.m_currentWnd.refresh();

            refresh((InventoryItem)null);
        }
        else
        {
            m_item.count--;

            InventoryWnd.m_currentWnd.refresh();

            refresh(m_item);
        }

        return;
    }

    public void click()
    {
        if (m_item != null)
            ItemRegularClick();
    }
        
    private void ItemRegularClick()
    {
        // AncientHeroScroll is the only item with a click action.
        if (m_displayedItem.item_name == "AncientHeroScroll")
        {
            var objects = FieldCacheManager.get_from_cache(FieldCacheManager.TAG_CACHE, "altar");
            if (objects != null && objects.Count > 0)
            {
				(objects[0] as AltarBase).show_window();
            }
            else
            {
                // With no altar on the field, the shop department that sells the altar is opened
                // with focus on it.
                var altar = Shoppables.get_baseclass_by_tag("altar");

                var parameters = new Hashtable();
                parameters.Add("content", Shoppables.get_department(Config.app_user.race, altar.get_param<string>("_shop_department")));
                parameters.Add("focus", altar);
                parameters.Add("title", LanguageManager.get_key("shop_dialog_" + altar.get_param<string>("_shop_department")));

                GenericBaseDialog<BuildingShopDialog>.show_dialog(parameters);
            }

            InventoryWnd.m_currentWnd.hide();
        }
    }

    public void refresh(InventoryItem item)
    {
        m_item = item;

        if (m_item != null)
        {
            icon.gameObject.SetActive(true);

            m_displayedItem = m_item.user_item.baseclass;

            icon.depth = 4;

            icon.reliativeWidth = 100;
            icon.SetupIcon(m_item.user_item.baseclass.shop_icon);

            button.collider.enabled = true;

            setup_tooltip(button.gameObject, m_item.user_item.baseclass, TooltipType.ScrollDescription);

            count.cachedGameObject.SetActive(true);
            count.text = "x" + m_item.count;
        }
        else 
        {
            button.collider.enabled = false;

            count.cachedGameObject.SetActive(false);
            icon.gameObject.SetActive(false);
        }

        refresh();
    }

    /// <summary>
    /// Relies on the icon activity set by refresh(InventoryItem), so that overload must run first
    /// whenever the item changes.
    /// </summary>
    public void refresh()
    {
        if (icon.gameObject.activeSelf)
        {
            delete_btn.gameObject.SetActive(true);
            setup_button(delete_btn, "on_delete_click");
        }
        else
        {
            delete_btn.gameObject.SetActive(false);
        }
    }
}
