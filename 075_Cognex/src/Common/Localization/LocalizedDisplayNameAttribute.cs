using System;

namespace Cognex.Common.Localization
{
    /// <summary>
    /// Gives a member the resource key of its display name; the key is looked up in the
    /// resources that the declaring type names with <see cref="DefaultResourceManagerAttribute"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.Class)]
    public sealed class LocalizedDisplayNameAttribute : Attribute
    {
        public LocalizedDisplayNameAttribute(string resourceKey)
        {
            ResourceKey = resourceKey;
        }

        public string ResourceKey { get; }
    }
}
