namespace Cognex.Designer.IDE.Controls.ViewModel
{
  using System.Windows.Input;
  using System.Windows.Media;
  using Cognex.Diagnostics.Annotations;

  /// <summary>ContextMenuEntry represents a clickable entry in the context menu.</summary>
  public class ContextMenuEntry
  {
    /// <summary>
    /// Icon to show next to label
    /// </summary>
    public ImageSource Icon { get; set; }

    /// <summary>
    /// Category this entry should appear under
    /// </summary>
    public string Category { get; set; }

    /// <summary>
    /// Text to display on button
    /// </summary>
    public string Header { get; set; }

    /// <summary>
    /// Tooltip for button
    /// </summary>
    [SuppressSpelling]
    public string Tooltip { get; set; }

    /// <summary>
    /// Command to execute when button is clicked
    /// </summary>
    [SuppressSpelling]
    public ICommand Command { get; set; }

    /// <summary>Gets or sets a value indicating whether this <see cref="ContextMenuEntry"/> is enabled.</summary>
    /// <value><c>true</c> if enabled; otherwise, <c>false</c>.</value>
    public bool IsEnabled { get; set; }
  }
}
