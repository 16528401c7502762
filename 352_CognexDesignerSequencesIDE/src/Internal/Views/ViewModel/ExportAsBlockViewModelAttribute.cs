/*
 * Export attribute whose public properties, through MetadataAttribute, become composition metadata
 * that maps a view model type to the model types it displays.
 */
using System;
using System.Collections.Generic;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false),
    MetadataAttribute]
    public class ExportAsBlockViewModelAttribute: ExportAttribute, IExportAsViewModelMetadata
    {
        public Type ExportedViewModelType { get; set; }
        public Type ViewModelType { get; set; }

        /// <summary>
        /// A sequence, so one view model can be registered for several model types.
        /// </summary>
        public IEnumerable<Type> ModelType { get; set; }       
    }
}
