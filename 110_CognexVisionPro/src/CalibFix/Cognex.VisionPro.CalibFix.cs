using System;

namespace Cognex.VisionPro.CalibFix
{
    //
    // Summary:
    //     Enumeration of Non-Diagnostic data that can be provided in the Tool's LastRunRecord.
    //
    // Remarks:
    //     <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogFixtureNPointToNPointLastRunRecordConstants"]/CONTENT'
    //     />
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of Non-Diagnostic data that can be provided in the Tool's LastRunRecord.")]
    [Flags]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogFixtureNPointToNPointLastRunRecordConstants\"]/CONTENT' />")]
    public enum CogFixtureNPointToNPointLastRunRecordConstants
    {
        //
        // Summary:
        //     Do not include any of the non-diagnostic data in the LastRunRecord.
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogFixtureNPointToNPointLastRunRecordConstants"]/constant[@name="cogFixtureNPointToNPointLastRunRecordNone"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Do not include any of the non-diagnostic data in the LastRunRecord.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogFixtureNPointToNPointLastRunRecordConstants\"]/constant[@name=\"cogFixtureNPointToNPointLastRunRecordNone\"]/CONTENT' />")]
        None = 0,
        //
        // Summary:
        //     Include the output image in the LastRunRecord.
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogFixtureNPointToNPointLastRunRecordConstants"]/constant[@name="cogFixtureNPointToNPointLastRunRecordOutputImage"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogFixtureNPointToNPointLastRunRecordConstants\"]/constant[@name=\"cogFixtureNPointToNPointLastRunRecordOutputImage\"]/CONTENT' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include the output image in the LastRunRecord.")]
        OutputImage = 1,
        //
        // Summary:
        //     Include all non-diagnostic data in the LastRunRecord.
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogFixtureNPointToNPointLastRunRecordConstants"]/constant[@name="cogFixtureNPointToNPointLastRunRecordAll"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogFixtureNPointToNPointLastRunRecordConstants\"]/constant[@name=\"cogFixtureNPointToNPointLastRunRecordAll\"]/CONTENT' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include all non-diagnostic data in the LastRunRecord.")]
        All = -1
    }

    //
    // Summary:
    //     Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.
    //
    // Remarks:
    //     <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogFixtureNPointToNPointLastRunRecordDiagConstants"]/CONTENT'
    //     />
    [Flags]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogFixtureNPointToNPointLastRunRecordDiagConstants\"]/CONTENT' />")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration of diagnostic data that can be provided in the Tool's LastRunRecord.")]
    public enum CogFixtureNPointToNPointLastRunRecordDiagConstants
    {
        //
        // Summary:
        //     Do not include any diagnostic data in the LastRunRecord.
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogFixtureNPointToNPointLastRunRecordDiagConstants"]/constant[@name="cogFixtureNPointToNPointLastRunRecordDiagNone"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Do not include any diagnostic data in the LastRunRecord.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogFixtureNPointToNPointLastRunRecordDiagConstants\"]/constant[@name=\"cogFixtureNPointToNPointLastRunRecordDiagNone\"]/CONTENT' />")]
        None = 0,
        //
        // Summary:
        //     Include a reference to the input image in the LastRunRecord.
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogFixtureNPointToNPointLastRunRecordDiagConstants"]/constant[@name="cogFixtureNPointToNPointLastRunRecordDiagInputImageByReference"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include a reference to the input image in the LastRunRecord.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogFixtureNPointToNPointLastRunRecordDiagConstants\"]/constant[@name=\"cogFixtureNPointToNPointLastRunRecordDiagInputImageByReference\"]/CONTENT' />")]
        InputImageByReference = 1,
        //
        // Summary:
        //     Include the coordinate axes that represent unfixtured space in the LastRunRecord.
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogFixtureNPointToNPointLastRunRecordDiagConstants"]/constant[@name="cogFixtureNPointToNPointLastRunRecordDiagUnfixturedAxes"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogFixtureNPointToNPointLastRunRecordDiagConstants\"]/constant[@name=\"cogFixtureNPointToNPointLastRunRecordDiagUnfixturedAxes\"]/CONTENT' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include the coordinate axes that represent unfixtured space in the LastRunRecord.")]
        UnfixturedAxes = 16,
        //
        // Summary:
        //     Include the coordinate axes that represent fixtured space in the LastRunRecord.
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogFixtureNPointToNPointLastRunRecordDiagConstants"]/constant[@name="cogFixtureNPointToNPointLastRunRecordDiagFixturedAxes"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogFixtureNPointToNPointLastRunRecordDiagConstants\"]/constant[@name=\"cogFixtureNPointToNPointLastRunRecordDiagFixturedAxes\"]/CONTENT' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include the coordinate axes that represent fixtured space in the LastRunRecord.")]
        FixturedAxes = 32,
        //
        // Summary:
        //     Include the unfixtured points in the LastRunRecord.
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogFixtureNPointToNPointLastRunRecordDiagConstants"]/constant[@name="cogFixtureNPointToNPointLastRunRecordDiagUnfixturedPoints"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include the unfixtured points in the LastRunRecord.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogFixtureNPointToNPointLastRunRecordDiagConstants\"]/constant[@name=\"cogFixtureNPointToNPointLastRunRecordDiagUnfixturedPoints\"]/CONTENT' />")]
        UnfixturedPoints = 256,
        //
        // Summary:
        //     Include the raw fixtured points in the LastRunRecord.
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogFixtureNPointToNPointLastRunRecordDiagConstants"]/constant[@name="cogFixtureNPointToNPointLastRunRecordDiagRawFixturedPoints"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include the raw fixtured points in the LastRunRecord.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogFixtureNPointToNPointLastRunRecordDiagConstants\"]/constant[@name=\"cogFixtureNPointToNPointLastRunRecordDiagRawFixturedPoints\"]/CONTENT' />")]
        RawFixturedPoints = 512,
        //
        // Summary:
        //     Include the coordinate axes that represent raw fixtured space in the LastRunRecord.
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogFixtureNPointToNPointLastRunRecordDiagConstants"]/constant[@name="cogFixtureNPointToNPointLastRunRecordDiagRawFixturedAxes"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogFixtureNPointToNPointLastRunRecordDiagConstants\"]/constant[@name=\"cogFixtureNPointToNPointLastRunRecordDiagRawFixturedAxes\"]/CONTENT' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include the coordinate axes that represent raw fixtured space in the LastRunRecord.")]
        RawFixturedAxes = 1024,
        //
        // Summary:
        //     Include all diagnostic data in the LastRunRecord.
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogFixtureNPointToNPointLastRunRecordDiagConstants"]/constant[@name="cogFixtureNPointToNPointLastRunRecordDiagAll"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogFixtureNPointToNPointLastRunRecordDiagConstants\"]/constant[@name=\"cogFixtureNPointToNPointLastRunRecordDiagAll\"]/CONTENT' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Include all diagnostic data in the LastRunRecord.")]
        All = -1
    }

    //
    // Summary:
    //     Enumeration that specifies which coordinate space will be selected in the output
    //     image of a fixturing operation.
    //
    // Remarks:
    //     <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogFixtureSpaceToOutputConstants"]/CONTENT'
    //     />
    [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogFixtureSpaceToOutputConstants\"]/CONTENT' />")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration that specifies which coordinate space will be selected in the output image of a fixturing operation.")]
    public enum CogFixtureSpaceToOutputConstants
    {
        //
        // Summary:
        //     The selected space of the output image will be a fully-qualified copy of the
        //     fixtured space name.
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogFixtureSpaceToOutputConstants"]/constant[@name="cogFixtureSpaceToOutputFixturedSpace"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The selected space of the output image will be a fully-qualified copy of the fixtured space name.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogFixtureSpaceToOutputConstants\"]/constant[@name=\"cogFixtureSpaceToOutputFixturedSpace\"]/CONTENT' />")]
        FixturedSpace = 0,
        //
        // Summary:
        //     The selected space of the output image will be a fully-qualified copy of the
        //     unfixtured space name. Note: The unfixtured space is the selected space of the
        //     input image.
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogFixtureSpaceToOutputConstants"]/constant[@name="cogFixtureSpaceToOutputUnfixturedSpace"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The selected space of the output image will be a fully-qualified copy of the unfixtured space name.  Note: The unfixtured space is the selected space of the input image.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogFixtureSpaceToOutputConstants\"]/constant[@name=\"cogFixtureSpaceToOutputUnfixturedSpace\"]/CONTENT' />")]
        UnfixturedSpace = 1
    }

    //
    // Summary:
    //     Enumeration that specifies how a fixture tool should respond when attempting to
    //     add a space whose name already exists in the coordinate space tree.
    //
    // Remarks:
    //     <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogFixturedSpaceNameDuplicateHandlingConstants"]/CONTENT'
    //     />
    [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogFixturedSpaceNameDuplicateHandlingConstants\"]/CONTENT' />")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration that specifies how a fixture tool should respond when attempting to add a space whose name already exists in the coordinate space tree.")]
    public enum CogFixturedSpaceNameDuplicateHandlingConstants
    {
        //
        // Summary:
        //     Duplicate space will be silently overwritten.
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogFixturedSpaceNameDuplicateHandlingConstants"]/constant[@name="cogFixturedSpaceNameDuplicateHandlingCompatibility"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Duplicate space will be silently overwritten.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogFixturedSpaceNameDuplicateHandlingConstants\"]/constant[@name=\"cogFixturedSpaceNameDuplicateHandlingCompatibility\"]/CONTENT' />")]
        Compatibility = 1,
        //
        // Summary:
        //     Duplicate space name will cause an error unless it is coming from the same fixture
        //     tool.
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogFixturedSpaceNameDuplicateHandlingConstants"]/constant[@name="cogFixturedSpaceNameDuplicateHandlingEnhanced"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Duplicate space name will cause an error unless it is coming from the same fixture tool.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogFixturedSpaceNameDuplicateHandlingConstants\"]/constant[@name=\"cogFixturedSpaceNameDuplicateHandlingEnhanced\"]/CONTENT' />")]
        Enhanced = 2
    }

    //
    // Summary:
    //     Enumeration that specifies which degrees of freedom will be computed during the
    //     N point to N point fitting operation.
    //
    // Remarks:
    //     <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogNPointToNPointDOFConstants"]/CONTENT'
    //     />
    [Flags]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogNPointToNPointDOFConstants\"]/CONTENT' />")]
    [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("Enumeration that specifies which degrees of freedom will be computed during the N point to N point fitting operation.")]
    public enum CogNPointToNPointDOFConstants
    {
        //
        // Summary:
        //     The transformation returned by the N point to N point fitting will be the identity
        //     transform. It will have unity scale and aspect. It will contain no rotation, skew,
        //     or translation. No points are required for this DOF computation.
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogNPointToNPointDOFConstants"]/constant[@name="cogNPointToNPointDOFNone"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogNPointToNPointDOFConstants\"]/constant[@name=\"cogNPointToNPointDOFNone\"]/CONTENT' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The transformation returned by the N point to N point fitting will be the identity transform.  It will have unity scale and aspect.  It will contain no rotation, skew, or translation.  No points are required for this DOF computation.")]
        None = 0,
        //
        // Summary:
        //     The transformation computed by the N point to N point fitting will contain only
        //     translation in the X direction. At least one pair of points is required for this
        //     DOF computation.
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogNPointToNPointDOFConstants"]/constant[@name="cogNPointToNPointDOFTranslationX"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The transformation computed by the N point to N point fitting will contain only translation in the X direction.  At least one pair of points is required for this DOF computation.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogNPointToNPointDOFConstants\"]/constant[@name=\"cogNPointToNPointDOFTranslationX\"]/CONTENT' />")]
        TranslationX = 1,
        //
        // Summary:
        //     The transformation computed by the N point to N point fitting will contain only
        //     translation in the Y direction. At least one pair of points is required for this
        //     DOF computation.
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogNPointToNPointDOFConstants"]/constant[@name="cogNPointToNPointDOFTranslationY"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The transformation computed by the N point to N point fitting will contain only translation in the Y direction.  At least one pair of points is required for this DOF computation.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogNPointToNPointDOFConstants\"]/constant[@name=\"cogNPointToNPointDOFTranslationY\"]/CONTENT' />")]
        TranslationY = 2,
        //
        // Summary:
        //     The transformation computed by the N point to N point fitting will contain only
        //     translation. At least one pair of points is required for this DOF computation.
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogNPointToNPointDOFConstants"]/constant[@name="cogNPointToNPointDOFTranslation"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogNPointToNPointDOFConstants\"]/constant[@name=\"cogNPointToNPointDOFTranslation\"]/CONTENT' />")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The transformation computed by the N point to N point fitting will contain only translation.  At least one pair of points is required for this DOF computation.")]
        Translation = 3,
        //
        // Summary:
        //     The transformation computed by the N point to N point fitting will contain only
        //     rigid rotation and translation. At least two pairs of points are required for
        //     this DOF computation.
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogNPointToNPointDOFConstants"]/constant[@name="cogNPointToNPointDOFRotationAndTranslation"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The transformation computed by the N point to N point fitting will contain only rigid rotation and translation.  At least two pairs of points are required for this DOF computation.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogNPointToNPointDOFConstants\"]/constant[@name=\"cogNPointToNPointDOFRotationAndTranslation\"]/CONTENT' />")]
        RotationAndTranslation = 4,
        //
        // Summary:
        //     The transformation computed by the N point to N point fitting will contain uniform
        //     scaling, rigid rotation, and translation. At least two pairs of points are required
        //     for this DOF computation.
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogNPointToNPointDOFConstants"]/constant[@name="cogNPointToNPointDOFScalingRotationAndTranslation"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The transformation computed by the N point to N point fitting will contain uniform scaling, rigid rotation, and translation.  At least two pairs of points are required for this DOF computation.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogNPointToNPointDOFConstants\"]/constant[@name=\"cogNPointToNPointDOFScalingRotationAndTranslation\"]/CONTENT' />")]
        ScalingRotationAndTranslation = 5,
        //
        // Summary:
        //     The transformation computed by the N point to N point fitting will contain nonuniform
        //     scaling, rigid rotation, and translation. At least three pairs of points are required
        //     for this DOF computation.
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogNPointToNPointDOFConstants"]/constant[@name="cogNPointToNPointDOFScalingAspectRotationAndTranslation"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The transformation computed by the N point to N point fitting will contain nonuniform scaling, rigid rotation, and translation.  At least three pairs of points are required for this DOF computation.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogNPointToNPointDOFConstants\"]/constant[@name=\"cogNPointToNPointDOFScalingAspectRotationAndTranslation\"]/CONTENT' />")]
        ScalingAspectRotationAndTranslation = 6,
        //
        // Summary:
        //     The transformation computed by the N point to N point fitting will contain nonuniform
        //     scaling, skewed rotation, and translation. At least three pairs of points are
        //     required for this DOF computation.
        //
        // Remarks:
        //     <include file='CognexCalibFix.merged.xml' path='//enum[@name="CogNPointToNPointDOFConstants"]/constant[@name="cogNPointToNPointDOFScalingAspectRotationSkewAndTranslation"]/CONTENT'
        //     />
        [global::Cognex.VisionPro.Implementation.Internal.CogDocSummaryAttribute("The transformation computed by the N point to N point fitting will contain nonuniform scaling, skewed rotation, and translation.  At least three pairs of points are required for this DOF computation.")]
        [global::Cognex.VisionPro.Implementation.Internal.CogDocRemarksAttribute("<include file='CognexCalibFix.merged.xml' path='//enum[@name=\"CogNPointToNPointDOFConstants\"]/constant[@name=\"cogNPointToNPointDOFScalingAspectRotationSkewAndTranslation\"]/CONTENT' />")]
        ScalingAspectRotationSkewAndTranslation = 7
    }
}
