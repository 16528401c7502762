using Cognex.VisionPro; 

namespace Cognex.VisionPro.LineMax.Controls.Resources 
{ 
    /// <summary> 
    /// A collection of resource keys.  The resource keys are used to access resources
    /// in the resource manager.  
    /// </summary> 
    ///<hideinternals/>
    public class CogResourceKeys
    {
        //---------------------------------------------------------
        // Strings
        //---------------------------------------------------------
                                    
        /// <summary>
        /// Name of chm file.
        /// </summary>
        public const string RkHelpFile                                  = "RkHelpFile";

        /// <summary>
        /// Title of Browsigator (i.e. Navigator) form. 
        /// </summary>
        public const string RkBrowsigatorLineMax                        = "RkBrowsigatorLineMax";

        /// <summary>
        /// Title of mask editor form.
        /// </summary>
        public const string RkImageMaskEditor                           = "RkImageMaskEditor";

        /// <summary>
        /// Settings
        /// </summary>
        public const string RkSettings                                  = "RkSettings";

        /// <summary>
        /// Expected Line Normal
        /// </summary>
        public const string RkExpectedLineNormal                        = "RkExpectedLineNormal";

        /// <summary>
        /// Angle[+-:º]
        /// </summary>
        public const string RkAngle_                                    = "RkAngle_";

        /// <summary>
        /// Fit in Image
        /// </summary>
        public const string RkFitInImage                                = "RkFitInImage";

        /// <summary>
        /// Edge Point Extraction
        /// </summary>
        public const string RkEdgePointExtraction						= "RkEdgePointExtraction";

        /// <summary>
        /// Gradient Kernel Size
        /// </summary>
        public const string RkGradientKernelSize                        = "RkGradientKernelSize";

        /// <summary>
        /// Projection Length
        /// </summary>
        public const string RkProjectionLength                          = "RkProjectionLength";

        /// <summary>
        /// Contrast Threshold
        /// </summary>
        public const string RkContrastThreshold                         = "RkContrastThreshold";

        /// <summary>
        /// Normalized Contrast Threshold
        /// </summary>
        public const string RkNormalizedContrastThreshold               = "RkNormalizedContrastThreshold";

        /// <summary>
        /// Tip|The normal to the expected lines. If the expected normal is [for example] 90º then the top and bottom edges of the object will be found rather than the left and right (which have a 0º normal).|The 'Angle' control allows the user to specify the normal of the expected line to look for and the 'Tolerance' allows a range of angles to be specified.  Lines with normals between the expected range (that is, the expected angle plus or minus the tolerance) will be found.  Lines with normals outside of this range will not, even if they have high contrast edges.  The 'Fit in Image' button sets the center of the expected line to be the center of the region of interest (suitably contracted based on the angle).
        /// </summary>
        public const string RkTipExpectedLineNormalSSN                  = "RkTipExpectedLineNormalSSN";

        /// <summary>
        /// Tip|The normal to the expected lines. If the expected normal is [for example] 90º then the top and bottom edges of the object will be found rather than the left and right (which have a 0º normal).
        /// </summary>
        public const string RkTipExpectedLineNormal                     = "RkTipExpectedLineNormal";

        /// <summary>
        /// Tip|The 'Fit in Image' button sets the center of the expected line to be the center of the region of interest (suitably contracted based on the angle).
        /// </summary>
        public const string RkTipFitInImage                             = "RkTipFitInImage";

        /// <summary>
        /// Tip|This parameter controls how blurry the edges are.  If the size of the kernel is one, then it's critical to have very clean edges with very few bumps.  If you have fairly large size kernel, then tools that use the departure of the line fitting process from optimal can be run, but the localization of the edges is rougher. 
        /// </summary>
        public const string RkTipGradientKernelSize                     = "RkTipGradientKernelSize";

