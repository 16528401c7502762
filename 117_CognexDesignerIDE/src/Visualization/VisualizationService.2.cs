/*
 * Chooses and creates a visualizer for a type from factories the composition container imports.
 * CreateVisualizer scans the factories' SupportedTypes twice, exact match first, then assignable
 * base types or interfaces, and otherwise falls back to a new TextVisualizer.
 */
using Cognex.Designer.IDE.Visualization.Internal;
using System.Collections.Generic;
using System;
using System.Composition;

namespace Cognex.Designer.IDE.Visualization
{
  [Export(typeof(IVisualizationService))]
  internal class VisualizationService : IVisualizationService
  {
    private readonly IEnumerable<ExportFactory<IVisualizer, VisualizerMetadata>> _visualizers;
    private readonly Type _defaultVisualizerType = typeof(TextVisualizer);

    [ImportingConstructor]
    public VisualizationService([ImportMany] IEnumerable<ExportFactory<IVisualizer, VisualizerMetadata>> visualizers)
    {
      _visualizers = visualizers;
    }

    public IVisualizer CreateVisualizer(Type typeToVisualize)
    {
      foreach (var visualizer in _visualizers)
      {
        var supportedTypes = visualizer.Metadata.SupportedTypes;
        for (var i = 0; i < supportedTypes.Length; i++)
        {
          if (supportedTypes[i] == typeToVisualize)
          {
            return visualizer.CreateExport().Value;
          }
        }
      }

      // Reached only when no exact match exists; the first factory in enumeration order whose
      // listed type accepts typeToVisualize wins, so one listing object would catch every type.
      foreach (var visualizer in _visualizers)
      {
        var supportedTypes = visualizer.Metadata.SupportedTypes;
        for (var i = 0; i < supportedTypes.Length; i++)
        {
          if (supportedTypes[i].IsAssignableFrom(typeToVisualize))
          {
            return visualizer.CreateExport().Value;
          }
        }
      }

      return (IVisualizer)Activator.CreateInstance(_defaultVisualizerType);
    }
  }
}
