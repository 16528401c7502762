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
		// The callers give the model types; the views are found as IBlockView exports.
		public ExportAsBlockViewAttribute(params Type[] blockType)
			: base(typeof(IBlockView))
		{
			ModelType = blockType;
		}

		public Type ViewType { get; set; }

		public IEnumerable<Type> ModelType { get; set; }
	}

	/// <summary>
	/// Metadata of an IBlockView export: the view's type and the model types it shows.
	/// </summary>
	public class ExportAsViewMetadata : IExportAsViewMetadata
	{
		public Type ViewType { get; set; }

		public IEnumerable<Type> ModelType { get; set; }
	}
}
