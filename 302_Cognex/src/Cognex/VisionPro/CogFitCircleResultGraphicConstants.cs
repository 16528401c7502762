/*
 * Flags passed to CreateResultGraphics to choose which fit-circle result graphics are drawn,
 * combined by bitwise OR: TipText 1, UsedPoints 2, IgnoredPoints 4, Circle 8 and CircleCenter 16.
 * There is no zero member, so a value of 0 selects no member and prints as "0" through ToString.
 */
namespace Cognex.VisionPro
{
  using System;
  using Cognex.VisionPro.Implementation.Internal;
  
  [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogFitCircleResultGraphicConstants""]/CONTENT' />")]
  [CogDocSummaryAttribute("Constants used to specify desired result graphics for CreateResultGraphics().")]
  [Flags]
  public enum CogFitCircleResultGraphicConstants
  {
    /// <summary>
    /// Starting at 2 leaves bit 1 for TipText, which is declared last. For example, UsedPoints |
    /// Circle | TipText is 2 + 8 + 1 = 11.
    /// </summary>
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogFitCircleResultGraphicConstants""]/constant[@name=""cogFitCircleResultGraphicUsedPoints""]/CONTENT' />")]
    [CogDocSummaryAttribute("Draw the points used in the fitting operation as green point markers.")]
    UsedPoints = 2,
    [CogDocSummaryAttribute("Draw the points ignored in the fitting operation as red point markers.")]
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogFitCircleResultGraphicConstants""]/constant[@name=""cogFitCircleResultGraphicIgnoredPoints""]/CONTENT' />")]
    IgnoredPoints = 4,
    [CogDocSummaryAttribute("Draw the shape that was fit through the supplied points.")]
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogFitCircleResultGraphicConstants""]/constant[@name=""cogFitCircleResultGraphicCircle""]/CONTENT' />")]
    Circle = 8,
    [CogDocSummaryAttribute("Draw the center of the circle that was fit through the supplied points as a point marker.")]
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogFitCircleResultGraphicConstants""]/constant[@name=""cogFitCircleResultGraphicCircleCenter""]/CONTENT' />")]
    CircleCenter = 16,
    /// <summary>
    /// All is -1, every bit, so it includes TipText as well as every drawing flag.
    /// </summary>
    [CogDocSummaryAttribute("Draw all the result graphics.")]
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogFitCircleResultGraphicConstants""]/constant[@name=""cogFitCircleResultGraphicAll""]/CONTENT' />")]
    All = -1,
    /// <summary>
    /// TipText is declared after All, but its value is set explicitly, so its place in the list
    /// does not change it.
    /// </summary>
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogFitCircleResultGraphicConstants""]/constant[@name=""cogFitCircleResultGraphicTipText""]/CONTENT' />")]
    [CogDocSummaryAttribute("Add tooltip text to each graphic drawn.")]
    TipText = 1
  }
}
