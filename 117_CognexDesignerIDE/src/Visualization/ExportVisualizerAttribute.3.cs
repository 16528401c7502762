/*
 * MEF export attribute that publishes its SupportedTypes property as export metadata.
 */
using System;
using System.Composition;

namespace Cognex.Designer.IDE.Visualization
{
    [MetadataAttribute]
    public class ExportVisualizerAttribute : ExportAttribute
    {
        public Type[] SupportedTypes { get; }
    }
}