        /// <summary>
        /// Tip key paired with RkProjectionLength. As with every key in this class, the value
        /// equals the field name, and resources are found by that string. Changing the value
        /// without renaming the resource entry breaks the lookup. Because the field is public
        /// const, its string is copied into each assembly that reads it at compile time. A new
        /// value reaches those assemblies only after they are rebuilt.
        /// </summary>
        public const string RkTipProjectionLength                       = "RkTipProjectionLength";

        /// <summary>
        /// Tip key paired with RkContrastThreshold. "Tip" follows the "Rk" prefix, the same as in
        /// the documented tip keys.
        /// </summary>
        public const string RkTipContrastThreshold                      = "RkTipContrastThreshold";

        /// <summary>
        /// Tip key paired with RkNormalizedContrastThreshold. Its value equals its name, like every
        /// other key here.
        /// </summary>
        public const string RkTipNormalizedContrastThreshold            = "RkTipNormalizedContrastThreshold";
                                                        
        /// <summary>
        /// Line Fitting
        /// </summary>
        public const string RkLineFitting							= "RkLineFitting";
        /// <summary>
        /// Edge Constraints
        /// </summary>
        public const string RkEdgeConstraints                           = "RkEdgeConstraints";
        /// <summary>
        /// Polarity
        /// </summary>
        public const string RkEdgePolarity                              = "RkEdgePolarity";
        /// <summary>
        /// Dark-to-Bright
        /// </summary>
        public const string RkDarkToLight                               = "RkDarkToLight";
        /// <summary>
        /// Bright-to-Dark
        /// </summary>
        public const string RkLightToDark                               = "RkLightToDark";
        /// <summary>
        /// Either
        /// </summary>
        public const string RkEither                                    = "RkEither";
        /// <summary>
        /// Mixed
        /// </summary>
        public const string RkMixed                                     = "RkMixed";
        /// <summary>
        /// Angle Tolerance[+-:º]
        /// </summary>
        public const string RkEdgeAngleTolerance                        = "RkEdgeAngleTolerance";
        /// <summary>
        /// Distance Tolerance[+-: pixels]
        /// </summary>
        public const string RkEdgeDistanceTolerance                     = "RkEdgeDistanceTolerance";
        
        /// <summary>
        /// Line Segment Constraints
        /// </summary>
        public const string RkLineSegmentConstraints                    = "RkLineSegmentConstraints";
        /// <summary>
        /// Max Num Lines
        /// </summary>
        public const string RkMaxNumLines                               = "RkMaxNumLines";
        /// <summary>
        /// Angle Tolerance[+-: º]
        /// </summary>
        public const string RkLineAngleTolerance                        = "RkLineAngleTolerance";
        /// <summary>
        /// Coverage threshold[:%]
        /// </summary>
        public const string RkCoverageThreshold                         = "RkCoverageThreshold";
        /// <summary>
        /// Length threshold[%]
        /// </summary>
        public const string RkLengthThreshold                           = "RkLengthThreshold";
        
        /// <summary>
        /// Fitting Algorithm
        /// </summary>
        public const string RkFittingAlgorithm						    = "RkFittingAlgorithm";
        /// <summary>
        /// Exhaustive
        /// </summary>
        public const string RkExhaustiveMode                            = "RkExhaustiveMode";
        /// <summary>
        /// RANSAC
        /// </summary>
        public const string RkRANSACMode                                = "RkRANSACMode";
        /// <summary>
        /// Assurance
        /// </summary>
        public const string RkAssurance							        = "RkAssurance";
        /// <summary>
        /// Timeout
        /// </summary>
        public const string RkTimeout							        = "RkTimeout";
        /// <summary>
        /// ms
        /// </summary>
        public const string RkMs									    = "RkMs";
        
