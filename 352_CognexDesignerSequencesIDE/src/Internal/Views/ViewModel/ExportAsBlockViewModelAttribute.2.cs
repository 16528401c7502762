/*
 * A composition metadata attribute that exports a class or property as a block view model,
 * publishing the exported type, the view model type and a set of model types as metadata, once per
 * target.
 */
using System;
using System.Composition;
using System.Collections.Generic;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false)]
    public class ExportAsBlockViewModelAttribute : ExportAttribute, IExportAsViewModelMetadata
    {
        public Type ExportedViewModelType { get; set; }


        public Type ViewModelType { get; set; }


        public IEnumerable<Type> ModelType { get; set; }
    }
}
