using System;
using System.Reflection;
using System.Resources;

namespace Cognex.Common.Localization
{
    /// <summary>
    /// Names the resources class (a class with a static ResourceManager property) in which the
    /// <see cref="LocalizedDisplayNameAttribute"/> keys of an enum or class are looked up.
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum | AttributeTargets.Class | AttributeTargets.Struct, Inherited = true)]
    public sealed class DefaultResourceManagerAttribute : Attribute
    {
        public DefaultResourceManagerAttribute(Type resourceType)
        {
            ResourceType = resourceType;
        }

        public Type ResourceType { get; }

        /// <summary>The ResourceManager of <see cref="ResourceType"/>, null when it has none.</summary>
        public ResourceManager ResourceManager =>
            ResourceType?.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                ?.GetValue(null, null) as ResourceManager;
    }
}
