// Stand-in for Mono.Android's Android.Runtime: the binding attribute and the resource id
// updater that Resource.designer.cs calls.
using System;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public static class ResourceIdManager
    {
        // Resource ids here are the constants of Resource; no library ids need updating.
        public static void UpdateIdValues()
        {
        }
    }
}
