// Stand-in for the NativeAlert plugin: native dialogs can't exist here, and src only names the namespace in using lines.
namespace NativeAlert
{
    internal static class NativeAlertNamespace { }
}
