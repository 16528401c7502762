using System.Diagnostics;
using System.Windows.Forms.Integration;
using MivaNix;
using MivaNix.Display;
using MivaNix.LineMax;
using Transform = System.Windows.Media.Transform;

namespace Cognex.VisionProUI.LineMax;

/// <summary>
/// Helper class to provide transform for line normal display.
/// </summary>
public static class LineNormalTransformHelper
{
  /// <summary>
  /// Helper method to get <see cref="Transform"/> from the ExpectedLineNormal <seealso cref="CoordinateSpaceAngle"/>
  /// </summary>
  /// <param name="subject">Subject of the control</param>
  /// <param name="inputImage">Input image of the class</param>
  /// <param name="lineMaxOperator">LineMax operator instance</param>
  /// <returns>Transformation matrix to convert coordinates from root space to angle root/space referred to 0 degree</returns>
  /// <seealso cref="Transform"/>
  /// <seealso cref="CoordinateSpaceAngle"/>
  public static Transform? GetTransform(
    ITool? subject,
    IImage? inputImage,
    LineMaxOperator? lineMaxOperator)
  {
    // The space is chosen in this order: the expected line normal's space, then "." if the image's
    // selected space resolves, then the root. It stays null when there is no subject, image or
    // tree.
    string? str1 = null;
    if (subject != null && inputImage != null && inputImage.CoordinateSpaceTree != null)
    {
      if (lineMaxOperator != null && lineMaxOperator.ExpectedLineNormal != null)
      {
        var selectedSpaceName = lineMaxOperator.ExpectedLineNormal.SelectedSpaceName;
        if (LookupSpace(inputImage, selectedSpaceName)) str1 = selectedSpaceName;
      }

      if (str1 == null)
      {
        var selectedSpaceName = inputImage.SelectedSpaceName;
        if (LookupSpace(inputImage, selectedSpaceName)) str1 = ".";
      }

      // The root name is the last resort and is used without verification.
      if (str1 == null) str1 = inputImage.CoordinateSpaceTree.RootName;
    }

    Transform2DLinear transform2DLinear;
    if (str1 != null)
    {
      var transform1 = inputImage!.GetTransform("#", str1);
      // Linearizing at (0, 0) keeps only the linear part and drops translation. The display is
      // only rotated, scaled or skewed.
      transform2DLinear = transform1.LinearTransform(0.0, 0.0);
    }
    else
    {
      transform2DLinear = new Transform2DLinear();
    }

    // WPF multiplies row vectors, so M12 takes element (1, 0) and M21 takes element (0, 1). This
    // is the transpose of the column-vector matrix.
    return new System.Windows.Media.MatrixTransform(transform2DLinear.GetMatrixElement(0, 0),
      transform2DLinear.GetMatrixElement(1, 0), transform2DLinear.GetMatrixElement(0, 1),
      transform2DLinear.GetMatrixElement(1, 1), 0.0, 0.0);
  }

  private static bool LookupSpace(IImage spaceProvider, string spaceName)
  {
    // "." and "@" are aliases for the selected space and the root. They are resolved before
    // verification.
    if (spaceName == ".")
      spaceName = spaceProvider.SelectedSpaceName;
    else if (spaceName == "@") spaceName = spaceProvider.CoordinateSpaceTree.RootName;
    return VerifySpaceName(spaceProvider, spaceName);
  }

  [DebuggerNonUserCode]
  private static bool VerifySpaceName(IImage spaceProvider, string spaceName)
  {
    try
    {
      // Any exception is treated as an unknown space name, so lookup never throws to the caller.
      return spaceProvider.GetTransform("#", spaceName) != null;
    }
    catch
    {
      return false;
    }
  }
}
