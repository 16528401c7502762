using System;
using System.Collections.Generic;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
  /// <summary>
  /// This class defines an attribute which is specifically used to export a block view model
  /// that is usually needed to lookup an IBlockViewModel for a given block
  /// </summary>
  [MetadataAttribute]
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false)]
  public class ExportAsBlockViewModelAttribute : ExportAttribute, IExportAsViewModelMetadata
  {
    /// <summary>
    /// Type of IBlockViewModel
    /// </summary>
    public Type ExportedViewModelType { get; set; }

    /// <summary>
    /// Type of block
    /// </summary>
    public Type ViewModelType { get; set; }

    /// <summary>
    /// The model type of the block
    /// </summary>
    public IEnumerable<Type> ModelType { get; set; }
  }
}
