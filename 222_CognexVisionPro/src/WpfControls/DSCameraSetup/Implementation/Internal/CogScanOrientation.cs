/*
 * Plain data item that pairs a caption and an image URI with a scan direction; it holds no logic.
 */
using Cognex.VisionPro.WpfControls.Common.Helpers;
using System;

namespace Cognex.VisionPro.WpfControls.DSCameraSetup.Implementation.Internal
{
  public class CogScanOrientation
  {
    public string Caption { get; set; }
    public Uri Image { get; set; }
    public CogProfileCameraDirectionConstants Direction { get; set; }
  }
}
