using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Composition;
using System.Runtime.CompilerServices;
using Cognex.Designer.IDE.Controls;

namespace Cognex.Designer.Sequences.IDE.Internal.Views
{
    /// <summary>
    /// Composition exposes this attribute's public properties as export metadata, so ViewType and
    /// ModelType are what a view lookup reads; AllowMultiple is false, so one class or property
    /// carries a single view export.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property, AllowMultiple = false)]
    public class ExportAsBlockViewAttribute : ExportAttribute, IExportAsViewMetadata
    {
        /// <inheritdoc/>
        public Type ViewType { get; set; }

        /// <inheritdoc/>
        public IEnumerable<Type> ModelType { get; set; }
    }

    /// <summary>
    /// Metadata required by the
    /// <see cref="IViewFactory.CreateView(object)"/> method to select
    /// the correct view for a given model.
    /// </summary>
    public class ExportAsViewMetadata : IExportAsViewMetadata
    {
        /// <inheritdoc/>
        public Type ViewType { get; set; }

        /// <inheritdoc/>
        public IEnumerable<Type> ModelType { get; set; }
    }
}
