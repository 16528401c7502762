/*
 * Marks a class or property as a composition export whose metadata links an exported view-model
 * type, a view-model type and a set of model types, at most once per target.
 */
using System;
using System.Collections.Generic;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    [MetadataAttribute, AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false)]
    public class ExportAsBlockViewModelAttribute : ExportAttribute, IExportAsViewModelMetadata
    {
        public Type ExportedViewModelType { get; set; }
        public Type ViewModelType { get; set; }
        public IEnumerable<Type> ModelType { get; set; }
    }
}
