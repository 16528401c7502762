using System.Windows;

namespace Cognex.Designer.IDE.Visualization
{
  /// <summary>
  /// Visualizer interface, used by the VisualizerWindow View Model
  /// </summary>
  public interface IVisualizer
  {
    /// <summary>
    /// Returns true for action visualizers, these visualizers have no 'IconSize' member.
    /// </summary>
    bool IsActionVisualizer { get; }
    /// <summary>
    /// Returns true, if the visualizer has multiple buttons or multiple views.
    /// </summary>
    bool IsComplex { get; }
    /// <summary>
    /// The visual tree of the visualizer, injected into the ContentPresenter (VisualizerWindow.Content)
    /// </summary>
    object VisualizerContent { get; }
    /// <summary>
    /// Should return a desired default size for the visualizer slightly larger than the IconSize, in order to frame the graphics of the icon.
    /// </summary>
    Size DefaultSize { get; }
    /// <summary>
    /// Returns the desired size of the icon.
    /// </summary>
    Size IconSize { get; }
    /// <summary>
    /// Gets or sets the Subject. This member should be kept, since it sets the sets the underlying value cell (ex. used by PictureVisualizer).
    /// </summary>
    object Subject { get; set; }
    /// <summary>
    /// Visualizes the content, this method will be called prior to anything else.
    /// </summary>
    void Visualize();
  }
}
