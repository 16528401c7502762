using System.Windows.Media;

namespace Cognex.Designer.IDE.Internal
{
  /// <summary>
  /// Interface to support custome icon/overlay icon resolve.
  /// Decorator pattern employed: 'Subject' decorated with configured icon.
  /// </summary>
  public interface IIconProvider
  {
    /// <summary>
    /// Gets the icon decorated for 'Subject'.
    /// </summary>
    ImageSource GetIcon();

    /// <summary>
    /// Property to set the decortated subject.
    /// </summary>
    object Subject { get; set; }

    /// <summary>
    /// Gets the flag, indicating whether the icon provider supports overlay icons.
    /// </summary>
    /// <value>True if overlay icon is supported, otherwise false.</value>
    bool IsOverlaySupported { get; }
  }
}
