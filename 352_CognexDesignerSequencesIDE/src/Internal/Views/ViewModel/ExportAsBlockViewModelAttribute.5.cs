using System;
using System.Collections.Generic;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
  /// <summary>
  /// Marks ViewModel classes that view Block classes. This allows to
  /// export both the View Model type and the Block type for use by
  /// the Composition engine. 
  /// </summary>
  [MetadataAttribute]
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false)]
  public class ExportAsBlockViewModelAttribute : ExportAttribute, IExportAsViewModelMetadata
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
