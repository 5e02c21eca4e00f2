/*
 * Forwards launch, invite, post, payment, loading-time and error events to the Kontagent API
 * wrapper singleton. Init sets the wrapper up once with the API key. on_launch sets the user id,
 * then reports ad, install, responses, application start and user information in that order.
 */
using System;
using Statistics.Kontagent.Utillity;


namespace Statistics {
  public class KontagentService : StatisticalService<KontagentService> {
    private bool _startup_time_tracked = false;
    public static bool is_enabled {
      get { return (bool)SharedConfig.statistic_kt["enabled"]; }
    }
    public KontagentService() {}
    public override void Init() {
      // Repeated Init calls return early, so the wrapper is initialized only once.
      if (inited)
        return;
      
      base.Init();
      Statistics.Kontagent.KontagentApiWrapper.Instance.init((string)SharedConfig.statistic_kt["api_key"]);
    }
    public void reset() {
      Statistics.Kontagent.KontagentApiWrapper.Instance.reset_user_id();
    }
    public void invite_event(string[] user_ids) {
      Kontagent.KontagentApiWrapper.Instance.trackInviteSent(user_ids);
    }
    public void post_event(socialapi.WallPostImageType wall_post) {
      Kontagent.KontagentApiWrapper.Instance.trackPost();
    }
    public void on_launch() {
      // The viewer id and social network are set before any of the tracking calls below.
      Kontagent.KontagentApiWrapper.Instance.setUserId(Config.viewer_id.ToString(), SharedConfig.social_network);

      RtsDebug.Log("AD IS " + socialapi.DORDAVIOSocApi.api.ad);
      string shortID = string.Empty;
      if (!string.IsNullOrEmpty(socialapi.DORDAVIOSocApi.api.ad)) {
          // trackAD returns a short id, which is passed to trackApplicationAdded on first run.
          // Without an ad the short id stays empty.
          shortID = Kontagent.KontagentApiWrapper.Instance.trackAD(socialapi.DORDAVIOSocApi.api.ad);
      }

      UnityEngine.Debug.Log("FIRST RUN " + Config.first_run);
      if (Config.first_run) {
        
        Statistics.Kontagent.KontagentApiWrapper.Instance.trackApplicationAdded(shortID, socialapi.DORDAVIOSocApi.api.unique_invite_tag);
        // On first run, an invite response takes precedence; a notification response is reported
        // only when there is no invite tag.
        if (!string.IsNullOrEmpty(socialapi.DORDAVIOSocApi.api.unique_invite_tag)) {
          Statistics.Kontagent.KontagentApiWrapper.Instance.trackInviteResponse(socialapi.DORDAVIOSocApi.api.unique_invite_tag);
        }
        else if (!string.IsNullOrEmpty(socialapi.DORDAVIOSocApi.api.unique_notify_tag)) {
          Statistics.Kontagent.KontagentApiWrapper.Instance.trackNotificationResponse(socialapi.DORDAVIOSocApi.api.unique_notify_tag);
        }
      }
      Statistics.Kontagent.KontagentApiWrapper.Instance.trackApplicationStart();
      if (!string.IsNullOrEmpty(socialapi.DORDAVIOSocApi.api.unique_post_tag)) {
        Statistics.Kontagent.KontagentApiWrapper.Instance.trackPostResponse(socialapi.DORDAVIOSocApi.api.unique_post_tag);
      }
      var socApiUser = socialapi.DORDAVIOSocApi.socApiUser;
      // User information is sent only when a social user exists, together with the size of the
      // full friends list.
      if (socApiUser != null)
        Statistics.Kontagent.KontagentApiWrapper.Instance.trackUserInformation(socApiUser.birthYear(), socApiUser.sex, socialapi.FriendsAllList.allFriends.Count);
      

      track_app_start(Config.install);
    }
    
    public void track_event(string ev, string s1 = null, string s2 = null, string s3 = null, int value = 1) {
      Kontagent.KontagentApiWrapper.Instance.trackEvent(ev, s1, s2, s3, value);
    }
    public void track_payment(string key, string item_id, float real, int virt) {
      float conversion_rate = (float)SharedConfig.statistic_kt["conversion_rate"];
      // The converted price is floored, so 4.99 at a rate of 30 becomes 149.
      int cost = UnityEngine.Mathf.FloorToInt(real * conversion_rate);
      string store = SharedConfig.social_network;
      store = "Google Play";
      string currency = SharedConfig.bundle_id;
      string product = item_id;
      Kontagent.KontagentApiWrapper.Instance.trackPayment(cost, store, currency, product);
    }
    public void track_loading_time(float time) {
      // track only the time of first loading. 
      if (!_startup_time_tracked) {
        Kontagent.KontagentApiWrapper.Instance.trackPrf("startup_time", time);
        _startup_time_tracked = true;
      }
    }
    public void track_app_start(bool install) {
      Kontagent.KontagentApiWrapper.Instance.trackAppStart(install);
    }
    public void track_error(string error_type, string stack_trace) {
      // Every error is reported with the type "Exception" and the caller's error_type and stack
      // trace.
      Kontagent.KontagentApiWrapper.Instance.trackError("Exception", error_type, null, stack_trace);
    }
  }
}