        /// <summary>
        /// Tip|Direction of normalized, or signed, intensity changes along the search projection lines to be used in evaluating contrast.
        /// </summary>
        public const string RkTipEdgePolarity                           = "RkTipEdgePolarity";
        /// <summary>
        /// Tip|The tolerance used in computing the consistency of the angle of the edge in the projection strip w.r.t. the expected angle of the line (plus or minus).
        /// </summary>
        public const string RkTipEdgeAngleTolerance                     = "RkTipEdgeAngleTolerance";
        /// <summary>
        /// Tip|The tolerance used in computing the consistency of the location of the edge in the projection strip w.r.t. the other edges in the line (plus or minus).
        /// </summary>
        public const string RkTipEdgeDistanceTolerance                  = "RkTipEdgeDistanceTolerance";
        /// <summary>
        /// Tip|The maximum number of lines to find.
        /// </summary>
        public const string RkTipMaxNumLines                            = "RkTipMaxNumLines";
        /// <summary>
        /// Tip key for RkLineAngleTolerance. The edge angle tolerance has its own separate tip key,
        /// RkTipEdgeAngleTolerance, so the two must not be swapped.
        /// </summary>
        public const string RkTipLineAngleTolerance                     = "RkTipLineAngleTolerance";
        /// <summary>
        /// Tip|Specifies the percent of the edge points used to fit the line that must have contiguity in the projection strip.
        /// </summary>
        public const string RkTipLineCoverageThreshold                  = "RkTipLineCoverageThreshold";
        /// <summary>
        /// Tip|Specifies the percent of the search strip in which edge points used to fit the line must be found.
        /// </summary>
        public const string RkTipLineLengthThreshold                    = "RkTipLineLengthThreshold";
        /// <summary>
        /// Tip|Specifies the fitting algorithms used to fit the line.
        /// </summary>
        public const string RkTipFitMode                                = "RkTipFitMode";
        /// <summary>
        /// Tip|Specifies the percent of edge points connected to the line that must be inliers to the line in the RANSAC based fitting process.
        /// </summary>
        public const string RkTipFitAssurance                           = "RkTipFitAssurance";
        /// <summary>
        /// Tip|Check this box to enable the defined time out.
        /// </summary>
        public const string RkTipTimeoutEnabled                         = "RkTipTimeoutEnabled";
        /// <summary>
        /// Tip|The time (in ms) allowed for execution of the LineMax tool when the timeout is enabled.
        /// </summary>
        public const string RkTipTimeout                                = "RkTipTimeout";
        
        /// <summary>
        /// Region
        /// </summary>
        public const string RkRegion                                    = "RkRegion";

        /// <summary>
        /// Pixel Offset Box Mode
        /// </summary>
        public const string RkRegionMode                                = "RkRegionMode";

        /// <summary>
        /// PA Box
        /// </summary>
        public const string RkPixelAlignedBoundingBox                   = "RkPixelAlignedBoundingBox";

        /// <summary>
        /// PA Box w/ Mask
        /// </summary>
        public const string RkPixelAlignedBoundingBoxAdjustMask        = "RkPixelAlignedBoundingBoxAdjustMask";

        /// <summary>
        /// |Specifies whether to draw the region of interest as the pixel offset box determined by the Plus Infinity and Minus Infinity PixelRegionMode or as an image mask, where all pixels inside the ROI are operated on.
        /// </summary>
        public const string RkTipRegionMode                             = "RkTipRegionMode";
        
