using System;
using System.Collections.Generic;
using System.Composition;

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
		public Type ExportedViewModelType { get; set; }

		public Type ViewModelType { get; set; }

		public IEnumerable<Type> ModelType { get; set; }
	}
}
