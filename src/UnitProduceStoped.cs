/*
 * Label element on a barrack that shows the production-stopped text from the current language when
 * it is initialised.
 */
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

public class UnitProduceStoped : ObjectGuiElement {
   public UILabel text;

   public UnitProduceStoped()
	{

	}

	// Use this for initialization
	public override void init (ObjectBase obj) {
       base.init(obj);
	   update_label();
	}

    /// <summary>
    /// Can also be called alone to re-translate the label.
    /// </summary>
    public void update_label()
    {
        text.text = LanguageManager.get_key("barrack_production_stopped");
    }
}
