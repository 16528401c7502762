using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Commands;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.IDE.TypeEditors.Internal;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Encoding = System.Text.Encoding;

namespace Cognex.Designer.IDE.TypeEditors
{
    /// <summary>
    /// Static registry mapping editor ids and value types to editor control types. Every lookup
    /// creates a new editor instance through its parameterless constructor.
    /// </summary>
    public class TypeEditorLibrary
    {
        private static bool editorComponentRegistered;
        /// <summary>
        /// Ids are matched case-insensitively under the current culture, so "String" and "string"
        /// are the same key.
        /// </summary>
        private static readonly Dictionary<string, Type> typeEditorsById = new Dictionary<string, Type>(StringComparer.CurrentCultureIgnoreCase);
        private static readonly Dictionary<Type, Type> typeEditorsByType = new Dictionary<Type, Type>();
        /// <summary>
        /// Maps a type to an editor id, so creating an editor for that type goes through the id
        /// table.
        /// </summary>
        private static readonly Dictionary<Type, string> typeEditorsIdsByType = new Dictionary<Type, string>();

        /// <summary>
        /// Constructor disabled for static class.
        /// </summary>
        private TypeEditorLibrary()
        {
        }

        /// <summary>Returns whether an editor is found for the given editor identifier.</summary>
        /// <param name="id">Editor identifier.</param>
        /// <returns>True if an editor is found for the key.</returns>
        public static bool ContainsEditorForID(string id)
        {
            return typeEditorsById.ContainsKey(id);
        }

        /// <summary>Returns whether an editor is found for the given type.</summary>
        /// <param name="type">Type for which editor is searched.</param>
        /// <returns>True if type editor is found.</returns>
        public static bool ContainsEditorForType(Type type)
        {
            // Enums always count as having an editor, because creation falls back to the editor
            // registered under the full name of System.Enum.
            if (typeEditorsByType.ContainsKey(type) || typeEditorsIdsByType.ContainsKey(type) || type.IsEnum)
                return true;
            return false;
        }

        /// <summary>Registers an editor for a given editor key.</summary>
        /// <param name="id">Editor id.</param>
        /// <param name="typeEditor">Editor type.</param>
        public static void RegisterEditor(string id, Type typeEditor)
        {
            // Dictionary.Add throws on a duplicate id, so registering an id twice raises an
            // exception rather than replacing the first editor.
            typeEditorsById.Add(id, typeEditor);
        }

        /// <summary>Registers an editor for a given type.</summary>
        /// <param name="type">Type associated with the editor.</param>
        /// <param name="typeEditor">Editor type.</param>
        public static void RegisterEditorByType(Type type, Type typeEditor)
        {
            // Throws on a duplicate type, including types already added by RegisterDefault.
            typeEditorsByType.Add(type, typeEditor);
        }

        /// <summary>Registers an editor for a given type.</summary>
        /// <param name="type">Type associated with the editor</param>
        /// <param name="typeEditorId">Type editor id.</param>
        public static void RegisterEditorByType(Type type, string typeEditorId)
        {
            // The id is not checked here; a missing id fails only later, when CreateEditorById
            // looks it up.
            typeEditorsIdsByType.Add(type, typeEditorId);
        }

        /// <summary>Returns an <see cref="ITypeEditor"/> for the given type.</summary>
        /// <param name="type">Type to retrieves the editor from.</param>
        /// <returns>An type editor instance or <see langword="null"/>.</returns>
        /// <remarks>Returns <see langword="null"/> if no editor is registered for the given type.</remarks>
        /// <remarks>If no editor is registered for an enum type, the enum editor is returned.</remarks>
        public static ITypeEditor CreateEditorByType(Type type)
        {
            // A direct type mapping takes precedence over an id mapping, and both take precedence
            // over the enum fallback. A registered enum type therefore gets its own editor.
            if (typeEditorsByType.ContainsKey(type))
            {
                return (ITypeEditor)Activator.CreateInstance(typeEditorsByType[type]);
            }
            else if (typeEditorsIdsByType.ContainsKey(type))
            {
                // Throws KeyNotFoundException if the mapped id was never registered with
                // RegisterEditor.
                return (ITypeEditor)CreateEditorById((string)typeEditorsIdsByType[type]);
            }
            else if (type.IsEnum)
            {
                // This relies on RegisterDefault having registered EnumEditor under
                // typeof(Enum).FullName.
                return (ITypeEditor)CreateEditorById(typeof(Enum).FullName);
            }
            // Types with no editor, including non-enum types with no registration, yield null
            // rather than an exception.
            return null;
        }

