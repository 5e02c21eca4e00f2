/*
 * Event panel that keeps the base dialog behaviour unchanged.
 */
using UnityEngine;

public class HeroWeekEventItem : EventDialogBaseUI {
	
	public HeroWeekEventItem():base(){
	}

}