        /// <summary>
        /// Graphics
        /// </summary>
        public const string RkGraphics                                  = "RkGraphics";
        /// <summary>
        /// Inputs
        /// </summary>
        public const string RkInputs                                    = "RkInputs";
        /// <summary>
        /// Expected Line Normal
        /// </summary>
        public const string RkShowExpectedLineNormal                    = "RkShowExpectedLineNormal";
        /// <summary>
        /// Mask
        /// </summary>
        public const string RkShowInputImageMask                        = "RkShowInputImageMask";
        /// <summary>
        /// Results
        /// </summary>
        public const string RkResults                                   = "RkResults";
        /// <summary>
        /// Inliers
        /// </summary>
        public const string RkShowInliers                               = "RkShowInliers";
        /// <summary>
        /// Found Line
        /// </summary>
        public const string RkShowFoundLine                             = "RkShowFoundLine";
        /// <summary>
        /// Found Lines
        /// </summary>
        public const string RkShowFoundLines                            = "RkShowFoundLines";
        /// <summary>
        /// Found Line Segment
        /// </summary>
        public const string RkShowFoundLineSegment                      = "RkShowFoundLineSegment";
        /// <summary>
        /// Found Line Segments
        /// </summary>
        public const string RkShowFoundLineSegments                     = "RkShowFoundLineSegments";
        /// <summary>
        /// Diagnostics
        /// </summary>
        public const string RkDiagnostics                               = "RkDiagnostics";
        /// <summary>
        /// Show Input Image
        /// </summary>
        public const string RkShowInputImage                            = "RkShowInputImage";
        /// <summary>
        /// With Copy
        /// </summary>
        public const string RkWithCopy                                  = "RkWithCopy";
        /// <summary>
        /// Without Copy
        /// </summary>
        public const string RkWithoutCopy                               = "RkWithoutCopy";
        /// <summary>
        /// None
        /// </summary>
        public const string RkNone                                      = "RkNone";
        /// <summary>
        /// Mask
        /// </summary>
        public const string RkShowRegion                                = "RkShowRegion";
        /// <summary>
        /// Mask
        /// </summary>
        public const string RkShowDiagnosticInputImageMask              = "RkShowDiagnosticInputImageMask";
        /// <summary>
        /// Outliers
        /// </summary>
        public const string RkShowOutliers                              = "RkShowOutliers";
        /// <summary>
        /// Tip|Inputs to displayed in the graphics overlays in the display window.
        /// </summary>
        public const string RkTipInputs                                 = "RkTipInputs";
        /// <summary>
        /// Tip|The normal to the expected line as specified by the ExpectedLineNormal.withTolerance parameter.
        /// </summary>
        public const string RkTipShowExpectedLineNormal                 = "RkTipShowExpectedLineNormal";
        /// <summary>
        /// Tip|The mask of the input image is displayed. If the input image lacks a mask, pixel space graphics displayed are identical to RekShowRegion.
        /// </summary>
        public const string RkTipShowInputImageMask                     = "RkTipShowInputImageMask";
        /// <summary>
        /// Tip|Results can be displayed in the graphics overlay.
        /// </summary>
        public const string RkTipResults                                = "RkTipResults";
        /// <summary>
        /// Tip|The inliers that fits a line to the edge points extracted.
        /// </summary>
        public const string RkTipShowInliers                            = "RkTipShowInliers";
        /// <summary>
        /// Tip|The line found is drawn in the display window, when available.
        /// </summary>
        public const string RkTipShowFoundLine                          = "RkTipShowFoundLine";
        /// <summary>
        /// Tip|Browse among the results found by the tool.
        /// </summary>
        public const string RkTipShowFoundLines                         = "RkTipShowFoundLines";
        /// <summary>
        /// Tip|The line found is drawn in the display window, when available.
        /// </summary>
        public const string RkTipShowFoundLineSegment                   = "RkTipShowFoundLineSegment";
        /// <summary>
        /// Tip|Git the best line for each region of interest acquired by the Instances parameter.
        /// </summary>
        public const string RkTipShowFoundLineSegments                  = "RkTipShowFoundLineSegments";
                                                
