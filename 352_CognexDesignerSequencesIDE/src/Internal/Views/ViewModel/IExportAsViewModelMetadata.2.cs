/*
 * Export metadata holding two view-model types and the model types they apply to.
 */
using System;
using System.Collections.Generic;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    public interface IExportAsViewModelMetadata
    {
        Type ExportedViewModelType { get; set; }
        Type ViewModelType { get; set; }
        IEnumerable<System.Type> ModelType { get; set; }
    }
}
