/*
 * Event panel that keeps the base dialog behaviour unchanged.
 */
using UnityEngine;

public class RelicAbundanceEventItem : EventDialogBaseUI {
	
	public RelicAbundanceEventItem():base(){
	}
}