        /// <summary>Returns an <see cref="ITypeEditor"/> for the given id.</summary>
        /// <param name="id"> Type editor's id. (Recommended to prepend with core, automation or your own namespace to avoid collissions). </param>
        /// <returns>An <see cref="ITypeEditor"/> instance.</returns>
        public static ITypeEditor CreateEditorById(string id)
        {
            // The indexer throws KeyNotFoundException for an unknown id. Callers can check with
            // ContainsEditorForID first.
            return (ITypeEditor)Activator.CreateInstance(typeEditorsById[id]);
        }

        /// <summary>Registers the default editors.</summary>
        internal static void RegisterDefault()
        {
            // This guard makes repeated calls a no-op. Without it the second call would throw on
            // the first duplicate key.
            if (editorComponentRegistered)
                return;

            RegisterEditor("Boolean", typeof(BooleanEditor));
            RegisterEditor("DateTime", typeof(DateTimeEditor));
            RegisterEditor("Double", typeof(DoubleEditor));
            RegisterEditor("String", typeof(StringEditor));
            // This is the key that the enum fallback in CreateEditorByType looks up.
            RegisterEditor(typeof(Enum).FullName, typeof(EnumEditor));
            RegisterEditor("ChildCollection", typeof(CollectionEditor));
            RegisterEditor("Flags enum", typeof(TypeTypeEditor));
            RegisterEditor("Name", typeof(NameEditor));
            RegisterEditor("DropDown", typeof(DropDownEditor));
            RegisterEditor("Component", typeof(ComponentEditor));
            // Several ids can share one editor type. Here "Component" and "ComponentBrowserEditor"
            // both create ComponentEditor.
            RegisterEditor("ComponentBrowserEditor", typeof(ComponentEditor));
            RegisterEditor("ComponentDirectSelectEditor", typeof(Cognex.Designer.Components.IDE.TypeEditors.Internal.ComponentAutoSelectEditor));
            RegisterEditor("ModifyListEditor", typeof(ListEditor));
            RegisterEditor("FileTypeEditor", typeof(FontEditor));
            RegisterEditor("FontOrColorPickerEditor", typeof(ColorEditor));
            RegisterEditor("intsize", typeof(IntegerEditor));
            RegisterEditor("ListEditor", typeof(SimpleCollectionEditor));
            RegisterEditor("SizeEditor", typeof(DoubleEditor));
            RegisterEditor("asciiString", typeof(AsciiStringEditor));
            RegisterEditor("StringOrPasswordEditor", typeof(PasswordEditor));
            RegisterEditor("FileSelectionEditor", typeof(FileSelectionEditor));
            RegisterEditor("BooleanEditor", typeof(ComboBoxBooleanEditor));
            RegisterEditor("Float", typeof(FloatEditor));
            RegisterEditor("Type", typeof(TypeTypeEditor));

            RegisterEditorByType(typeof(DynamicCommand), typeof(DynamicCommandEditor));
            RegisterEditorByType(typeof(FontStyle), typeof(FontEditor));
            RegisterEditorByType(typeof(FontStretch), typeof(FontEditor));
            RegisterEditorByType(typeof(String), typeof(StringEditor));
            // Concrete enum types do not match this key. They reach EnumEditor through the IsEnum
            // fallback instead.
            RegisterEditorByType(typeof(Enum), typeof(EnumEditor));
            RegisterEditorByType(typeof(Color), typeof(ColorEditor));
            RegisterEditorByType(typeof(int), typeof(IntegerEditor));
            RegisterEditorByType(typeof(int[]), typeof(IntegerArrayEditor));
            RegisterEditorByType(typeof(long), typeof(LongEditor));
            RegisterEditorByType(typeof(FontWeight), typeof(FontEditor));
            RegisterEditorByType(typeof(ulong), typeof(ULongEditor));
            RegisterEditorByType(typeof(double), typeof(DoubleEditor));
            // float values are edited with the double editor. The "Float" id maps to FloatEditor
            // instead.
            RegisterEditorByType(typeof(float), typeof(DoubleEditor));
            RegisterEditorByType(typeof(uint), typeof(UIntEditor));
            RegisterEditorByType(typeof(ushort), typeof(UShortEditor));
            RegisterEditorByType(typeof(short), typeof(ShortEditor));
            RegisterEditorByType(typeof(byte), typeof(ByteEditor));
            RegisterEditorByType(typeof(bool), typeof(BooleanEditor));
            RegisterEditorByType(typeof(DateTime), typeof(DateTimeEditor));
            RegisterEditorByType(typeof(FontFamily), typeof(FontEditor));
            RegisterEditorByType(typeof(Encoding), typeof(EncodingEditor));

            // The flag is set only after every Add succeeds. If one throws, a retry would throw
            // again on the entries already added.
            editorComponentRegistered = true;
        }
    }

}