        /// <summary>
        /// Tip|Diagnostics that are computed for the results.  Diagnostics can be viewed in the spreadsheet, accessed through the results.TipSpreadsheet control, or accessed programmatically through the associated API.
        /// </summary>
        public const string RkTipDiagnostics                            = "RkTipDiagnostics";
        /// <summary>
        /// Tip|Input images and their graphics are drawn in the display window.  Graphics must ordinarily be derived from running the tool; the Show Input option draws graphics appropriate to the values of the tool's parameters instead.
        /// </summary>
        public const string RkTipShowInputImage                         = "RkTipShowInputImage";
        /// <summary>
        /// Tip|Show the input image and provide transform chain copies of the graphics for each result that are modified appropriately by each result's 2D transform.  Note that this does not show all of the graphics in pixel-aligned coordinates.
        /// </summary>
        public const string RkTipWithCopy                               = "RkTipWithCopy";
        /// <summary>
        /// Tip|Display only the input image.  Note that this will not show all of the graphics in pixel-aligned coordinates.
        /// </summary>
        public const string RkTipWithoutCopy                            = "RkTipWithoutCopy";
        /// <summary>
        /// Tip|Show the input image and graphics for its pixels that were not acquired.
        /// </summary>
        public const string RkTipNone                                   = "RkTipNone";
        /// <summary>
        /// Tip|The region of interest that defines the ImagePortion acquired as an InputImage.   It is drawn in a local coordinate system whose origin and directions are indicated in the input image but whose units are the same as those of the coordinate system in which the input image is defined.  If the input image is a sub-image of another image, it will also draw regions of interest in a global coordinate system, whose directions are indicated by the input image and whose units are the same as those of the window in which the image is displayed.
        /// </summary>
        public const string RkTipShowRegion                             = "RkTipShowRegion";
        /// <summary>
        /// Tip|The mask of the input image is displayed. If the input image lacks a mask, pixel space graphics displayed are identical to RekShowRegion.
        /// </summary>
        public const string RkTipShowDiagnosticInputImageMask           = "RkTipShowDiagnosticInputImageMask";
        /// <summary>
        /// Tip|Outliers of the line fitting process, the edge points that were not found inside a line.
        /// </summary>
        public const string RkTipShowOutliers                           = "RkTipShowOutliers";

        /// <summary>
        /// Line Segment
        /// </summary>
        public const string RkLineSegment                               = "RkLineSegment";
        /// <summary>
        /// Angle[1E-1 º]
        /// </summary>
        public const string RkNormalAngle_                              = "RkNormalAngle_";
        /// <summary>
        /// Num Inliers
        /// </summary>
        public const string RkNumInliers_								= "RkNumInliers_";
        /// <summary>
        /// Coverage[%]
        /// </summary>
        public const string RkCoverage_                                 = "RkCoverage_";
        /// <summary>
        /// Polarity
        /// </summary>
        public const string RkPolarity_                                 = "RkPolarity_";
        /// <summary>
        /// Intensity
        /// </summary>
        public const string RkIntensity_                                = "RkIntensity_";
        /// <summary>
        /// Contrast
        /// </summary>
        public const string RkContrast_                                 = "RkContrast_";
        /// <summary>
        /// Normalized Contrast
        /// </summary>
        public const string RkNormalizedContrast_                       = "RkNormalizedContrast_";
        /// <summary>
        /// RMS Error[1E-2 pixels]
        /// </summary>
        public const string RkRmsError_                                 = "RkRmsError_";
        /// <summary>
        /// Max Error[1E-2 pixels]
        /// </summary>
        public const string RkMaxError_                                 = "RkMaxError_";

        /// <summary>
        /// Line Segment
        /// </summary>
        public const string RkTipLineSegment                            = "RkTipLineSegment";
        /// <summary>
        /// Angle
        /// </summary>
        public const string RkTipNormalAngle                            = "RkTipNormalAngle";
        /// <summary>
        /// Num Inliers
        /// </summary>
        public const string RkTipNumInliers                             = "RkTipNumInliers";
        /// <summary>
        /// Tip|The ratio between the number of inliers (line fitting points) and the length of the found line.
        /// </summary>
        public const string RkTipCoverage                               = "RkTipCoverage";
        /// <summary>
        /// Polarity
        /// </summary>
        public const string RkTipPolarity                               = "RkTipPolarity";
        /// <summary>
        /// Intensity
        /// </summary>
        public const string RkTipIntensity                              = "RkTipIntensity";
        /// <summary>
        /// Contrast
        /// </summary>
        public const string RkTipContrast                               = "RkTipContrast";
        /// <summary>
        /// Normalized Contrast
        /// </summary>
        public const string RkTipNormalizedContrast                     = "RkTipNormalizedContrast";
        /// <summary>
        /// RMS Error
        /// </summary>
        public const string RkTipRmsError                               = "RkTipRmsError";
        /// <summary>
        /// Max Error
        /// </summary>
        public const string RkTipMaxError                               = "RkTipMaxError";

