using System;

namespace Cognex.Designer.IDE.Visualization
{
  /// <summary>
  /// Service to create specific visualizers for types.
  /// </summary>
  public interface IVisualizationService
  {
    /// <summary>
    /// Factory method for a specific visualizer.
    /// </summary>
    /// <param name="typeToVisualize">The type the visualizer should be able to visualize.</param>
    IVisualizer CreateVisualizer(Type typeToVisualize);
  }
}
