/*
 * Wraps one fixed WPF SolidColorBrush as an AvalonEdit highlighting brush and returns it for every
 * text run, whatever the context.
 */
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Rendering;

namespace Cognex.Designer.IDE.Controls.Internal
{
  public sealed class SolidColorHighlightingBrush : HighlightingBrush
  {
    private readonly SolidColorBrush _brush;


    public SolidColorHighlightingBrush(SolidColorBrush brush)
    {
      _brush = brush;
    }


    public override Brush GetBrush(ITextRunConstructionContext context)
    {
      return _brush;
    }

    public override string ToString()
    {
      return _brush.ToString();
    }

    /// <summary>
    /// Compares by Color only, so wrappers around different brush objects with the same color count
    /// as equal.
    /// </summary>
    public override bool Equals(object obj)
    {
      var solidColorHighlightingBrush = obj as SolidColorHighlightingBrush;

      if (solidColorHighlightingBrush == null)
        return false;

      var color = _brush.Color;

      return color.Equals(solidColorHighlightingBrush._brush.Color);
    }

    public override int GetHashCode()
    {

      // Hashing the same Color that Equals compares keeps equal wrappers' hash codes equal.
      var color = _brush.Color;
      return color.GetHashCode();
    }

  }
}
