using System;
using System.Linq;
using System.Reflection;

namespace Cognex.Designer.Utils
{
    /// <summary>
    /// Reads attributes placed on enumeration members.
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// The attribute of type T on the member that value names, or null when the member has none
        /// (or value names no single member).
        /// </summary>
        public static T GetEnumAttribute<T>(Enum value) where T : Attribute
        {
            FieldInfo field = value.GetType().GetField(value.ToString(), BindingFlags.Public | BindingFlags.Static);
            return field?.GetCustomAttributes(typeof(T), false).OfType<T>().FirstOrDefault();
        }
    }
}
