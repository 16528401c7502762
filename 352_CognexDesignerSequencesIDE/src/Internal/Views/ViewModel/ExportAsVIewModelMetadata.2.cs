using System;
using System.Collections.Generic;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
  /// <summary>
  /// Default IExportAs Metadata type
  /// </summary>
  public class ExportAsViewModelMetadata : IExportAsViewModelMetadata
  {
    /// <summary>
    /// Gets or sets the type of ExportedViewModel.
    /// </summary>
    /// <value>
    /// The type of ExportedViewModel.
    /// </value>
    public Type ExportedViewModelType { get; set; }

    /// <summary>
    /// Gets or sets the type of the View Model actually intended to be passed to the DataContext of the View.
    /// </summary>
    /// <value>
    /// The type of the View Model.
    /// </value>
    public Type ViewModelType { get; set; }

    /// <summary>
    /// Gets or sets the model types.
    /// </summary>
    /// <value>
    /// The model types.
    /// </value>
    public IEnumerable<Type> ModelType { get; set; }
  }
}
