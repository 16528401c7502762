#region Namespace
#endregion

using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using Cognex.VisionPro.Implementation.Internal;


namespace Cognex.VisionPro.ImageProcessing
{
#region Enumerations

  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageHighPassFilterImageFormatConstants"]/CONTENT' />
  [CogDocSummary("Enumeration of image depths use to specify the high pass sampled output image.")]
  [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageHighPassFilterImageFormatConstants\"]/CONTENT' />")]
  [Obsolete("This enumeration is deprecated.", false)]
  public enum CogIPOneImageHighPassFilterImageFormatConstants
  {
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageHighPassFilterImageFormatConstants"]/constant[@name="cogIPOneImageHighPassFilterImageFormatSameAsInputImage"]/CONTENT' />
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageHighPassFilterImageFormatConstants\"]/constant[@name=\"cogIPOneImageHighPassFilterImageFormatSameAsInputImage\"]/CONTENT' />")]
    SameAsInputImage = 0,

    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageHighPassFilterImageFormatConstants"]/constant[@name="cogIPOneImageHighPassFilterImageFormat8Grey"]/CONTENT' />
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageHighPassFilterImageFormatConstants\"]/constant[@name=\"cogIPOneImageHighPassFilterImageFormat8Grey\"]/CONTENT' />")]
    Format8Grey = 1,
  }

  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageHighPassFilterProcessingModeConstants"]/CONTENT' />
  [CogDocSummary("Enumeration of high pass filter processing modes.")]
  public enum CogIPOneImageHighPassFilterProcessingModeConstants
  {
	/// <summary>Perform Gauss smoothing on the input image, then subtract that from the input image.
	/// </summary>
    [CogDocSummary("Perform Gauss smoothing on the input image, then subtract that from the input image.")]
    Gauss,
	/// <summary>Smooth the input via Mean filtering, then subtract that from the input image.
	/// </summary>
    [CogDocSummary("Smooth the input via Mean filtering, then subtract that from the input image.")]
    Mean,
	/// <summary>Smooth the input via Median filtering, then subtract that from the input image.
	/// </summary>
    [CogDocSummary("Smooth the input via Median filtering, then subtract that from the input image.")]
    Median,
  }

  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageLastRunRecordConstants"]/CONTENT' />
  [CogDocSummary("Enumeration of Non-Diagnostic data that can be provided in the Tool's LastRunRecord.")]
  [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageLastRunRecordConstants\"]/CONTENT' />")]
  [Flags] 
  public enum CogIPOneImageLastRunRecordConstants
  {
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageLastRunRecordConstants"]/constant[@name="cogIPOneImageLastRunRecordNone"]/CONTENT' />
    [CogDocSummary("Do not include any of the non-diagnostic data in the LastRunRecord.")]
    [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageLastRunRecordConstants\"]/constant[@name=\"cogIPOneImageLastRunRecordNone\"]/CONTENT' />")]
    None = 0x0,

    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageLastRunRecordConstants"]/constant[@name="cogIPOneImageLastRunRecordOutputImage"]/CONTENT' />
    [CogDocSummary("Include the OutputImage in the LastRunRecord.")]
    [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageLastRunRecordConstants\"]/constant[@name=\"cogIPOneImageLastRunRecordOutputImage\"]/CONTENT' />")]
    OutputImage = 0x00000002,

    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageLastRunRecordConstants"]/constant[@name="cogIPOneImageLastRunRecordAll"]/CONTENT' />
    [CogDocSummary("Include all of the non-diagnostic data in the LastRunRecord.")]
    [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageLastRunRecordConstants\"]/constant[@name=\"cogIPOneImageLastRunRecordAll\"]/CONTENT' />")]
    All = -1
  }

  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageLastRunRecordDiagConstants"]/CONTENT' />
  [CogDocSummary("Enumeration of Diagnostic data that can be provided in the Tool's LastRunRecord.")]
  [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageLastRunRecordDiagConstants\"]/CONTENT' />")]
  [Flags] 
  public enum CogIPOneImageLastRunRecordDiagConstants
  {
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageLastRunRecordDiagConstants"]/constant[@name="cogIPOneImageLastRunRecordDiagNone"]/CONTENT' />
    [CogDocSummary("Do not include any of the diagnostic data in the LastRunRecord.")]
    [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageLastRunRecordDiagConstants\"]/constant[@name=\"cogIPOneImageLastRunRecordDiagNone\"]/CONTENT' />")]
    None = 0x00000000,
    
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageLastRunRecordDiagConstants"]/constant[@name="cogIPOneImageLastRunRecordDiagInputImageByReference"]/CONTENT' />
    [CogDocSummary("Include a reference to the input image in the LastRunRecord.")]
    [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageLastRunRecordDiagConstants\"]/constant[@name=\"cogIPOneImageLastRunRecordDiagInputImageByReference\"]/CONTENT' />")]
    InputImageByReference = 0x00000001,
    
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageLastRunRecordDiagConstants"]/constant[@name="cogIPOneImageLastRunRecordDiagInputImageDeepCopy"]/CONTENT' />
    [CogDocSummary("Include a deep copy of the input image in the LastRunRecord.")]
    [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageLastRunRecordDiagConstants\"]/constant[@name=\"cogIPOneImageLastRunRecordDiagInputImageDeepCopy\"]/CONTENT' />")]
    InputImageDeepCopy = 0x00000004,
    
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageLastRunRecordDiagConstants"]/constant[@name="cogIPOneImageLastRunRecordDiagIntermediateImages"]/CONTENT' />
    [CogDocSummary("Include the intermediate images from multiple operations in the LastRunRecord.")]
    [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageLastRunRecordDiagConstants\"]/constant[@name=\"cogIPOneImageLastRunRecordDiagIntermediateImages\"]/CONTENT' />")]
    IntermediateImages = 0x00000010,
    
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageLastRunRecordDiagConstants"]/constant[@name="cogIPOneImageLastRunRecordDiagTransformedRegionImage"]/CONTENT' />
    [CogDocSummary("Generate a record containing the pixels within the Region of the InputImage.")]
    [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageLastRunRecordDiagConstants\"]/constant[@name=\"cogIPOneImageLastRunRecordDiagTransformedRegionImage\"]/CONTENT' />")]
    TransformedRegionImage = 0x00000020,
    
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageLastRunRecordDiagConstants"]/constant[@name="cogIPOneImageLastRunRecordDiagRegion"]/CONTENT' />
    [CogDocSummary("Include the region used for image processing in the LastRunRecord.")]
    [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageLastRunRecordDiagConstants\"]/constant[@name=\"cogIPOneImageLastRunRecordDiagRegion\"]/CONTENT' />")]
    Region = 0x00000100,
    
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageLastRunRecordDiagConstants"]/constant[@name="cogIPOneImageLastRunRecordDiagAll"]/CONTENT' />
    [CogDocSummary("Include all of the diagnostic data in the LastRunRecord.")]
    [CogDocRemarks("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageLastRunRecordDiagConstants\"]/constant[@name=\"cogIPOneImageLastRunRecordDiagAll\"]/CONTENT' />")]
    All = -1
  }

  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMissingPixelDirectionConstants"]/CONTENT' />
  [CogDocSummary("Constants used to specify the missing pixel analysis direction or geometry.")]
  public enum CogIPOneImageMissingPixelDirectionConstants
  {
#pragma warning disable 1591
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMissingPixelDirectionConstants"]/constant[@name="cogIPOneImageMissingPixelDirectionHorizontal"]/CONTENT' />
    [CogDocSummary("The value of the missing pixel is computed from at most two nearest valid pixels which lie in the same row but on different sides of the missing pixel.")]
    Horizontal = 0x1,

    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMissingPixelDirectionConstants"]/constant[@name="cogIPOneImageMissingPixelDirectionVertical"]/CONTENT' />
    [CogDocSummary("The value of the missing pixel is computed from at most two nearest valid pixels which lie in the same column but on different sides of the missing pixel.")]
    Vertical = 0x2,
 
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMissingPixelDirectionConstants"]/constant[@name="cogIPOneImageMissingPixelDirectionBoth"]/CONTENT' />
    [CogDocSummary("The value of the missing pixel is computed by combining the result sof horizontal- and vertical-based processing. The method of combining the values depends on the ValueComputation parameter.")]
    Both = 0x3
#pragma warning restore 1591
  }
  
  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMissingPixelGlobalValueModeConstants"]/CONTENT' />
  [CogDocSummary("Constants used to specify how the global value - the one used when a missing pixel cannot or should not be derived from its valid neighbors - is computed.")]
  public enum CogIPOneImageMissingPixelGlobalValueModeConstants
  {
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMissingPixelGlobalValueModeConstants"]/constant[@name="cogIPOneImageMissingPixelGlobalValueModeFixed"]/CONTENT' />
    [CogDocSummary("Use the FixedGlobalValue.")]
    Fixed = 0x1,
    
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMissingPixelGlobalValueModeConstants"]/constant[@name="cogIPOneImageMissingPixelGlobalValueModeImageMinimum"]/CONTENT' />
    [CogDocSummary("Use the minimum greyscale value of all valid pixels in the input image.")]
    ImageMinimum = 0x2,
    
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMissingPixelGlobalValueModeConstants"]/constant[@name="cogIPOneImageMissingPixelGlobalValueModeImageMaximum"]/CONTENT' />
    [CogDocSummary("Use the maximum greyscale value of all valid pixels in the input image.")]
    ImageMaximum = 0x3,
    
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMissingPixelGlobalValueModeConstants"]/constant[@name="cogIPOneImageMissingPixelGlobalValueModeImageAverage"]/CONTENT' />
    [CogDocSummary("Use the average greyscale value of all valid pixels in the input image.")]
    ImageAverage = 0x4
  }
  
  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMissingPixelValueComputationConstants"]/CONTENT' />
  [CogDocSummary("Constants used to specify how a missing pixel replacement value is computed.")]
  public enum CogIPOneImageMissingPixelValueComputationConstants
  {
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMissingPixelValueComputationConstants"]/constant[@name="cogIPOneImageMissingPixelValueComputationNeighborMinimum"]/CONTENT' />
    [CogDocSummary("Used for both the interpolation and for combining horizontal and vertical.")]
    NeighborMinimum = 0x1,

    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMissingPixelValueComputationConstants"]/constant[@name="cogIPOneImageMissingPixelValueComputationNeighborMaximum"]/CONTENT' />
    [CogDocSummary("Used for both the interpolation and for combining horizontal and vertical.")]
    NeighborMaximum = 0x2,

    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMissingPixelValueComputationConstants"]/constant[@name="cogIPOneImageMissingPixelValueComputationNeighborInterpolation"]/CONTENT' />
    [CogDocSummary("In this case the combining of horizontal and vertical processing is done by averaging.")]
    NeighborInterpolation = 0x3,

    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMissingPixelValueComputationConstants"]/constant[@name="cogIPOneImageMissingPixelValueComputationGlobal"]/CONTENT' />
    [CogDocSummary("Specified by the user.")]
    Global = 0x4
  }

  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMorphology3x3ElementTypeConstants"]/CONTENT' />
  [CogDocSummary("Enumeration of morphology element types.")]
  [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageMorphology3x3ElementTypeConstants\"]/CONTENT' />")]
  public enum CogIPOneImageMorphology3x3ElementTypeConstants
  {
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMorphology3x3ElementTypeConstants"]/constant[@name="cogIPOneImageMorphology3x3ElementType3x3Square"]/CONTENT' />
    [CogDocSummary("Specifies a 3x3 square structuring element with signed offsets (MemberValue) of zero.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageMorphology3x3ElementTypeConstants\"]/constant[@name=\"cogIPOneImageMorphology3x3ElementType3x3Square\"]/CONTENT' />")]
    Type3x3Square = 0x00000001,
    
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMorphology3x3ElementTypeConstants"]/constant[@name="cogIPOneImageMorphology3x3ElementType3x3Diamond"]/CONTENT' />
    [CogDocSummary("Specifies a 3x3 diamond (cross) structuring element with signed offsets (MemberValue) of zero.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageMorphology3x3ElementTypeConstants\"]/constant[@name=\"cogIPOneImageMorphology3x3ElementType3x3Diamond\"]/CONTENT' />")]
    Type3x3Diamond = 0x00000002,
    
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMorphology3x3ElementTypeConstants"]/constant[@name="cogIPOneImageMorphology3x3ElementType1x3Line0Deg"]/CONTENT' />
    [CogDocSummary("Specifies a 1x3 horizontal line structuring element with signed offsets (MemberValue)  of zero.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageMorphology3x3ElementTypeConstants\"]/constant[@name=\"cogIPOneImageMorphology3x3ElementType1x3Line0Deg\"]/CONTENT' />")]
    Type1x3Line0Deg = 0x00000003,
    
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMorphology3x3ElementTypeConstants"]/constant[@name="cogIPOneImageMorphology3x3ElementType1x3Line45Deg"]/CONTENT' />
    [CogDocSummary("Specifies a 1x3 diagonal line structuring element that runs from the upper-right to the lower-left corner with signed offsets (MemberValue) of zero.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageMorphology3x3ElementTypeConstants\"]/constant[@name=\"cogIPOneImageMorphology3x3ElementType1x3Line45Deg\"]/CONTENT' />")]
    Type1x3Line45Deg = 0x00000004,
    
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMorphology3x3ElementTypeConstants"]/constant[@name="cogIPOneImageMorphology3x3ElementType1x3Line90Deg"]/CONTENT' />
    [CogDocSummary("Specifies a 1x3 vertical line structuring element with signed offsets (MemberValue) of zero.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageMorphology3x3ElementTypeConstants\"]/constant[@name=\"cogIPOneImageMorphology3x3ElementType1x3Line90Deg\"]/CONTENT' />")]
    Type1x3Line90Deg = 0x00000005,
    
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMorphology3x3ElementTypeConstants"]/constant[@name="cogIPOneImageMorphology3x3ElementType1x3Line135Deg"]/CONTENT' />
    [CogDocSummary("Specifies a 1x3 diagonal line structuring element that runs from the upper-left to the lower-right corner with signed offsets (MemberValue) of zero.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageMorphology3x3ElementTypeConstants\"]/constant[@name=\"cogIPOneImageMorphology3x3ElementType1x3Line135Deg\"]/CONTENT' />")]
    Type1x3Line135Deg = 0x00000006,
    
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMorphology3x3ElementTypeConstants"]/constant[@name="cogIPOneImageMorphology3x3ElementTypeCustom"]/CONTENT' />
    [CogDocSummary("Specifies a custom structuring element.  Use the MemberValue and MemberMask Parameters to structure this 3x3 element.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageMorphology3x3ElementTypeConstants\"]/constant[@name=\"cogIPOneImageMorphology3x3ElementTypeCustom\"]/CONTENT' />")]
    TypeCustom = 0x00000007
  }

  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMorphologyOperationConstants"]/CONTENT' />
  [CogDocSummary("Enumeration of morphology operations.")]
  [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageMorphologyOperationConstants\"]/CONTENT' />")]
  public enum CogIPOneImageMorphologyOperationConstants
  {
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMorphologyOperationConstants"]/constant[@name="cogIPOneImageMorphologyOperationErode"]/CONTENT' />
    [CogDocSummary("Morphological operation that shrinks light areas and expands dark areas in an image.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageMorphologyOperationConstants\"]/constant[@name=\"cogIPOneImageMorphologyOperationErode\"]/CONTENT' />")]
    Erode = 0x01,
    
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMorphologyOperationConstants"]/constant[@name="cogIPOneImageMorphologyOperationDilate"]/CONTENT' />
    [CogDocSummary("Morphological operation that expands light areas and shrinks dark areas in an image.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageMorphologyOperationConstants\"]/constant[@name=\"cogIPOneImageMorphologyOperationDilate\"]/CONTENT' />")]
    Dilate = 0x02,
    
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMorphologyOperationConstants"]/constant[@name="cogIPOneImageMorphologyOperationOpen"]/CONTENT' />
    [CogDocSummary("Erosion followed by a dilation with the same structuring element; this eliminates extraneous light details, thin lines, and small islands. It smoothes object contours and maintains dark holes or narrow channels.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageMorphologyOperationConstants\"]/constant[@name=\"cogIPOneImageMorphologyOperationOpen\"]/CONTENT' />")]
    Open = 0x03,
    
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMorphologyOperationConstants"]/constant[@name="cogIPOneImageMorphologyOperationClose"]/CONTENT' />
    [CogDocSummary("Dilation followed by an erosion with the same structuring element; this eliminates small dark holes and gaps in light objects, and smoothes edges while preserving image details.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageMorphologyOperationConstants\"]/constant[@name=\"cogIPOneImageMorphologyOperationClose\"]/CONTENT' />")]
    Close = 0x04,
    
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMorphologyOperationConstants"]/constant[@name="cogIPOneImageMorphologyOperationDilateMinusErode"]/CONTENT' />
    [CogDocSummary("Subtracts the image produced by the 'erode' operation from the image produced the 'dilate' operation.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageMorphologyOperationConstants\"]/constant[@name=\"cogIPOneImageMorphologyOperationDilateMinusErode\"]/CONTENT' />")]
    DilateMinusErode = 0x05,
    
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMorphologyOperationConstants"]/constant[@name="cogIPOneImageMorphologyOperationCloseMinusOriginal"]/CONTENT' />
    [CogDocSummary("Subtracts the original image from the image produced by the 'close' operation.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageMorphologyOperationConstants\"]/constant[@name=\"cogIPOneImageMorphologyOperationCloseMinusOriginal\"]/CONTENT' />")]
    CloseMinusOriginal = 0x06,
    
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMorphologyOperationConstants"]/constant[@name="cogIPOneImageMorphologyOperationOriginalMinusOpen"]/CONTENT' />
    [CogDocSummary("Subtracts the image produced by the 'open' operation from the original image.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageMorphologyOperationConstants\"]/constant[@name=\"cogIPOneImageMorphologyOperationOriginalMinusOpen\"]/CONTENT' />")]
    OriginalMinusOpen = 0x07
  }

  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMorphologyPositionConstants"]/CONTENT' />
  [CogDocSummary("Enumeration of morphology matrix positions.")]
  [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageMorphologyPositionConstants\"]/CONTENT' />")]
  public enum CogIPOneImageMorphologyPositionConstants
  {
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMorphologyPositionConstants"]/constant[@name="cogIPOneImageMorphologyPositionNE"]/CONTENT' />
    [CogDocSummary("Specifies the upper-right cell of the 3x3 matrix.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageMorphologyPositionConstants\"]/constant[@name=\"cogIPOneImageMorphologyPositionNE\"]/CONTENT' />")]
    NE = 0x001,

    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMorphologyPositionConstants"]/constant[@name="cogIPOneImageMorphologyPositionN"]/CONTENT' />
    [CogDocSummary("Specifies the upper-center cell of the 3x3 matrix.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageMorphologyPositionConstants\"]/constant[@name=\"cogIPOneImageMorphologyPositionN\"]/CONTENT' />")]
    N = 0x002,

    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMorphologyPositionConstants"]/constant[@name="cogIPOneImageMorphologyPositionNW"]/CONTENT' />
    [CogDocSummary("Specifies the upper-left cell of the 3x3 matrix.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageMorphologyPositionConstants\"]/constant[@name=\"cogIPOneImageMorphologyPositionNW\"]/CONTENT' />")]
    NW = 0x004,

    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMorphologyPositionConstants"]/constant[@name="cogIPOneImageMorphologyPositionW"]/CONTENT' />
    [CogDocSummary("Specifies the middle-left cell of the 3x3 matrix.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageMorphologyPositionConstants\"]/constant[@name=\"cogIPOneImageMorphologyPositionW\"]/CONTENT' />")]
    W = 0x008,

    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMorphologyPositionConstants"]/constant[@name="cogIPOneImageMorphologyPositionSW"]/CONTENT' />
    [CogDocSummary("Specifies the lower-left cell of the 3x3 matrix.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageMorphologyPositionConstants\"]/constant[@name=\"cogIPOneImageMorphologyPositionSW\"]/CONTENT' />")]
    SW = 0x010,

    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMorphologyPositionConstants"]/constant[@name="cogIPOneImageMorphologyPositionS"]/CONTENT' />
    [CogDocSummary("Specifies the lower-center cell of the 3x3 matrix.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageMorphologyPositionConstants\"]/constant[@name=\"cogIPOneImageMorphologyPositionS\"]/CONTENT' />")]
    S = 0x020,

    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMorphologyPositionConstants"]/constant[@name="cogIPOneImageMorphologyPositionSE"]/CONTENT' />
    [CogDocSummary("Specifies the lower-right cell of the 3x3 matrix.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageMorphologyPositionConstants\"]/constant[@name=\"cogIPOneImageMorphologyPositionSE\"]/CONTENT' />")]
    SE = 0x040,

    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMorphologyPositionConstants"]/constant[@name="cogIPOneImageMorphologyPositionE"]/CONTENT' />
    [CogDocSummary("Specifies the middle-right cell of the 3x3 matrix.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageMorphologyPositionConstants\"]/constant[@name=\"cogIPOneImageMorphologyPositionE\"]/CONTENT' />")]
    E = 0x080,

    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMorphologyPositionConstants"]/constant[@name="cogIPOneImageMorphologyPositionCenter"]/CONTENT' />
    [CogDocSummary("Specifies the center cell of the 3x3 matrix.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageMorphologyPositionConstants\"]/constant[@name=\"cogIPOneImageMorphologyPositionCenter\"]/CONTENT' />")]
    Center = 0x100
  }

  /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMultiplyConstantImageFormatConstants"]/CONTENT' />
  [CogDocSummary("Enumeration of the pixel depths for image that is generated by the multiply operation.")]
  [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageMultiplyConstantImageFormatConstants\"]/CONTENT' />")]
  [Obsolete("This enumeration is deprecated.", false)]
  public enum CogIPOneImageMultiplyConstantImageFormatConstants
  {
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMultiplyConstantImageFormatConstants"]/constant[@name="cogIPOneImageMultiplyConstantImageFormatSameAsInputImage"]/CONTENT' />
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageMultiplyConstantImageFormatConstants\"]/constant[@name=\"cogIPOneImageMultiplyConstantImageFormatSameAsInputImage\"]/CONTENT' />")]
    SameAsInputImage = 0,
    
    /// <include file='CognexImageProcessing.merged.xml' path='//enum[@name="CogIPOneImageMultiplyConstantImageFormatConstants"]/constant[@name="cogIPOneImageMultiplyConstantImageFormat8Grey"]/CONTENT' />
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogIPOneImageMultiplyConstantImageFormatConstants\"]/constant[@name=\"cogIPOneImageMultiplyConstantImageFormat8Grey\"]/CONTENT' />")]
    Format8Grey = 1,
  }
#endregion
}
