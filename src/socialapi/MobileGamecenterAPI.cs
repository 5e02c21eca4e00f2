/*
 * Signs the player in to Game Center through Unity's Social API and reports achievement progress.
 * connect authenticates when the "gc" integration is incomplete or the user is unauthenticated.
 * process_authentication then either loads achievements and dispatches ACCOUNT_CHANGE, or reports
 * the failed integration in an alert. A cached achievement array backs the completion and progress
 * lookups; it is loaded after sign-in and after each successful progress report.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

namespace socialapi
{
	public class MobileGameCenterAPI : IMobileApi {
		private IAchievement[] achievements;
		private bool last_session_not_integratied;
		private Hashtable finished_achievments;
		public MobileGameCenterAPI () {
		}
		public override bool isConnected(){
			if(Social.localUser.authenticated){
				return true;
			}
			return false;
		}
		public override void init(){
			finished_achievments = new Hashtable();
		}
		public override void connect_after_load(){
			if(isConnected()){
				dispatchEvent(new MobileApiEvent(MobileApiEvent.ACCOUNT_CHANGE));
			}else{
				connect();
			}
			Config.gui_manager.refresh_gui();
		}
		public override void connect() {
			// A stored "integration_gc" flag that reads true is reset to false before
			// authenticating.
			last_session_not_integratied = SettingsManager.read_bool("integration_gc" , false);
			if(!Singleton<IntegrationManager>.Instance.is_full_integrated("gc") || !isConnected()){ 
				if(last_session_not_integratied){ SettingsManager.write_bool("integration_gc" , false);}
				Social.localUser.Authenticate (process_authentication);
			}
		}
		/// <summary>
		/// Restores only the loading view and the restart flag. The Game Center user stays
		/// authenticated, so isConnected does not change.
		/// </summary>
		public override void disconnect(){
			Config.gui_manager.toggle_loading(false);
            Config.scene.disable_restart = false;
        }
	   public override string account {
			get {
				return Social.localUser.id;
			}
	   }
		public override void show_achievements(){
			Social.ShowAchievementsUI();
		}
		/// <summary>
		/// Adds the new amount to the cached percent: for example, cached 40 plus 25 reports 65.
		/// With no cached entry the amount is reported as given. The id is marked done even when
		/// the report is skipped, so later calls with it do nothing until reset.
		/// </summary>
		public override void add_achievement_progress(string achievementID, float progressCompleted){
			if(!finished_achievments.ContainsKey(achievementID)){
				IAchievement achievment = get_achievement(achievementID);
				if(achievment != null){
					report_achievement_progress(achievementID,(float)achievment.percentCompleted + progressCompleted);
				}else{
					report_achievement_progress(achievementID,progressCompleted);
				}
				finished_achievments[achievementID] = true;
			}
		}
		private void report_achievement_progress(string achievementID, float progressCompleted){
			// Skips reporting when the user is unauthenticated or the cached entry is already
			// complete. A successful report reloads the cache.
			if(Social.localUser.authenticated && !is_achievement_complete(achievementID)) {
				Social.ReportProgress(achievementID, progressCompleted, res => 
				   {
					if(res) {              
				    	load_achievments();
					}
				});
			}
		}
		private void load_achievments() {
			Social.LoadAchievements(process_loaded_achievements);
		}
		private void process_authentication(bool success) {
			last_session_not_integratied = SettingsManager.read_bool("integration_gc" , false);
			// Returns early, with no event or dialog, when the game is offline or the integration
			// flag is set.
			if(!Config.is_connected || last_session_not_integratied) {
				return;
			}
			if(success){
				load_achievments();
				GameCenterPlatform.ShowDefaultAchievementCompletionBanner(true);
				dispatchEvent( new MobileApiEvent( MobileApiEvent.ACCOUNT_CHANGE ));
				Config.gui_manager.refresh_gui();
			}else{
				Singleton<IntegrationManager>.Instance.on_fail_integration("gc");
				Hashtable report_params = new Hashtable();
				report_params.Add("title",LanguageManager.get_key("integration_type_gc"));
				report_params.Add("text",LanguageManager.get_key("game_center_connect_error_warn"));
				GenericBaseDialog<AlertDialog>.show_dialog(report_params);
				Config.scene.disable_restart = false;
				Config.gui_manager.toggle_loading(false);
			}
		}
		private void process_loaded_achievements(IAchievement[] achievements) {
			// Each load replaces the cache with the new array.
			this.achievements = achievements;
		}
		private bool is_achievement_complete(string achievementID){
			if(achievements != null) {
				foreach(IAchievement achievment in achievements){
					if(achievment.id == achievementID && achievment.completed){ return true;}
				}
            }
			return false;
        }
		private IAchievement get_achievement(string achievementID){
			if(achievements != null) {
				foreach(IAchievement achievment in achievements){
					if(achievment.id == achievementID){ return achievment;}
				}
			}
			return null;
		}
		public override void reset() {
			finished_achievments.Clear();
			Config.scene.disable_restart = false;
		}
	}
}
