/*
 * Gives default(T) for a runtime Type: a fresh zeroed instance for value types, null for reference
 * types.
 */
namespace Cognex.Designer.Devices.IO.Helpers
{
    using System;

    public static class TypeExtensions
    {
        public static object GetDefault(this Type type)
        {
            if (type.IsValueType)
            {
                return Activator.CreateInstance(type);
            }
            return null;
        }
    }
}
