/*
 * A MEF export attribute for visualizers whose SupportedTypes metadata is always just
 * IVisualObject.
 */
using Cognex.Designer.VisualObjects;
using System;
using System.Composition;

namespace Cognex.Designer.IDE.Visualization
{
    [MetadataAttribute]
    public class ExportVisualizerAttribute : ExportAttribute
    {
        public Type[] SupportedTypes => new[] { typeof(IVisualObject) };
    }
}
