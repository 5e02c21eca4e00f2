/*
 * Fills one summary row from a Hashtable: name, user level, HQ level, money and gold, plus the
 * shop icon of the HumanHg class at that HQ level. Start sets the fixed captions, and from_hash
 * sets the values and the deleted marker.
 */
using System.Collections;
using UnityEngine;

public class IntegrationChangeDialogItem : MonoBehaviour
{
    public IconInstaller icon;

    public UILabel title;
    public UILabel level_label;
    public UILabel hq_label;
    public UILabel deleted_label;

    public UILabel level_value;
    public UILabel hq_value;
    public UILabel money_value;
    public UILabel gold_value;

    public GameObject deleted_container;

    void Start()
    {
        level_label.text    = LanguageManager.get_key("integration_user_level");
        hq_label.text       = LanguageManager.get_key("integration_base_level");
        deleted_label.text  = LanguageManager.get_key("integration_base_will_delete");
    }

    public void from_hash(Hashtable data)
    {
        title.text      = data["name"].ToString();
        level_value.text = data["level"].ToString();
        hq_value.text    = data["hq_level"].ToString();

        // hq_level must parse as an int, since it chooses the level of HumanHg that supplies the
        // icon.
        int level = int.Parse(data["hq_level"].ToString());

        Baseclass human = ObjectBase.class_level_baseclass(ObjectBase.class_baseclass_from_name("HumanHg"), level);

        money_value.text = StringHelper.format_cost(int.Parse(data["money"].ToString()));
        gold_value.text  = StringHelper.format_cost(int.Parse(data["gold"].ToString()));

        icon.IconScale = new Vector2(172, 172);
        icon.depth = 13;

        icon.SetupIcon(human.shop_icon);

        // The marker shows whenever the "deleted" key exists, whatever its value.
        deleted_container.SetActive(data.ContainsKey("deleted"));
    }
}
