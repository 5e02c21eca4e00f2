/*
 * Sets an avatar's UV rectangle so that a non-square texture shows only a square-proportioned part
 * of itself.
 */
using UnityEngine;


public class AvatarHelper {
	
	public AvatarHelper ()
	{
	}

	public static void scale_avatar (UITexture avatar)
	{
		if(!avatar || ! avatar.mainTexture) {
			return;
		}

		float aspect = (float)avatar.mainTexture.width/(float)avatar.mainTexture.height;

		// A 200x100 texture gives aspect 2 and rect (0.25,0,0.5,1), the middle half; 100x200 gives
		// (0,0.5,1,0.5), the upper half in UV space; a square texture keeps its rect.
		if(aspect > 1.0f) {
			float new_width = 1/aspect;
			avatar.uvRect = new Rect((1.0f - new_width)/2,0,new_width,1);
		}
		else if(aspect<1.0f) {
			float new_height = 1.0f*aspect;
			avatar.uvRect = new Rect(0,1-new_height,1,new_height);
		}
	}
}
