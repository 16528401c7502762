/*
 * MEF export attribute that carries ExportedViewModelType, ViewModelType and ModelType as export
 * metadata. Because ModelType is a sequence, one view model can be registered for several model
 * types.
 */
using System;
using System.Collections.Generic;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false)]
    [MetadataAttribute]
    public class ExportAsBlockViewModelAttribute : ExportAttribute, IExportAsViewModelMetadata
    {
        public Type ExportedViewModelType { get; set; }
        public Type ViewModelType { get; set; }
        public IEnumerable<Type> ModelType { get; set; }
    }
}
