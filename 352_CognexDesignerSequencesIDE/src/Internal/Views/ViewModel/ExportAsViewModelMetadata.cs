/*
 * Holds the same three metadata values as the export attribute in a plain object, so metadata can
 * exist without an attribute instance.
 */
using Cognex.Designer.Sequences.Internal.Blocks;
using System;
using System.Collections.Generic;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    public class ExportAsViewModelMetadata : IExportAsViewModelMetadata
    {
        public Type ExportedViewModelType { get; set; }
        public Type ViewModelType { get; set; }

        public IEnumerable<Type> ModelType { get; set; }
    }
}
