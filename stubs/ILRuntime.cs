// Stand-in for the ILRuntime hot-update runtime: the game only imports this namespace, and a
// namespace exists in an assembly only through a type in it.
namespace ILRuntime.Runtime
{
    internal static class RuntimeNamespace
    {
    }
}
