// Stand-in for the JsonFx.Json namespace: src only has `using JsonFx.Json;` lines, so this type just makes the namespace exist.
namespace JsonFx.Json
{
    internal static class JsonFxNamespace { }
}
