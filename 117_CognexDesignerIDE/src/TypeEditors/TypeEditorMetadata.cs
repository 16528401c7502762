/*
 * Plain holder mirroring the Id and SupportedTypes of ExportTypeEditorAttribute.
 */
using System;

namespace Cognex.Designer.IDE.TypeEditors
{
	// ================================================================
	internal class TypeEditorMetadata
	{
		public string Id { get; set; }
		public Type[] SupportedTypes { get; set; }
	}
}
