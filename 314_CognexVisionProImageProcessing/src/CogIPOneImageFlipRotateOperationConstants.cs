#region Namespace
#endregion

using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using Cognex.VisionPro.Implementation.Internal;


namespace Cognex.VisionPro.ImageProcessing
{
#region Enumerations

  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageFlipRotateOperationConstants"]/CONTENT' />
  [CogDocSummary("Enumeration of flip/rotate operation values.")]
  [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageFlipRotateOperationConstants\"]/CONTENT' />")]
  public enum CogIPOneImageFlipRotateOperationConstants
  {
  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageFlipRotateOperationConstants"]/constant[@name="cogIPOneImageFlipRotateOperationNone"]/CONTENT' />
  [CogDocSummary("Image is not flipped or rotated.")]
  [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageFlipRotateOperationConstants\"]/constant[@name=\"cogIPOneImageFlipRotateOperationNone\"]/CONTENT' />")]
  None = 0,

  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageFlipRotateOperationConstants"]/constant[@name="cogIPOneImageFlipRotateOperationRotate90Deg"]/CONTENT' />
  [CogDocSummary("Do not flip, but rotate the image pixels clockwise 90 degrees.")]
  [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageFlipRotateOperationConstants\"]/constant[@name=\"cogIPOneImageFlipRotateOperationRotate90Deg\"]/CONTENT' />")]
  Rotate90Deg = 1,

  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageFlipRotateOperationConstants"]/constant[@name="cogIPOneImageFlipRotateOperationRotate180Deg"]/CONTENT' />
  [CogDocSummary("Do not flip, but rotate the image pixels clockwise 180 degrees.")]
  [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageFlipRotateOperationConstants\"]/constant[@name=\"cogIPOneImageFlipRotateOperationRotate180Deg\"]/CONTENT' />")]
  Rotate180Deg = 2,

  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageFlipRotateOperationConstants"]/constant[@name="cogIPOneImageFlipRotateOperationRotate270Deg"]/CONTENT' />
  [CogDocSummary("Do not flip, but rotate the image pixels clockwise 270 degrees.")]
  [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageFlipRotateOperationConstants\"]/constant[@name=\"cogIPOneImageFlipRotateOperationRotate270Deg\"]/CONTENT' />")]
  Rotate270Deg = 3,

  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageFlipRotateOperationConstants"]/constant[@name="cogIPOneImageFlipRotateOperationFlip"]/CONTENT' />
  [CogDocSummary("Flip the image horizontally.  Do not apply image rotation.")]
  [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageFlipRotateOperationConstants\"]/constant[@name=\"cogIPOneImageFlipRotateOperationFlip\"]/CONTENT' />")]
  Flip = 4,

  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageFlipRotateOperationConstants"]/constant[@name="cogIPOneImageFlipRotateOperationFlipAndRotate90Deg"]/CONTENT' />
  [CogDocSummary("Flip the image horizontally and then rotate the image pixels clockwise 90 degrees.")]
  [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageFlipRotateOperationConstants\"]/constant[@name=\"cogIPOneImageFlipRotateOperationFlipAndRotate90Deg\"]/CONTENT' />")]
  FlipAndRotate90Deg = 5,

  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageFlipRotateOperationConstants"]/constant[@name="cogIPOneImageFlipRotateOperationFlipAndRotate180Deg"]/CONTENT' />
  [CogDocSummary("Flip the image horizontally and then rotate the image pixels clockwise 180 degrees.  This is the same as flipping the original image vertically.")]
  [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageFlipRotateOperationConstants\"]/constant[@name=\"cogIPOneImageFlipRotateOperationFlipAndRotate180Deg\"]/CONTENT' />")]
  FlipAndRotate180Deg = 6,

  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageFlipRotateOperationConstants"]/constant[@name="cogIPOneImageFlipRotateOperationFlipAndRotate270Deg"]/CONTENT' />
  [CogDocSummary("Flip the image horizontally and then rotate the image pixels clockwise 270 degrees.")]
  [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageFlipRotateOperationConstants\"]/constant[@name=\"cogIPOneImageFlipRotateOperationFlipAndRotate270Deg\"]/CONTENT' />")]
  FlipAndRotate270Deg = 7
  }
#endregion
}
