/*
 * Declares the public enumerations that configure the PMAlign tool. Two [Flags] sets choose which
 * graphics and images go into the tool's CurrentRecord and LastRunRecord. Three plain enums choose
 * the flex deformation fit, how much deformation data is kept at runtime, and how far the
 * deformation transform is refined. Each flag member is a single power of two, so callers combine
 * members with bitwise OR and test them with AND. None is zero, and All is -1, which in two's
 * complement sets every bit of the int. Because callers combine and test these bits, renumbering a
 * member changes the meaning of every combination that includes it.
 */
#pragma warning restore CA1707

using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.PMAlign
{
#pragma warning disable CS1591

  #region public Enumeratations

#pragma warning restore CS1591

  /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignCurrentRecordConstants"]/CONTENT' />
  [Flags]
  [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignCurrentRecordConstants\"]/CONTENT' />")]
  [CogDocSummary("Enumeration of data that can be provided in the Tool's CurrentRecord.")]
  public enum CogPMAlignCurrentRecordConstants
  {
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignCurrentRecordConstants"]/constant[@name="cogPMAlignCurrentRecordNone"]/CONTENT' />
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignCurrentRecordConstants\"]/constant[@name=\"cogPMAlignCurrentRecordNone\"]/CONTENT' />")]
    None = 0,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignCurrentRecordConstants"]/constant[@name="cogPMAlignCurrentRecordTrainImage"]/CONTENT' />
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignCurrentRecordConstants\"]/constant[@name=\"cogPMAlignCurrentRecordTrainImage\"]/CONTENT' />")]
    [CogDocSummary("Include the entire train image in the CurrentRecord.")]
    TrainImage = 1,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignCurrentRecordConstants"]/constant[@name="cogPMAlignCurrentRecordTrainRegion"]/CONTENT' />
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignCurrentRecordConstants\"]/constant[@name=\"cogPMAlignCurrentRecordTrainRegion\"]/CONTENT' />")]
    [CogDocSummary("Include the (interactive) train region in the CurrentRecord.")]
    TrainRegion = 2,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignCurrentRecordConstants"]/constant[@name="cogPMAlignCurrentRecordTrainImageMask"]/CONTENT' />
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignCurrentRecordConstants\"]/constant[@name=\"cogPMAlignCurrentRecordTrainImageMask\"]/CONTENT' />")]
    [CogDocSummary("Include a graphic representing the train image mask in the CurrentRecord.")]
    TrainImageMask = 4,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignCurrentRecordConstants"]/constant[@name="cogPMAlignCurrentRecordPatternOrigin"]/CONTENT' />
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignCurrentRecordConstants\"]/constant[@name=\"cogPMAlignCurrentRecordPatternOrigin\"]/CONTENT' />")]
    [CogDocSummary("Include an interactive pattern origin in the CurrentRecord.")]
    PatternOrigin = 8,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignCurrentRecordConstants"]/constant[@name="cogPMAlignCurrentRecordPatternFeaturesCoarse"]/CONTENT' />
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignCurrentRecordConstants\"]/constant[@name=\"cogPMAlignCurrentRecordPatternFeaturesCoarse\"]/CONTENT' />")]
    [CogDocSummary("Include the coarse features of the pattern in the CurrentRecord.")]
    PatternFeaturesCoarse = 16,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignCurrentRecordConstants"]/constant[@name="cogPMAlignCurrentRecordPatternFeaturesFine"]/CONTENT' />
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignCurrentRecordConstants\"]/constant[@name=\"cogPMAlignCurrentRecordPatternFeaturesFine\"]/CONTENT' />")]
    [CogDocSummary("Include the fine features of the pattern in the CurrentRecord.")]
    PatternFeaturesFine = 32,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignCurrentRecordConstants"]/constant[@name="cogPMAlignCurrentRecordTrainShapeModels"]/CONTENT' />
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignCurrentRecordConstants\"]/constant[@name=\"cogPMAlignCurrentRecordTrainShapeModels\"]/CONTENT' />")]
    [CogDocSummary("Include the train shape models in the CurrentRecord.")]
    TrainShapeModels = 64,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignCurrentRecordConstants"]/constant[@name="cogPMAlignCurrentRecordTrainedPatternImage"]/CONTENT' />
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignCurrentRecordConstants\"]/constant[@name=\"cogPMAlignCurrentRecordTrainedPatternImage\"]/CONTENT' />")]
    [CogDocSummary("Include the trained pattern image in the CurrentRecord. This is just the portion of the image that was within the train region.")]
    TrainedPatternImage = 256,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignCurrentRecordConstants"]/constant[@name="cogPMAlignCurrentRecordTrainedPatternRegion"]/CONTENT' />
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignCurrentRecordConstants\"]/constant[@name=\"cogPMAlignCurrentRecordTrainedPatternRegion\"]/CONTENT' />")]
    [CogDocSummary("Include the non interactive trained pattern region in the CurrentRecord.")]
    TrainedPatternRegion = 512,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignCurrentRecordConstants"]/constant[@name="cogPMAlignCurrentRecordTrainedPatternImageMask"]/CONTENT' />
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignCurrentRecordConstants\"]/constant[@name=\"cogPMAlignCurrentRecordTrainedPatternImageMask\"]/CONTENT' />")]
    [CogDocSummary("Include a graphic representing the trained pattern image mask in the CurrentRecord.")]
    TrainedPatternImageMask = 1024,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignCurrentRecordConstants"]/constant[@name="cogPMAlignCurrentRecordTrainedPatternOrigin"]/CONTENT' />
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignCurrentRecordConstants\"]/constant[@name=\"cogPMAlignCurrentRecordTrainedPatternOrigin\"]/CONTENT' />")]
    [CogDocSummary("Include a non interactive pattern origin in the CurrentRecord.")]
    TrainedPatternOrigin = 2048,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignCurrentRecordConstants"]/constant[@name="cogPMAlignCurrentRecordTrainedPatternFeaturesCoarse"]/CONTENT' />
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignCurrentRecordConstants\"]/constant[@name=\"cogPMAlignCurrentRecordTrainedPatternFeaturesCoarse\"]/CONTENT' />")]
    [CogDocSummary("Include the coarse features of the pattern in the CurrentRecord.")]
    TrainedPatternFeaturesCoarse = 4096,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignCurrentRecordConstants"]/constant[@name="cogPMAlignCurrentRecordTrainedPatternFeaturesFine"]/CONTENT' />
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignCurrentRecordConstants\"]/constant[@name=\"cogPMAlignCurrentRecordTrainedPatternFeaturesFine\"]/CONTENT' />")]
    [CogDocSummary("Include the fine features of the pattern in the CurrentRecord.")]
    TrainedPatternFeaturesFine = 8192,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignCurrentRecordConstants"]/constant[@name="cogPMAlignCurrentRecordTrainedPatternShapeModels"]/CONTENT' />
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignCurrentRecordConstants\"]/constant[@name=\"cogPMAlignCurrentRecordTrainedPatternShapeModels\"]/CONTENT' />")]
    [CogDocSummary("Include the trained pattern shape models in the CurrentRecord.  This is just the portion of the shape models that are within the pixel aligned bounding box of the train region.")]
    TrainedPatternShapeModels = 16384,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignCurrentRecordConstants"]/constant[@name="cogPMAlignCurrentRecordInputImage"]/CONTENT' />
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignCurrentRecordConstants\"]/constant[@name=\"cogPMAlignCurrentRecordInputImage\"]/CONTENT' />")]
    [CogDocSummary("Include the input image in the CurrentRecord.")]
    InputImage = 65536,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignCurrentRecordConstants"]/constant[@name="cogPMAlignCurrentRecordSearchRegion"]/CONTENT' />
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignCurrentRecordConstants\"]/constant[@name=\"cogPMAlignCurrentRecordSearchRegion\"]/CONTENT' />")]
    [CogDocSummary("Include the search region in the CurrentRecord.")]
    SearchRegion = 131072,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignCurrentRecordConstants"]/constant[@name="cogPMAlignCurrentRecordSearchImageMask"]/CONTENT' />
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignCurrentRecordConstants\"]/constant[@name=\"cogPMAlignCurrentRecordSearchImageMask\"]/CONTENT' />")]
    [CogDocSummary("Include a graphic representing the input image mask in the CurrentRecord.")]
    SearchImageMask = 262144,
    /// <summary>
    /// Starts the group of four composite-feature flags. They split the train-image features two
    /// ways: coarse or fine, and whether or not each feature went into the composite pattern. Each
    /// flag is its own bit, so the four can be shown in any mix. This member is bit 19 (2^19 =
    /// 524288). To request every coarse feature, OR it with the discarded-coarse flag: 524288 |
    /// 1048576 = 1572864.
    /// </summary>
    [CogDocSummary("Show the coarse features of the train image that contributed to the composite pattern (cyan).")]
    CompositeDataItemCoarseUsed = 524288,
    /// <summary>
    /// Bit 20 (1048576), directly above the used-coarse bit. A record value tested with (value
    /// &amp; CompositeDataItemCoarseUnused) != 0 picks up this flag whether it was set alone or
    /// inside a larger combination such as All.
    /// </summary>
    [CogDocSummary("Show the coarse features of the train image that were discarded (red).")]
    CompositeDataItemCoarseUnused = 1048576,
    /// <summary>
    /// Bit 21 (2097152). Together with the next member it covers all fine features: 2097152 |
    /// 4194304 = 6291456. Adding both coarse bits gives 524288 + 1048576 + 2097152 + 4194304 =
    /// 7864320 for the whole composite feature set. Distinct single bits add without carries, so
    /// the sum equals the OR.
    /// </summary>
    [CogDocSummary("Show the fine features of the train image that contributed to the composite pattern (blue).")]
    CompositeDataItemFineUsed = 2097152,
    /// <summary>
    /// Bit 22 (4194304). The four composite flags and the alignment flag carry only a summary
    /// attribute. They have no include comment and no remarks attribute, so they bring in no text
    /// from the merged XML doc file.
    /// </summary>
    [CogDocSummary("Show the fine features of the train image that were discarded (orange).")]
    CompositeDataItemFineUnused = 4194304,
    /// <summary>
    /// Bit 23 (8388608) is the highest named flag in this enum. All = -1 has every bit of the int
    /// set, so it covers this member and every other member, and (All &amp;
    /// CompositeDataItemAlignment) equals 8388608. Per its summary, the alignment graphics exist
    /// only after a find done through the edit control. They may also belong to a pattern older
    /// than the one now trained.
    /// </summary>
    [CogDocSummary("Show the alignment features of the pattern in the train image. The alignment graphics conist of the pose and the match features. Available only when the pattern was found through the edit control. Noticed that these features are the features of the pattern that was used to find the alignment pose. This pattern may have been replaced by a more recently trained one.")]
    CompositeDataItemAlignment = 8388608,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignCurrentRecordConstants"]/constant[@name="cogPMAlignCurrentRecordAll"]/CONTENT' />
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignCurrentRecordConstants\"]/constant[@name=\"cogPMAlignCurrentRecordAll\"]/CONTENT' />")]
    All = -1,
  }


  /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignFlexDeformationFitConstants"]/CONTENT' />
  [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignFlexDeformationFitConstants\"]/CONTENT' />")]
  [CogDocSummary("Enumeration of fit types used to model deformation in the input image.")]
  public enum CogPMAlignFlexDeformationFitConstants
  {
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignFlexDeformationFitConstants"]/constant[@name="cogPMAlignFlexDeformationFitPerspective"]/CONTENT' />
    [CogDocSummary("The tool looks for perspective deformation of the pattern in the runtime input image.")]
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignFlexDeformationFitConstants\"]/constant[@name=\"cogPMAlignFlexDeformationFitPerspective\"]/CONTENT' />")]
    Perspective = 0,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignFlexDeformationFitConstants"]/constant[@name="cogPMAlignFlexDeformationFitSurfaceFlex"]/CONTENT' />
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignFlexDeformationFitConstants\"]/constant[@name=\"cogPMAlignFlexDeformationFitSurfaceFlex\"]/CONTENT' />")]
    [CogDocSummary("The tool looks for general surface flex deformation of the pattern in the runtime input image.")]
    SurfaceFlex = 1,
  }


  /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignFlexDeformationInfoConstants"]/CONTENT' />
  [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignFlexDeformationInfoConstants\"]/CONTENT' />")]
  [CogDocSummary("Enumeration of types of deformation info that can be saved.")]
  public enum CogPMAlignFlexDeformationInfoConstants
  {
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignFlexDeformationInfoConstants"]/constant[@name="cogPMAlignFlexDeformationInfoNone"]/CONTENT' />
    [CogDocSummary("No flex deformation information is stored at runtime.")]
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignFlexDeformationInfoConstants\"]/constant[@name=\"cogPMAlignFlexDeformationInfoNone\"]/CONTENT' />")]
    None = 0,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignFlexDeformationInfoConstants"]/constant[@name="cogPMAlignFlexDeformationInfoTransform"]/CONTENT' />
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignFlexDeformationInfoConstants\"]/constant[@name=\"cogPMAlignFlexDeformationInfoTransform\"]/CONTENT' />")]
    [CogDocSummary("The deformation transform is stored at runtime.")]
    Transform = 1,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignFlexDeformationInfoConstants"]/constant[@name="cogPMAlignFlexDeformationInfoTransformAndUnwarpData"]/CONTENT' />
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignFlexDeformationInfoConstants\"]/constant[@name=\"cogPMAlignFlexDeformationInfoTransformAndUnwarpData\"]/CONTENT' />")]
    [CogDocSummary("The deformation transform and unwarp data are computed and stored at runtime. The unwarp data is needed to produce unwarp images in the result.")]
    TransformAndUnwarpData = 2,
  }


  /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignFlexRefinementConstants"]/CONTENT' />
  [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignFlexRefinementConstants\"]/CONTENT' />")]
  [CogDocSummary("Enumeration of refinement levels for the PatFlex deformation transform.")]
  public enum CogPMAlignFlexRefinementConstants
  {
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignFlexRefinementConstants"]/constant[@name="cogPMAlignFlexRefinementNone"]/CONTENT' />
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignFlexRefinementConstants\"]/constant[@name=\"cogPMAlignFlexRefinementNone\"]/CONTENT' />")]
    [CogDocSummary("The deformation transform may have some error in the mapping.")]
    None = 0,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignFlexRefinementConstants"]/constant[@name="cogPMAlignFlexRefinementCoarse"]/CONTENT' />
    [CogDocSummary("The deformation transform will be refined to the accuracy of the coarse grain limit set for the pattern.")]
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignFlexRefinementConstants\"]/constant[@name=\"cogPMAlignFlexRefinementCoarse\"]/CONTENT' />")]
    Coarse = 1,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignFlexRefinementConstants"]/constant[@name="cogPMAlignFlexRefinementMedium"]/CONTENT' />
    [CogDocSummary("The deformation transform will be refined to the accuracy of the coarse grain limit set for the pattern, and then further refined to eliminate high-level deformation inaccuracies that can occur in some applications.")]
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignFlexRefinementConstants\"]/constant[@name=\"cogPMAlignFlexRefinementMedium\"]/CONTENT' />")]
    Medium = 2,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignFlexRefinementConstants"]/constant[@name="cogPMAlignFlexRefinementFine"]/CONTENT' />
    [CogDocSummary("The deformation transform is refined, as described in 'Medium', to the accuracy of the fine grain limit set for the pattern.")]
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignFlexRefinementConstants\"]/constant[@name=\"cogPMAlignFlexRefinementFine\"]/CONTENT' />")]
    Fine = 3,
  }


  /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignLastRunRecordConstants"]/CONTENT' />
  [Flags]
  [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignLastRunRecordConstants\"]/CONTENT' />")]
  [CogDocSummary("Enumeration of Non-Diagnostic data that can be provided in the Tool's LastRunRecord.")]
  public enum CogPMAlignLastRunRecordConstants
  {
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignLastRunRecordConstants"]/constant[@name="cogPMAlignLastRunRecordNone"]/CONTENT' />
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignLastRunRecordConstants\"]/constant[@name=\"cogPMAlignLastRunRecordNone\"]/CONTENT' />")]
    None = 0,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignLastRunRecordConstants"]/constant[@name="cogPMAlignLastRunRecordResultsOrigin"]/CONTENT' />
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignLastRunRecordConstants\"]/constant[@name=\"cogPMAlignLastRunRecordResultsOrigin\"]/CONTENT' />")]
    [CogDocSummary("Include the origin of each result in the LastRunRecord.")]
    ResultsOrigin = 2,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignLastRunRecordConstants"]/constant[@name="cogPMAlignLastRunRecordResultsBoundingBox"]/CONTENT' />
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignLastRunRecordConstants\"]/constant[@name=\"cogPMAlignLastRunRecordResultsBoundingBox\"]/CONTENT' />")]
    [CogDocSummary("Include the bounding box of each result in the LastRunRecord.")]
    ResultsBoundingBox = 8,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignLastRunRecordConstants"]/constant[@name="cogPMAlignLastRunRecordResultsMatchRegion"]/CONTENT' />
    [CogDocSummary("Include the match region of each result in the LastRunRecord.")]
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignLastRunRecordConstants\"]/constant[@name=\"cogPMAlignLastRunRecordResultsMatchRegion\"]/CONTENT' />")]
    ResultsMatchRegion = 64,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignLastRunRecordConstants"]/constant[@name="cogPMAlignLastRunRecordResultsCoordinateAxes"]/CONTENT' />
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignLastRunRecordConstants\"]/constant[@name=\"cogPMAlignLastRunRecordResultsCoordinateAxes\"]/CONTENT' />")]
    [CogDocSummary("Include the coordinate axes of each result in the LastRunRecord.")]
    ResultsCoordinateAxes = 128,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignLastRunRecordConstants"]/constant[@name="cogPMAlignLastRunRecordResultsMatchShapeModels"]/CONTENT' />
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignLastRunRecordConstants\"]/constant[@name=\"cogPMAlignLastRunRecordResultsMatchShapeModels\"]/CONTENT' />")]
    [CogDocSummary("Include the matching shape models of each result in the LastRunRecord.")]
    ResultsMatchShapeModels = 256,
    /// <include file='CognexPatmaxAlign.merged.xml' path='//enum[@name="CogPMAlignLastRunRecordConstants"]/constant[@name="cogPMAlignLastRunRecordAll"]/CONTENT' />
    [CogDocRemarks("<include file='CognexPatmaxAlign.merged.xml' path='//enum[@name=\"CogPMAlignLastRunRecordConstants\"]/constant[@name=\"cogPMAlignLastRunRecordAll\"]/CONTENT' />")]
    All = -1,
  }

#pragma warning restore CS1591

  #endregion
}

#pragma warning restore CA1707
