/*
 * Marks a class as an exported visualizer and exposes SupportedTypes as composition metadata,
 * which VisualizationService reads to match visualizers to types.
 */
namespace Cognex.Designer.IDE.Visualization
{
    using System;
    using System.Composition;

    [MetadataAttribute]
    public class ExportVisualizerAttribute : ExportAttribute
    {
        private readonly Type[] supportedTypes;

        public Type[] SupportedTypes
        {
            get { return supportedTypes; }
        }
    }
}
