/*
 * Registers a fixed set of primitive, string, date and table types under names from
 * SystemTypeResolver and answers whether a type can be used under the JS export contract. Enums
 * and arrays are accepted by rule, not by registration. Because the part is not marked Shared,
 * each importer gets its own instance and its own registrations.
 */
using System;
using System.Collections.Generic;
using System.Composition;

using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database;

namespace Cognex.Designer.VisionPro.Implementation.Web
{
    [Export("JS", typeof(ISupportedTypes))]
    internal class JsSupportedTypes : ISupportedTypes
    {

        /// <summary>
        /// Keys and Values of one Dictionary enumerate in the same order, so the type at a position
        /// here matches the name at the same position in SupportedTypes.
        /// </summary>
        public IEnumerable<Type> AvailableTypes
        {
            get
            {
                return _types.Keys;
            }
        }
        public Type DefaultType
        {
            get { return _defaultType; }
        }
        public IEnumerable<string> SupportedTypes
        {
            get
            {
                return _types.Values;
            }
        }

        /// <summary>
        /// Determines whether the [badged type name and] type is supported.
        /// </summary>
        /// <param name="type">[Badged type name and] type to check.</param>
        /// <returns>
        /// <c>True</c> if the [badged type name and] type is supported; <c>False</c> otherwise.
        /// </returns>
        public bool IsTypeSupported(Type type)
        {
            if (_types.ContainsKey(type))
                return true;

            if (type.IsEnum)
                return true;

            // Arrays recurse on their element type, so int[][] goes to int[], then int, which is
            // registered, and returns true.
            return type.IsArray ? IsTypeSupported(type.GetElementType()) : false;
        }

        /// <summary>
        /// Dictionary.Add throws on a type already present, so registering one of the built-in
        /// types again fails.
        /// </summary>
        public void RegisterType(Type type)
        {
            _types.Add(type, SystemTypeResolver.TypeToName(type));
        }

        [ImportingConstructor]
        public JsSupportedTypes()
        {
            _types = new Dictionary<Type, string>();
            _defaultType = typeof (string);

            RegisterType(typeof (byte));
            RegisterType(typeof(sbyte));
            RegisterType(typeof (short));
            RegisterType(typeof (ushort));
            RegisterType(typeof(int));
            RegisterType(typeof(uint));
            RegisterType(typeof(long));
            RegisterType(typeof(ulong));
            RegisterType(typeof(float));
            RegisterType(typeof(double));
            RegisterType(typeof (char));
            RegisterType(typeof(string));
            RegisterType(typeof (bool));
            RegisterType(typeof(DateTime));
            RegisterType(typeof(DataSet));
            RegisterType(typeof(TableData));
        }

        private readonly Dictionary<Type, string> _types;
        private readonly Type _defaultType;
    }
}
