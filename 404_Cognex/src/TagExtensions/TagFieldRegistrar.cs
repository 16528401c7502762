using System;
using System.Linq;
using Cognex.Designer.Core.Tags.Internal;
using Cognex.Designer.Core.Tags.Internal.Extensions;

/// <summary>
/// This file contains the name and properties of the tag extension.
/// </summary>
namespace TagExtensions
{
    /// <summary>
    /// Extends standard tags with an additional boolean property.
    /// </summary>
    internal partial class TagFieldRegistrar : TagExtension
    {
        /// <summary>
        /// Determines whether extension applies to a specified tag.
        /// </summary>
        /// <param name="tag">The tag to evaluate.</param>
        /// <returns>Always true.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool AppliesTo(IMemoryTag tag)
        {
            // No check on the tag, so every tag gets the setting, including a null argument.
            return true;
        }

        /// <summary>
        /// Determines whether extension can apply to any tag.
        /// </summary>
        /// <returns>Always true.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool AppliesToAll()
        {
            // Paired with AppliesTo so the extension is offered for all tags without a per-tag
            // check.
            return true;
        }

        /// <summary>
        /// Runs once before first use of the type; any failure in the lookups here makes the type
        /// unusable for the rest of the process.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static TagFieldRegistrar()
        {
            // The runtime initializer runs before any string lookup below, so the table is ready
            // when the field's name and category are read.
            InitializeTagSystem();
            TagExtensionField field = new TagExtensionField();
            // Name and category come from the string table by index, so the display text follows
            // the table rather than this file.
            field.Name = (string)StringResources.StringTable.uL77cyn2J(478);
            field.Category = (string)StringResources.StringTable.uL77cyn2J(428);
            field.DataType = typeof(bool);
            // The field starts off, so a tag is only in audit tracking after the setting is
            // switched on.
            field.DefaultValue = false;
            // The field is built once per type, when the static constructor runs, and is then
            // shared by every tag the extension covers.
            AuditField = field;
        }

        /// <summary>
        /// Runs the runtime initialization.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void InitializeTagSystem()
		{
			RuntimeInitializer.CxLshxVV2yfxsT6PUJ.veColTRzGsa3b();
		}
        
		/// <summary>
        /// Adds a field to a tag extension.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void AddFieldToExtension(object o, object s)
		{
			((TagExtension)o).AddField((TagExtensionField)s);
		}
        
		/// <summary>
        /// Returns true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsAlwaysTrue()
		{
			return true;
		}
        
		/// <summary>
        /// Returns false.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static bool IsAlwaysFalse()
		{
			return false;
		}

        /// <summary>
        /// Looks up a string by its index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static object LookupString(int o)
		{
			// The result is returned as object; callers cast it to string, as the static
			// constructor does.
			return StringResources.StringTable.uL77cyn2J(o);
		}
        
		/// <summary>
        /// Sets the category of a field.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetCategory(object o, object s)
		{
			((TagExtensionField)o).Category = (string)s;
		}
        
		/// <summary>
        /// Resolves a type from its handle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Type ResolveType(RuntimeTypeHandle o)
		{
			return Type.GetTypeFromHandle(o);
		}
        
		/// <summary>
        /// Sets the data type of a field.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetDataType(object o, Type s)
		{
			((TagExtensionField)o).DataType = s;
		}
        
		/// <summary>
        /// Sets the default value of a field.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static void SetDefaultValue(object o, object s)
		{
			((TagExtensionField)o).DefaultValue = s;
		}
    }
}
