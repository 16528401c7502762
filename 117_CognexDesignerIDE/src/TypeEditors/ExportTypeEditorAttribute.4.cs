using System;
using System.Composition;

namespace Cognex.Designer.IDE.TypeEditors
{
	// ================================================================
	/// <summary>
	/// This attribute should be used by a type editor factory class in order to register it with
	/// the type editor factory and make it discoverable by the specified editor Id.
	/// <example>
	/// Example:
	/// <code>
	///		[ExportTypeEditor("Select", typeof(ValueTypeMetadata))]
	///		public class SelectControl : TypeEditor
	///		{
	///		}
	/// </code>
	/// </example>
	/// </summary>
	[MetadataAttribute]
	[AttributeUsage(AttributeTargets.Class)]
	public class ExportTypeEditorAttribute : ExportAttribute
	{
		/// <summary>
		/// The property editor Id.
		/// This is used to identify the editor in a metadata list.
		/// </summary>
		public String Id { get; private set; }

		//--------------------------------------------------------
		/// <summary>
		/// Gets or sets the supported types.
		/// </summary>
		/// <value>
		/// The supported types.
		/// </value>
		public Type[] SupportedTypes { get; private set; }
	}
}
