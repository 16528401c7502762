using System;
using System.Collections.Generic;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Views
{
	/// <summary>
	/// MEF export metadata that links a block view type to the model types it displays.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false)]
	[MetadataAttribute]
	public class ExportAsBlockViewAttribute : ExportAttribute, IExportAsViewMetadata
	{
		public Type ViewType { get; set; }

		public IEnumerable<Type> ModelType { get; set; }
	}
}
