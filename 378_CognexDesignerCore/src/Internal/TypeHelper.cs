using System;
using System.Linq;

namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// Questions about types that the designer asks when it checks what may go where.
    /// </summary>
    public static class TypeHelper
    {
        /// <summary>True when <paramref name="type"/> is <paramref name="baseType"/>, derives from it or implements it.</summary>
        public static bool IsSubType(this Type type, Type baseType)
        {
            if (type == null || baseType == null)
            {
                return false;
            }

            if (baseType.IsAssignableFrom(type))
            {
                return true;
            }

            // An open generic base (List<>) matches any of its constructions in the type's ancestry.
            if (baseType.IsGenericTypeDefinition)
            {
                for (Type t = type; t != null; t = t.BaseType)
                {
                    if (t.IsGenericType && t.GetGenericTypeDefinition() == baseType)
                    {
                        return true;
                    }
                }

                return type.GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == baseType);
            }

            return false;
        }

        /// <summary>True when a value of <paramref name="fromType"/> can be given where <paramref name="toType"/> is wanted, directly or by numeric widening.</summary>
        public static bool IsTypeCompatible(this Type fromType, Type toType)
        {
            return IsTypeCompatible(fromType, toType, false);
        }

        /// <summary>As above; with <paramref name="exactMatch"/> only assignable types count (no numeric widening).</summary>
        public static bool IsTypeCompatible(this Type fromType, Type toType, bool exactMatch)
        {
            if (fromType == null || toType == null)
            {
                return false;
            }

            if (toType == typeof(object) || IsSubType(fromType, toType))
            {
                return true;
            }

            return !exactMatch && IsNumericType(fromType) && IsNumericType(toType);
        }

        public static bool IsNumericType(Type type)
        {
            if (type == null)
            {
                return false;
            }

            type = Nullable.GetUnderlyingType(type) ?? type;
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return !type.IsEnum;
                default:
                    return false;
            }
        }

        /// <summary>The value a new item of the type starts with: empty for strings, zero/default for value types, null otherwise.</summary>
        public static object GenerateDefaultValueForType(Type type)
        {
            if (type == null)
            {
                return null;
            }

            if (type == typeof(string))
            {
                return string.Empty;
            }

            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        /// <summary>The type's name as C# writes it, e.g. List&lt;Int32&gt; instead of List`1.</summary>
        public static string GetFriendlyName(Type type)
        {
            if (type == null)
            {
                return string.Empty;
            }

            if (type.IsArray)
            {
                return GetFriendlyName(type.GetElementType()) + "[]";
            }

            if (!type.IsGenericType)
            {
                return type.Name;
            }

            string name = type.Name;
            int tick = name.IndexOf('`');
            if (tick >= 0)
            {
                name = name.Substring(0, tick);
            }

            return name + "<" + string.Join(", ", type.GetGenericArguments().Select(GetFriendlyName)) + ">";
        }
    }
}
