using System;

namespace Cognex.Extensions
{
    /// <summary>
    /// Helpers on types that the camera tags use when a value cannot be read.
    /// </summary>
    public static class TypeExtensions
    {
        /// <summary>
        /// The value an unset field of the type holds: null for reference types (and for no type),
        /// the zero value for value types.
        /// </summary>
        public static object GetDefaultValue(this Type type)
        {
            return type != null && type.IsValueType ? Activator.CreateInstance(type) : null;
        }
    }
}
