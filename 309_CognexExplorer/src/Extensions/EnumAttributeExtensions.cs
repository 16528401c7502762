using System;
using System.Linq;

namespace Cognex.Extensions
{
    /// <summary>
    /// Reads an attribute placed on an enum member (the emulator modes carry their type, generation
    /// and display texts this way); null when the member has none.
    /// </summary>
    public static class EnumAttributeExtensions
    {
        public static T GetAttribute<T>(this Enum value) where T : Attribute
        {
            var field = value.GetType().GetField(value.ToString());
            return field == null ? null : field.GetCustomAttributes(typeof(T), false).OfType<T>().FirstOrDefault();
        }
    }
}
