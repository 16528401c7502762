using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
	/// <summary>
	/// MEF export metadata that links a view model type and its exported type to the model types it
	/// serves.
	/// </summary>
	[MetadataAttribute]
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false)]
	public class ExportAsBlockViewModelAttribute : ExportAttribute, IExportAsViewModelMetadata
	{
		// The callers give the exported type, the view model type and then the model types.
		public ExportAsBlockViewModelAttribute(params Type[] types)
			: base(types[0])
		{
			ExportedViewModelType = types[0];
			ViewModelType = types[1];
			ModelType = types.Skip(2).ToArray();
		}

		public Type ExportedViewModelType { get; set; }

		public Type ViewModelType { get; set; }

		public IEnumerable<Type> ModelType { get; set; }
	}
}
