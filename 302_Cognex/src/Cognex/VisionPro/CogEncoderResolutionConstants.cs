/*
 * Names the encoder counting rates: one count per 4 edges, per 2 edges, or per edge, as values 0,
 * 1 and 2. Three more groups of aliases reuse those three values, so X4, Ultra,
 * QuadrupleResolution and cogEncoderResolution4x compare equal. Because of this, a switch can use
 * only one name from each group, since aliased case labels collide.
 */
namespace Cognex.VisionPro
{
  using Cognex.VisionPro.Implementation.Internal;
  
  [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEncoderResolutionConstants""]/CONTENT' />")]
  [CogDocSummaryAttribute("Valid encoder resolutions.")]
  public enum CogEncoderResolutionConstants
  {
    /// <summary>
    /// By the summaries, 1000 encoder edges give 250 counts at 1x, 500 at 2x and 1000 at 4x. 1x is
    /// 0, so it is the default.
    /// </summary>
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEncoderResolutionConstants""]/constant[@name=""cogEncoderResolution1x""]/CONTENT' />")]
    [CogDocSummaryAttribute("One count every 4 edges (default for 8600).")]
    cogEncoderResolution1x,
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEncoderResolutionConstants""]/constant[@name=""cogEncoderResolution2x""]/CONTENT' />")]
    [CogDocSummaryAttribute("One count every 2 edges.")]
    cogEncoderResolution2x,
    [CogDocRemarksAttribute(@"<include file='CognexCore.merged.xml' path='//enum[@name=""CogEncoderResolutionConstants""]/constant[@name=""cogEncoderResolution4x""]/CONTENT' />")]
    [CogDocSummaryAttribute("One count on every encoder edge (recommended, behavior of 8120/CVM11).")]
    cogEncoderResolution4x,
    // The names another release gives the 1x, 2x and 4x resolutions.
    SingleResolution = cogEncoderResolution1x,
    /// <summary>
    /// Since several names share each value, ToString may return any one of them. Do not rely on it
    /// to produce a particular name.
    /// </summary>
    DoubleResolution = cogEncoderResolution2x,
    QuadrupleResolution = cogEncoderResolution4x,

    // the names 222's camera-setup helpers give the 1x, 2x and 4x resolutions
    Standard = cogEncoderResolution1x,
    High = cogEncoderResolution2x,
    Ultra = cogEncoderResolution4x,

    // the names 222's line-scan plus edit gives them
    X1 = cogEncoderResolution1x,
    X2 = cogEncoderResolution2x,
    X4 = cogEncoderResolution4x
  }
}
