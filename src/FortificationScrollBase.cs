/*
 * Defines the fixed catalogue record for the fortification scroll. A static Hashtable of keyed
 * properties is built once and handed, together with the FortificationScroll type, to a single
 * Baseclass instance. The base_class override returns that instance, so every object of this class
 * reads the same shared record, and a change to _data reaches all of them.
 */
using System.Collections;
using JsonFx.Json;

public class FortificationScrollBase : SkillScrollBase
{
    /// <summary>
    /// Keys are underscore-prefixed strings, and values are boxed with their literal types: the
    /// stats are float (0f), while _id, _stack and _sort_id are int. A direct cast back must
    /// therefore use the same type. The _costs entry has a single create action whose one roll
    /// pairs -20 gold with +1 FortificationScroll.
    /// </summary>
    private static Hashtable _data = new Hashtable {
        {
            "_id",
            10007
        },
        {
            "_damage",
            0f
        },
        {
            "_attack_rate",
            0f
        },
        {
            "_hitpoints",
            0f
        },
        {
            "_range",
            0f
        },
        {
            "_speed",
            0f
        },
        {
            "_armor",
            0f
        },
        {
            "_editor_category",
            "scrolls"
        },
        {
            "_item_category",
            "inventory"
        },
        {
            "_super_class",
            "SkillScrollBase"
        },
        {
            "_shop_department",
            "scrolls"
        },
        {
            "_stack",
            1
        },
        {
            "_tag",
            "scroll"
        },
        {
            "_race",
            "common"
        },
        {
            "_sort_id",
            10000
        },
        {
            "_type",
            "attacking"
        },
        {
            "_target",
            "none"
        },
        {
            "_name",
            "fortification_scroll"
        },
        {
            "_shop_icon",
            "UpgradeScroll"
        },
        {
            "_description",
            "fortification_scroll_desc"
        },
        {
            "_shoppable",
            false
        },
        {
            "_crosshair",
            "spell_cursor_2"
        },
        {
            "_costs",
            new RewardData(new Hashtable {
                {
                    "create",
                    new RewardAction(
                        new RewardRoll[]
                        {
                            new RewardRoll(
                                0,
                                new RewardItem("gold", -20, 0, 0),
                                new RewardItem("FortificationScroll", 1, 0, 0)
                            )
                        }
                    )
                }
            })
        },
        {
            "_item_name",
            "FortificationScroll"
        }
    };

    /// <summary>
    /// Static field initializers run in textual order, so _data is already filled when this
    /// constructor runs. Moving this field above _data would pass null.
    /// </summary>
    public static Baseclass _base_class = new Baseclass(typeof(FortificationScroll), _data);

    /// <summary>
    /// Returns the stored static record rather than building one, so every call yields the same
    /// Baseclass object.
    /// </summary>
    public override Baseclass base_class
    {
        get {
            return _base_class;
        }
    }
}
