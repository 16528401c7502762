#region Namespace
#endregion

using System;
using System.Diagnostics.CodeAnalysis;
using Cognex.VisionPro.Implementation.Internal;


namespace Cognex.VisionPro.ImageProcessing
{
#region Enumerations

  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageGaussSamplerImageFormatConstants"]/CONTENT' />
  [CogDocSummary("Enumeration of image depths use to specify the Gaussian output image.")]
  [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageGaussSamplerImageFormatConstants\"]/CONTENT' />")]
  [Obsolete("This enumeration is deprecated.", false)]
  public enum CogIPOneImageGaussSamplerImageFormatConstants
  {
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageGaussSamplerImageFormatConstants"]/constant[@name="cogIPOneImageGaussSamplerImageFormatSameAsInputImage"]/CONTENT' />
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageGaussSamplerImageFormatConstants\"]/constant[@name=\"cogIPOneImageGaussSamplerImageFormatSameAsInputImage\"]/CONTENT' />")]
    SameAsInputImage = 0,

    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageGaussSamplerImageFormatConstants"]/constant[@name="cogIPOneImageGaussSamplerImageFormat8Grey"]/CONTENT' />
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageGaussSamplerImageFormatConstants\"]/constant[@name=\"cogIPOneImageGaussSamplerImageFormat8Grey\"]/CONTENT' />")]
    Format8Grey = 1,
  }
#endregion
}
