/*
 * Bottom-right HUD with the attack, message log and tournament buttons. on_attack first checks
 * whether the player is a weak newcomer; if so, it shows a hint dialog for four seconds, disables
 * the attack button and highlights the barracks. Otherwise it reports missing units or opens the
 * attack dialog. The tutorial handlers open the attack dialog with fixed options. refresh keeps
 * the unread-message badge in step with InboxManager.
 */
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

public class RightBottomPanel : BaseGuiElement {
   public UIButtonMessage btn_attack;
   public UIButtonMessage btn_log;
   public UIButtonMessage btn_tournament;
   public UILabel        label_attack;
   public UILabel        label_tournament;
   public GameObject     messages_count_container;
   public UILabel        messages_count_label;

   /// <summary>
   /// Hint dialog on screen; while it exists, on_attack does nothing.
   /// </summary>
   BaseDialog _notify;

   public RightBottomPanel()
	{

	}

   // Use this for initialization
   public override void Start () {
       setup_button(btn_attack, "on_attack");
       setup_button(btn_log, "on_log");
       setup_button(btn_tournament, "on_tournament");
       update_language();
   }

   public override void update_language() {
        label_attack.text = LanguageManager.get_key("hud_btn_attack");
        label_tournament.text = LanguageManager.get_key("tooltip_tournament");
        setup_tooltip(btn_log.gameObject, LanguageManager.get_key("tooltip_messages"));
   }

   /// <summary>
   /// The attack button is re-enabled whenever the panel is shown, in case a hint disabled it.
   /// </summary>
   public void OnEnable(){
        btn_attack.collider.enabled = true;
   }
   
   /// <summary>
   /// When the panel is hidden, the attack button is re-enabled and any open hint is closed; the
   /// checks guard against objects already destroyed.
   /// </summary>
   public void OnDisable() {
    if(btn_attack)
        btn_attack.collider.enabled = true;
    if(_notify)
        _notify.animate_close();
   }
   
   /// <summary>
   /// Closes the hint after the given number of seconds and turns the attack button back on.
   /// </summary>
   IEnumerator CloseIn(int time) {
        yield return new WaitForSeconds(time);
        if(_notify)
            _notify.animate_close();
        btn_attack.collider.enabled = true;
   }

   /// <summary>
   /// Overload with no arguments for the button message; pve_id 0 is passed as highlight_pve.
   /// </summary>
   public void on_attack() {
       on_attack(0);
   }

   public void on_attack(int pve_id) {
        if (_notify)
            return;
       // The hint appears only when all three hold: HQ level below 3, the PvpBranch50 quest not
       // completed, and fewer than 20 inventory units.
       if (Config.app_user.hq_level < 3 && !QuestManager.is_quest_complited(PvpBranch50QuestBase._base_class.class_id) && UnitsCapacityManager.get_total_inventory_units_size() < 20) {
            _notify = GenericBaseDialog<NotifyDialog>.show_dialog(new System.Collections.Hashtable(){
                {"text", LanguageManager.get_key("dialog_attack_soldiers_hint")},
                {"no_lock", true},
                {"side", UIAnchor.Side.BottomRight},
                {"man", true},
                {"mirror", true},
                {"animate", true}
            });
            StartCoroutine(CloseIn(4));
            // The button stays off until CloseIn, OnEnable or OnDisable turns it back on.
            btn_attack.collider.enabled = false;
            Config.field.highlight_barraks();
            return;
       }
       if (!Config.scene.check_user_attack_units()) {
           Config.gui_manager.spawn_error_text(LanguageManager.get_key("error_no_units_to_attack"));
           Config.field.highlight_barraks();
           return;
       }
       GenericBaseDialog<AttackDialog>.show_dialog(new System.Collections.Hashtable(){{"highlight_pve", pve_id}});
   }

   /// <summary>
   /// Opens the normal attack flow with PvE 3 highlighted.
   /// </summary>
   void on_pve3_attack() {
        on_attack(3);
   }
   
   /// <summary>
   /// Tutorial path: empties the attack inventory and closes every dialog before opening the attack
   /// dialog on PvE 1; on_tutorial_attack2 does the same for PvE 2.
   /// </summary>
   void on_tutorial_attack() {
       Config.gui_manager.attack_units_panel.clear_inventory();
       Config.gui_manager.close_all_dialogs();
       GenericBaseDialog<AttackDialog>.show_dialog(new System.Collections.Hashtable(){
            {"tutorial", true},
            {"pve_id",   1}
       });
   }

   void on_tutorial_attack2() {
       Config.gui_manager.attack_units_panel.clear_inventory();
       Config.gui_manager.close_all_dialogs();
       GenericBaseDialog<AttackDialog>.show_dialog(new System.Collections.Hashtable(){
            {"tutorial", true},
            {"pve_id",   2}
       });
   }

   /// <summary>
   /// Only reports the click to the tutorial; no attack is started.
   /// </summary>
   void on_fake_attack() {
       TutorialManager.tutorial_event.dispatchEvent(new SimpleEvent("fake_attack_clicked"));
   }

   /// <summary>
   /// Opens a PvP-only attack dialog with the shield alert and the close button turned off.
   /// </summary>
   void on_pvp_task_attack() {
        Config.gui_manager.close_all_dialogs();
        GenericBaseDialog<AttackDialog>.show_dialog(new System.Collections.Hashtable(){
            {"pvp_only", true},
            {"disable_shield_alert", true},
            {"disable_close_button", true}
        });
   }

   void on_log() {
        GenericBaseDialog<InboxDialog>.show_dialog(null);
        // The badge is hidden as soon as the inbox opens.
        messages_count_container.SetActive(false);
	}

    void on_tournament() {
        GenericBaseDialog<TournamentDialog>.show_dialog(null);
    }

   /// <summary>
   /// The sound plays only when the badge goes from hidden to shown, not on every refresh.
   /// </summary>
   public void refresh() {
        bool show = InboxManager.massage_count > 0;
        if(!messages_count_container.activeSelf && show)
            MonoSingleton<SoundManager>.Instance.play("message_in");
        messages_count_container.SetActive(show);
        messages_count_label.text = InboxManager.massage_count.ToString();
   }
}
