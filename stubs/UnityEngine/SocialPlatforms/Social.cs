// Stand-in for UnityEngine.SocialPlatforms(.GameCenter) (achievement interface, Game Center banner): Game Center can't be reached here.
namespace UnityEngine.SocialPlatforms
{
    public interface IAchievement
    {
        string id { get; set; }
        double percentCompleted { get; set; }
        bool completed { get; }
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    public class GameCenterPlatform
    {
        public static void ShowDefaultAchievementCompletionBanner(bool value)
        {
            Debug.Log("GameCenterPlatform: achievement completion banner " + (value ? "on" : "off") + " (no Game Center here)");
        }
    }
}
