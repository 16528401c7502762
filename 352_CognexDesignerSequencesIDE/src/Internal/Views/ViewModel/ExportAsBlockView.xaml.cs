using System.Windows;
using System.Windows.Controls;
using Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;
using Cognex.Designer.UI.Utils.Internal.ViewModels;
using Cognex.Designer.UI.Utils.Internal.Views;
using Cognex.Designer.UI.Utils.Views;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
  /// <summary>
  /// Marked as composition metadata, so the exporter's public properties are surfaced as export
  /// metadata that importers can read through IExportAsViewModelMetadata. Applies once per class or
  /// property.
  /// </summary>
  [System.Composition.MetadataAttribute]
  [System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Property, AllowMultiple = false)]
  public class ExportAsBlockViewModelAttribute : System.Composition.ExportAttribute, IExportAsViewModelMetadata
  {
    /// <summary>
    /// The common view model type, usually used to arrange same
    /// type view models into a group.
    /// </summary>
    public System.Type ExportedViewModelType { get; set; }

    /// <summary>
    /// The type of the view model.
    /// </summary>
    public System.Type ViewModelType { get; set; }

    /// <summary>
    /// A collection of type names that specifies the elements
    /// that the <see cref="IExportAsViewModelMetadata"/> is applied to.
    /// </summary>
    public System.Collections.Generic.IEnumerable<System.Type> ModelType { get; set; }
  }
}
