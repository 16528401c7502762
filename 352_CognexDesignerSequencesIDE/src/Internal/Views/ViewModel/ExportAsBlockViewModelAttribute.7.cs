/*
 * Marks a class or property as a System.Composition export and publishes its three type-valued
 * properties as metadata with that export.
 */
using System;
using System.Collections.Generic;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    /// <summary>
    /// MetadataAttribute makes the public properties readable as export metadata; AllowMultiple
    /// false allows only one per target.
    /// </summary>
    [System.Composition.MetadataAttribute]
    [System.AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false)]
    public class ExportAsBlockViewModelAttribute : ExportAttribute, IExportAsViewModelMetadata
    {
        public Type ExportedViewModelType { get; set; }
        public Type ViewModelType { get; set; }
        public IEnumerable<Type> ModelType { get; set; }
    }
}
