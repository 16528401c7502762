/*
 * Gives the default value of a runtime Type: a zero-initialized boxed instance for value types,
 * and null otherwise.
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
