// Stand-in for the ActionKit and Utility namespaces of Unity plugins that can't be had here: src only names them in using lines.
namespace ActionKit
{
    internal static class ActionKitNamespace { }
}

namespace Utility
{
    internal static class UtilityNamespace { }
}
