/*
 * Shows one buyable unit type in a units dialog, with its icon, level, size and money cost, and
 * buys through a callback. init adds the icon sprite and saves the cost label's color, then
 * refresh fills the labels. Pressing and holding repeats purchases: OnPress resets the timer and
 * the delay, and FixedUpdate calls buy each time the delay passes. set_lock turns off the buy
 * button's collider, and tutorial_lock stops the repeat in FixedUpdate.
 */
using System.Collections;
using UnityEngine;

public class UnitsDialogItem : BaseGuiElement
{
    public UIButtonMessage info;
    public UIButtonMessage buy_btn;

    public UILabel counter;
    public UILabel size;
    public UILabel cost;
    public UILabel unit_name;
    public UILabel require;

    public GameObject icon_container;
    public GameObject hide_elements_container;

    public UISprite lock_sprite;

    /// <summary>
    /// True between a press and its release. Start and OnEnable clear it, so the item never begins
    /// in a held state.
    /// </summary>
    private bool isHold = false;
    /// <summary>
    /// Time of the last purchase. OnPress zeroes it, so a hold buys on the first FixedUpdate once
    /// game time is past the delay.
    /// </summary>
    private float _buy_unit_timer = 0;

    private bool tutor_lock = false;

    [HideInInspector]
    public BaseDialog wnd;

    public Baseclass baseclass;
    protected BaseclassCallbackDelegate _callback;
    protected UISprite icon_sprite;
    protected Color init_color;

    /// <summary>
    /// Seconds between repeated purchases in a hold. It starts at BUY_UNIT_DELAY_MAX and shrinks as
    /// the hold continues.
    /// </summary>
    private float buy_speed;

    public UnitsDialogItem()
    {
        

    }
    public override void Start()
    {
        if (info != null)
            setup_button(info, "on_info");
        isHold = false;
    }

    public virtual void init(Baseclass bc, BaseclassCallbackDelegate callback)
    {
        baseclass = bc;
        _callback = callback;

        icon_sprite = NGUITools.AddSprite(icon_container, Config.gui_manager.icons_atlas, baseclass.shop_icon);
        icon_sprite.MakePixelPerfect();
        icon_sprite.pivot = UIWidget.Pivot.Bottom;
        // Saved so refresh can restore the normal color after showing a price in red.
        init_color = cost.color;
        unit_name.text = bc.name;

        if (TutorialManager.tutorial_active == true)
        {
            var __collider = base.GetComponent<BoxCollider>();
            __collider.size = new Vector3(130, 120, 0);
            __collider.center = Vector3.zero;
        }

        refresh();
    }

    private void on_info()
    {
        Hashtable data = new Hashtable();
        data.Add("baseclass", baseclass);
        data.Add("upgrade", false);
        GenericBaseDialog<UnitInfoDialog>.show_dialog(data);
    }

    private void buy()
    {
        _buy_unit_timer = Time.time;
        if (_callback != null)
            _callback(baseclass);
    }

    public void OnEnable()
    {
        isHold = false;
    }

    private void FixedUpdate()
    {
        if (!this.collider.enabled || tutor_lock)
            return;
        if (isHold == true && Time.time > _buy_unit_timer + buy_speed)
        {
            // Each repeat takes one frame's time off the delay while it is above
            // BUY_UNIT_DELAY_MIN. The delay can end up to one step below the minimum, but never
            // below zero.
            if (buy_speed > Config.BUY_UNIT_DELAY_MIN)
                buy_speed = Mathf.Max(0f, buy_speed - Time.deltaTime);
            buy();
        }
       
    }
    private void OnPress(bool isPressed)
    {
        _buy_unit_timer = 0;
        buy_speed = Config.BUY_UNIT_DELAY_MAX;
        isHold = isPressed;
    }

    public virtual void refresh()
    {
        // The unit level minus one picks the drop key, so level 3 reads create_2.
        Hashtable next_level_drop = Config.reward_manager.get_drop("create_" + ( UpgradesManager.get_unit_level( baseclass ) - 1 ), baseclass.costs, 1.0f );

        int _c = -(int)next_level_drop["money"];
        cost.text = StringHelper.format_cost( _c, " " );
        if (_c > Config.app_user.money)
            cost.color = Color.red;
        else cost.color = init_color;

        // The info button is hidden for as long as the tutorial is active.
        if (TutorialManager.tutorial_active == true)
            info.gameObject.SetActive(false);
        else
            info.gameObject.SetActive(true);


        counter.text = UpgradesManager.get_unit_level(baseclass) + " " + LanguageManager.get_key("level");

        size.text = baseclass.size.ToString();
    }

    public void tutorial_lock()
    {
        tutor_lock = true;
    }

    /// <summary>
    /// Locked state is read back from the lock sprite's active flag, which set_lock sets.
    /// </summary>
    public bool IsLocked
    {
        get
        {
            return lock_sprite.cachedGameObject.activeSelf;
        }
    }

    /// <summary>
    /// Locking turns off buying, shows the lock sprite and requirement label, and hides the
    /// details. Unlocking reverses each of these.
    /// </summary>
    public virtual void set_lock(bool flag, string text = "")
    {
        this.buy_btn.collider.enabled = !flag;
        this.lock_sprite.cachedGameObject.SetActive(flag);
        this.require.cachedGameObject.SetActive(flag);
        hide_elements_container.SetActive(!flag);
    }

    public bool isFocused(Baseclass compareTo)
    {
        return baseclass == compareTo;
    }
}
