/*
 * Forwards statistics to DORDAVIOStatistics, using the server and app key from
 * SharedConfig.statistic_dordavio. Init must come first, because it initialises the shared
 * instance that on_launch, post_event and track_payment call. on_launch reports the viewer, friend
 * count, country, AB group and referral source. Payments report the rounded amount and
 * headquarters level.
 */
using System;
using UnityEngine;
using socialapi;

namespace Statistics
{
    public class DORDAVIOService : StatisticalService<DORDAVIOService>
    {
        public static bool is_enabled
        {
            get
            {
                return (bool)SharedConfig.statistic_dordavio["enabled"];
            }
        }

        public DORDAVIOService()
        {
        }

        public override void Init()
        {
            base.Init();

            var host = (string)SharedConfig.statistic_dordavio["server"];
            var appKey = (string)SharedConfig.statistic_dordavio["app_key"];

            DORDAVIOStatistics.Instance.init(host, appKey);
        }

        public void post_event(WallPostImageType wall_post)
        {
            if (wall_post != null) DORDAVIOStatistics.Instance.trackPost(wall_post.name);
        }

        public void on_launch()
        {
            // The first run counts as an install, and later launches count as clicks.
            var launchTypeString = Config.first_run ? "install" : "click";
            // The ad value wins when non-empty, otherwise the referral type is used; a null result
            // becomes an empty string.
            var refNetwork = String.IsNullOrEmpty(DORDAVIOSocApi.api.ad) ? DORDAVIOSocApi.api.ref_type : DORDAVIOSocApi.api.ad;
            if (refNetwork == null) refNetwork = string.Empty;
            DORDAVIOStatistics.Instance.trackLaunch(
                Config.viewer_id.ToString(),
                0,
                0,
                FriendsAppList.appFriends.Count,
                string.Empty,
                DORDAVIOSocApi.socApiUser != null ? DORDAVIOSocApi.socApiUser.country : string.Empty,
                Config.app_user.ab_group,
                refNetwork,
                launchTypeString);

            DORDAVIOStatistics.Instance.trackAdCompanies(refNetwork, launchTypeString);
        }

        public void track_payment(string key, string item_id, float real, int virt)
        {
            // Mathf.RoundToInt sends halves to the even neighbour, so a real amount of 4.5 is
            // reported as 4 and 5.5 as 6.
            DORDAVIOStatistics.Instance.trackPayment(Mathf.RoundToInt(real), 1, (int)Config.app_user.hq_level, true, item_id, Config.app_user.ab_group);
        }
    }
}
