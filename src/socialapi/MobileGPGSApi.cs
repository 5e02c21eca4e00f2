/*
 * Signs the player in to Google Play Game Services and unlocks achievements. connect blocks scene
 * restarts, starts authentication and waits for one of two events. Success dispatches
 * ACCOUNT_CHANGE, while failure re-enables restarts, reports the failed "gpg" integration and
 * hides the loading view. disconnect signs out and polls in a coroutine until the sign-out takes
 * effect, then does the same GUI cleanup. init must run before add_achievement_progress or reset,
 * because it creates the table of unlocked achievements.
 */
using UnityEngine;
using System.Collections;
namespace socialapi
{
	public class MobileGPGSApi : IMobileApi {
		private Hashtable finished_achievments;
		public MobileGPGSApi () {
		}
		public override void init(){
			finished_achievments = new Hashtable();
		}
		public override void connect_after_load(){
			if(isConnected()){
				// When already signed in, the success handler is run directly so listeners still
				// receive ACCOUNT_CHANGE.
				authentication_succeeded_event(string.Empty);
			}else{
				connect();
			}
			Config.gui_manager.refresh_gui();
        }
		public override void connect(){
			if(isConnected()){return;}
			Config.scene.disable_restart = true;
			PlayGameServices.authenticate();
			GPGManager.authenticationSucceededEvent += authentication_succeeded_event;
			GPGManager.authenticationFailedEvent += authentication_failed_event;
		}
		public override void disconnect(){
			if(isConnected()){
				PlayGameServices.signOut();
			}
			MonoSingleton<CoroutineManager>.Instance.StartCoroutine(process_signout());
		}
	   public override string account {
			get {
				return PlayGameServices.getLocalPlayerInfo().playerId;
			}
	   }
		public override bool isConnected(){
			return PlayGameServices.isSignedIn();
		}
		public override void show_achievements(){
			PlayGameServices.showAchievements();
		}
		/// <summary>
		/// Any call unlocks the achievement outright, whatever progressCompleted says. Repeated ids
		/// are ignored until reset clears the table.
		/// </summary>
		public override void add_achievement_progress(string achievementID, float progressCompleted = 100){
			if(!finished_achievments.ContainsKey(achievementID)){
				PlayGameServices.unlockAchievement (achievementID, true);
				finished_achievments[achievementID] = true;
			}
		}
		private void authentication_succeeded_event(string param){
			GPGManager.authenticationSucceededEvent -= authentication_succeeded_event;
			dispatchEvent( new MobileApiEvent( MobileApiEvent.ACCOUNT_CHANGE ));
		}
		private IEnumerator process_signout () {
			while(isConnected()) {
				// Yielding a float makes Unity resume on the next frame, so the sign-in state is
				// checked every frame.
				yield return 0.1f;
			}
			Config.gui_manager.refresh_gui();
			Config.gui_manager.toggle_loading(false);
			Config.scene.disable_restart = false;
			Singleton<IntegrationManager>.Instance.on_fail_integration("gpg");
		}
		private void authentication_failed_event(string obj){
			RtsDebug.Log(obj);
			GPGManager.authenticationFailedEvent -= authentication_failed_event;
			GPGManager.authenticationSucceededEvent -= authentication_succeeded_event;
			Debug.Log ("Failed to connect with GooglePlay Games , Reason - > " + obj);
			Config.scene.disable_restart = false;
			Singleton<IntegrationManager>.Instance.on_fail_integration("gpg");
			Config.gui_manager.toggle_loading(false);
		}
		public override void reset() {
			finished_achievments.Clear();		
			Config.scene.disable_restart = false;
			GPGManager.authenticationSucceededEvent -= authentication_succeeded_event;
			GPGManager.authenticationFailedEvent -= authentication_failed_event;
		}


	}
}
