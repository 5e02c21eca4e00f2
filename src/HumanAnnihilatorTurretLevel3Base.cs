/*
 * Sets up the level 3 human annihilator turret's stats, costs and upgrade link as a static
 * Hashtable. The static constructor fills it once and passes it, together with the
 * HumanAnnihilatorTurretLevel3 type, into a single shared Baseclass. The base_class override
 * returns that one object for every instance, so all level 3 turrets read the same table.
 */
using UnityEngine;
using System.Collections;
public class HumanAnnihilatorTurretLevel3Base : AnnihilatorTurretBase {
    private static System.Collections.Hashtable _data;
    public static Baseclass _base_class;
	public HumanAnnihilatorTurretLevel3Base()
	{
	}


    static HumanAnnihilatorTurretLevel3Base() {
        _data = new Hashtable();
            _data.Add("_id",298);
            _data.Add("_name","n_human_annihilator_turret");
            _data.Add("_description","d_human_annihilator_turret");
            _data.Add("_editor_category","buildings");
            _data.Add("_super_class","AnnihilatorTurretBase");
            _data.Add("_is_road",false);
            _data.Add("_prefab_path","Prefubs/Buildings/Human/annihilator/3");
            _data.Add("_shop_department","defence");
            // The {0} in the icon path is a composite-format placeholder and is stored here
            // unformatted.
            _data.Add("_shop_icon","{0}/images/icons/HumanAnnihilatorTurret.png");
            _data.Add("_shoppable",false);
            _data.Add("_move",true);
            _data.Add("_fake",false);
            _data.Add("_object_height",5.5f);
            _data.Add("_armor",1f);
            // Damage is 4.125f here against 3.125f at level 2. Range 35f and attack rate 8f stay
            // unchanged.
            _data.Add("_damage",4.125f);
            _data.Add("_range",35f);
            _data.Add("_speed",0f);
            _data.Add("_attack_rate",8f);
            _data.Add("_attack_aoe",0f);
            _data.Add("_agr_radius",0f);
            _data.Add("_rotation_speed",0f);
            _data.Add("_priority_tag",1);
            _data.Add("_hitpoints",1560f);
            _data.Add("_scale",0.89f);
            _data.Add("_sort_id",10000);
            _data.Add("_projectile_speed",0f);
// Create costs 4000000 money and cancel returns 2000000, which is half. The negative amount marks
// the charge and the positive one the refund.
_data.Add("_costs",
new RewardData(new Hashtable(){ {"create" , new RewardAction( new RewardRoll(0 /*priority*/,new RewardItem("money", -4000000, 0, 0))) },{"cancel" , new RewardAction( new RewardRoll(0 /*priority*/,new RewardItem("money", 2000000, 0, 0))) }}));
            _data.Add("_item_category","buildings");
            _data.Add("_primary_damage_multiplier",1f);
            _data.Add("_tag","turret7");
            _data.Add("_race","human");
            _data.Add("_width",2);
            _data.Add("_height",2);
            _data.Add("_preview_scale",1.5f);
            // Points the upgrade chain at HumanAnnihilatorTurretLevel4, while _level records 3 for
            // this table.
            _data.Add("_produce","HumanAnnihilatorTurretLevel4");
            _data.Add("_level",3);
            _data.Add("_stage_length",518400);
            _data.Add("_require_hg_level",8);
            _data.Add("_priorities",new int[]{-1} );
            _data.Add("_item_name","HumanAnnihilatorTurretLevel3");

            // Comes last, so the table is fully filled when Baseclass receives it.
            _base_class = new Baseclass(typeof(HumanAnnihilatorTurretLevel3), _data);
    }
	public override Baseclass base_class{get {return _base_class;}}

}
