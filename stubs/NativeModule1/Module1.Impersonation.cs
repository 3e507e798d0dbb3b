// Stands in for the Windows native module (Module1 of the C++/CLI NativeLibrary): its impersonation
// (RevertToSelf). Nothing is impersonated here, the process always runs as its own identity, so
// reverting does nothing but return.
namespace NativeLibrary
{
    public static partial class Module1
    {
        public static void RevertToSelf()
        {
        }
    }
}
