namespace Cognex.Designer.Core.Tags
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.ObjectModel.Internal;
    
    /// <summary>
    /// Registry of system tag types.
    /// </summary>
    public sealed class SystemTags
    {
        #region SystemTagType

        /// <summary>
        /// Represents system tag type.
        /// </summary>
        public struct SystemTagType
        {          
            // fields.
            private String m_dispName;
            private string m_typeId; 
            private Type m_dataType;
    
            /// <summary>
            /// Gets or sets display name of the system tag.
            /// </summary>
            public String DisplayName
            {
                set { m_dispName = value; }
                get { return m_dispName; }
            }

            /// <summary>
            /// Gets or sets type id of the system tag.
            /// </summary>
            public string TypeID
            {
                set { m_typeId = value; }
                get { return m_typeId; }
            }
        
            /// <summary>
            /// Gets or sets type of data represented by the system tag.
            /// </summary>
            public Type DataType
            {
                set { m_dataType = value; }
                get { return m_dataType; }
            }
                
            /// <summary>
            /// Converts the value of the current SystemTagType to its equivalent string representation.
            /// </summary>
            /// <returns>Typed id.</returns>
            public override string ToString()
            {
                return TypeID;
            }
        }

        #endregion // SystemTagType
 
        /// <summary>
        /// Gets list of installed system tag types.
        /// </summary>
        /// <returns>Installed system tag types list.</returns>
        public static SystemTagType[] SystemTagTypes
        {
            get 
            {
                // Every read sorts by DisplayName and returns a new array, so callers can't change
                // the registry through it. The sort uses the default culture-sensitive string
                // comparison.
                return m_systemTags.OrderBy(a => a.DisplayName).ToArray(); 
            }
        }

        /// <summary>
        /// Registers a tag type under its friendly name.
        /// </summary>
        /// <param name="type">Tag data type.</param>
        public static void RegisterTagType(Type type)
        {
            // The friendly name serves as both the display name and the id.
            string displayName = TypeHelper.GetFriendlyName(type);
            RegisterTagType(displayName, displayName, type);
        }

        /// <summary>
        /// Registers a tag type.
        /// </summary>
        /// <param name="displayName">The custom system tag name used in the Designer UI.</param>
        /// <param name="typeId">The identifier that is used to resolve the data type.</param>
        /// <param name="type">Tag data type.</param>
        public static void RegisterTagType(String displayName, String typeId, Type type)
        {
            if (displayName == null)
                throw new ArgumentNullException(nameof(displayName)); 
            if (typeId == null)
                throw new ArgumentNullException(nameof(typeId));
            if (type == null)
                throw new ArgumentNullException(nameof(type));

            // Validate arguments.
            foreach (SystemTagType entry in m_systemTags)
            {
                // Names and ids are matched ignoring case, so "Integer" and "integer" count as the
                // same registration.
                bool sameName = String.Equals(entry.DisplayName, displayName, StringComparison.OrdinalIgnoreCase);
                bool sameId = String.Equals(entry.TypeID, typeId, StringComparison.OrdinalIgnoreCase);
                // Registering a type again with the same id and name, ignoring case, passes this
                // loop and adds a second entry. A different id or name for a registered type is
                // rejected.
                if (entry.DataType == type)
                {
                    if (!sameId)
                        throw new ArgumentException(Localizable.TagTypeAlreadyRegistered + entry.TypeID, nameof(type));
                    if (!sameName)
                        throw new ArgumentException(Localizable.TagTypeAlreadyRegistered + entry.DisplayName, nameof(type));
                }
                else if (sameId)
                    throw new ArgumentException(Localizable.DuplicateTagID + entry.DataType.AssemblyQualifiedName, nameof(typeId));
                else if (sameName)
                    throw new ArgumentException(Localizable.DuplicateTagName + entry.DataType.AssemblyQualifiedName, nameof(displayName));
            }

            // The resolver gets the id before the entry is added to the list. If Add throws, the
            // list keeps no entry for the type.
            SystemTypeResolver.Add(typeId, type);
            
            // TypeID is stored as what SystemTypeResolver.TypeToName returns for the type, not as
            // the typeId argument, so a later read of TypeID may differ from the id passed in.
            m_systemTags.Add(new SystemTagType() { DisplayName = displayName, TypeID = SystemTypeResolver.TypeToName(type), DataType = type });
        }
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void Reset()
        {
            // Clearing first lets the built-in types register again without clashing with their
            // own earlier entries.
            m_systemTags.Clear();
            RegisterBuiltInTagTypes();
        }

#pragma warning disable 612, 618
        static SystemTags()
        {
            // The built-in types are loaded before any member of the class is first used.
            Reset();
        }

        /// <summary>
        /// Currently supported system tag list.
        /// </summary>
        static readonly List<SystemTagType> m_systemTags = new List<SystemTagType>();

        static void RegisterBuiltInTagTypes()
        {
            RegisterTagType(Localizable.Boolean, Localizable.Boolean, typeof(bool));
            RegisterTagType(Localizable.ByteArray, Localizable.ByteArray, typeof(byte[]));
            RegisterTagType(Localizable.Integer, Localizable.Integer, typeof(int));
            RegisterTagType(Localizable.Long, Localizable.Long, typeof(long));
            RegisterTagType(Localizable.Float, Localizable.Float, typeof(double));
            RegisterTagType(Localizable.String, Localizable.String, typeof(string));
            // The display name and the id come from different Localizable entries here, unlike the
            // other built-in types, which use the same entry for both.
            RegisterTagType(Localizable.DateTime, Localizable.Time, typeof(DateTime));
            RegisterTagType(Localizable.Object, Localizable.Object, typeof(object));
        }
#pragma warning restore 612, 618
    }
}
