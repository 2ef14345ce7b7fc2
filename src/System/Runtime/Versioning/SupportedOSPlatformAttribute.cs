/*
 * Declares a platform-support marker attribute that may be applied more than once per target;
 * because of Conditional("NEVER"), its uses are kept only where a NEVER symbol is defined.
 */
using System.Diagnostics;

namespace System.Runtime.Versioning
{
    [Conditional("NEVER")]
    [AttributeUsage(
        AttributeTargets.Assembly |
        AttributeTargets.Class |
        AttributeTargets.Constructor |
        AttributeTargets.Event |
        AttributeTargets.Method |
        AttributeTargets.Module |
        AttributeTargets.Property |
        AttributeTargets.Struct,
        AllowMultiple = true,
        Inherited = false)]
    sealed class SupportedOSPlatformAttribute : Attribute
    {
        public SupportedOSPlatformAttribute(string platformName)
        {
        }
    }
}