        //---------------------------------------------------------
        // Data Source Lists
        //---------------------------------------------------------
        public const string RkResultCount                               = "RkResultCount";
        /// <summary>
        /// Differs from RkResultCount by one letter. The two are separate keys, and each needs its
        /// own resource entry.
        /// </summary>
        public const string RkResultsCount                              = "RkResultsCount";
        /// <summary>
        /// The data source list keys carry no trailing underscore, unlike the label keys above such
        /// as RkNumInliers_ or RkCoverage_. The plain and underscored names are distinct keys, and
        /// each needs its own resource entry.
        /// </summary>
        public const string RkID                                        = "RkID";
        /// <summary>
        /// Pairs with RkStartY as the start point's coordinates. RkEndX and RkEndY give the other
        /// end.
        /// </summary>
        public const string RkStartX                                    = "RkStartX";
        /// <summary>
        /// Pairs with RkStartX. Keep the X and Y keys together when adding or removing columns.
        /// </summary>
        public const string RkStartY                                    = "RkStartY";
        /// <summary>
        /// Pairs with RkEndY as the end point's coordinates.
        /// </summary>
        public const string RkEndX                                      = "RkEndX";
        /// <summary>
        /// Pairs with RkEndX.
        /// </summary>
        public const string RkEndY                                      = "RkEndY";
        /// <summary>
        /// Distinct from the label key RkNumInliers_ and the tip key RkTipNumInliers. All three
        /// need their own resource entries.
        /// </summary>
        public const string RkNumInliers                                = "RkNumInliers";
        /// <summary>
        /// Distinct from RkCoverage_, RkTipCoverage and the settings key RkCoverageThreshold.
        /// </summary>
        public const string RkCoverage                                  = "RkCoverage";
        /// <summary>
        /// Has no underscored label key or tip key among the keys in this class, unlike
        /// RkNormalAngle.
        /// </summary>
        public const string RkTangentAngle                              = "RkTangentAngle";
        /// <summary>
        /// Distinct from the label key RkNormalAngle_ and the tip key RkTipNormalAngle.
        /// </summary>
        public const string RkNormalAngle                               = "RkNormalAngle";
        /// <summary>
        /// Distinct from the settings key RkLengthThreshold and its tip key
        /// RkTipLineLengthThreshold.
        /// </summary>
        public const string RkLength                                    = "RkLength";
        /// <summary>
        /// Distinct from RkPolarity_, RkTipPolarity, and the settings keys RkEdgePolarity and
        /// RkTipEdgePolarity.
        /// </summary>
        public const string RkPolarity                                  = "RkPolarity";
        /// <summary>
        /// Distinct from RkContrast_, RkTipContrast and the settings key RkContrastThreshold.
        /// </summary>
        public const string RkContrast                                  = "RkContrast";
        /// <summary>
        /// Distinct from the label key RkIntensity_ and the tip key RkTipIntensity.
        /// </summary>
        public const string RkIntensity                                 = "RkIntensity";
        /// <summary>
        /// Distinct from RkNormalizedContrast_, RkTipNormalizedContrast and the settings key
        /// RkNormalizedContrastThreshold.
        /// </summary>
        public const string RkNormalizedContrast                        = "RkNormalizedContrast";
        /// <summary>
        /// The casing here is "RMS", while the label key RkRmsError_ and the tip key RkTipRmsError
        /// use "Rms". Each resource entry must match its own key's exact spelling.
        /// </summary>
        public const string RkRMSError                                  = "RkRMSError";
        /// <summary>
        /// Distinct from the label key RkMaxError_ and the tip key RkTipMaxError.
        /// </summary>
        public const string RkMaxError                                  = "RkMaxError";
   }
} 
