/*
 * Gives the level 4 human artillery turret its stat, cost and upgrade entries in a static
 * Hashtable. The static constructor builds the table once and pairs it with the
 * HumanArtileryTurretLevel4 type in a shared Baseclass that base_class returns. Its _produce names
 * HumanArtileryTurretLevel5.
 */
using UnityEngine;
using System.Collections;
public class HumanArtileryTurretLevel4Base : HumanArtileryControllerBase {
    private static System.Collections.Hashtable _data;
    public static Baseclass _base_class;
	public HumanArtileryTurretLevel4Base()
	{
	}


    static HumanArtileryTurretLevel4Base() {
        _data = new Hashtable();
            _data.Add("_id",81);
            _data.Add("_name","n_human_artilery");
            _data.Add("_description","d_human_artilery");
            _data.Add("_editor_category","buildings");
            _data.Add("_super_class","HumanArtileryControllerBase");
            _data.Add("_is_road",false);
            _data.Add("_prefab_path","Prefubs/Buildings/Human/human_art_l4");
            _data.Add("_shop_department","buildings");
            _data.Add("_shop_icon","{0}/images/icons/HumanArtileryTurret.png");
            _data.Add("_shoppable",false);
            _data.Add("_move",true);
            _data.Add("_fake",false);
            _data.Add("_object_height",6f);
            _data.Add("_armor",1f);
            // Damage jumps by 23, from 39f to 62f, a larger step than the 8 between the earlier
            // levels.
            _data.Add("_damage",62f);
            _data.Add("_range",35f);
            _data.Add("_speed",0f);
            _data.Add("_attack_rate",0.769f);
            _data.Add("_attack_aoe",5f);
            _data.Add("_agr_radius",0f);
            _data.Add("_rotation_speed",0f);
            _data.Add("_priority_tag",1);
            _data.Add("_hitpoints",1200f);
            // Scale grows by 0.02 per level, from 0.9f at level 1 to 0.96f here.
            _data.Add("_scale",0.96f);
            _data.Add("_sort_id",10000);
            _data.Add("_projectile_speed",45f);
// Create costs 4000000 money and cancel returns 2000000, which is half.
_data.Add("_costs",
new RewardData(new Hashtable(){ {"create" , new RewardAction( new RewardRoll(0 /*priority*/,new RewardItem("money", -4000000, 0, 0))) },{"cancel" , new RewardAction( new RewardRoll(0 /*priority*/,new RewardItem("money", 2000000, 0, 0))) }}));
            _data.Add("_item_category","buildings");
            _data.Add("_primary_damage_multiplier",1f);
            _data.Add("_tag","turret2");
            _data.Add("_race","human");
            _data.Add("_width",2);
            _data.Add("_height",2);
            _data.Add("_preview_scale",2f);
            _data.Add("_produce","HumanArtileryTurretLevel5");
            _data.Add("_target_hit_effect","Prefubs/Misc/Particles/ArtilleryHit");
            // _stage_length 518400 doubles again from level 3's 259200.
            _data.Add("_stage_length",518400);
            _data.Add("_level",4);
            _data.Add("_require_hg_level",8);
            _data.Add("_priorities",new int[]{-1} );
            _data.Add("_item_name","HumanArtileryTurretLevel4");

            // Runs last in the static constructor, after all keys are in the table, so the
            // Baseclass gets the finished set.
            _base_class = new Baseclass(typeof(HumanArtileryTurretLevel4), _data);
    }
	public override Baseclass base_class{get {return _base_class;}}

}
