/*
 * Sizes a progress bar sprite above an object from a 0–1 fraction and shows its remaining-time
 * text.
 */
using UnityEngine;
using Assets.Scripts.UI.Common;

public class ObjectProgress : ObjectGuiElement {
	public UISprite progress;
	public UILabel time;
	
	static int PROGRESS_MIN = 20;
	static int PROGRESS_MAX = 119;
	
	public void update_progress(float percents, string time_text){
		if (percents<0) percents=0;
		// Width runs from 20 to 119; negative input is raised to 0, but values above 1 are not
		// capped. For example, 0.5 gives 20 + 49.5, which rounds to 70.
		progress.width = Mathf.RoundToInt(PROGRESS_MIN + (PROGRESS_MAX-PROGRESS_MIN)*percents);
		time.text = time_text;
	}
}
