// The Kontagent statistics wrapper as the statistics services name it (namespace Statistics.Kontagent);
// the wrapper itself is the global KontagentApiWrapper singleton.
namespace Statistics.Kontagent
{
    public static class KontagentApiWrapper
    {
        public static global::KontagentApiWrapper Instance
        {
            get { return MonoSingleton<global::KontagentApiWrapper>.Instance; }
        }
    }
}

namespace Statistics.Kontagent.Utillity { }
