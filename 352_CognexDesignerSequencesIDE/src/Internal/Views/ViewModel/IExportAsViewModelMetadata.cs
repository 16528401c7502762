/*
 * Export metadata linking an exported view-model type and a view-model type to the model types it
 * applies to.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

public interface IExportAsViewModelMetadata
{
	Type ExportedViewModelType { get; set; }

	Type ViewModelType { get; set; }

	IEnumerable<Type> ModelType { get; set; }
}
