/*
 * Event panel that keeps the base dialog behaviour unchanged.
 */
using UnityEngine;

public class TempInstabilityEventItem : EventDialogBaseUI {
	
	public TempInstabilityEventItem():base(){
	}
}
