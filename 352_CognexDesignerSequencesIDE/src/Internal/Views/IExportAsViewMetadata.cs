/*
 * Export metadata that pairs a view type with the model types it serves.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Versioning;

namespace Cognex.Designer.Sequences.IDE.Internal.Views;

public interface IExportAsViewMetadata
{
	Type ViewType { get; set; }

	IEnumerable<Type> ModelType { get; set; }
}
