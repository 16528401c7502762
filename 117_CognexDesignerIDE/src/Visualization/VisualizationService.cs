/*
 * Chooses a visualizer for a type in three passes over the composed exports. It first looks for an
 * export listing the exact type, then for one listing a base type or interface that the type is
 * assignable to, and finally falls back to a new TextVisualizer.
 */
namespace Cognex.Designer.IDE.Visualization
{
    using System;
    using System.Collections.Generic;
    using System.Composition;

    [Export(typeof(IVisualizationService))]
    internal class VisualizationService : IVisualizationService
    {
        private readonly IEnumerable<ExportFactory<IVisualizer, VisualizerMetadata>> visualizers;
        private readonly Type DefaultVisualizerType = typeof(TextVisualizer);

        [ImportingConstructor]
        public VisualizationService([ImportMany] IEnumerable<ExportFactory<IVisualizer, VisualizerMetadata>> visualizers)
        {
            this.visualizers = visualizers;
        }

        public IVisualizer CreateVisualizer(Type typeToVisualize)
        {
            IVisualizer visualizer;

            // The exact-match pass runs over every export first, so an exact entry wins even over
            // a broader export enumerated earlier. Example: with exports for object and string, a
            // request for string returns the string visualizer.
            foreach (var exportFactory in this.visualizers)
            {
                var supportedTypes = exportFactory.Metadata.SupportedTypes;
                for (int i = 0; i < supportedTypes.Length; i++)
                {
                    if (supportedTypes[i] == typeToVisualize)
                    {
                        // CreateExport makes a fresh instance on each request, so callers do not
                        // share visualizers.
                        visualizer = exportFactory.CreateExport().Value;
                        return visualizer;
                    }
                }
            }

            foreach (var exportFactory in this.visualizers)
            {
                var supportedTypes = exportFactory.Metadata.SupportedTypes;
                for (int i = 0; i < supportedTypes.Length; i++)
                {
                    // An export listing object matches every type here. When several exports
                    // match, the one enumerated first wins.
                    if (supportedTypes[i].IsAssignableFrom(typeToVisualize))
                    {
                        visualizer = exportFactory.CreateExport().Value;
                        return visualizer;
                    }
                }
            }

            // Activator needs a public parameterless constructor, and TextVisualizer provides one.
            return (IVisualizer)Activator.CreateInstance(this.DefaultVisualizerType);
        }
    }
}
