/*
 * Keeps a static registry that maps component types to template types, and a sorted observable
 * list of the distinct template types that starts with All and Invalid. RegisterTemplateType feeds
 * both. GetTemplateType resolves a type by exact key, then by a registered base type, and falls
 * back to Invalid. GetSingleImportTarget finds the one auto-import container that can hold a given
 * type, and Reset empties both back to the seeded state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Attributes;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.IDE.Internal.Templating;

namespace Cognex.Designer.IDE.Internal
{
    public abstract class TemplateRegister
    {
		#region Private Fields
		private static readonly Dictionary<Type, TemplateType> TemplateTypeMap;
		#endregion

		#region Constructor
		static TemplateRegister()
		{
			TemplateTypeMap = new Dictionary<Type, TemplateType>();

            obsTemplateTypeList = new ObservableCollection<TemplateType>();
            obsTemplateTypeList.Add(TemplateType.All);
            obsTemplateTypeList.Add(TemplateType.Invalid);

            TemplateTypeList = new ReadOnlyObservableCollection<TemplateType>(obsTemplateTypeList);
        }
		#endregion

        #region Public Methods
        public static IProjectComponentContainer GetSingleImportTarget( string importObjectTypeId )
		{
			Type importObjectType = SystemTypeResolver.TypeFromName( importObjectTypeId );
			return GetSingleImportTarget( importObjectType );
		}

		public static IProjectComponentContainer GetSingleImportTarget( Type importObjectType )
		{
            if (importObjectType == null)
            {
                return null;
            }

			// Only containers that carry AutoImportAttribute and accept the type count. Zero or
			// several matches both return null, so an ambiguous target is never picked.
			IProjectComponentContainer[] foundAll = Host.Register
				.FindComponents(typeof(IProjectComponentContainer))
				.OfType<IProjectComponentContainer>()
				.Where(t => AttributeManager.GetAttribute<AutoImportAttribute>(t.GetType()) != null)
				.Where(c => c.CanContain(importObjectType))
				.ToArray();

		    return foundAll.Length == 1 ? foundAll.First() : null;
		}

		public static TemplateType GetTemplateType( Type type )
		{
			// check if requested type is registered
            if (TemplateTypeMap.ContainsKey(type))
		    {
		        return TemplateTypeMap[type];
		    }

			// check for sub types
		    foreach ( Type regType in TemplateTypeMap.Keys )
		    {
                if (type.IsSubType(regType))
		        {
					return TemplateTypeMap[regType];
		        }
		    }

			// type not found in our map - return "Invalid"
			return TemplateType.Invalid;
		}

		public static void RegisterTemplateType( Type type, TemplateType templateType )
		{
			// A type can be registered only once; a second call throws instead of overwriting.
			if ( TemplateTypeMap.ContainsKey( type ) )
			{
				throw new Exception( Strings.ObjectModel_TypeNotRegistered + type.Name + Strings.ObjectModel_ModuleTypeRegistered + TemplateTypeMap[type] );
			}
			else
			{
				TemplateTypeMap.Add( type, templateType );

                AddTemplateTypeInOrder(templateType);
            }			
		}

        /// <summary>
        /// Clearing the same collection instance, rather than replacing it, keeps the
        /// TemplateTypeList wrapper and its observers attached.
        /// </summary>
        public static void Reset()
        {
            // All and Invalid are seeded again after clearing, as in the static constructor.
            obsTemplateTypeList.Clear();
            obsTemplateTypeList.Add(TemplateType.All);
            obsTemplateTypeList.Add(TemplateType.Invalid);
            TemplateTypeMap.Clear();
        }

        private static readonly ObservableCollection<TemplateType> obsTemplateTypeList;
        public static ReadOnlyObservableCollection<TemplateType> TemplateTypeList { get; private set; }
        #endregion

		#region Private Methods
		private static void AddTemplateTypeInOrder( TemplateType templateType )
		{
			if ( obsTemplateTypeList.Contains( templateType ) )
			{
				return;
			}

			int index = 0;
			// The loop walks past every entry whose name is ordinally less than or equal to the
			// new name and inserts there. With [All, Invalid], a type named Camera passes All,
			// stops at Invalid and lands at index 1. The seeded entries are not re-sorted.
			while ( index < obsTemplateTypeList.Count && string.CompareOrdinal( templateType.ToString(), obsTemplateTypeList[index].ToString() ) >= 0 )
			{
				index++;
			}

			obsTemplateTypeList.Insert( index, templateType );
		}
		#endregion
    }
}
