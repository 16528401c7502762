/*
 * Marks a class or property as a composition export whose metadata pairs a view type with a set of
 * model types, at most once per target.
 */
using System;
using System.Collections.Generic;

using System.Composition;

namespace Cognex.Designer.Sequences.IDE.Internal.Views
{
    [MetadataAttribute, AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false)]
    public class ExportAsBlockViewAttribute : ExportAttribute, IExportAsViewMetadata
    {
        public Type ViewType { get; set; }
        public IEnumerable<Type> ModelType { get; set; }
    }
}
