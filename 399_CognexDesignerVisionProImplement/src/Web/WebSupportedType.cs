/*
 * Extends a default type provider with its own registered types under the Web export contract:
 * checks and listings look first at the local dictionary, then at the provider, then unwrap
 * arrays. It also publishes static lists of VisionPro image and record types and of query types.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

using Cognex.Designer.Core.Internal.TypeLoader;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Database;
using Cognex.Designer.Database.Internal;
using Cognex.VisionPro;



namespace Cognex.Designer.VisionPro.Implementation.Web
{
    using Query = Cognex.Designer.Database.Internal.Query;

    [Export("Web", typeof(ISupportedTypes))]
	internal class WebSupportedType : ISupportedTypes
	{
		public IEnumerable<Type> AvailableTypes
		{
			get
			{
			    // Concat is deferred, so each enumeration reflects current registrations, and a
			    // type held by both sources appears twice.
			    return _types.Keys.Concat(_defaultTypeProvider.AvailableTypes);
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
			    return _types.Values.Concat(_defaultTypeProvider.SupportedTypes);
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

		    // Whatever the provider accepts, including any rule it applies beyond its own list, is
		    // accepted here too.
		    if (_defaultTypeProvider.IsTypeSupported(type))
                return true;

			// Array element types go back through both checks, so an array of a provider type
			// counts as supported.
			return type.IsArray ? IsTypeSupported(type.GetElementType()) : false;
		}

		public void RegisterType(Type type)
		{
			_types.Add(type, SystemTypeResolver.TypeToName(type));
		}

        public static Type[] SupportedImageTypes = {
                                                       typeof(ICogImage), 
                                                       typeof(Cognex.VisionPro.CogImage8Grey), 
                                                       typeof(Cognex.VisionPro.CogImage24PlanarColor), 
                                                       typeof(Cognex.VisionPro.ICogRecord), 
                                                       typeof(Cognex.VisionPro.Implementation.CogRecord)
                                                   };
        /// <summary>
        /// Query here is the database internal class named by the alias at the top of the
        /// namespace.
        /// </summary>
        public static Type[] SupportedQueryTypes = { typeof(IQuery), typeof(Query) };

		private readonly ISupportedTypes _defaultTypeProvider;
		private readonly Dictionary<Type, string> _types;
	    private readonly Type _defaultType;
	}
}
