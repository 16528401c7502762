using System;
using System.Collections.Generic;
using System.Composition;
using System.Runtime.CompilerServices;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
  /// <summary>Export as block view model attribute.</summary>
  [MetadataAttribute]
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false)]
  public class ExportAsBlockViewModelAttribute : ExportAttribute, IExportAsViewModelMetadata
  {
    /// <summary>
    /// MetadataAttribute turns these property values into export metadata, which consumers read
    /// through IExportAsViewModelMetadata. A property left unset in the attribute usage is exported
    /// as null.
    /// </summary>
    private Type exportedViewModelType;
    private Type viewModelType;
    private IEnumerable<Type> modelType;

    /// <summary>Gets or sets the type of the exported view model.</summary>
    /// <value>The type of the exported view model.</value>
    public Type ExportedViewModelType
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this.exportedViewModelType;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this.exportedViewModelType = value;
      }
    }

    /// <summary>Gets or sets the type of the view model.</summary>
    /// <value>The type of the view model.</value>
    public Type ViewModelType
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this.viewModelType;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this.viewModelType = value;
      }
    }

    /// <summary>
    /// Gets or sets the type of the model the ViewModel uses.
    /// </summary>
    /// <value>The type of the model.</value>
    public IEnumerable<Type> ModelType
    {
      // Holds every model type this view model applies to. It stays null unless set, so readers of
      // the metadata must handle a missing sequence as well as an empty one.
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this.modelType;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this.modelType = value;
      }
    }
  }
}
