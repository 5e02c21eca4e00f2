/*
 * Progress element on a unit factory with an extra icon sprite that upgrade_icon swaps; a null or
 * empty name keeps the current sprite.
 */
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

public class UnitsFactoryProgress : ObjectProgress {
    public UISprite _icon;
   
	public UnitsFactoryProgress()
	{

	}

    public void upgrade_icon(string icon) {
        if (string.IsNullOrEmpty(icon))
            return;
        _icon.spriteName = icon;
    }

}
