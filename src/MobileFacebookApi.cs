/*
 * Signs the player in through Facebook and tracks the signed-in account. A reused session in init
 * and a fresh login from connect both end in getMe. A reply error starts a read-permission
 * reauthorization that retries getMe, a null profile signs out, and a profile for a new account is
 * reported through on_account_change. Each login or reauthorization handler unsubscribes both
 * events of its pair before acting, so one attempt gives one outcome, and reset removes any
 * handlers still attached.
 */
using System;
using UnityEngine;
using Prime31;


public class MobileFacebookApi : socialapi.IMobileApi {
	private Facebook fb;
	private string currentAccount;
	private FacebookMeResult me;
	private bool inited;

	public MobileFacebookApi () {

	}
	public override void init(){
		fb = Facebook.instance;
		// first check to see if the session is still valid. If it is, just keep rollin'!
		FacebookCombo.init();
		// Without a valid stored session, init stops here and sign-in waits for an explicit
		// connect call.
		if( FacebookCombo.isSessionValid() ){
			fb.accessToken = FacebookCombo.getAccessToken();
			TryGetAppUserInfo();
		} else return;
	}
	public override void connect_after_load(){}	
	public override bool isConnected(){
		return !System.String.IsNullOrEmpty(currentAccount);
	}
	
	public override void connect() {
		//// now we subscribe to facebook events so we can send out requests and whatnot after successfully logging in
		FacebookManager.sessionOpenedEvent += OnNewSessionOpened;
		FacebookManager.loginFailedEvent += OnFailedOpenSession;
		FacebookCombo.loginWithReadPermissions( new string[]{"email"} );	
	}


	private void OnNewSessionOpened(){
		FacebookManager.sessionOpenedEvent -= OnNewSessionOpened;
		FacebookManager.loginFailedEvent -= OnFailedOpenSession;
		TryGetAppUserInfo();
	}
	
	private void OnFailedOpenSession(P31Error error) {
		Debug.Log(error.message);
		FacebookManager.sessionOpenedEvent -= OnNewSessionOpened;
		FacebookManager.loginFailedEvent -= OnFailedOpenSession;
	}

	private void TryGetAppUserInfo(){
		fb.getMe(OnUserInfoRecieved);
	}

	private void OnUserInfoRecieved(string error, FacebookMeResult info){
		if(error != null) {
			reauthorize();
		} else {
			if(info == null) {
				disconnect();
			} else {
				me = info;
				// on_account_change receives the email, so account and isConnected depend on the
				// profile returning an email.
				if(IsNewUser) {
					on_account_change(info.email);
				}
			}
		}
	}
	
	private void reauthorize(){
		FacebookManager.reauthorizationSucceededEvent  += on_reauther_succeeded;
		FacebookManager.reauthorizationFailedEvent += on_reauther_failed;
		FacebookCombo.reauthorizeWithReadPermissions( new string[] { "email" } );
	}
	
	private void on_reauther_succeeded(){
		FacebookManager.reauthorizationSucceededEvent  -= on_reauther_succeeded;
		FacebookManager.reauthorizationFailedEvent -= on_reauther_failed;

		fb.accessToken = FacebookCombo.getAccessToken();
		TryGetAppUserInfo();
	}
	
	private void on_reauther_failed(P31Error error){
		FacebookManager.reauthorizationSucceededEvent  -= on_reauther_succeeded;
		FacebookManager.reauthorizationFailedEvent -= on_reauther_failed;
		disconnect();
	}

	private bool IsNewUser{
		get{
			return System.String.IsNullOrEmpty(currentAccount) || currentAccount != me.email;
		}
	}
	
	/// <summary>
	/// Clears both the plugin token and the stored account, so isConnected is already false when
	/// FB_LOGOUT is dispatched.
	/// </summary>
	public override void disconnect () {
		FacebookCombo.logout();
		fb.accessToken = null;
		currentAccount = null;
		dispatchEvent(new socialapi.MobileApiEvent(socialapi.MobileApiEvent.FB_LOGOUT));
	}
	
	public override string account {
		get {
			return currentAccount;
		}
	}
	
	/// <summary>
	/// FB_INITED goes out only for the first account ever set on this instance. Every call, the
	/// first included, then dispatches FB_ACCOUNT_CHANGE with the account.
	/// </summary>
	public void on_account_change(string new_account){
		currentAccount = new_account;
		if(!inited){
			dispatchEvent( new socialapi.MobileApiEvent(socialapi.MobileApiEvent.FB_INITED));
			inited = true;
		}
		dispatchEvent( new socialapi.MobileApiEvent(socialapi.MobileApiEvent.FB_ACCOUNT_CHANGE,new_account));
	}
	
	public void on_recieved_extended_access_token(string token){
		fb.accessToken = token;
	}

	public string AccessToken{
		get{
			return fb.accessToken;
		}
	}

	public override void reset() {
		FacebookManager.reauthorizationSucceededEvent  -= on_reauther_succeeded;
		FacebookManager.reauthorizationFailedEvent -= on_reauther_failed;
		FacebookManager.sessionOpenedEvent -= OnNewSessionOpened;
		FacebookManager.loginFailedEvent -= OnFailedOpenSession;
	}
}
