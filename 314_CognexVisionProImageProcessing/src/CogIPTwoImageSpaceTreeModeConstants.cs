using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.ImageProcessing
{
  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageSpaceTreeModeConstants"]/CONTENT' />
  [CogDocSummaryAttribute("Enumeration of options for copying the selected space trees of the input images to the OutputImage. Copying and merging operations are done by reference.")]
  [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPTwoImageSpaceTreeModeConstants\"]/CONTENT' />")]
  public enum CogIPTwoImageSpaceTreeModeConstants
  {
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageSpaceTreeModeConstants"]/constant[@name="cogIPTwoImageSpaceTreeModeCopyA"]/CONTENT' />
    [CogDocSummaryAttribute("Copy the coordinate space tree of InputImageA to the OutputImage.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPTwoImageSpaceTreeModeConstants\"]/constant[@name=\"cogIPTwoImageSpaceTreeModeCopyA\"]/CONTENT' />")]
    CopyA,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageSpaceTreeModeConstants"]/constant[@name="cogIPTwoImageSpaceTreeModeCopyB"]/CONTENT' />
    [CogDocSummaryAttribute("Copy the coordinate space tree of InputImageB to the OutputImage.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPTwoImageSpaceTreeModeConstants\"]/constant[@name=\"cogIPTwoImageSpaceTreeModeCopyB\"]/CONTENT' />")]
    CopyB,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageSpaceTreeModeConstants"]/constant[@name="cogIPTwoImageSpaceTreeModeCopyAMergeB"]/CONTENT' />
    [CogDocSummaryAttribute("Copy the coordinate space tree of InputImageA to the OutputImage and merge the space tree of InputImageB.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPTwoImageSpaceTreeModeConstants\"]/constant[@name=\"cogIPTwoImageSpaceTreeModeCopyAMergeB\"]/CONTENT' />")]
    CopyAMergeB,
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPTwoImageSpaceTreeModeConstants"]/constant[@name="cogIPTwoImageSpaceTreeModeCopyBMergeA"]/CONTENT' />
    [CogDocSummaryAttribute("Copy the coordinate space tree of InputImageB to the OutputImage and merge the space tree of InputImageA.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPTwoImageSpaceTreeModeConstants\"]/constant[@name=\"cogIPTwoImageSpaceTreeModeCopyBMergeA\"]/CONTENT' />")]
    CopyBMergeA
  }





}
