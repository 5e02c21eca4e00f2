// Stand-in for the Kontagent analytics SDK: analytics can't be reached here, so events are logged to StandInLog.events and reported accepted.
using System.Collections;
using UnityEngine;

public delegate void KtDelegate(object data);

public class KontagentApi : MonoBehaviour
{

    /// <summary>
    /// Nothing leaves the program here. Each call only writes a line through StandInLog.stat and
    /// then calls ok at once with null, so err is never called and init ignores apiKey. Kontagent's
    /// SDK sends each message to Kontagent's servers.
    /// </summary>
    void track(string name, string text, KtDelegate ok)
    {
        StandInLog.stat("Kontagent", name + " " + text);
        if (ok != null) ok(null);
    }

    public void init(string apiKey, Hashtable prms) { StandInLog.stat("Kontagent", "init " + StandInLog.str(prms)); }
    public void trackPageRequest(string userId, Hashtable prms, KtDelegate ok, KtDelegate err) { track("pageRequest", "user=" + userId + " " + StandInLog.str(prms), ok); }
    public void trackApplicationAdded(string userId, Hashtable prms, KtDelegate ok, KtDelegate err) { track("applicationAdded", "user=" + userId + " " + StandInLog.str(prms), ok); }
    public void trackUserInformation(string userId, Hashtable prms, KtDelegate ok, KtDelegate err) { track("userInformation", "user=" + userId + " " + StandInLog.str(prms), ok); }
    public void trackRevenue(string userId, int value, Hashtable prms, KtDelegate ok, KtDelegate err) { track("revenue", "user=" + userId + " value=" + value + " " + StandInLog.str(prms), ok); }
    public void trackThirdPartyCommClick(string type, Hashtable prms, KtDelegate ok, KtDelegate err) { track("thirdPartyCommClick", type + " " + StandInLog.str(prms), ok); }
    public void trackStreamPost(string userId, string tag, string type, Hashtable prms, KtDelegate ok, KtDelegate err) { track("streamPost", "user=" + userId + " tag=" + tag + " " + type, ok); }
    public void trackStreamPostResponse(string tag, string type, Hashtable prms, KtDelegate ok, KtDelegate err) { track("streamPostResponse", "tag=" + tag + " " + type + " " + StandInLog.str(prms), ok); }
    public void trackInviteSent(string userId, string recipients, string tag, Hashtable prms, KtDelegate ok, KtDelegate err) { track("inviteSent", "user=" + userId + " to=" + recipients + " tag=" + tag, ok); }
    public void trackInviteResponse(string tag, Hashtable prms, KtDelegate ok, KtDelegate err) { track("inviteResponse", "tag=" + tag + " " + StandInLog.str(prms), ok); }
    public void trackNotificationEmailResponse(string id, Hashtable prms, KtDelegate ok, KtDelegate err) { track("notificationEmailResponse", id + " " + StandInLog.str(prms), ok); }
    public void trackEvent(string userId, string name, Hashtable prms, KtDelegate ok, KtDelegate err) { track("event", name + " user=" + userId + " " + StandInLog.str(prms), ok); }
    public void trackAppStart(Hashtable prms, KtDelegate ok) { track("appStart", StandInLog.str(prms), ok); }
    public void trackError(Hashtable prms, KtDelegate ok) { track("error", StandInLog.str(prms), ok); }
    public void trackPrf(Hashtable prms) { track("prf", StandInLog.str(prms), null); }
}

namespace Statistics.Kontagent.Utillity
{
    internal static class KontagentUtillityNamespace { }
}
