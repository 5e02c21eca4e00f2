/*
 * Shows the latest RtsConsole log lines in a dialog with an optional close button.
 */
using UnityEngine;
using System.Collections;

public class ConsoleDialog : GenericBaseDialog<ConsoleDialog> {
    
    public UIButtonMessage close_btn;
    public UILabel title;
    public UILabel text;
   
    public static string get_prefab_path() {
        return "Dialogs/ConsoleDialog";
    }

    public override void show() {
    }
    
    public override void Start() {
    }
    
    public override void init_dialog(Hashtable param) {
        title.text = "Console";
        string full_text = string.Empty;
        // Only the last 100 entries are joined; with 250 entries the loop starts at 150.
        for (int i = Mathf.Max(0, RtsConsole.log.Count - 100); i < RtsConsole.log.Count; i++) {
            full_text += RtsConsole.log[i] + "\n";
        }
        text.text = full_text;

        setup_button(close_btn, "close");
        // Any no_close key hides the close button, whatever its value.
        if (param != null && param.ContainsKey("no_close")) {
            close_btn.gameObject.SetActive(false);
        }
    }
}
