/*
 * Premium shop dialog that lists gold packages, resource packs and the next worker on a
 * horizontally scrolled grid. init_dialog reads display flags from the param table, then either
 * builds the items straight away or, when no tutorial is active and the in-app purchase controller
 * is not ready, shows loading and builds them in on_shop_loaded. create_shop_items fills the grid
 * through init_items, sets the scroll step, focuses a tutorial arrow and later fires a tutorial
 * event. refresh keeps the worker tile in step with the player's worker count, and the
 * purchase-failure handler added in init_dialog is removed in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Playnomics.SDK;

public class GoldsShopDialog : GridShopDialog<GoldsShopDialog> {

	public UISprite gold_icon;
    /// <summary>
    /// The param table passed to init_dialog; kept so that create_shop_items can read it again
    /// after asynchronous loading.
    /// </summary>
    private Hashtable param;
    private WorkersDialogItem worker_dialog_item;
    /// <summary>
    /// The worker key last shown; refresh compares it with the current one to see whether a worker
    /// was bought.
    /// </summary>
    private string next_worker;

    private bool gold_only = false;
    private bool resource_only = false;
    public GameObject action_label;
    public GameObject bt_back_container;
    public UILabel action_text;

	public static string get_prefab_path()
	{
		return "Dialogs/GoldsShopDialog";
	}

	protected override GameObject get_item_prefab()
	{
		return ResourcesManager.GetPrefab("UIItems/GoldsDialogItem") as GameObject;
	}

    public override void init_dialog(Hashtable param)
    {
        // Every opening of the payment window is reported to statistics.
        StatisticsManager.on_open_payment_window();

        this.param = param;
        // Four columns are visible at once.
        items_visible = 4;
        title.text = LanguageManager.get_key("shop_dialog_premium");
        // Items come from config tables here rather than from a "content" array, so the list is
        // set up without the grid base's init_dialog.
        _items = new List<ShopDialogItem>();

        if (param != null)
        { 
            if (param.ContainsKey("title"))
            {
                title.text = LanguageManager.get_key(param["title"].ToString());
            }
            if (param.ContainsKey("gold_only"))
            {
                // Parsing via ToString accepts either a boolean value or a "true"/"false" string.
                gold_only = bool.Parse(param["gold_only"].ToString());
            }
            if (param.ContainsKey("resource_only"))
            {
                resource_only = bool.Parse(param["resource_only"].ToString());
            }
            if (param.ContainsKey("hide_back"))
            {
                bt_back_container.gameObject.SetActive(false);
            }
            if (param.ContainsKey("hide_close"))
            {
                close_btn.gameObject.SetActive(false);
            }
        }

        // The handler is removed again in OnDestroy.
        MonoSingleton<IAPController>.Instance.onPurchaseFailedToReward += on_failed_to_reward_user;

        // During a tutorial the shop is built at once, even if the purchase controller is not
        // ready.
        if (!TutorialManager.tutorial_active && !MonoSingleton<IAPController>.Instance.IsReadyForUse)
        {
            is_loading = true;
            MonoSingleton<IAPController>.Instance.PrepareForUse(on_shop_loaded);
        }
        else {
            create_shop_items();
            if (PVPTask.instance != null && PVPTask.instance.isStarted)
            {
                bt_back_container.gameObject.SetActive(false);
            }
        }
    }

	private void create_shop_items() {
		// подготавливаем и рассчитываем индекс отображаемого контента
		init_items(param);
		// With integer division, 12 items give 12 / 2 - 4 = 2 extra columns and a step of 0.5; 10
		// items give a step of 1.
		scroll_value = Mathf.Max(0f, 1f / (content_count / 2 - items_visible));

		refresh();

		if (param != null) {
			if (param.ContainsKey("offset")) {
                // A zero-delay Invoke runs setupCentered on a later frame, after the grid has been
                // laid out.
                Invoke("setupCentered", 0f);
            }
            else {
                view.ResetPosition();
            }

			if (param.ContainsKey("focus")) {
				// "focus" here is an index into _items, not a class as in the grid base.
				int index = (int) param["focus"];

				TutorialManager.show_arrow_for(_items[index].gameObject, 0, 70, -90, 2f);
			}
		}

		// For example, 8 items make 4 columns, all of which fit, so the scroll arrow is hidden.
		if ((int) ((float) content_count / 2) <= items_visible) {
			hide_arrow();
		}

        // The short delay lets the tutorial react once the items exist.
        Invoke("init_complete", 0.1f);
	}

    private void init_complete()
    {
        TutorialManager.tutorial_event.dispatchEvent(new SimpleEvent("gold_shop_dialog_init_complete"));
    }

	private void on_shop_loaded() {
		is_loading = false;
		create_shop_items();
	}

    private void init_items(Hashtable param)
    {
        // When "custom_items" is present it replaces the gold_only and resource_only flags; its
        // keys are added in the order gold, resource, worker, tutorial gold.
        if (param != null && param.ContainsKey("custom_items"))
        {
            Hashtable custom_items = param["custom_items"] as Hashtable;

            if (custom_items.ContainsKey("gold"))
            {
                init_gold_items(custom_items["gold"] as Hashtable, gold_item_prefab_name, "price");
            }

            if (custom_items.ContainsKey("resource"))
            {
                init_resource_items(custom_items["resource"] as Hashtable);
            }

            if (custom_items.ContainsKey("worker"))
            {
                init_worker_item();
            }

            if (custom_items.ContainsKey("tutorial_gold"))
            {
                init_gold_items(custom_items["tutorial_gold"] as Hashtable, "UIItems/TutorialGoldsShopItem", "price", true);
            }
        }
        else
        {
            if (gold_only)
            {
                init_gold_items();
            }
            else if (resource_only)
            {
                init_resources_items();
            }
            else
            {
                init_all_items();
            }
        }

        view.ResetPosition();
    }

    private string gold_item_prefab_name
    {
        get { return "UIItems/MobileGoldsBonusDialogItem"; }
    }

    private void init_gold_items()
    {
        init_gold_items(SharedConfig.goods, gold_item_prefab_name, "price");
    }

    private void init_resources_items()
    {
        init_resource_items(SharedConfig.resource);
    }

    private void init_all_items()
    {
        init_gold_items(SharedConfig.goods, gold_item_prefab_name, "price");

        init_resource_items(SharedConfig.resource);

        init_worker_item();
    }

    /// <summary>
    /// An entry is kept when force is set, when it is not hidden, or when it is a tutorial item and
    /// the gold-purchase quest has started but is not finished. The quest is only looked at for
    /// tutorial items.
    /// </summary>
    private List<DictionaryEntry> get_sorted_items_by_value(Hashtable data, string value_name, bool force = false)
    {
        var sorted_list = new List<DictionaryEntry>();
        var ignore_list = new List<string>();

        QuestBase quest = QuestManager.QuestById(PvpBranchBuyGold1QuestBase._base_class.class_id);

        foreach (DictionaryEntry item in data)
        {
            if (ignore_list.IndexOf(item.Key.ToString()) != -1)
            {
                continue;
            }

            var item_data = item.Value as Hashtable;
            var hidden = item_data.ContainsKey("hidden") && (bool)item_data["hidden"];
            var tutorial = item_data.ContainsKey("tutorial") && (bool) item_data["tutorial"];

            if (tutorial && quest.started && !quest.complited || force || !hidden)
            {
                sorted_list.Add(item);

                // An entry naming another in "replace" removes that entry if it was already added
                // and blocks it if it comes later, so the replacement works in either iteration
                // order.
                if (item_data.ContainsKey("replace"))
                {
                    ignore_list.Add(item_data["replace"].ToString());

                    for (int i = 0; i < sorted_list.Count; i++)
                    {
                        if (sorted_list[i].Key.ToString() == item_data["replace"].ToString())
                        {
                            sorted_list.Remove(sorted_list[i]);
                            i--;
                        }
                    }
                }
            }
        }

        // Ascending by the named field parsed as a float, e.g. prices 0.99, 4.99 and 9.99 in that
        // order.
        sorted_list.Sort(delegate(DictionaryEntry u1, DictionaryEntry u2)
        {
            float val_1 = float.Parse((u1.Value as Hashtable)[value_name].ToString());
            float val_2 = float.Parse((u2.Value as Hashtable)[value_name].ToString());
           
            return val_1.CompareTo(val_2);
        });

        return sorted_list;
    }

	private void init_gold_items(Hashtable goods, string prefab_name, string sort_field, bool force = false) {
        List<DictionaryEntry> sorted_data = get_sorted_items_by_value(goods, sort_field, force);

	    // The existing comment refers to tutorial calls, which pass force.
	    if (!force) // Не удаляем продукты с продажи когда вызывается туториал
	    {
            // Drops every non-tutorial item that the purchase controller does not recognise as a
            // product.
            sorted_data.RemoveAll(is_valid_google_iab_product);
	    }

        if (sorted_data.Count > 0)
        {
            load_gold_items(sorted_data, prefab_name, false);
        }
        else
        {
            List<DictionaryEntry> sorted_locked_data = get_sorted_items_by_value(goods, sort_field, force);
            load_gold_items(sorted_locked_data, prefab_name, true);
        }
    }

    private void load_gold_items(List<DictionaryEntry> content, string prefab_name, bool is_locked = false)
    {
        GameObject item_object = null;
        ShopDialogItem item_js = null;
        GameObject tile_object = ResourcesManager.GetPrefab(prefab_name) as GameObject;

        // Gold items fill two rows: 6 items give 3 per row, so items 0 to 5 land at (0,0), (1,0),
        // (2,0), (0,1), (1,1) and (2,1) when content_count starts at 0.
        int per_line = Mathf.Max(1, content.Count / 2);

        foreach (DictionaryEntry item in content)
        {
            item_object = NGUITools.AddChild(grid_items_container, tile_object);
            item_js = item_object.GetComponent<ShopDialogItem>();
            item_js.wnd = this;
            item_js.init(item);
            add_item(item_js, content_count % per_line, content_count / per_line);
            content_count++;

            if (is_locked)
            {
                item_js.disable();
            }
        }
    }

    private bool is_valid_google_iab_product(DictionaryEntry item_data)
    {
        Hashtable item = item_data.Value as Hashtable;
        string item_id = item["id"] as string;

        bool is_tutorial_item = item.ContainsKey("tutorial") && (bool)item["tutorial"];

        if (is_tutorial_item)
        {
            return false;
        }

        return !MonoSingleton<IAPController>.Instance.IsValidProduct(item_id);
    } 

	/// <summary>
	/// Resource items fill column by column, two per column: content_count 6 goes to column 3, row
	/// 0, and 7 to column 3, row 1.
	/// </summary>
	private void init_resource_items(Hashtable resources) {
		GameObject item_object = null;
		ResourceDialogItem item_js = null;
		GameObject tile_object = ResourcesManager.GetPrefab("UIItems/ResourceDialogItem") as GameObject;

		// сортируем продукты
		List<DictionaryEntry> sorted_data = get_sorted_items_by_value(resources, "percent");

		foreach (DictionaryEntry item in sorted_data) {
			item_object = NGUITools.AddChild(grid_items_container, tile_object);
			item_js = item_object.GetComponent<ResourceDialogItem>();
			item_js.wnd = this;
			item_js.init(item);
			add_item(item_js, content_count / 2, content_count % 2);
			
			// Resource packs are disabled when the player's money is already at its cap.
			if (Config.app_user.money >= Config.app_user.max_money) {
				item_js.disable();
			}

			content_count++;
		}
	}

	private void init_worker_item() {
        // The next worker key is derived from the current maximum, e.g. max_workers 3 gives
        // "worker_4"; no tile is added when the config has no such entry.
        next_worker = next_worker_reward_name();
        if (SharedConfig.workers.ContainsKey(next_worker))
        {
            DictionaryEntry item = new DictionaryEntry(next_worker_reward_name(), SharedConfig.workers[next_worker_reward_name()]);

            GameObject tile_object = ResourcesManager.GetPrefab("UIItems/WorkersDialogItem") as GameObject;
            GameObject item_object = NGUITools.AddChild(grid_items_container, tile_object);
            worker_dialog_item = item_object.GetComponent<WorkersDialogItem>();
            worker_dialog_item.wnd = this;
            worker_dialog_item.init(item);
            add_item(worker_dialog_item, content_count / 2, content_count % 2);
            content_count++;
        }
	}

	private void setupCentered() {
		view.SetDragAmount(1, 0, false);
	}

	/// <summary>
	/// Loading and single-category modes skip the worker update, since those grids may have no
	/// worker tile.
	/// </summary>
	public override void refresh() {
		base.refresh();

        if(is_loading || gold_only || resource_only) {
            return;
        }

        // A changed key means a worker was bought: the tile moves to the next offer, or is hidden
        // when the config has none.
        if(next_worker != next_worker_reward_name()) {
            object item = new object();
            next_worker = next_worker_reward_name();
            if(SharedConfig.workers.ContainsKey(next_worker)) {
                item = new DictionaryEntry(next_worker_reward_name(), SharedConfig.workers[next_worker_reward_name()]);
                if(worker_dialog_item != null) {
                    worker_dialog_item.refresh(item);
                }
            }
            else if(worker_dialog_item != null) {
                worker_dialog_item.gameObject.SetActive(false);
            }
        }
        else if(worker_dialog_item != null) {
            worker_dialog_item.refresh(new DictionaryEntry(next_worker_reward_name(), SharedConfig.workers[next_worker_reward_name()]));
        }

		base.refresh();
	}

    private string next_worker_reward_name() {
        return string.Format("worker_{0}", (int) Config.app_user.max_workers + 1);
    }
	
	/// <summary>
	/// Gold-shop tiles are 236 by 305 units.
	/// </summary>
	public override int item_width {
		get { return 236; }
	}

	public override int item_height {
		get { return 305; }
	}

	public override int margin_height {
		get {
			// Since add_item places rows at -margin_height - item_height * y, row 0 sits at y 148
			// and row 1 at -157.
			return -148;
		}
	}

	public ShopDialogItem get_shop_item(int index) {
		return _items[index];
	}

    private void on_failed_to_reward_user()
    {
        // Failure alerts are suppressed during the tutorial.
        if (TutorialManager.tutorial_active)
        {
            return;
        }

        Hashtable param = new Hashtable();
        param.Add("title", LanguageManager.get_key("buy_google_product_error_dialog_title"));
        param.Add("text", LanguageManager.get_key("reward_google_purchase_error_dialog_text"));
  
        GenericBaseDialog<AlertDialog>.show_dialog(param);
    }

    public void OnDestroy()
    {
        MonoSingleton<IAPController>.Instance.onPurchaseFailedToReward -= on_failed_to_reward_user;
    }

    public override void on_back() {
        // Back is ignored while the shop is still loading.
        if (!is_loading) {
            base.on_back();
        }
    }
}
