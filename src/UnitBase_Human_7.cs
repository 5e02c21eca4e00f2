/// <summary>
/// Defines human wall levels 3 through 9, each as a class with a static string-keyed settings table
/// and one shared Baseclass built from that table and the concrete type. The levels form a chain
/// through _produce: each names the next level's item name, and Level9 names HumanWallLevel10. Ids
/// run from 57 to 63, and _level equals _require_hg_level in every table. Hitpoints rise from 700
/// to 4000 while the create cost grows from 5000 to 1000000 money. Prefab paths, size, tag, icon
/// and sort id 7 are identical across all seven tables.
/// </summary>
public class HumanWallLevel3Base : WallBase
{
  /// <summary>
  /// Level 3 costs 5000 money for 700 hitpoints, about 7.1 money per hitpoint. Stats are plain
  /// floats, unlike HumanWorker's one-element float arrays, so code reading _hitpoints must unbox a
  /// float here. _produce links to HumanWallLevel4 by item name, so that string must match the next
  /// table's _item_name exactly.
  /// </summary>
  private static System.Collections.Hashtable _data = new System.Collections.Hashtable {
    { "_id",57},
    { "_name","n_human_wall"},
    { "_description","d_human_wall"},
    { "_editor_category","buildings"},
    { "_super_class","WallBase"},
    { "_is_road",false},
    { "_prefab_path","Prefubs/Buildings/Human/human_wall"},
    { "_shop_department","defence"},
    { "_shop_icon","{0}/images/icons/HumanWall.png"},
    { "_shoppable",false},
    { "_move",true},
    { "_fake",false},
    { "_object_height",5.5F},
    { "_armor",0F},
    { "_damage",0F},
    { "_range",1F},
    { "_speed",0F},
    { "_attack_rate",0F},
    { "_attack_aoe",0F},
    { "_agr_radius",0F},
    { "_rotation_speed",0F},
    { "_priority_tag",2},
    { "_hitpoints",700F},
    { "_scale",1F},
    { "_sort_id",7},
    { "_projectile_speed",25F},
    { "_costs",
      new RewardData(
        new System.Collections.Hashtable {
          { "create", new RewardAction(new RewardRoll[]{
            new RewardRoll(0, new RewardItem[]{
              new RewardItem("money", -5000, 0, 0)
              })
            })
          }
        })
    },
    { "_item_category","buildings"},
    { "_primary_damage_multiplier",1F},
    { "_tag","wall"},
    { "_race","human"},
    { "_width",1},
    { "_height",1},
    { "_preview_prefab_path","Prefubs/Buildings/Human/wall_preview"},
    { "_preview_scale",1.5F},
    { "_produce","HumanWallLevel4"},
    { "_stage_length",0},
    { "_require_hg_level",3},
    { "_level",3},
    { "_item_name","HumanWallLevel3"}
  };
  /// <summary>
  /// Static initializers run in textual order, so _data is built before this line passes it to
  /// Baseclass. Placing this field above the table would pass null.
  /// </summary>
  public static Baseclass _base_class = new Baseclass(typeof(HumanWallLevel3), _data);
  /// <summary>
  /// Every HumanWallLevel3 instance receives the same static Baseclass object, not a copy per
  /// instance.
  /// </summary>
  public override Baseclass base_class {
    get {
      return _base_class;
    }
  }
}
/// <summary>
/// Level 4 differs from level 3 only in id 58, hitpoints, cost, _produce, _require_hg_level, _level
/// and _item_name.
/// </summary>
public class HumanWallLevel4Base : WallBase
{
  /// <summary>
  /// Hitpoints grow by 200 (700 to 900) while the cost doubles from 5000 to 10000, which gives
  /// about 11.1 money per hitpoint. _level and _require_hg_level are both 4, matching the pattern
  /// of each wall table.
  /// </summary>
  private static System.Collections.Hashtable _data = new System.Collections.Hashtable {
    { "_id",58},
    { "_name","n_human_wall"},
    { "_description","d_human_wall"},
    { "_editor_category","buildings"},
    { "_super_class","WallBase"},
    { "_is_road",false},
    { "_prefab_path","Prefubs/Buildings/Human/human_wall"},
    { "_shop_department","defence"},
    { "_shop_icon","{0}/images/icons/HumanWall.png"},
    { "_shoppable",false},
    { "_move",true},
    { "_fake",false},
    { "_object_height",5.5F},
    { "_armor",0F},
    { "_damage",0F},
    { "_range",1F},
    { "_speed",0F},
    { "_attack_rate",0F},
    { "_attack_aoe",0F},
    { "_agr_radius",0F},
    { "_rotation_speed",0F},
    { "_priority_tag",2},
    { "_hitpoints",900F},
    { "_scale",1F},
    { "_sort_id",7},
    { "_projectile_speed",25F},
    { "_costs",
      new RewardData(
        new System.Collections.Hashtable {
          { "create", new RewardAction(new RewardRoll[]{
            new RewardRoll(0, new RewardItem[]{
              new RewardItem("money", -10000, 0, 0)
              })
            })
          }
        })
    },
    { "_item_category","buildings"},
    { "_primary_damage_multiplier",1F},
    { "_tag","wall"},
    { "_race","human"},
    { "_width",1},
    { "_height",1},
    { "_preview_prefab_path","Prefubs/Buildings/Human/wall_preview"},
    { "_preview_scale",1.5F},
    { "_produce","HumanWallLevel5"},
    { "_stage_length",0},
    { "_require_hg_level",4},
    { "_level",4},
    { "_item_name","HumanWallLevel4"}
  };
  /// <summary>
  /// Relies on _data having been initialized first, as it is declared above.
  /// </summary>
  public static Baseclass _base_class = new Baseclass(typeof(HumanWallLevel4), _data);
  /// <summary>
  /// Returns the shared static object, so all level-4 walls see one Baseclass.
  /// </summary>
  public override Baseclass base_class {
    get {
      return _base_class;
    }
  }
}
/// <summary>
/// Level 5 has id 59 and points its _produce at HumanWallLevel6.
/// </summary>
public class HumanWallLevel5Base : WallBase
{
  /// <summary>
  /// Going from level 4 to level 5, hitpoints rise by 500 (900 to 1400) while cost triples to
  /// 30000. That is the steepest cost ratio in the chain, which otherwise runs 2 to 2.67 times. It
  /// works out to about 21.4 money per hitpoint.
  /// </summary>
  private static System.Collections.Hashtable _data = new System.Collections.Hashtable {
    { "_id",59},
    { "_name","n_human_wall"},
    { "_description","d_human_wall"},
    { "_editor_category","buildings"},
    { "_super_class","WallBase"},
    { "_is_road",false},
    { "_prefab_path","Prefubs/Buildings/Human/human_wall"},
    { "_shop_department","defence"},
    { "_shop_icon","{0}/images/icons/HumanWall.png"},
    { "_shoppable",false},
    { "_move",true},
    { "_fake",false},
    { "_object_height",5.5F},
    { "_armor",0F},
    { "_damage",0F},
    { "_range",1F},
    { "_speed",0F},
    { "_attack_rate",0F},
    { "_attack_aoe",0F},
    { "_agr_radius",0F},
    { "_rotation_speed",0F},
    { "_priority_tag",2},
    { "_hitpoints",1400F},
    { "_scale",1F},
    { "_sort_id",7},
    { "_projectile_speed",25F},
    { "_costs",
      new RewardData(
        new System.Collections.Hashtable {
          { "create", new RewardAction(new RewardRoll[]{
            new RewardRoll(0, new RewardItem[]{
              new RewardItem("money", -30000, 0, 0)
              })
            })
          }
        })
    },
    { "_item_category","buildings"},
    { "_primary_damage_multiplier",1F},
    { "_tag","wall"},
    { "_race","human"},
    { "_width",1},
    { "_height",1},
    { "_preview_prefab_path","Prefubs/Buildings/Human/wall_preview"},
    { "_preview_scale",1.5F},
    { "_produce","HumanWallLevel6"},
    { "_stage_length",0},
    { "_require_hg_level",5},
    { "_level",5},
    { "_item_name","HumanWallLevel5"}
  };
  /// <summary>
  /// Built after _data for the same declaration-order reason as the other levels.
  /// </summary>
  public static Baseclass _base_class = new Baseclass(typeof(HumanWallLevel5), _data);
  public override Baseclass base_class {
    get {
      return _base_class;
    }
  }
}
/// <summary>
/// Level 6 has id 60 and leads to HumanWallLevel7.
/// </summary>
public class HumanWallLevel6Base : WallBase
{
  /// <summary>
  /// Hitpoints climb by 600 (1400 to 2000), the largest step before level 9. Cost rises 2.5 times
  /// to 75000, which is 37.5 money per hitpoint.
  /// </summary>
  private static System.Collections.Hashtable _data = new System.Collections.Hashtable {
    { "_id",60},
    { "_name","n_human_wall"},
    { "_description","d_human_wall"},
    { "_editor_category","buildings"},
    { "_super_class","WallBase"},
    { "_is_road",false},
    { "_prefab_path","Prefubs/Buildings/Human/human_wall"},
    { "_shop_department","defence"},
    { "_shop_icon","{0}/images/icons/HumanWall.png"},
    { "_shoppable",false},
    { "_move",true},
    { "_fake",false},
    { "_object_height",5.5F},
    { "_armor",0F},
    { "_damage",0F},
    { "_range",1F},
    { "_speed",0F},
    { "_attack_rate",0F},
    { "_attack_aoe",0F},
    { "_agr_radius",0F},
    { "_rotation_speed",0F},
    { "_priority_tag",2},
    { "_hitpoints",2000F},
    { "_scale",1F},
    { "_sort_id",7},
    { "_projectile_speed",25F},
    { "_costs",
      new RewardData(
        new System.Collections.Hashtable {
          { "create", new RewardAction(new RewardRoll[]{
            new RewardRoll(0, new RewardItem[]{
              new RewardItem("money", -75000, 0, 0)
              })
            })
          }
        })
    },
    { "_item_category","buildings"},
    { "_primary_damage_multiplier",1F},
    { "_tag","wall"},
    { "_race","human"},
    { "_width",1},
    { "_height",1},
    { "_preview_prefab_path","Prefubs/Buildings/Human/wall_preview"},
    { "_preview_scale",1.5F},
    { "_produce","HumanWallLevel7"},
    { "_stage_length",0},
    { "_require_hg_level",6},
    { "_level",6},
    { "_item_name","HumanWallLevel6"}
  };
  /// <summary>
  /// Keeps _data above it so the table is non-null here.
  /// </summary>
  public static Baseclass _base_class = new Baseclass(typeof(HumanWallLevel6), _data);
  public override Baseclass base_class {
    get {
      return _base_class;
    }
  }
}
/// <summary>
/// Level 7 has id 61 and produces HumanWallLevel8.
/// </summary>
public class HumanWallLevel7Base : WallBase
{
  /// <summary>
  /// Hitpoints go up by 500 (2000 to 2500) while cost rises about 2.67 times, to 200000. That is 80
  /// money per hitpoint, more than double level 6.
  /// </summary>
  private static System.Collections.Hashtable _data = new System.Collections.Hashtable {
    { "_id",61},
    { "_name","n_human_wall"},
    { "_description","d_human_wall"},
    { "_editor_category","buildings"},
    { "_super_class","WallBase"},
    { "_is_road",false},
    { "_prefab_path","Prefubs/Buildings/Human/human_wall"},
    { "_shop_department","defence"},
    { "_shop_icon","{0}/images/icons/HumanWall.png"},
    { "_shoppable",false},
    { "_move",true},
    { "_fake",false},
    { "_object_height",5.5F},
    { "_armor",0F},
    { "_damage",0F},
    { "_range",1F},
    { "_speed",0F},
    { "_attack_rate",0F},
    { "_attack_aoe",0F},
    { "_agr_radius",0F},
    { "_rotation_speed",0F},
    { "_priority_tag",2},
    { "_hitpoints",2500F},
    { "_scale",1F},
    { "_sort_id",7},
    { "_projectile_speed",25F},
    { "_costs",
      new RewardData(
        new System.Collections.Hashtable {
          { "create", new RewardAction(new RewardRoll[]{
            new RewardRoll(0, new RewardItem[]{
              new RewardItem("money", -200000, 0, 0)
              })
            })
          }
        })
    },
    { "_item_category","buildings"},
    { "_primary_damage_multiplier",1F},
    { "_tag","wall"},
    { "_race","human"},
    { "_width",1},
    { "_height",1},
    { "_preview_prefab_path","Prefubs/Buildings/Human/wall_preview"},
    { "_preview_scale",1.5F},
    { "_produce","HumanWallLevel8"},
    { "_stage_length",0},
    { "_require_hg_level",7},
    { "_level",7},
    { "_item_name","HumanWallLevel7"}
  };
  /// <summary>
  /// Created once, after _data, and shared by every level-7 instance.
  /// </summary>
  public static Baseclass _base_class = new Baseclass(typeof(HumanWallLevel7), _data);
  public override Baseclass base_class {
    get {
      return _base_class;
    }
  }
}
/// <summary>
/// Level 8 has id 62 and produces HumanWallLevel9.
/// </summary>
public class HumanWallLevel8Base : WallBase
{
  /// <summary>
  /// Hitpoints rise by 500 (2500 to 3000) while cost rises 2.5 times to 500000, about 166.7 money
  /// per hitpoint. The create cost is a plain int literal, and the largest one in the chain,
  /// 1000000 at level 9, fits easily in Int32.
  /// </summary>
  private static System.Collections.Hashtable _data = new System.Collections.Hashtable {
    { "_id",62},
    { "_name","n_human_wall"},
    { "_description","d_human_wall"},
    { "_editor_category","buildings"},
    { "_super_class","WallBase"},
    { "_is_road",false},
    { "_prefab_path","Prefubs/Buildings/Human/human_wall"},
    { "_shop_department","defence"},
    { "_shop_icon","{0}/images/icons/HumanWall.png"},
    { "_shoppable",false},
    { "_move",true},
    { "_fake",false},
    { "_object_height",5.5F},
    { "_armor",0F},
    { "_damage",0F},
    { "_range",1F},
    { "_speed",0F},
    { "_attack_rate",0F},
    { "_attack_aoe",0F},
    { "_agr_radius",0F},
    { "_rotation_speed",0F},
    { "_priority_tag",2},
    { "_hitpoints",3000F},
    { "_scale",1F},
    { "_sort_id",7},
    { "_projectile_speed",25F},
    { "_costs",
      new RewardData(
        new System.Collections.Hashtable {
          { "create", new RewardAction(new RewardRoll[]{
            new RewardRoll(0, new RewardItem[]{
              new RewardItem("money", -500000, 0, 0)
              })
            })
          }
        })
    },
    { "_item_category","buildings"},
    { "_primary_damage_multiplier",1F},
    { "_tag","wall"},
    { "_race","human"},
    { "_width",1},
    { "_height",1},
    { "_preview_prefab_path","Prefubs/Buildings/Human/wall_preview"},
    { "_preview_scale",1.5F},
    { "_produce","HumanWallLevel9"},
    { "_stage_length",0},
    { "_require_hg_level",8},
    { "_level",8},
    { "_item_name","HumanWallLevel8"}
  };
  /// <summary>
  /// Depends on _data being declared first.
  /// </summary>
  public static Baseclass _base_class = new Baseclass(typeof(HumanWallLevel8), _data);
  public override Baseclass base_class {
    get {
      return _base_class;
    }
  }
}
/// <summary>
/// Level 9 has id 63, the highest in this chain, and its _produce names HumanWallLevel10.
/// </summary>
public class HumanWallLevel9Base : WallBase
{
  /// <summary>
  /// Hitpoints take the largest step, +1000 (3000 to 4000), while cost doubles to 1000000, or 250
  /// money per hitpoint. _level and _require_hg_level are both 9.
  /// </summary>
  private static System.Collections.Hashtable _data = new System.Collections.Hashtable {
    { "_id",63},
    { "_name","n_human_wall"},
    { "_description","d_human_wall"},
    { "_editor_category","buildings"},
    { "_super_class","WallBase"},
    { "_is_road",false},
    { "_prefab_path","Prefubs/Buildings/Human/human_wall"},
    { "_shop_department","defence"},
    { "_shop_icon","{0}/images/icons/HumanWall.png"},
    { "_shoppable",false},
    { "_move",true},
    { "_fake",false},
    { "_object_height",5.5F},
    { "_armor",0F},
    { "_damage",0F},
    { "_range",1F},
    { "_speed",0F},
    { "_attack_rate",0F},
    { "_attack_aoe",0F},
    { "_agr_radius",0F},
    { "_rotation_speed",0F},
    { "_priority_tag",2},
    { "_hitpoints",4000F},
    { "_scale",1F},
    { "_sort_id",7},
    { "_projectile_speed",25F},
    { "_costs",
      new RewardData(
        new System.Collections.Hashtable {
          { "create", new RewardAction(new RewardRoll[]{
            new RewardRoll(0, new RewardItem[]{
              new RewardItem("money", -1000000, 0, 0)
              })
            })
          }
        })
    },
    { "_item_category","buildings"},
    { "_primary_damage_multiplier",1F},
    { "_tag","wall"},
    { "_race","human"},
    { "_width",1},
    { "_height",1},
    { "_preview_prefab_path","Prefubs/Buildings/Human/wall_preview"},
    { "_preview_scale",1.5F},
    { "_produce","HumanWallLevel10"},
    { "_stage_length",0},
    { "_require_hg_level",9},
    { "_level",9},
    { "_item_name","HumanWallLevel9"}
  };
  /// <summary>
  /// Static declaration order ensures _data exists before this Baseclass is constructed.
  /// </summary>
  public static Baseclass _base_class = new Baseclass(typeof(HumanWallLevel9), _data);
  /// <summary>
  /// Every HumanWallLevel9 instance gets this one shared Baseclass.
  /// </summary>
  public override Baseclass base_class {
    get {
      return _base_class;
    }
  }
}
