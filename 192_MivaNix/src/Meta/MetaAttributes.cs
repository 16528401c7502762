// The attributes of the MivaNix.Meta namespace that the callers of these parts put on their types and members and
// no part holds: they carry the text that the type's metadata shows for a member.
using System;

namespace MivaNix.Meta
{
    /// <summary> The category under which a member is listed. </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class CategoryAttribute : Attribute
    {
        public CategoryAttribute(string category) { Category = category; }
        public string Category { get; }
    }

    /// <summary> A short description of a member. </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class DescriptionAttribute : Attribute
    {
        public DescriptionAttribute(string description) { Description = description; }
        public string Description { get; }
    }

    /// <summary> The name that is shown for a member or an enum value instead of its own. </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class MetaDisplayNameAttribute : Attribute
    {
        public MetaDisplayNameAttribute(string displayName) { DisplayName = displayName; }
        public string DisplayName { get; }
    }

    /// <summary> Marks a property whose value is not saved with the object. </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class NonPersistentAttribute : Attribute
    {
    }

    /// <summary> The fixed identifier of a component type. </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ComponentIdAttribute : Attribute
    {
        public ComponentIdAttribute(string id) { Id = id; }
        public string Id { get; }
    }

    /// <summary> The full name under which a component type is registered. </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ComponentNameAttribute : Attribute
    {
        public ComponentNameAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    /// <summary> How a component type is kept. </summary>
    [Flags]
    public enum ComponentFlags
    {
        /// <summary> The component is kept even when its name is empty. </summary>
        PreserveWithEmptyName = 0x1,
    }

    /// <summary> The <see cref="ComponentFlags"/> of a component type. </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ComponentFlagsAttribute : Attribute
    {
        public ComponentFlagsAttribute(ComponentFlags flags) { Flags = flags; }
        public ComponentFlags Flags { get; }
    }

    /// <summary>
    /// The attributes that tie a collection class to the metadata of the native collection type it wraps.
    /// </summary>
    public static class MetaAttribute
    {
        /// <summary> Marks the wrapper of the native collection of acquisition custom properties. </summary>
        [AttributeUsage(AttributeTargets.Class)]
        public sealed class CollectionOfAcqCustomPropertyPtr : Attribute
        {
        }
    }
}
