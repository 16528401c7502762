/*
 * A composition metadata attribute that exports a class or property as a block view, publishing a
 * view type and a set of model types as its metadata, once per target.
 */
using System;
using System.Composition;
using System.Collections.Generic;

namespace Cognex.Designer.Sequences.IDE.Internal.Views
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false)]
    [MetadataAttribute]
    public class ExportAsBlockViewAttribute : ExportAttribute, IExportAsViewMetadata
    {
        public Type ViewType { get; set; }

        public IEnumerable<Type> ModelType { get; set; }
    }
}
