/*
 * MEF export attribute whose ViewType and ModelType become export metadata, linking a view type to
 * the listed model types.
 */
using System;
using System.Collections.Generic;
using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Views
{
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false)]
    public class ExportAsBlockViewAttribute : ExportAttribute, IExportAsViewMetadata
    {
        public Type ViewType { get; set; }
        public IEnumerable<Type> ModelType { get; set; }
    }
}
