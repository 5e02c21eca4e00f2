/*
 * Defines one static lookup table of level entries, built when the class is first used and read
 * through the shared data field. Each outer key, such as Tutorial2 or Level30, maps to an inner
 * Hashtable of named settings. The require arrays point at other outer keys in the same table, so
 * the unlock order comes from those links and not from storage order, which a Hashtable does not
 * keep. The class declares no methods: callers fetch an entry by key and cast each boxed value to
 * the type shown here.
 */
using System.Collections;

/// <summary>
/// The ids run without gaps from 1 on Tutorial1 to 55 on Level53, one per outer key. Tutorial1 is
/// the only entry whose require is null. Each other require names keys defined in this table, so
/// the links form one graph. Some entries list several keys: Level10 requires Level9 and Level8,
/// and Level44 requires Level43, Level40 and Level37. Several keys appear in more than one list:
/// Level7 opens both Level8 and Level9, Level34 opens Level35, Level38 and Level41, and Level47
/// opens Level48, Level49 and Level50.
/// </summary>
public class PveData
{
	/// <summary>
	/// Inner values are boxed objects. id, money, color, friends and hero_exp hold ints, while x
	/// and y hold floats, so casting x with (int) throws InvalidCastException. Keys that an entry
	/// omits read back as null from the Hashtable indexer. Only the two tutorial entries have no
	/// scenario key, and only Level1 has on_start_event. Level51 to Level53 set hidden to true,
	/// store null in hero_exp and scenario, and repeat Level50's coordinates and file name. An
	/// unboxing cast such as (int) on those null hero_exp values throws. Each reward holds one
	/// buy_bot action made of one roll with a single negative gold item, for example -150 on
	/// Level25.
	/// </summary>
	public static Hashtable data = new Hashtable
	{
		{
			"Tutorial1",
			new Hashtable
			{
				{ "id", 1 },
				{ "name", "pve_tut_1" },
				{ "description", "pve_tut_desc_1" },
				{ "money", 1000 },
				{ "require", null },
				{ "file", "tutor_1.txt" },
				{ "icon", "icon_gallar" },
				{ "color", 4284672 },
				{ "friends", 0 },
				{ "hero_exp", 0 },
				{ "x", 105f },
				{ "y", 30f },
				{ "group", "group1" }
			}
		},
		{
			"Tutorial2",
			new Hashtable
			{
				{ "id", 2 },
				{ "name", "pve_tut_2" },
				{ "description", "pve_tut_desc_2" },
				{ "money", 1000 },
				{
					"require",
					new string[1] { "Tutorial1" }
				},
				{ "file", "tutor_2.txt" },
				{ "icon", "icon_gallar" },
				{ "color", 4284672 },
				{ "friends", 0 },
				{ "hero_exp", 0 },
				{ "x", 285f },
				{ "y", -14f },
				{ "group", "default" }
			}
		},
		{
			"Level1",
			new Hashtable
			{
				{ "id", 3 },
				{ "name", "pve_name_1" },
				{ "description", "pve_desc_1" },
				{ "money", 1000 },
				{
					"require",
					new string[1] { "Tutorial2" }
				},
				{ "file", "field_1.txt" },
				{ "icon", "icon_humman" },
				{ "color", 8257526 },
				{ "friends", 0 },
				{ "hero_exp", 1 },
				{ "x", 410f },
				{ "y", 73f },
				{ "group", "default" },
				{
					"scenario",
					new string[2] { "f_level1_1", "m_level1_2" }
				},
				{ "on_start_event", "level1_start" }
			}
		},
		{
			"Level2",
			new Hashtable
			{
				{ "id", 4 },
				{ "name", "pve_name_2" },
				{ "description", "pve_desc_2" },
				{ "money", 2000 },
				{
					"require",
					new string[1] { "Level1" }
				},
				{ "file", "field_2.txt" },
				{ "icon", "icon_gallar" },
				{ "color", 5701632 },
				{ "friends", 0 },
				{ "hero_exp", 1 },
				{ "x", 560f },
				{ "y", -33f },
				{ "group", "default" },
				{
					"scenario",
					new string[2] { "f_level2_1", "m_level2_2" }
				}
			}
		},
		{
			"Level3",
			new Hashtable
			{
				{ "id", 5 },
				{ "name", "pve_name_3" },
				{ "description", "pve_desc_3" },
				{ "money", 3000 },
				{
					"require",
					new string[1] { "Level2" }
				},
				{ "file", "field_3.txt" },
				{ "icon", "icon_gallar" },
				{ "color", 3877640 },
				{ "friends", 0 },
				{ "hero_exp", 2 },
				{ "x", 696f },
				{ "y", -47f },
				{ "group", "default" },
				{
					"scenario",
					new string[2] { "f_level3_1", "m_level3_2" }
				}
			}
		},
		{
			"Level4",
			new Hashtable
			{
				{ "id", 6 },
				{ "name", "pve_name_4" },
				{ "description", "pve_desc_4" },
				{ "money", 4000 },
				{
					"require",
					new string[1] { "Level3" }
				},
				{ "file", "field_4.txt" },
				{ "icon", "icon_humman" },
				{ "color", 7143247 },
				{ "friends", 0 },
				{ "hero_exp", 2 },
				{ "x", 796f },
				{ "y", 65f },
				{ "group", "default" },
				{
					"scenario",
					new string[3] { "f_level4_1", "m_level4_2", "f_level4_3" }
				}
			}
		},
		{
			"Level5",
			new Hashtable
			{
				{ "id", 7 },
				{ "name", "pve_name_5" },
				{ "description", "pve_desc_5" },
				{ "money", 4000 },
				{
					"require",
					new string[1] { "Level4" }
				},
				{ "file", "field_5.txt" },
				{ "icon", "icon_humman" },
				{ "color", 11545269 },
				{ "friends", 0 },
				{ "hero_exp", 3 },
				{ "x", 952f },
				{ "y", 52f },
				{ "group", "default" },
				{
					"scenario",
					new string[5] { "m_level5_1", "f_level5_2", "m_level5_3", "f_level5_4", "m_level5_5" }
				}
			}
		},
		{
			"Level6",
			new Hashtable
			{
				{ "id", 8 },
				{ "name", "pve_name_6" },
				{ "description", "pve_desc_6" },
				{ "money", 20000 },
				{
					"require",
					new string[1] { "Level5" }
				},
				{ "file", "field_6.txt" },
				{ "icon", "icon_gallar" },
				{ "color", 13462015 },
				{ "friends", 0 },
				{ "hero_exp", 3 },
				{ "x", 1050f },
				{ "y", -46f },
				{ "group", "default" },
				{
					"scenario",
					new string[3] { "f_level6_1", "m_level6_2", "f_level6_3" }
				}
			}
		},
		{
			"Level7",
			new Hashtable
			{
				{ "id", 9 },
				{ "name", "pve_name_7" },
				{ "description", "pve_desc_7" },
				{ "money", 20000 },
				{
					"require",
					new string[1] { "Level6" }
				},
				{ "file", "field_7.txt" },
				{ "icon", "icon_humman" },
				{ "color", 2555963 },
				{ "friends", 0 },
				{ "hero_exp", 4 },
				{ "x", 1180f },
				{ "y", 20f },
				{ "group", "default" },
				{
					"scenario",
					new string[3] { "m_level7_1", "f_level7_2", "m_level7_3" }
				},
				{
					"reward",
					new RewardData(new Hashtable
					{
						{
							"buy_bot",
							new RewardAction(new RewardRoll[1]
							{
								new RewardRoll(0, new RewardItem[1]
								{
									new RewardItem("gold", -50)
								})
							})
						}
					})
				}
			}
		},
		{
			"Level8",
			new Hashtable
			{
				{ "id", 10 },
				{ "name", "pve_name_8" },
				{ "description", "pve_desc_8" },
				{ "money", 20000 },
				{
					"require",
					new string[1] { "Level7" }
				},
				{ "file", "field_8.txt" },
				{ "icon", "icon_humman" },
				{ "color", 15868533 },
				{ "friends", 0 },
				{ "hero_exp", 4 },
				{ "x", 1326f },
				{ "y", 60f },
				{ "group", "default" },
				{
					"scenario",
					new string[5] { "m_level8_1", "f_level8_2", "m_level8_3", "f_level8_4", "m_level8_5" }
				}
			}
		},
		{
			"Level9",
			new Hashtable
			{
				{ "id", 11 },
				{ "name", "pve_name_9" },
				{ "description", "pve_desc_9" },
				{ "money", 20000 },
				{
					"require",
					new string[1] { "Level7" }
				},
				{ "file", "field_9.txt" },
				{ "icon", "icon_gallar" },
				{ "color", 3061760 },
				{ "friends", 0 },
				{ "hero_exp", 5 },
				{ "x", 1303f },
				{ "y", -53f },
				{ "group", "default" },
				{
					"scenario",
					new string[3] { "f_level9_1", "m_level9_2", "f_level9_3" }
				}
			}
		},
		{
			"Level10",
			new Hashtable
			{
				{ "id", 12 },
				{ "name", "pve_name_10" },
				{ "description", "pve_desc_10" },
				{ "money", 40000 },
				{
					"require",
					new string[2] { "Level9", "Level8" }
				},
				{ "file", "field_10.txt" },
				{ "icon", "icon_humman" },
				{ "color", 2198161 },
				{ "friends", 0 },
				{ "hero_exp", 5 },
				{ "x", 1456f },
				{ "y", -16f },
				{ "group", "default" },
				{
					"scenario",
					new string[3] { "m_level10_1", "f_level10_2", "m_level10_3" }
				}
			}
		},
		{
			"Level11",
			new Hashtable
			{
				{ "id", 13 },
				{ "name", "pve_name_11" },
				{ "description", "pve_desc_11" },
				{ "money", 40000 },
				{
					"require",
					new string[1] { "Level10" }
				},
				{ "file", "field_11.txt" },
				{ "icon", "icon_gallar" },
				{ "color", 3688693 },
				{ "friends", 0 },
				{ "hero_exp", 6 },
				{ "x", 1600f },
				{ "y", 0f },
				{ "group", "default" },
				{
					"scenario",
					new string[3] { "m_level11_1", "f_level11_2", "m_level11_3" }
				}
			}
		},
		{
			"Level12",
			new Hashtable
			{
				{ "id", 14 },
				{ "name", "pve_name_12" },
				{ "description", "pve_desc_12" },
				{ "money", 40000 },
				{
					"require",
					new string[1] { "Level11" }
				},
				{ "file", "field_12.txt" },
				{ "icon", "icon_gallar" },
				{ "color", 11399750 },
				{ "friends", 0 },
				{ "hero_exp", 6 },
				{ "x", 1725f },
				{ "y", 50f },
				{ "group", "default" },
				{
					"scenario",
					new string[4] { "f_level12_1", "m_level12_2", "f_level12_3", "m_level12_4" }
				}
			}
		},
		{
			"Level13",
			new Hashtable
			{
				{ "id", 15 },
				{ "name", "pve_name_13" },
				{ "description", "pve_desc_13" },
				{ "money", 40000 },
				{
					"require",
					new string[1] { "Level12" }
				},
				{ "file", "field_13.txt" },
				{ "icon", "icon_humman" },
				{ "color", 16751872 },
				{ "friends", 0 },
				{ "hero_exp", 7 },
				{ "x", 1856f },
				{ "y", 70f },
				{ "group", "default" },
				{
					"scenario",
					new string[2] { "f_level13_1", "m_level13_2" }
				}
			}
		},
		{
			"Level14",
			new Hashtable
			{
				{ "id", 16 },
				{ "name", "pve_name_14" },
				{ "description", "pve_desc_14" },
				{ "money", 40000 },
				{
					"require",
					new string[1] { "Level12" }
				},
				{ "file", "field_14.txt" },
				{ "icon", "icon_gallar" },
				{ "color", 3355443 },
				{ "friends", 0 },
				{ "hero_exp", 7 },
				{ "x", 1830f },
				{ "y", -55f },
				{ "group", "default" },
				{
					"scenario",
					new string[2] { "f_level14_1", "m_level14_2" }
				}
			}
		},
		{
			"Level15",
			new Hashtable
			{
				{ "id", 17 },
				{ "name", "pve_name_15" },
				{ "description", "pve_desc_15" },
				{ "money", 65000 },
				{
					"require",
					new string[2] { "Level14", "Level13" }
				},
				{ "file", "field_15.txt" },
				{ "icon", "icon_gallar" },
				{ "color", 595673 },
				{ "friends", 0 },
				{ "hero_exp", 8 },
				{ "x", 1960f },
				{ "y", -19f },
				{ "group", "group1" },
				{
					"reward",
					new RewardData(new Hashtable
					{
						{
							"buy_bot",
							new RewardAction(new RewardRoll[1]
							{
								new RewardRoll(0, new RewardItem[1]
								{
									new RewardItem("gold", -50)
								})
							})
						}
					})
				},
				{
					"scenario",
					new string[3] { "m_level15_1", "f_level15_2", "m_level15_3" }
				}
			}
		},
		{
			"Level16",
			new Hashtable
			{
				{ "id", 18 },
				{ "name", "pve_name_16" },
				{ "description", "pve_desc_16" },
				{ "money", 65000 },
				{
					"require",
					new string[1] { "Level15" }
				},
				{ "file", "field_16.txt" },
				{ "icon", "icon_humman" },
				{ "color", 16777215 },
				{ "friends", 0 },
				{ "hero_exp", 8 },
				{ "x", 2067f },
				{ "y", 57f },
				{ "group", "default" },
				{
					"scenario",
					new string[3] { "m_level16_1", "f_level16_2", "m_level16_3" }
				}
			}
		},
		{
			"Level17",
			new Hashtable
			{
				{ "id", 19 },
				{ "name", "pve_name_17" },
				{ "description", "pve_desc_17" },
				{ "money", 65000 },
				{
					"require",
					new string[1] { "Level16" }
				},
				{ "file", "field_17.txt" },
				{ "icon", "icon_gallar" },
				{ "color", 2909964 },
				{ "friends", 0 },
				{ "hero_exp", 9 },
				{ "x", 2167f },
				{ "y", -48f },
				{ "group", "default" },
				{
					"scenario",
					new string[3] { "f_level17_1", "m_level17_2", "f_level17_3" }
				}
			}
		},
		{
			"Level18",
			new Hashtable
			{
				{ "id", 20 },
				{ "name", "pve_name_18" },
				{ "description", "pve_desc_18" },
				{ "money", 65000 },
				{
					"require",
					new string[1] { "Level17" }
				},
				{ "file", "field_18.txt" },
				{ "icon", "icon_gallar" },
				{ "color", 595673 },
				{ "friends", 0 },
				{ "hero_exp", 9 },
				{ "x", 2300f },
				{ "y", -4f },
				{ "group", "default" },
				{
					"scenario",
					new string[2] { "m_level18_1", "f_level18_2" }
				}
			}
		},
		{
			"Level19",
			new Hashtable
			{
				{ "id", 21 },
				{ "name", "pve_name_19" },
				{ "description", "pve_desc_19" },
				{ "money", 65000 },
				{
					"require",
					new string[1] { "Level18" }
				},
				{ "file", "field_19.txt" },
				{ "icon", "icon_mix" },
				{ "color", 65793 },
				{ "friends", 0 },
				{ "hero_exp", 10 },
				{ "x", 2436f },
				{ "y", 60f },
				{ "group", "default" },
				{
					"reward",
					new RewardData(new Hashtable
					{
						{
							"buy_bot",
							new RewardAction(new RewardRoll[1]
							{
								new RewardRoll(0, new RewardItem[1]
								{
									new RewardItem("gold", -50)
								})
							})
						}
					})
				},
				{
					"scenario",
					new string[2] { "f_level19_1", "m_level19_2" }
				}
			}
		},
		{
			"Level20",
			new Hashtable
			{
				{ "id", 22 },
				{ "name", "pve_name_20" },
				{ "description", "pve_desc_20" },
				{ "money", 65000 },
				{
					"require",
					new string[1] { "Level19" }
				},
				{ "file", "field_20.txt" },
				{ "icon", "icon_humman" },
				{ "color", 16771088 },
				{ "friends", 0 },
				{ "hero_exp", 10 },
				{ "x", 2524f },
				{ "y", -52f },
				{ "group", "default" },
				{
					"scenario",
					new string[3] { "m_level20_1", "f_level20_2", "m_level20_3" }
				}
			}
		},
		{
			"Level21",
			new Hashtable
			{
				{ "id", 23 },
				{ "name", "pve_name_21" },
				{ "description", "pve_desc_21" },
				{ "money", 80000 },
				{
					"require",
					new string[1] { "Level20" }
				},
				{ "file", "field_21.txt" },
				{ "icon", "icon_humman" },
				{ "color", 16777215 },
				{ "friends", 0 },
				{ "hero_exp", 11 },
				{ "x", 2655f },
				{ "y", -32f },
				{ "group", "default" },
				{
					"scenario",
					new string[5] { "m_level21_1", "f_level21_2", "m_level21_3", "f_level21_4", "m_level21_5" }
				}
			}
		},
		{
			"Level22",
			new Hashtable
			{
				{ "id", 24 },
				{ "name", "pve_name_22" },
				{ "description", "pve_desc_22" },
				{ "money", 80000 },
				{
					"require",
					new string[2] { "Level21", "Level19" }
				},
				{ "file", "field_22.txt" },
				{ "icon", "icon_mix" },
				{ "color", 65793 },
				{ "friends", 0 },
				{ "hero_exp", 11 },
				{ "x", 2722f },
				{ "y", 70f },
				{ "group", "default" },
				{
					"scenario",
					new string[4] { "f_level22_1", "m_level22_2", "f_level22_3", "m_level22_4" }
				}
			}
		},
		{
			"Level23",
			new Hashtable
			{
				{ "id", 25 },
				{ "name", "pve_name_23" },
				{ "description", "pve_desc_23" },
				{ "money", 80000 },
				{
					"require",
					new string[1] { "Level22" }
				},
				{ "file", "field_23.txt" },
				{ "icon", "icon_gallar" },
				{ "color", 2909964 },
				{ "friends", 0 },
				{ "hero_exp", 12 },
				{ "x", 2877f },
				{ "y", 37f },
				{ "group", "default" },
				{
					"scenario",
					new string[4] { "f_level23_1", "m_level23_2", "f_level23_3", "m_level23_4" }
				}
			}
		},
		{
			"Level24",
			new Hashtable
			{
				{ "id", 26 },
				{ "name", "pve_name_24" },
				{ "description", "pve_desc_24" },
				{ "money", 80000 },
				{
					"require",
					new string[1] { "Level23" }
				},
				{ "file", "field_24.txt" },
				{ "icon", "icon_gallar" },
				{ "color", 3355443 },
				{ "friends", 0 },
				{ "hero_exp", 12 },
				{ "x", 3032f },
				{ "y", -38f },
				{ "group", "default" },
				{
					"scenario",
					new string[3] { "m_level24_1", "f_level24_2", "m_level24_3" }
				}
			}
		},
		{
			"Level25",
			new Hashtable
			{
				{ "id", 27 },
				{ "name", "pve_name_25" },
				{ "description", "pve_desc_25" },
				{ "money", 80000 },
				{
					"require",
					new string[1] { "Level24" }
				},
				{ "file", "field_25.txt" },
				{ "icon", "icon_mix" },
				{ "color", 65793 },
				{ "friends", 0 },
				{ "hero_exp", 13 },
				{ "x", 3172f },
				{ "y", 40f },
				{ "group", "group1" },
				{
					"reward",
					new RewardData(new Hashtable
					{
						{
							"buy_bot",
							new RewardAction(new RewardRoll[1]
							{
								new RewardRoll(0, new RewardItem[1]
								{
									new RewardItem("gold", -150)
								})
							})
						}
					})
				},
				{
					"scenario",
					new string[6] { "m_level25_1", "f_level25_2", "m_level25_3", "f_level25_4", "m_level25_5", "f_level25_6" }
				}
			}
		},
		{
			"Level26",
			new Hashtable
			{
				{ "id", 28 },
				{ "name", "pve_name_26" },
				{ "description", "pve_desc_26" },
				{ "money", 80000 },
				{
					"require",
					new string[1] { "Level25" }
				},
				{ "file", "field_26.txt" },
				{ "icon", "icon_mix" },
				{ "color", 65793 },
				{ "friends", 0 },
				{ "hero_exp", 13 },
				{ "x", 3325f },
				{ "y", 66f },
				{ "group", "default" },
				{
					"scenario",
					new string[6] { "f_level26_1", "m_level26_2", "f_level26_3", "m_level26_4", "f_level26_5", "m_level26_6" }
				}
			}
		},
		{
			"Level27",
			new Hashtable
			{
				{ "id", 29 },
				{ "name", "pve_name_27" },
				{ "description", "pve_desc_27" },
				{ "money", 120000 },
				{
					"require",
					new string[1] { "Level25" }
				},
				{ "file", "field_27.txt" },
				{ "icon", "icon_humman" },
				{ "color", 16771088 },
				{ "friends", 0 },
				{ "hero_exp", 14 },
				{ "x", 3288f },
				{ "y", -45f },
				{ "group", "default" },
				{
					"scenario",
					new string[6] { "f_level27_1", "m_level27_2", "f_level27_3", "m_level27_4", "f_level27_5", "m_level27_6" }
				}
			}
		},
		{
			"Level28",
			new Hashtable
			{
				{ "id", 30 },
				{ "name", "pve_name_28" },
				{ "description", "pve_desc_28" },
				{ "money", 120000 },
				{
					"require",
					new string[2] { "Level27", "Level26" }
				},
				{ "file", "field_28.txt" },
				{ "icon", "icon_humman" },
				{ "color", 1182607 },
				{ "friends", 0 },
				{ "hero_exp", 14 },
				{ "x", 3467f },
				{ "y", -33f },
				{ "group", "default" },
				{
					"scenario",
					new string[3] { "m_level28_1", "f_level28_2", "m_level28_3" }
				}
			}
		},
		{
			"Level29",
			new Hashtable
			{
				{ "id", 31 },
				{ "name", "pve_name_29" },
				{ "description", "pve_desc_29" },
				{ "money", 120000 },
				{
					"require",
					new string[1] { "Level28" }
				},
				{ "file", "field_29.txt" },
				{ "icon", "icon_gallar" },
				{ "color", 3355443 },
				{ "friends", 0 },
				{ "hero_exp", 15 },
				{ "x", 3620f },
				{ "y", 0f },
				{ "group", "default" },
				{
					"scenario",
					new string[4] { "f_level29_1", "m_level29_2", "f_level29_3", "m_level29_4" }
				}
			}
		},
		{
			"Level30",
			new Hashtable
			{
				{ "id", 32 },
				{ "name", "pve_name_30" },
				{ "description", "pve_desc_30" },
				{ "money", 120000 },
				{
					"require",
					new string[1] { "Level29" }
				},
				{ "file", "field_30.txt" },
				{ "icon", "icon_mix" },
				{ "color", 65793 },
				{ "friends", 0 },
				{ "hero_exp", 15 },
				{ "x", 3758f },
				{ "y", 58f },
				{ "group", "default" },
				{
					"reward",
					new RewardData(new Hashtable
					{
						{
							"buy_bot",
							new RewardAction(new RewardRoll[1]
							{
								new RewardRoll(0, new RewardItem[1]
								{
									new RewardItem("gold", -50)
								})
							})
						}
					})
				},
				{
					"scenario",
					new string[5] { "m_level30_1", "f_level30_2", "m_level30_3", "f_level30_4", "m_level30_5" }
				}
			}
		},
		{
			"Level31",
			new Hashtable
			{
				{ "id", 33 },
				{ "name", "pve_name_31" },
				{ "description", "pve_desc_31" },
				{ "money", 120000 },
				{
					"require",
					new string[1] { "Level30" }
				},
				{ "file", "field_31.txt" },
				{ "icon", "icon_gallar" },
				{ "color", 2909964 },
				{ "friends", 0 },
				{ "hero_exp", 16 },
				{ "x", 3861f },
				{ "y", -38f },
				{ "group", "default" },
				{
					"scenario",
					new string[5] { "m_level31_1", "f_level31_2", "m_level31_3", "f_level31_4", "m_level31_5" }
				}
			}
		},
		{
			"Level32",
			new Hashtable
			{
				{ "id", 34 },
				{ "name", "pve_name_32" },
				{ "description", "pve_desc_32" },
				{ "money", 120000 },
				{
					"require",
					new string[2] { "Level31", "Level30" }
				},
				{ "file", "field_32.txt" },
				{ "icon", "icon_humman" },
				{ "color", 16777215 },
				{ "friends", 0 },
				{ "hero_exp", 16 },
				{ "x", 3945f },
				{ "y", 60f },
				{ "group", "default" },
				{
					"scenario",
					new string[5] { "f_level32_1", "m_level32_2", "f_level32_3", "m_level32_4", "f_level32_5" }
				}
			}
		},
		{
			"Level33",
			new Hashtable
			{
				{ "id", 35 },
				{ "name", "pve_name_33" },
				{ "description", "pve_desc_33" },
				{ "money", 120000 },
				{
					"require",
					new string[1] { "Level32" }
				},
				{ "file", "field_33.txt" },
				{ "icon", "icon_gallar" },
				{ "color", 595673 },
				{ "friends", 0 },
				{ "hero_exp", 17 },
				{ "x", 4062f },
				{ "y", 0f },
				{ "group", "default" },
				{
					"scenario",
					new string[7] { "f_level33_1", "m_level33_2", "f_level33_3", "m_level33_4", "f_level33_5", "m_level33_6", "f_level33_7" }
				}
			}
		},
		{
			"Level34",
			new Hashtable
			{
				{ "id", 36 },
				{ "name", "pve_name_34" },
				{ "description", "pve_desc_34" },
				{ "money", 120000 },
				{
					"require",
					new string[1] { "Level33" }
				},
				{ "file", "field_34.txt" },
				{ "icon", "icon_humman" },
				{ "color", 16771088 },
				{ "friends", 0 },
				{ "hero_exp", 17 },
				{ "x", 4200f },
				{ "y", 0f },
				{ "group", "group1" },
				{
					"reward",
					new RewardData(new Hashtable
					{
						{
							"buy_bot",
							new RewardAction(new RewardRoll[1]
							{
								new RewardRoll(0, new RewardItem[1]
								{
									new RewardItem("gold", -250)
								})
							})
						}
					})
				},
				{
					"scenario",
					new string[6] { "f_level34_1", "m_level34_2", "f_level34_3", "m_level34_4", "f_level34_5", "m_level34_6" }
				}
			}
		},
		{
			"Level35",
			new Hashtable
			{
				{ "id", 37 },
				{ "name", "pve_name_35" },
				{ "description", "pve_desc_35" },
				{ "money", 120000 },
				{
					"require",
					new string[1] { "Level34" }
				},
				{ "file", "field_35.txt" },
				{ "icon", "icon_mix" },
				{ "color", 65793 },
				{ "friends", 0 },
				{ "hero_exp", 18 },
				{ "x", 4512f },
				{ "y", -11f },
				{ "group", "default" },
				{
					"scenario",
					new string[4] { "m_level35_1", "f_level35_2", "m_level35_3", "f_level35_4" }
				}
			}
		},
		{
			"Level36",
			new Hashtable
			{
				{ "id", 38 },
				{ "name", "pve_name_36" },
				{ "description", "pve_desc_36" },
				{ "money", 120000 },
				{
					"require",
					new string[1] { "Level35" }
				},
				{ "file", "field_36.txt" },
				{ "icon", "icon_mix" },
				{ "color", 65793 },
				{ "friends", 0 },
				{ "hero_exp", 18 },
				{ "x", 4756f },
				{ "y", 14f },
				{ "group", "default" },
				{
					"scenario",
					new string[4] { "f_level36_1", "m_level36_2", "f_level36_3", "m_level36_4" }
				}
			}
		},
		{
			"Level37",
			new Hashtable
			{
				{ "id", 39 },
				{ "name", "pve_name_37" },
				{ "description", "pve_desc_37" },
				{ "money", 500000 },
				{
					"require",
					new string[1] { "Level36" }
				},
				{ "file", "field_37.txt" },
				{ "icon", "icon_mix" },
				{ "color", 65793 },
				{ "friends", 0 },
				{ "hero_exp", 19 },
				{ "x", 4988f },
				{ "y", 8f },
				{ "group", "default" },
				{
					"scenario",
					new string[4] { "f_level37_1", "m_level37_2", "f_level37_3", "m_level37_4" }
				}
			}
		},
		{
			"Level38",
			new Hashtable
			{
				{ "id", 40 },
				{ "name", "pve_name_38" },
				{ "description", "pve_desc_38" },
				{ "money", 500000 },
				{
					"require",
					new string[1] { "Level34" }
				},
				{ "file", "field_38.txt" },
				{ "icon", "icon_humman" },
				{ "color", 1182607 },
				{ "friends", 0 },
				{ "hero_exp", 19 },
				{ "x", 4351f },
				{ "y", -58f },
				{ "group", "default" },
				{
					"scenario",
					new string[6] { "f_level38_1", "m_level38_2", "f_level38_3", "m_level38_4", "f_level38_5", "m_level38_6" }
				}
			}
		},
		{
			"Level39",
			new Hashtable
			{
				{ "id", 41 },
				{ "name", "pve_name_39" },
				{ "description", "pve_desc_39" },
				{ "money", 500000 },
				{
					"require",
					new string[1] { "Level38" }
				},
				{ "file", "field_39.txt" },
				{ "icon", "icon_humman" },
				{ "color", 16771088 },
				{ "friends", 0 },
				{ "hero_exp", 20 },
				{ "x", 4628f },
				{ "y", -60f },
				{ "group", "default" },
				{
					"scenario",
					new string[3] { "f_level39_1", "m_level39_2", "f_level39_3" }
				}
			}
		},
		{
			"Level40",
			new Hashtable
			{
				{ "id", 42 },
				{ "name", "pve_name_40" },
				{ "description", "pve_desc_40" },
				{ "money", 500000 },
				{
					"require",
					new string[1] { "Level39" }
				},
				{ "file", "field_40.txt" },
				{ "icon", "icon_humman" },
				{ "color", 16777215 },
				{ "friends", 0 },
				{ "hero_exp", 20 },
				{ "x", 4886f },
				{ "y", -48f },
				{ "group", "default" },
				{
					"scenario",
					new string[5] { "m_level40_1", "f_level40_2", "m_level40_3", "f_level40_4", "m_level40_5" }
				}
			}
		},
		{
			"Level41",
			new Hashtable
			{
				{ "id", 43 },
				{ "name", "pve_name_41" },
				{ "description", "pve_desc_41" },
				{ "money", 500000 },
				{
					"require",
					new string[1] { "Level34" }
				},
				{ "file", "field_41.txt" },
				{ "icon", "icon_gallar" },
				{ "color", 3355443 },
				{ "friends", 0 },
				{ "hero_exp", 21 },
				{ "x", 4362f },
				{ "y", 58f },
				{ "group", "default" },
				{
					"scenario",
					new string[4] { "f_level41_1", "m_level41_2", "f_level41_3", "m_level41_4" }
				}
			}
		},
		{
			"Level42",
			new Hashtable
			{
				{ "id", 44 },
				{ "name", "pve_name_42" },
				{ "description", "pve_desc_42" },
				{ "money", 500000 },
				{
					"require",
					new string[1] { "Level41" }
				},
				{ "file", "field_42.txt" },
				{ "icon", "icon_gallar" },
				{ "color", 2909964 },
				{ "friends", 0 },
				{ "hero_exp", 21 },
				{ "x", 4630f },
				{ "y", 65f },
				{ "group", "default" },
				{
					"scenario",
					new string[4] { "m_level42_1", "f_level42_2", "m_level42_3", "f_level42_4" }
				}
			}
		},
		{
			"Level43",
			new Hashtable
			{
				{ "id", 45 },
				{ "name", "pve_name_43" },
				{ "description", "pve_desc_43" },
				{ "money", 500000 },
				{
					"require",
					new string[1] { "Level42" }
				},
				{ "file", "field_43.txt" },
				{ "icon", "icon_gallar" },
				{ "color", 595673 },
				{ "friends", 0 },
				{ "hero_exp", 22 },
				{ "x", 4888f },
				{ "y", 65f },
				{ "group", "default" },
				{
					"scenario",
					new string[2] { "f_level43_1", "m_level43_2" }
				}
			}
		},
		{
			"Level44",
			new Hashtable
			{
				{ "id", 46 },
				{ "name", "pve_name_44" },
				{ "description", "pve_desc_44" },
				{ "money", 500000 },
				{
					"require",
					new string[3] { "Level43", "Level40", "Level37" }
				},
				{ "file", "field_44.txt" },
				{ "icon", "icon_humman" },
				{ "color", 1182607 },
				{ "friends", 0 },
				{ "hero_exp", 22 },
				{ "x", 5148f },
				{ "y", -18f },
				{ "group", "default" },
				{
					"reward",
					new RewardData(new Hashtable
					{
						{
							"buy_bot",
							new RewardAction(new RewardRoll[1]
							{
								new RewardRoll(0, new RewardItem[1]
								{
									new RewardItem("gold", -50)
								})
							})
						}
					})
				},
				{
					"scenario",
					new string[4] { "f_level44_1", "m_level44_2", "f_level44_3", "m_level44_4" }
				}
			}
		},
		{
			"Level45",
			new Hashtable
			{
				{ "id", 47 },
				{ "name", "pve_name_45" },
				{ "description", "pve_desc_45" },
				{ "money", 500000 },
				{
					"require",
					new string[1] { "Level44" }
				},
				{ "file", "field_45.txt" },
				{ "icon", "icon_mix" },
				{ "color", 65793 },
				{ "friends", 0 },
				{ "hero_exp", 23 },
				{ "x", 5311f },
				{ "y", 21f },
				{ "group", "group1" },
				{
					"reward",
					new RewardData(new Hashtable
					{
						{
							"buy_bot",
							new RewardAction(new RewardRoll[1]
							{
								new RewardRoll(0, new RewardItem[1]
								{
									new RewardItem("gold", -400)
								})
							})
						}
					})
				},
				{
					"scenario",
					new string[4] { "f_level45_1", "m_level45_2", "f_level45_3", "m_level45_4" }
				}
			}
		},
		{
			"Level46",
			new Hashtable
			{
				{ "id", 48 },
				{ "name", "pve_name_46" },
				{ "description", "pve_desc_46" },
				{ "money", 500000 },
				{
					"require",
					new string[1] { "Level45" }
				},
				{ "file", "field_46.txt" },
				{ "icon", "icon_gallar" },
				{ "color", 3355443 },
				{ "friends", 0 },
				{ "hero_exp", 23 },
				{ "x", 5450f },
				{ "y", 59f },
				{ "group", "default" },
				{
					"scenario",
					new string[6] { "m_level46_1", "f_level46_2", "m_level46_3", "f_level46_4", "m_level46_5", "f_level46_6" }
				}
			}
		},
		{
			"Level47",
			new Hashtable
			{
				{ "id", 49 },
				{ "name", "pve_name_47" },
				{ "description", "pve_desc_47" },
				{ "money", 500000 },
				{
					"require",
					new string[1] { "Level46" }
				},
				{ "file", "field_47.txt" },
				{ "icon", "icon_humman" },
				{ "color", 16771088 },
				{ "friends", 0 },
				{ "hero_exp", 24 },
				{ "x", 5613f },
				{ "y", -44f },
				{ "group", "default" },
				{
					"scenario",
					new string[5] { "f_level47_1", "m_level47_2", "f_level47_3", "m_level47_4", "f_level47_5" }
				}
			}
		},
		{
			"Level48",
			new Hashtable
			{
				{ "id", 50 },
				{ "name", "pve_name_48" },
				{ "description", "pve_desc_48" },
				{ "money", 500000 },
				{
					"require",
					new string[1] { "Level47" }
				},
				{ "file", "field_48.txt" },
				{ "icon", "icon_humman" },
				{ "color", 16777215 },
				{ "friends", 0 },
				{ "hero_exp", 24 },
				{ "x", 5721f },
				{ "y", 69f },
				{ "group", "default" },
				{
					"reward",
					new RewardData(new Hashtable
					{
						{
							"buy_bot",
							new RewardAction(new RewardRoll[1]
							{
								new RewardRoll(0, new RewardItem[1]
								{
									new RewardItem("gold", -50)
								})
							})
						}
					})
				},
				{
					"scenario",
					new string[4] { "f_level48_1", "m_level48_2", "f_level48_3", "m_level48_4" }
				}
			}
		},
		{
			"Level49",
			new Hashtable
			{
				{ "id", 51 },
				{ "name", "pve_name_49" },
				{ "description", "pve_desc_49" },
				{ "money", 500000 },
				{
					"require",
					new string[1] { "Level47" }
				},
				{ "file", "field_49.txt" },
				{ "icon", "icon_gallar" },
				{ "color", 2909964 },
				{ "friends", 0 },
				{ "hero_exp", 25 },
				{ "x", 5908f },
				{ "y", -36f },
				{ "group", "default" },
				{
					"scenario",
					new string[3] { "m_level49_1", "f_level49_2", "m_level49_3" }
				}
			}
		},
		{
			"Level50",
			new Hashtable
			{
				{ "id", 52 },
				{ "name", "pve_name_50" },
				{ "description", "pve_desc_50" },
				{ "money", 500000 },
				{
					"require",
					new string[1] { "Level47" }
				},
				{ "file", "field_50.txt" },
				{ "icon", "icon_mix" },
				{ "color", 65793 },
				{ "friends", 0 },
				{ "hero_exp", 25 },
				{ "x", 5809f },
				{ "y", 19f },
				{ "group", "default" },
				{
					"scenario",
					new string[4] { "f_level50_1", "m_level50_2", "f_level50_3", "m_level50_4" }
				}
			}
		},
		{
			"Level51",
			new Hashtable
			{
				{ "id", 53 },
				{ "name", "pve_name_51" },
				{ "description", "pve_desc_51" },
				{ "money", 600000 },
				{
					"require",
					new string[1] { "Level50" }
				},
				{ "file", "field_51.txt" },
				{ "icon", "icon_mix" },
				{ "color", 65793 },
				{ "friends", 0 },
				{ "hero_exp", null },
				{ "x", 5809f },
				{ "y", 19f },
				{ "group", "group1" },
				{ "hidden", true },
				{ "scenario", null }
			}
		},
		{
			"Level52",
			new Hashtable
			{
				{ "id", 54 },
				{ "name", "pve_name_52" },
				{ "description", "pve_desc_52" },
				{ "money", 600000 },
				{
					"require",
					new string[1] { "Level51" }
				},
				{ "file", "field_51.txt" },
				{ "icon", "icon_mix" },
				{ "color", 65793 },
				{ "friends", 0 },
				{ "hero_exp", null },
				{ "x", 5809f },
				{ "y", 19f },
				{ "group", "group1" },
				{ "hidden", true },
				{ "scenario", null }
			}
		},
		{
			"Level53",
			new Hashtable
			{
				{ "id", 55 },
				{ "name", "pve_name_53" },
				{ "description", "pve_desc_53" },
				{ "money", 600000 },
				{
					"require",
					new string[1] { "Level52" }
				},
				{ "file", "field_51.txt" },
				{ "icon", "icon_mix" },
				{ "color", 65793 },
				{ "friends", 0 },
				{ "hero_exp", null },
				{ "x", 5809f },
				{ "y", 19f },
				{ "group", "group1" },
				{ "hidden", true },
				{ "scenario", null }
			}
		}
	};
}
