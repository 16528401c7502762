/*
 * Export metadata pairing a view type with the model types it presents.
 */
using System;
using System.Collections.Generic;

namespace Cognex.Designer.Sequences.IDE.Internal.Views
{
    public interface IExportAsViewMetadata
    {
        Type ViewType { get; set; }
        IEnumerable<Type> ModelType { get; set; }
    }
}
