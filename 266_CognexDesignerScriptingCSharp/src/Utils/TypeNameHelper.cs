using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Designer.Utils
{
    /// <summary>
    /// Names a type as C# code writes it (keywords for the built-in types, generic arguments in angle brackets, arrays
    /// with their ranks), for the code the C# scripting generates (part 266; the helper is not in the sources).
    /// </summary>
    public static class TypeNameHelper
    {
        private static readonly Dictionary<Type, string> Keywords = new Dictionary<Type, string>
        {
            { typeof(void), "void" }, { typeof(object), "object" }, { typeof(string), "string" }, { typeof(bool), "bool" },
            { typeof(byte), "byte" }, { typeof(sbyte), "sbyte" }, { typeof(char), "char" }, { typeof(decimal), "decimal" },
            { typeof(double), "double" }, { typeof(float), "float" }, { typeof(int), "int" }, { typeof(uint), "uint" },
            { typeof(long), "long" }, { typeof(ulong), "ulong" }, { typeof(short), "short" }, { typeof(ushort), "ushort" },
        };

        /// <summary>
        /// The same name for code that compiles against the given references: full names need no using of their
        /// namespaces, so the references change nothing in the text.
        /// </summary>
        public static string GetFriendlyName(Type type, string[] references)
        {
            return GetFriendlyName(type);
        }

        public static string GetFriendlyName(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }

            string keyword;
            if (Keywords.TryGetValue(type, out keyword))
            {
                return keyword;
            }

            if (type.IsArray)
            {
                return GetFriendlyName(type.GetElementType()) + "[" + new string(',', type.GetArrayRank() - 1) + "]";
            }

            if (type.IsGenericParameter)
            {
                return type.Name;
            }

            var name = (type.FullName ?? type.Namespace + "." + type.Name).Replace('+', '.');
            if (!type.IsGenericType)
            {
                return name;
            }

            if (type.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                return GetFriendlyName(type.GetGenericArguments()[0]) + "?";
            }

            var tick = name.IndexOf('`');
            var baseName = tick < 0 ? name : name.Substring(0, tick);
            var bracket = baseName.IndexOf('[');
            if (bracket >= 0)
            {
                baseName = baseName.Substring(0, bracket);
            }

            return baseName + "<" + string.Join(", ", type.GetGenericArguments().Select(GetFriendlyName)) + ">";
        }
    }

    /// <summary>
    /// Makes random names for generated code (the helper is not in the sources).
    /// </summary>
    public static class RandomStringGenerator
    {
        private const string Letters = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";

        private static readonly Random Random = new Random();

        public static string GenerateRandomString(int length)
        {
            var chars = new char[length];
            lock (Random)
            {
                for (var i = 0; i < length; i++)
                {
                    chars[i] = Letters[Random.Next(Letters.Length)];
                }
            }

            return new string(chars);
        }
    }
}
