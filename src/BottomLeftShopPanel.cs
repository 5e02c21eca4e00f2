/*
 * Wires the bottom-left shop, inventory and achievements buttons to their dialogs and shows a
 * badge with a count of new shop content. setup_new_count shows the badge, and opening the shop
 * hides it again. The three tutorial handlers each open the building shop offering one buildsite
 * class, with back and close hidden.
 */
using UnityEngine;
using System.Collections;

public class BottomLeftShopPanel : BaseGuiElement 
{
	public UIButtonMessage btn_shop;
	public UIButtonMessage btn_inventory;
	public UIButtonMessage btn_achievments;
	public GameObject new_content_container;
	public UILabel new_content_count;
	
	// locale
	public UILabel label_shop;
	public UILabel label_inventory;	
	
	public override void Start()	
	{	
		setup_button(btn_shop, "on_shop");
		setup_button(btn_inventory, "on_inventory");
		setup_button(btn_achievments, "on_achievments");
		// Labels and the tooltip are filled once here, so they show text before any later language
		// change.
		update_language();
	}
	
	private void on_achievments()
	{
		QuestListDialog.show_dialog();
	}
	
	private void on_shop()
	{
		new_content_container.SetActive(false);
		ShopDialog.show_dialog();
	}
	
	private void on_tutorial_shop()
	{
		Hashtable data = new Hashtable();
		// The one-element content array limits the shop to that single class. Hiding back and
		// close leaves buying it as the only way forward.
		data.Add("content", new Baseclass[]{ObjectBase.class_baseclass_from_name("HumanGunTurretBuildsite")});
		data.Add("hide_back", true);
		data.Add("hide_close", true);
		BuildingShopDialog.show_dialog(data);
	}

	private void on_tutorial_shop2()
	{
		Hashtable data = new Hashtable();
		data.Add("content", new Baseclass[]{ObjectBase.class_baseclass_from_name("HumanStorageBuildsite")});
		data.Add("hide_back", true);
		data.Add("hide_close", true);
		BuildingShopDialog.show_dialog(data);
	}
	
	private void on_tutorial_shop3()
	{
		Hashtable data = new Hashtable();
		data.Add("content", new Baseclass[]{ObjectBase.class_baseclass_from_name("HumanBarraksBuildsite")});
		data.Add("hide_back", true);
		data.Add("hide_close", true);
		BuildingShopDialog.show_dialog(data);
	}
	
	public void on_inventory()
	{
		InventoryWnd.show_dialog();
		// Hides any tooltip still showing, for example from the button, once the inventory opens.
		Tooltip.hide();
	}
	
	public void setup_new_count(int count)
	{
		new_content_container.SetActive(true);
		new_content_count.text = count.ToString();
	}
	
	// locale
	public override void update_language()
	{
		label_shop.text = LanguageManager.get_key("hud_btn_shop");
		label_inventory.text = LanguageManager.get_key("hud_btn_inventory");
		setup_tooltip(btn_achievments.gameObject, LanguageManager.get_key("tooltip_achievments"), TooltipType.String);
	}
}
