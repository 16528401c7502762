/*
 * Carries the result of an image edit to event handlers: the image buffer and whether it was
 * modified, both set once at construction and exposed read-only.
 */
using System;

using Cognex.InSight.Internal;

namespace Cognex.Telvaren.InSight.Controls.OCV
{
  public class TelvarenOcvImageEditCompleteEventArgs : EventArgs
  {
    public ISolmetorImageBuffer Image
    {
      get { return _image; }
    }

    public bool ImageModified
    {
      get { return _imageModified; }
    }

    /// <summary>
    /// Stores both arguments as given, with no check on image.
    /// </summary>
    public TelvarenOcvImageEditCompleteEventArgs(ISolmetorImageBuffer image,
                                            bool imageModified)
    {
      _image = image;
      _imageModified = imageModified;
    }

    private readonly ISolmetorImageBuffer _image;
    private readonly bool _imageModified;
  }
}
