/*
 * Shows the inventory as pages of cells, with one tab button per block of 12 slots the player
 * owns. init_dialog builds a single grid of cell objects and publishes the window through
 * m_currentWnd. The ActiveTab setter fills that same grid from the inventory list, offset by page.
 * refresh re-runs the setter to redraw the current page, recolours the tab buttons by how many
 * pages are owned, and shows the buy button only while a larger size is configured.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class InventoryWnd : GenericBaseDialog<InventoryWnd>
{
	/// <summary>
	/// The one shared set of cells; every page reuses them, changing only the items shown.
	/// </summary>
	private List<InventoryWndCell> m_items = new List<InventoryWndCell>();

	public int           m_tabCount = 2;
	public int           m_collumnCount = 6;
	public UIButtonMessage m_close;
	public UIButtonMessage m_buy;
	public UILabel title;
	public UIButtonMessage[] m_tabButtons;
	public GameObject[]  m_tabObjects;
	public Vector2       m_collumnItemBoundaries;
	public Vector3       m_gridOriginPos;

	public static InventoryWnd m_currentWnd;

	public Transform items_anhor;
	private GameObject[,]  m_invGrid;
	/// <summary>
	/// Null until a tab has been selected; ActiveTab reports that as -1.
	/// </summary>
	private int?           m_activeTab;

	public static string get_prefab_path()
	{
		return "Dialogs/InventoryWnd";
	}

	void OnDestroy()
	{
		m_currentWnd = null;
	}

	public override void Start()
	{
		title.text = LanguageManager.get_key("inventory_dialog_title");
		setup_button(m_close, "close");
		
		setup_button(m_buy, "BuyMoreSlots", LanguageManager.get_key("inventory_dialog_buy_slots"), "text");

		foreach (GameObject tabObject in m_tabObjects)
		{
			tabObject.SetActive(false);
		}

		ActiveTab = 0;

		refresh();
	}

	public override void refresh()
	{
		base.refresh();
		
		var activeTab = ActiveTab;
		if (activeTab >= 0)
		{
			// Clearing the field first makes the setter treat the same index as a change, forcing
			// the cells to be refilled with current data.
			m_activeTab = null;
			ActiveTab = activeTab;
		}
		else
		{
			ActiveTab = 0;
		}
		
		var btnCount = (int)Config.app_user.inventory_size / 12;
		foreach (UIButtonMessage button in m_tabButtons)
		{
			var button_sprite = button.GetComponent<UISprite>();
			// The first inventory_size / 12 buttons get the blue sprite and the rest get the
			// disabled one, e.g. a size of 24 colours buttons 0 and 1 blue.
			button_sprite.spriteName = "button_hud_" + (btnCount-- > 0 ? "blue" : "disabled");
		}
		
		var is_available = SharedConfig.inventory_slots.ContainsKey("inventory_" + Config.app_user.inventory_size);
		m_buy.gameObject.SetActive(is_available);
	}
	
	void BuyMoreSlots()
	{
		ItemsManager.BuySlotQuery(null, "increase_inventory_size_desc_rewarded", "increase_inventory_size_title", -1);
	}

	public override void close()
	{
		Config.gui_manager.shop_panel.btn_inventory.gameObject.SetActive(true);
		base.close();
	}

	public int ActiveTab
	{
		get
		{
			return m_activeTab ?? -1;
		}
		set
		{
			// Pages beyond the owned slots are ignored, leaving the current tab unchanged.
			if (value >= (int)Config.app_user.inventory_size / 12)
				return;

			if (m_activeTab != value)
			{
				// With no previous tab, page object 0 is the one hidden.
				m_tabObjects[m_activeTab ?? 0].SetActive(false);
				m_tabObjects[value].SetActive(true);
				
				var items = ItemsManager.get_inventory();
				// Each page covers m_tabCount rows of m_collumnCount cells. With the defaults (2
				// by 6), page 1 starts at inventory item 12. Cells past the end of the list get
				// null.
				var skipped = value * m_tabCount * m_collumnCount;
				
				foreach (InventoryWndCell cell in m_items)
				{
					var item = skipped < items.Count ? items[skipped] : null;
					
					cell.refresh(item);
					skipped++;
				}
			}
			
			m_activeTab = value;
		}
	}
	
	void OnTab(int i) 
	{
		ActiveTab = i;
	}
	
	void OnTab0() 
	{ 
		OnTab(0); 
	}
	void OnTab1() 
	{ 
		OnTab(1); 
	}
	void OnTab2() 
	{ 
		OnTab(2); 
	}
	void OnTab3() 
	{ 
		OnTab(3); 
	}

	public override void init_dialog(Hashtable param)
	{
		m_currentWnd = this;
		
		base.init_dialog(param);
		
		// Cells are laid out row by row: x advances by the column spacing, and each new row
		// returns to the origin x and steps down by the row spacing.
		m_invGrid = new GameObject[m_tabCount, m_collumnCount];

		List<GameObject> cells = new List<GameObject>();
		
		for (int i = 0; i < m_tabButtons.Length; ++i)
		{
			setup_button(m_tabButtons[i], "OnTab" + i, (i + 1).ToString(), "text");
		}

		GameObject cell = ResourcesManager.GetPrefab("UIItems/InventoryWndItem") as GameObject;

		Vector3 cornerPos = Vector3.zero;
		cornerPos += m_gridOriginPos;

		for (int i = 0; i < m_collumnCount * m_tabCount; i++)
		{
			cells.Add(NGUITools.AddChild(items_anhor.gameObject, cell));
		}

		IEnumerator<GameObject> iterator = cells.GetEnumerator();
		for (int tab = 0; tab < m_tabCount; ++tab)
		{
			for (int i = 0; i < m_collumnCount && iterator.MoveNext(); ++i)
			{
				GameObject row = iterator.Current;
				row.transform.localPosition = cornerPos;
				
				cornerPos.x += m_collumnItemBoundaries.x;

				m_invGrid[tab, i] = row;
				m_items.Add(row.GetComponent<InventoryWndCell>());
			}

			cornerPos.x = m_gridOriginPos.x;
			cornerPos.y -= m_collumnItemBoundaries.y;
		}
	}

	/// <summary>
	/// Always true for this window.
	/// </summary>
	public override bool animate
	{
		get
		{
			return true;
		}
	}
}
