/*
 * A unit info dialog that reuses GenericInfoDialog's setup, only switching the skills grid to
 * numeric sorting before the base init runs.
 */
using System.Collections;
using UnityEngine;

public class UnitInfoDialog : GenericInfoDialog<UnitInfoDialog>
{
    public static string get_prefab_path()
    {
        return "Dialogs/UnitInfoDialog";
    }

    public override void init_dialog(Hashtable param)
    {
        skills_list.sorting = UIGrid.Sorting.Numeric;
        base.init_dialog(param);
   }
}
