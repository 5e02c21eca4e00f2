using UnityEngine;

/// <summary>
/// Frames a field object with a square arrow sprite that grows with the object's width and closes
/// when the object is gone.
/// </summary>
public class ObjectArrows : ObjectGuiElement
{
	public UISprite arrows;
	
	public override void LateUpdate()
	{
		if(!_object)
		{
			close();
			return ;
		}
		base.LateUpdate();
		// Both sides come from the width, so the frame stays square: 70 plus width × CELL_SIZE ×
		// 6.
		arrows.width = 70+_object.width*Config.CELL_SIZE*6;
		arrows.height = 70+_object.width*Config.CELL_SIZE*6;
	}
}
