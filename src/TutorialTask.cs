/*
 * Base class for tutorial steps that holds the step's current dialog and compares steps by type.
 */
using UnityEngine;

public class TutorialTask
{
	protected BaseDialog current_dialog;

	public TutorialTask ()
	{
	}

	public virtual void start ()
	{
	}

	protected void hide_current_dialog ()
	{
		if (current_dialog) {
			current_dialog.close ();
		}
		current_dialog = null;
	}

	public override bool Equals (System.Object obj)
	{
		if (obj == null)
						return false;
		if (GetType () != obj.GetType ())
						return false;

		var i = obj as TutorialTask;

		if (i == null)
						return false;
		// Hash codes come from ToString, which by default is the type name, so two instances of
		// one task class count as equal.
		return i.GetHashCode() == GetHashCode ();
	}

	public override int GetHashCode ()
	{
		return ToString().GetHashCode();
	}
}
