/*
 * Declares a tool that adds nothing of its own to BaseTool.
 */
using UnityEngine;

public class PointerTool : BaseTool {
	public PointerTool(){
		
	}
	
}
