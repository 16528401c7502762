using System;
using System.Collections.Generic;
using System.Linq;

namespace Cognex.Telvaren.InSight.Controls.OCV
{
  /// <summary>
  /// Applies or reverts one group of pixel edits as a unit; the _executed flag makes repeated Do or
  /// Undo calls no-ops, so a pixel is never written twice in a row.
  /// </summary>
  public class TelvarenOcvImageSetPixelsCommand : ITelvarenOcvImageEditCommand
  {
    private readonly TelvarenOcvImageSetPixelHandler _setPixel;
    private readonly IEnumerable<TelvarenOcvImageEditPixel> _edits;

    private bool _executed;

    public TelvarenOcvImageSetPixelsCommand(TelvarenOcvImageSetPixelHandler setPixel, IEnumerable<TelvarenOcvImageEditPixel> edits)
    {
      if (setPixel == null)
      {
        throw new ArgumentNullException("setPixel");
      }

      if (edits == null)
      {
        throw new ArgumentNullException("edits");
      }

      _setPixel = setPixel;
      _edits = edits;

      _executed = false;
    }

    public void Do()
    {
      if (!_executed)
      {
        foreach (var edit in _edits)
        {
          _setPixel(edit.ImagePt, edit.NewColor);
        }

        _executed = true;
      }
    }

    public void Undo()
    {
      if (_executed)
      {
        // Each pixel is reset to its own PreviousColor in reverse order, so a point edited twice
        // ends with its original color; the edits are expected to be re-enumerable and yield the
        // same items on every pass.
        foreach (var edit in _edits.Reverse())
        {
          _setPixel(edit.ImagePt, edit.PreviousColor);
        }

        _executed = false;
      }
    }
  }
}
