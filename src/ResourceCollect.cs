/*
 * Collect button shown 10 units above a resource extractor; pressing it calls the extractor's pick
 * unless collection is off, which Start sets while a tutorial is active.
 */
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

public class ResourceCollect : ObjectGuiElement {
    public UIButtonMessage collect;
    public bool can_collect = true;

	public ResourceCollect()
	{

	}

	// Use this for initialization
	public override void Start () {
        setup_button(collect, "on_collect");
        if (TutorialManager.tutorial_active)
            can_collect = false;
	}
	
	/// <summary>
	/// The can_collect check lets the tutorial block collection.
	/// </summary>
	void on_collect() {
        if (!can_collect)
            return;
		(_object as ExtractorBase).pick();
	}

    /// <summary>
    /// Lifts the GUI anchor 10 world units above the object.
    /// </summary>
    protected override Vector3 obj_position {
        get {
            return this._object.object_transform.position + Vector3.up * 10.0f;
        }
    }
}
