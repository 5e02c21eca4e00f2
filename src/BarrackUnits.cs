/*
 * Adds a Baseclass's shop icon as a 76×76 top-left-pivoted sprite at (-38, 37), so it spans about
 * -38..38 horizontally around this element. The data passed to init must be a Baseclass.
 */
using UnityEngine;

public class BarrackUnits : BaseGuiElement {

	public GameObject icon_container;
	private Baseclass baseclass;


	public void init(object data){
		baseclass = data as Baseclass;
		UISprite sprite = NGUITools.AddSprite(this.gameObject, Config.gui_manager.icons_atlas,baseclass.shop_icon);
		sprite.pivot = UIWidget.Pivot.TopLeft;
		sprite.depth = 1;
		sprite.transform.localScale = new Vector3(76.0f, 76.0f, 1.0f);
		sprite.transform.localPosition = new Vector3(-38.0f, 37.0f, 0);
	}
}
