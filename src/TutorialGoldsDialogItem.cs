/*
 * The free gold pack offered during the tutorial in GoldsShopDialog. Buying it sends add_gold for
 * the pack at once (no payment and no confirmation) and raises on_buy, leaving the shop open for
 * the next tutorial step.
 */
using System.Collections;

public class TutorialGoldsDialogItem : GoldsDialogItem
{
    public event SimpleDelegate on_buy;

    protected override void buy()
    {
        buy_btn.enabled = false;
        Config.request_queue.add_urgent_command("add_gold", new Hashtable() { { "key", _key } });
        if (on_buy != null)
            on_buy();
    }
}
