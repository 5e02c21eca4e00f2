/*
 * Registers the upgrade classes in two static tables, which the static constructor builds once
 * before any member is used. quests_list holds each upgrade's UpgradeBaseclass in a fixed order,
 * and id_to_baseclass maps numeric ids to the same objects so that get_by_id can find one. Human
 * ids start at 10000 and Gallar ids at 10100.
 */
using UnityEngine;
using System.Collections;

public class UpgradesList {
public static UpgradeBaseclass[] quests_list;
public static Hashtable id_to_baseclass;

static UpgradesList()
{
// Array position is not the id: the assassin sits at index 6 but has id 10008, so look entries up
// by id through get_by_id.
quests_list = new UpgradeBaseclass[]{
	HumanShokerUpgradeBase._base_class,
	HumanSniperUpgradeBase._base_class,
	HumanHealerUpgradeBase._base_class,
	HumanTankUpgradeBase._base_class,
	HumanDamastorUpgradeBase._base_class,
	HumanChemistUpgradeBase._base_class,
	HumanAssassinUpgradeBase._base_class,
	HumanThiefUpgradeBase._base_class,
	HumanGunnerUpgradeBase._base_class,
	HumanBomberUpgradeBase._base_class,
	HumanHeroUpgradeBase._base_class,
    GallarBerserkerUpgradeBase._base_class,  
    GallarAvatarUpgradeBase._base_class,     
    GallarServantUpgradeBase._base_class,    
    GallarClericUpgradeBase._base_class,    
    GallarWitchUpgradeBase._base_class,     
    GallarGolemUpgradeBase._base_class,      
    GallarIceMageUpgradeBase._base_class,    
    GallarOppressorUpgradeBase._base_class,  

};

// Each id must be unique, because a repeated key makes Hashtable.Add throw and the type fails to
// initialize.
id_to_baseclass = new Hashtable
{
	{10000, HumanShokerUpgradeBase._base_class},
	{10001, HumanSniperUpgradeBase._base_class},
	{10002, HumanHealerUpgradeBase._base_class},
	{10003, HumanTankUpgradeBase._base_class},
	{10004, HumanDamastorUpgradeBase._base_class},
	{10005, HumanChemistUpgradeBase._base_class},
	{10008, HumanAssassinUpgradeBase._base_class},
	{10006, HumanThiefUpgradeBase._base_class},
	{10007, HumanGunnerUpgradeBase._base_class},
	{10009, HumanBomberUpgradeBase._base_class},
	{10010, HumanHeroUpgradeBase._base_class},
	
	{10100, GallarBerserkerUpgradeBase._base_class},     
    {10104, GallarAvatarUpgradeBase._base_class},        
    {10106, GallarServantUpgradeBase._base_class},       
    {10102, GallarClericUpgradeBase._base_class},        
    {10101, GallarWitchUpgradeBase._base_class},         
    {10103, GallarGolemUpgradeBase._base_class},       
    {10105, GallarIceMageUpgradeBase._base_class},     
    {10107, GallarOppressorUpgradeBase._base_class},   
	

};
}

public static UpgradeBaseclass get_by_id(int id)
{
	// For an unknown id the indexer returns null, and as passes that null through rather than
	// throwing.
	return id_to_baseclass[id] as UpgradeBaseclass;
}

}
