using System;
namespace Cognex.Designer.Core.Internal.TypeLoader
{
    /// <summary>
    /// The types defined for use in type searches (specifying the kind of type to look for).
    /// </summary>
    public enum InstanceDescription
    {
        /// <summary>
        /// C# class declaration (static or instantiable).
        /// </summary>
        Class = 0,

        /// <summary>
        /// C# enum declaration.
        /// </summary>
        Enum = 1,

        /// <summary>
        /// C# interface declaration.
        /// </summary>
        Interface = 2,

        /// <summary>
        /// C# struct declaration.
        /// </summary>
        Struct = 3,

        /// <summary>
        /// C# namespace declaration.
        /// </summary>
        Namespace = 4,

        /// <summary>
        /// Unknown C# declaration.
        /// </summary>
        Unknown = 5,

        // The names the IDE's type selector (117 TypeSelectorItemViewModel) uses for the same kinds.
        ValueType = Struct,
        RefType = Class,
        None = Unknown
    }
}
