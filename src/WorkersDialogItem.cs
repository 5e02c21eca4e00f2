/*
 * Shop entry for buying workers, built from a DictionaryEntry whose key names the offer and whose
 * value is a Hashtable with name, description and reward. refresh reads the gold price from the
 * reward manager and fills the title and cost. buy opens a BuyDialog whose confirm callback queues
 * add_workers with the key. During the tutorial, the dialog has no close button and confirming
 * closes all windows.
 */
using System.Collections;
using UnityEngine;

public class WorkersDialogItem : ShopDialogItem
{
	private string _key;
	private int _cost;
	private string _name;
	private string _description;
	private string _icon;
	private DictionaryEntry _data;

	public WorkersDialogItem() {

	}

	public override void init(object data)
	{
		icon_gold.gameObject.SetActive(true);

	    _data = (DictionaryEntry)data;
        refresh(_data);
		// Runs after refresh because _key is only set there.
		this.name = _key;
	}
	
	public void refresh( object data )
	{
	    _data = (DictionaryEntry)data;
		_key = _data.Key.ToString();
        Hashtable baseclass = _data.Value as Hashtable;
        // A value that is not a Hashtable still updates _key but leaves the labels untouched.
        if (baseclass == null) 
            return;

        title.text = LanguageManager.get_key(baseclass["name"].ToString());
        
		Hashtable create_price = Config.reward_manager.get_drop("create", baseclass["reward"] as RewardData);
		// Gold costs come back negative from the drop and are flipped for display and for the
		// dialog.
		_cost = -(int) create_price["gold"];

        lock_text.text = string.Empty;
        set_lock(false);

        _description = LanguageManager.get_key(baseclass["description"].ToString());
        _name = LanguageManager.get_key(baseclass["name"].ToString());
        _icon = "HumanWorker";
        cost.text = _cost.ToString();
        setup_button(info,"on_info");
	}

    protected override void on_info()
    {
        base.on_info();
        // The info view reuses the lock text label to show the description.
        lock_text.text = _description;
    }

    protected override void hide_info()
    {
        base.hide_info();

        lock_text.text = string.Empty;
        // Calls the parameterless refresh overload, not refresh(object) above.
        refresh();
    }

    protected override void buy()
    {
        if (TutorialManager.tutorial_active)
        {
            TutorialManager.hide_arrow();

            Hashtable data = new Hashtable();
            data.Add("description", _description);
            data.Add("title", _name);
            data.Add("callback", (SimpleDelegate)on_buy_callback);
            data.Add("cost", _cost);
            data.Add("icon", _icon);
            // Only the tutorial variant hides the close button.
            data.Add("hide_close", true);
            GenericBaseDialog<BuyDialog>.show_dialog(data);
        }
        else
        {
            Hashtable data = new Hashtable();
            data.Add("description", _description);
            data.Add("title", _name);
            data.Add("callback", (SimpleDelegate)on_buy_callback);
            data.Add("cost", _cost);
            data.Add("icon", _icon);
            GenericBaseDialog<BuyDialog>.show_dialog(data);
        }
	}
	
    private void on_buy_callback()
    {
        // Sent as an urgent command, carrying the offer key.
        Config.request_queue.add_urgent_command("add_workers", new Hashtable { { "key", _key } }, null);
        if (TutorialManager.tutorial_active)
        {
            wnd.close_all();
        }
    }
}
