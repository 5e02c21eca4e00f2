// Stand-in for the .NET Framework namespace System.Runtime.Remoting (absent from .NET Core): src only names it in a using line.
namespace System.Runtime.Remoting
{
    internal static class RemotingNamespace { }
}
