namespace Cognex.VisionPro3D.Controls.Resources
{
    /// <summary>
    /// Defines the ids of resource strings in 3D tools UI. 
    /// </summary>
    public class Cog3DResourceKeys
    {
        /// <summary>
        /// Defines the key id of help file of 3D tool UI.
        /// </summary>
        public const string RkHelpFile = "RkHelpFile";
        #region Cog3DPlaneEstimatorEditX
        /// <summary>
        /// Defines the key id of Browsigator3DPlaneEstimatorEditV2.
        /// </summary>
        public const string RkBrowsigator3DPlaneEstimatorEditV2 = "RkBrowsigator3DPlaneEstimatorEditV2";

        /// <summary>
        /// Defines the key id of RkSettings.
        /// </summary>
        public const string RkSettings = "RkSettings";

        /// <summary>
        /// Defines the key id of RkFitting.
        /// </summary>
        public const string RkFitting = "RkFitting";

        /// <summary>
        /// Defines the key id of RkRegion.
        /// </summary>
        public const string RkRegion = "RkRegion";

        /// <summary>
        /// Defines the key id of RkGraphics.
        /// </summary>
        public const string RkGraphics = "RkGraphics";

        /// <summary>
        /// Defines the key id of RkResult.
        /// </summary>
        public const string RkResult = "RkResult";

        /// <summary>
        /// Defines the key id of RkN.
        /// </summary>
        public const string RkN = "RkN";

        /// <summary>
        /// Defines the key id of RkNTip.
        /// </summary>
        public const string RkNTip = "RkNTip";

        /// <summary>
        /// Defines the key id of RkPointX.
        /// </summary>
        public const string RkPointX = "RkPointX";

        /// <summary>
        /// Defines the key id of RkPointXTip.
        /// </summary>
        public const string RkPointXTip = "RkPointXTip";

        /// <summary>
        /// Defines the key id of RkPointY.
        /// </summary>
        public const string RkPointY = "RkPointY";
        
        /// <summary>
        /// Defines the key id of RkPointYTip.
        /// </summary>
        public const string RkPointYTip = "RkPointYTip";

        /// <summary>
        /// Defines the key id of RkGridPoints.
        /// </summary>
        public const string RkGridPoints = "RkGridPoints";

        /// <summary>
        /// Defines the key id of RkPointsToolTip.
        /// </summary>
        public const string RkPointsToolTip = "RkPointsToolTip";

        /// <summary>
        /// Defines the key id of RkNoRunParams.
        /// </summary>
        public const string RkNoRunParams = "RkNoRunParams";
        
        /// <summary>
        /// Defines the key id of RkNoToolAttached.
        /// </summary>
        public const string RkNoToolAttached = "RkNoToolAttached";
        
        /// <summary>
        /// Defines the key id of RkPixelAlignedBoundingBoxAdjustMask.
        /// </summary>
        public const string RkPixelAlignedBoundingBoxAdjustMask = "RkPixelAlignedBoundingBoxAdjustMask";

        /// <summary>
        /// Defines the key id of RkPixelAlignedBoundingBox.
        /// </summary>
        public const string RkPixelAlignedBoundingBox = "RkPixelAlignedBoundingBox";

        /// <summary>
        /// Defines the key id of RkSinglePixel.
        /// </summary>
        public const string RkSinglePixel = "RkSinglePixel";

        /// <summary>
        /// Defines the key id of RkNeighborhoodMedian.
        /// </summary>
        public const string RkNeighborhoodMedian = "RkNeighborhoodMedian";

        /// <summary>
        /// Defines the key id of RkNeighborhood.
        /// </summary>
        public const string RkNeighborhood = "RkNeighborhood";

        /// <summary>
        /// Defines the key id of RkArea.
        /// </summary>
        public const string RkArea = "RkArea";

        /// <summary>
        /// Defines the key id of RkPoints.
        /// </summary>
        public const string RkPoints = "RkPoints";
        
        /// <summary>
        /// Defines the key id of RkResidualsRMS.
        /// </summary>
        public const string RkResidualsRMS = "RkResidualsRMS";
      
        /// <summary>
        /// Defines the key id of RkNumInliers.
        /// </summary>
        public const string RkNumInliers = "RkNumInliers";
        
        /// <summary>
        /// Defines the key id of Rk3DPlane
        /// </summary>
        public const string Rk3DPlane = "Rk3DPlane";

        /// <summary>
        /// Defines the key id of RkNormal.
        /// </summary>
        public const string RkNormal = "RkNormal";

        /// <summary>
        /// Defines the key id of RkNormalX.
        /// </summary>
        public const string RkNormalX = "RkNormalX";

        /// <summary>
        /// Defines the key id of RkNormalY.
        /// </summary>
        public const string RkNormalY = "RkNormalY";

        /// <summary>
        /// Defines the key id of RkNormalZ.
        /// </summary>
        public const string RkNormalZ = "RkNormalZ";

        /// <summary>
        /// Defines the key id of RkOffset.
        /// </summary>
        public const string RkOffset = "RkOffset";

        /// <summary>
        /// Defines the key id of RkTilt.
        /// </summary>
        public const string RkTilt = "RkTilt";

        /// <summary>
        /// Defines the key id of RkRotation.
        /// </summary>
        public const string RkRotation = "RkRotation";
        
        /// <summary>
        /// Defines the key id of RkZLookupMethod.
        /// </summary>
        public const string RkZLookupMethod = "RkZLookupMethod";

        /// <summary>
        /// Defines the key id of RkFitMethod.
        /// </summary>
        public const string RkFitMethod = "RkFitMethod";

        /// <summary>
        /// Defines the key id of RkNeighborhoodSize.
        /// </summary>
        public const string RkNeighborhoodSize = "RkNeighborhoodSize";

        /// <summary>
        /// Defines the key id of RkNeighborhoodSizeX.
        /// </summary>
        public const string RkNeighborhoodSizeX = "RkNeighborhoodSizeX";
        
        /// <summary>
        /// Defines the key id of RkNeighborhoodSizeY.
        /// </summary>
        public const string RkNeighborhoodSizeY = "RkNeighborhoodSizeY";

        /// <summary>
        /// Defines the key id of RkPlaneDirection.
        /// </summary>
        public const string RkPlaneDirection = "RkPlaneDirection";

        /// <summary>
        /// Defines the key id of RkPositivePixelSpaceZ.
        /// </summary>
        public const string RkPositivePixelSpaceZ = "RkPositivePixelSpaceZ";

        /// <summary>
        /// Defines the key id of RkNegativePixelSpaceZ.
        /// </summary>
        public const string RkNegativePixelSpaceZ = "RkNegativePixelSpaceZ";

        /// <summary>
        /// Defines the key id of RkRegionMode.
        /// </summary>
        public const string RkRegionMode = "RkRegionMode";

        /// <summary>
        /// Defines the key id of RkInputs.
        /// </summary>
        public const string RkInputs = "RkInputs";
        
        /// <summary>
        /// Defines the key id of RkShowInputRegion.
        /// </summary>
        public const string RkShowInputRegion = "RkShowInputRegion";

        /// <summary>
        /// Defines the key id of RkShowInputImageMask.
        /// </summary>
        public const string RkShowInputImageMask = "RkShowInputImageMask";
        
        /// <summary>
        /// Defines the key id of RkShowInputPoints.
        /// </summary>
        public const string RkShowInputPoints = "RkShowInputPoints";
        
        /// <summary>
        /// Defines the key id of RkDiagnostics.
        /// </summary>
        public const string RkDiagnostics = "RkDiagnostics";

        /// <summary>
        /// Defines the key id of RkShowInputImage.
        /// </summary>
        public const string RkShowInputImage = "RkShowInputImage";

        /// <summary>
        /// Defines the key id of RkShowImageNone.
        /// </summary>
        public const string RkShowImageNone = "RkShowImageNone";
        
        /// <summary>
        /// Defines the key id of RkShowImageWithCopy.
        /// </summary>
        public const string RkShowImageWithCopy = "RkShowImageWithCopy";
        
        /// <summary>
        /// Defines the key id of RkShowImageWithoutCopy.
        /// </summary>
        public const string RkShowImageWithoutCopy = "RkShowImageWithoutCopy";
        
        /// <summary>
        /// Defines the key id of RkShowDiagInputRegion.
        /// </summary>
        public const string RkShowDiagInputRegion = "RkShowDiagInputRegion";

        /// <summary>
        /// Defines the key id of RkShowDiagInputImageMask.
        /// </summary>
        public const string RkShowDiagInputImageMask = "RkShowDiagInputImageMask";
        
        /// <summary>
        /// Defines the key id of RkShowDiagInputPoints.
        /// </summary>
        public const string RkShowDiagInputPoints = "RkShowDiagInputPoints";
        
        /// <summary>
        /// Defines the key id of RkRobustFitTechnique.
        /// </summary>
        public const string RkRobustFitTechnique = "RkRobustFitTechnique";
        
        /// <summary>
        /// Defines the key id of RkDistanceThreshold.
        /// </summary>
        public const string RkDistanceThreshold = "RkDistanceThreshold";
        
        /// <summary>
        /// Defines the key id of RkAssurance.
        /// </summary>
        public const string RkAssurance = "RkAssurance";
        
        /// <summary>
        /// Defines the key id of RkWorstCaseProportionOutliers.
        /// </summary>
        public const string RkWorstCaseProportionOutliers = "RkWorstCaseProportionOutliers";
        
        /// <summary>
        /// Defines the key id of RkTimeoutEnabled.
        /// </summary>
        public const string RkTimeoutEnabled = "RkTimeoutEnabled";
        
        /// <summary>
        /// Defines the key id of RkTimeoutMilliseconds.
        /// </summary>
        public const string RkTimeoutMilliseconds = "RkTimeoutMilliseconds";
        
        /// <summary>
        /// Defines the key id of RkZLookupMethodToolTip.
        /// </summary>
        public const string RkZLookupMethodToolTip = "RkZLookupMethodToolTip";
       
        /// <summary>
        /// Defines the key id of RkFitMethodToolTip.
        /// </summary>
        public const string RkFitMethodToolTip = "RkFitMethodToolTip";
       
        /// <summary>
        /// Defines the key id of RkNeighborhoodSizeToolTip.
        /// </summary>
        public const string RkNeighborhoodSizeToolTip = "RkNeighborhoodSizeToolTip";
        
        /// <summary>
        /// Defines the key id of RkPlaneDirectionTip.
        /// </summary>
        public const string RkPlaneDirectionTip = "RkPlaneDirectionTip";
       
        /// <summary>
        /// Defines the key id of RkRegionModeToolTip .
        /// </summary>
        public const string RkRegionModeToolTip = "RkRegionModeToolTip";

        /// <summary>
        /// Defines the key id of RkShowRegionTip.
        /// </summary>
        public const string RkShowRegionTip = "RkShowRegionTip";

        /// <summary>
        /// Defines the key id of RkShowPointsTip.
        /// </summary>
        public const string RkShowPointsTip = "RkShowPointsTip";

        /// <summary>
        /// Defines the key id of RkShowInputImageMaskTip.
        /// </summary>
        public const string RkShowInputImageMaskTip = "RkShowInputImageMaskTip";

        /// <summary>
        /// Defines the key id of RkDiagShowInputImageTip.
        /// </summary>
        public const string RkDiagShowInputImageTip = "RkDiagShowInputImageTip";

        /// <summary>
        /// Defines the key id of RkDiagWithoutCopyTip.
        /// </summary>
        public const string RkDiagWithoutCopyTip = "RkDiagWithoutCopyTip";

        /// <summary>
        /// Defines the key id of RkDiagWithCopyTip.
        /// </summary>
        public const string RkDiagWithCopyTip = "RkDiagWithCopyTip";

        /// <summary>
        /// Defines the key id of RkDiagNoneTip.
        /// </summary>
        public const string RkDiagNoneTip = "RkDiagNoneTip";

        /// <summary>
        /// Defines the key id of RkDiagShowRegionTip.
        /// </summary>
        public const string RkDiagShowRegionTip = "RkDiagShowRegionTip";

        /// <summary>
        /// Defines the key id of RkDiagShowPointsTip.
        /// </summary>
        public const string RkDiagShowPointsTip = "RkDiagShowPointsTip";

        /// <summary>
        /// Defines the key id of RkDiagShowInputImageMaskTip.
        /// </summary>
        public const string RkDiagShowInputImageMaskTip = "RkDiagShowInputImageMaskTip";
        
        /// <summary>
        /// Defines the key id of RkGraphicsInputsTip.
        /// </summary>
        public const string RkGraphicsInputsTip = "RkGraphicsInputsTip";

        /// <summary>
        /// Defines the key id of RkGraphicsDiagsTip.
        /// </summary>
        public const string RkGraphicsDiagsTip = "RkGraphicsDiagsTip";

        /// <summary>
        /// Defines the key id of Rk3DPlaneTip.
        /// </summary>
        public const string Rk3DPlaneTip = "Rk3DPlaneTip";

        /// <summary>
        /// Defines the key id of RkNormalToolTip.
        /// </summary>
        public const string RkNormalToolTip = "RkNormalToolTip";

        /// <summary>
        /// Defines the key id of RkOffsetToolTip.
        /// </summary>
        public const string RkOffsetToolTip = "RkOffsetToolTip";

        /// <summary>
        /// Defines the key id of RkTiltToolTip.
        /// </summary>
        public const string RkTiltToolTip = "RkTiltToolTip";

        /// <summary>
        /// Defines the key id of RkRotationToolTip.
        /// </summary>
        public const string RkRotationToolTip = "RkRotationToolTip";
        
        /// <summary>
        /// Defines the key id of RkNumInliersToolTip.
        /// </summary>
        public const string RkNumInliersToolTip = "RkNumInliersToolTip";
        
        /// <summary>
        /// Defines the key id of RkResidualsRMSToolTip.
        /// </summary>
        public const string RkResidualsRMSToolTip = "RkResidualsRMSToolTip";
        
        /// <summary>
        /// Defines the key id of RkRobustFitTechniqueTip.
        /// </summary>
        public const string RkRobustFitTechniqueTip = "RkRobustFitTechniqueTip";

        /// <summary>
        /// Defines the key id of RkDistanceThresholdTip.
        /// </summary>
        public const string RkDistanceThresholdTip = "RkDistanceThresholdTip";

        /// <summary>
        /// Defines the key id of RkAssuranceTip.
        /// </summary>
        public const string RkAssuranceTip = "RkAssuranceTip";

        /// <summary>
        /// Defines the key id of RkWorstCaseProportionOutliersTip.
        /// </summary>
        public const string RkWorstCaseProportionOutliersTip = "RkWorstCaseProportionOutliersTip";
        
        /// <summary>
        /// Defines the key id of RkTimeoutTip.
        /// </summary>
        public const string RkTimeoutTip = "RkTimeoutTip";
        #endregion Cog3DPlaneEstimatorEditX

        #region Cog3DVisionDataRegionPixelCountsEditX
        /// <summary>
        /// Defines the key id of RkPixelCounts.
        /// </summary>
        public const string RkPixelCounts = "RkPixelCounts";

        /// <summary>
        /// Defines the key id of RkPixelCountsTip.
        /// </summary>
        public const string RkPixelCountsTip = "RkPixelCountsTip";
        
        /// <summary>
        /// Defines the key id of RkRegionBoundingBoxPixels.
        /// </summary>
        public const string RkRegionBoundingBoxPixels = "RkRegionBoundingBoxPixels";

        /// <summary>
        /// Defines the key id of RkRegionBoundingBoxPixelsTip.
        /// </summary>
        public const string RkRegionBoundingBoxPixelsTip = "RkRegionBoundingBoxPixelsTip";

        /// <summary>
        /// Defines the key id of RkCarePixels.
        /// </summary>
        public const string RkCarePixels = "RkCarePixels";
        
        /// <summary>
        /// Defines the key id of RkCarePixelsTip.
        /// </summary>
        public const string RkCarePixelsTip = "RkCarePixelsTip";
        
        /// <summary>
        /// Defines the key id of RkVisibleCarePixels.
        /// </summary>
        public const string RkVisibleCarePixels = "RkVisibleCarePixels";

        /// <summary>
        /// Defines the key id of RkVisibleCarePixelsTip.
        /// </summary>
        public const string RkVisibleCarePixelsTip = "RkVisibleCarePixelsTip";
        #endregion Cog3DVisionDataRegionPixelCountsEdit

        #region Cog3DPlaneEstimatorEditX and Cog3DPlaneEstimatorEditX
        /// <summary>
        /// Defines the key id of Browsigator3DVolume.
        /// </summary>
        public const string RkBrowsigator3DVolume = "RkBrowsigator3DVolume";
        
        /// <summary>
        /// Defines the key id of RkShowRegion.
        /// </summary>
        public const string RkShowRegion = "RkShowRegion";

        /// <summary>
        /// Defines the key id of RkWithCopy.
        /// </summary>
        public const string RkWithCopy = "RkWithCopy";
        
        /// <summary>
        /// Defines the key id of RkWithoutCopy.
        /// </summary>
        public const string RkWithoutCopy = "RkWithoutCopy";
        
        /// <summary>
        /// Defines the key id of RkNone.
        /// </summary>
        public const string RkNone = "RkNone";

        /// <summary>
        /// Defines the key id of RkTipShowRegion.
        /// </summary>
        public const string RkTipShowRegion = "RkTipShowRegion";

        /// <summary>
        /// Defines the key id of RkTipShowInputImage.
        /// </summary>
        public const string RkTipShowInputImage = "RkTipShowInputImage";

        /// <summary>
        /// Defines the key id of RkTipWithCopy.
        /// </summary>
        public const string RkTipWithCopy = "RkTipWithCopy";

        /// <summary>
        /// Defines the key id of RkTipWithoutCopy.
        /// </summary>
        public const string RkTipWithoutCopy = "RkTipWithoutCopy";

        /// <summary>
        /// Defines the key id of RkTipNone.
        /// </summary>
        public const string RkTipNone = "RkTipNone";

        /// <summary>
        /// Defines the key id of RkTipRegionMode.
        /// </summary>
        public const string RkTipRegionMode = "RkTipRegionMode";

        /// <summary>
        /// Defines the key id of RkHeightThreshold.
        /// </summary>
        public const string RkHeightThreshold = "RkHeightThreshold";

        /// <summary>
        /// Defines the key id of RkHeightThresholdTip.
        /// </summary>
        public const string RkHeightThresholdTip = "RkHeightThresholdTip";

        /// <summary>
        /// Defines the key id of RkPlaneSide.
        /// </summary>
        public const string RkPlaneSide = "RkPlaneSide";

        /// <summary>
        /// Defines the key id of RkPlaneSideTip.
        /// </summary>
        public const string RkPlaneSideTip = "RkPlaneSideTip";

        /// <summary>
        /// Defines the key id of RkBasePlane.
        /// </summary>
        public const string RkBasePlane = "RkBasePlane";

        /// <summary>
        /// Defines the key id of RkShowMask.
        /// </summary>
        public const string RkShowMask = "RkShowMask";

        /// <summary>
        /// Defines the key id of RkShowDiagMask.
        /// </summary>
        public const string RkShowDiagMask = "RkShowDiagMask";

        /// <summary>
        /// Defines the key id of RkVolume.
        /// </summary>
        public const string RkVolume = "RkVolume";

        /// <summary>
        /// Defines the key id of RkVolumeTip.
        /// </summary>
        public const string RkVolumeTip = "RkVolumeTip";

        /// <summary>
        /// Defines the key id of RkUsedPixels.
        /// </summary>
        public const string RkUsedPixels = "RkUsedPixels";

        /// <summary>
        /// Defines the key id of RkUsedPixelsVolumeTip.
        /// </summary>
        public const string RkUsedPixelsVolumeTip = "RkUsedPixelsVolumeTip";

        /// <summary>
        /// Defines the key id of RkShowUsedPixels.
        /// </summary>
        public const string RkShowUsedPixels = "RkShowUsedPixels";

        /// <summary>
        /// Defines the key id of RkShowUsedPixelsTip.
        /// </summary>
        public const string RkShowUsedPixelsTip = "RkShowUsedPixelsTip";

        /// <summary>
        /// Defines the key id of RkShowMaskTip.
        /// </summary>
        public const string RkShowMaskTip = "RkShowMaskTip";

        /// <summary>
        /// Defines the key id of RkShowDiagMaskTip.
        /// </summary>
        public const string RkShowDiagMaskTip = "RkShowDiagMaskTip";
        #endregion

        #region Cog3DVisionDataHeightHistogramEditX
        /// <summary>
        /// Defines the key id of RkBrowsigator3DHeight.
        /// </summary>
        public const string RkBrowsigator3DHeight = "RkBrowsigator3DHeight";

        /// <summary>
        /// Defines the key id of RkLowTailFrac.
        /// </summary>
        public const string RkLowTailFrac = "RkLowTailFrac";
        
        /// <summary>
        /// Defines the key id of RkLowTailFracTip.
        /// </summary>
        public const string RkLowTailFracTip = "RkLowTailFracTip";
        
        /// <summary>
        /// Defines the key id of RkHighTailFrac.
        /// </summary>
        public const string RkHighTailFrac = "RkHighTailFrac";
        
        /// <summary>
        /// Defines the key id of RkHighTailFracTip.
        /// </summary>
        public const string RkHighTailFracTip = "RkHighTailFracTip";
        
        /// <summary>
        /// Defines the key id of RkStdDevMult.
        /// </summary>
        public const string RkStdDevMult = "RkStdDevMult";
        
        /// <summary>
        /// Defines the key id of RkStdDevMultTip.
        /// </summary>
        public const string RkStdDevMultTip = "RkStdDevMultTip";
        
        /// <summary>
        /// Defines the key id of RkIncludeHistogram.
        /// </summary>
        public const string RkIncludeHistogram = "RkIncludeHistogram";
        
        /// <summary>
        /// Defines the key id of RkIncludeHistogramTip.
        /// </summary>
        public const string RkIncludeHistogramTip = "RkIncludeHistogramTip";

        /// <summary>
        /// Defines the key id of RkComputePixelCountsDiagImage.
        /// </summary>
        public const string RkComputePixelCountsDiagImage = "RkComputePixelCountsDiagImage";

        /// <summary>
        /// Defines the key id of RkComputePixelCountsDiagImageTip.
        /// </summary>
        public const string RkComputePixelCountsDiagImageTip = "RkComputePixelCountsDiagImageTip";

        /// <summary>
        /// Defines the key id of RkHeightRangeFilterEnabled.
        /// </summary>
        public const string RkHeightRangeFilterEnabled = "RkHeightRangeFilterEnabled";

        /// <summary>
        /// Defines the key id of RkHeightRangeFilterEnabledTip.
        /// </summary>
        public const string RkHeightRangeFilterEnabledTip = "RkHeightRangeFilterEnabledTip";

        /// <summary>
        /// Defines the key id of RkHeightRangeFilterInclude.
        /// </summary>
        public const string RkHeightRangeFilterInclude = "RkHeightRangeFilterInclude";

        /// <summary>
        /// Defines the key id of RkHeightRangeFilterIncludeTip.
        /// </summary>
        public const string RkHeightRangeFilterIncludeTip = "RkHeightRangeFilterIncludeTip";

        /// <summary>
        /// Defines the key id of RkHeightRangeFilterExclude.
        /// </summary>
        public const string RkHeightRangeFilterExclude = "RkHeightRangeFilterExclude";

        /// <summary>
        /// Defines the key id of RkHeightRangeFilterExcludeTip.
        /// </summary>
        public const string RkHeightRangeFilterExcludeTip = "RkHeightRangeFilterExcludeTip";

        /// <summary>
        /// Defines the key id of RkHeightRangeHigh.
        /// </summary>
        public const string RkHeightRangeHigh = "RkHeightRangeHigh";

        /// <summary>
        /// Defines the key id of RkHeightRangeHighTip.
        /// </summary>
        public const string RkHeightRangeHighTip = "RkHeightRangeHighTip";

        /// <summary>
        /// Defines the key id of RkHeightRangeLow.
        /// </summary>
        public const string RkHeightRangeLow = "RkHeightRangeLow";

        /// <summary>
        /// Defines the key id of RkHeightRangeLowTip.
        /// </summary>
        public const string RkHeightRangeLowTip = "RkHeightRangeLowTip";

        /// <summary>
        /// Defines the key id of RkMean.
        /// </summary>
        public const string RkMean = "RkMean";

        /// <summary>
        /// Defines the key id of RkMeanTip.
        /// </summary>
        public const string RkMeanTip = "RkMeanTip";

        /// <summary>
        /// Defines the key id of RkMedian.
        /// </summary>
        public const string RkMedian = "RkMedian";

        /// <summary>
        /// Defines the key id of RkMedianTip.
        /// </summary>
        public const string RkMedianTip = "RkMedianTip";

        /// <summary>
        /// Defines the key id of RkMinimum.
        /// </summary>
        public const string RkMinimum = "RkMinimum";

        /// <summary>
        /// Defines the key id of RkMinimumTip.
        /// </summary>
        public const string RkMinimumTip = "RkMinimumTip";

        /// <summary>
        /// Defines the key id of RkMaximum.
        /// </summary>
        public const string RkMaximum = "RkMaximum";

        /// <summary>
        /// Defines the key id of RkMaximumTip.
        /// </summary>
        public const string RkMaximumTip = "RkMaximumTip";

        /// <summary>
        /// Defines the key id of RkLowTail.
        /// </summary>
        public const string RkLowTail = "RkLowTail";

        /// <summary>
        /// Defines the key id of RkLowTailTip.
        /// </summary>
        public const string RkLowTailTip = "RkLowTailTip";

        /// <summary>
        /// Defines the key id of RkHighTail.
        /// </summary>
        public const string RkHighTail = "RkHighTail";

        /// <summary>
        /// Defines the key id of RkHighTailTip.
        /// </summary>
        public const string RkHighTailTip = "RkHighTailTip";

        /// <summary>
        /// Defines the key id of RkMeanPlusStdDevMult.
        /// </summary>
        public const string RkMeanPlusStdDevMult = "RkMeanPlusStdDevMult";

        /// <summary>
        /// Defines the key id of RkMeanPlusStdDevMultTip.
        /// </summary>
        public const string RkMeanPlusStdDevMultTip = "RkMeanPlusStdDevMultTip";

        /// <summary>
        /// Defines the key id of RkPlaneSideTipHeight.
        /// </summary>
        public const string RkPlaneSideTipHeight = "RkPlaneSideTipHeight";

        /// <summary>
        /// Defines the key id of RkShowUsedPixelsHeight.
        /// </summary>
        public const string RkShowUsedPixelsHeight = "RkShowUsedPixelsHeight";

        /// <summary>
        /// Defines the key id of RkShowUsedPixelsTipHeight.
        /// </summary>
        public const string RkShowUsedPixelsTipHeight = "RkShowUsedPixelsTipHeight";

        /// <summary>
        /// Defines the key id of RkShowHistogram.
        /// </summary>
        public const string RkShowHistogram = "RkShowHistogram";

        /// <summary>
        /// Defines the key id of RkShowHistogramTip.
        /// </summary>
        public const string RkShowHistogramTip = "RkShowHistogramTip";

        /// <summary>
        /// Defines the key id of RkUsedPixelsHeightTip.
        /// </summary>
        public const string RkUsedPixelsHeightTip = "RkUsedPixelsHeightTip";
        #endregion
        #region Cog3DCrossSectionEditX
        /// <summary>
        /// Defines the key id of Browsigator3DCrossSectionEditV2.
        /// </summary>
        public const string RkBrowsigator3DCrossSectionEditV2 = "RkBrowsigator3DCrossSectionEditV2";

        /// <summary>
        /// Defines the key id of RkProfile.
        /// </summary>
        public const string RkProfile = "RkProfile";

        /// <summary>
        /// Defines the key id of RkFixture.
        /// </summary>
        public const string RkFixture = "RkFixture";

        /// <summary>
        /// Defines the key id of RkOperators.
        /// </summary>
        public const string RkOperators = "RkOperators";

        /// <summary>
        /// Defines the key id of RkCreateProfile.
        /// </summary>
        public const string RkCreateProfile = "RkCreateProfile";

        /// <summary>
        /// Defines the key id of RkUseInputProfile.
        /// </summary>
        public const string RkUseInputProfile = "RkUseInputProfile";

        /// <summary>
        /// Defines the key id of RkProfileDefaultSpaceName.
        /// </summary>
        public const string RkProfileDefaultSpaceName = "RkProfileDefaultSpaceName";

        /// <summary>
        /// Defines the key id of RkCreateProfileTT.
        /// </summary>
        public const string RkCreateProfileTT = "RkCreateProfileTT";

        /// <summary>
        /// Defines the key id of RkUseInputProfileTT.
        /// </summary>
        public const string RkUseInputProfileTT = "RkUseInputProfileTT";

        /// <summary>
        /// Defines the key id of RkProfileDefaultSpaceNameTT.
        /// </summary>
        public const string RkProfileDefaultSpaceNameTT = "RkProfileDefaultSpaceNameTT";

        /// <summary>
        /// Defines the key id of RkProfileSSN.
        /// </summary>
        public const string RkProfileSSN = "RkProfileSSN";

        /// <summary>
        /// Defines the key id of RkDefaultSpace.
        /// </summary>
        public const string RkDefaultSpace = "RkDefaultSpace";

        /// <summary>
        /// Defines the key id of RkExistingSpace.
        /// </summary>
        public const string RkExistingSpace = "RkExistingSpace";

        /// <summary>
        /// Defines the key id of RkNewSpace.
        /// </summary>
        public const string RkNewSpace = "RkNewSpace";

        /// <summary>
        /// Defines the key id of RkDefaultSpaceUseInputProfileSSN.
        /// </summary>
        public const string RkDefaultSpaceUseInputProfileSSN = "RkDefaultSpaceUseInputProfileSSN";

        /// <summary>
        /// Defines the key id of RkName.
        /// </summary>
        public const string RkName = "RkName";

        /// <summary>
        /// Defines the key id of RkKeepRegionsInPlace.
        /// </summary>
        public const string RkKeepRegionsInPlace = "RkKeepRegionsInPlace";

        /// <summary>
        /// Defines the key id of RkProfileSSNTT.
        /// </summary>
        public const string RkProfileSSNTT = "RkProfileSSNTT";

        /// <summary>
        /// Defines the key id of RkDefaultSpaceTT.
        /// </summary>
        public const string RkDefaultSpaceTT = "RkDefaultSpaceTT";

        /// <summary>
        /// Defines the key id of RkDefaultSpaceUseInputProfileSSNTT.
        /// </summary>
        public const string RkDefaultSpaceUseInputProfileSSNTT = "RkDefaultSpaceUseInputProfileSSNTT";

        /// <summary>
        /// Defines the key id of RkExistingSpaceTT.
        /// </summary>
        public const string RkExistingSpaceTT = "RkExistingSpaceTT";

        /// <summary>
        /// Defines the key id of RkNewSpaceTT.
        /// </summary>
        public const string RkNewSpaceTT = "RkNewSpaceTT";

        /// <summary>
        /// Defines the key id of RkNameTT.
        /// </summary>
        public const string RkNameTT = "RkNameTT";

        /// <summary>
        /// Defines the key id of RkKeepRegionsInPlaceTT.
        /// </summary>
        public const string RkKeepRegionsInPlaceTT = "RkKeepRegionsInPlaceTT";

        /// <summary>
        /// Defines the key id of RkStatus.
        /// </summary>
        public const string RkStatus = "RkStatus";

        /// <summary>
        /// Defines the key id of RkPassed.
        /// </summary>
        public const string RkPassed = "RkPassed";

        /// <summary>
        /// Defines the key id of RkFailed.
        /// </summary>
        public const string RkFailed = "RkFailed";

        /// <summary>
        /// Defines the key id of RkGridIndex.
        /// </summary>
        public const string RkGridIndex = "RkGridIndex";

        /// <summary>
        /// Defines the key id of RkGridName.
        /// </summary>
        public const string RkGridName = "RkGridName";

        /// <summary>
        /// Defines the key id of RkGridInputGraphics.
        /// </summary>
        public const string RkGridInputGraphics = "RkGridInputGraphics";

        /// <summary>
        /// Defines the key id of RkGridOutputGraphics.
        /// </summary>
        public const string RkGridOutputGraphics = "RkGridOutputGraphics";

        /// <summary>
        /// Defines the key id of RkGridCombinedGraphics.
        /// </summary>
        public const string RkGridCombinedGraphics = "RkGridCombinedGraphics";

        /// <summary>
        /// Defines the key id of RkGridStatus.
        /// </summary>
        public const string RkGridStatus = "RkGridStatus";

        /// <summary>
        /// Defines the key id of RkGridResult.
        /// </summary>
        public const string RkGridResult = "RkGridResult";

        /// <summary>
        /// Defines the key id of RkStatusTT.
        /// </summary>
        public const string RkStatusTT = "RkStatusTT";

        /// <summary>
        /// Defines the key id of RkGridIndexTT.
        /// </summary>
        public const string RkGridIndexTT = "RkGridIndexTT";

        /// <summary>
        /// Defines the key id of RkGridNameTT.
        /// </summary>
        public const string RkGridNameTT = "RkGridNameTT";

        /// <summary>
        /// Defines the key id of RkGridInputGraphicsTT.
        /// </summary>
        public const string RkGridInputGraphicsTT = "RkGridInputGraphicsTT";

        /// <summary>
        /// Defines the key id of RkGridOutputGraphicsTT.
        /// </summary>
        public const string RkGridOutputGraphicsTT = "RkGridOutputGraphicsTT";

        /// <summary>
        /// Defines the key id of RkGridCombinedGraphicsTT.
        /// </summary>
        public const string RkGridCombinedGraphicsTT = "RkGridCombinedGraphicsTT";

        /// <summary>
        /// Defines the key id of RkGridStatusTT.
        /// </summary>
        public const string RkGridStatusTT = "RkGridStatusTT";

        /// <summary>
        /// Defines the key id of RkGridResultTT.
        /// </summary>
        public const string RkGridResultTT = "RkGridResultTT";

        /// <summary>
        /// Defines the key id of RkGraphicsResults.
        /// </summary>
        public const string RkGraphicsResults = "RkGraphicsResults";

        /// <summary>
        /// Defines the key id of RkShowFeatures.
        /// </summary>
        public const string RkShowFeatures = "RkShowFeatures";

        /// <summary>
        /// Defines the key id of RkShowMeasurements.
        /// </summary>
        public const string RkShowMeasurements = "RkShowMeasurements";

        /// <summary>
        /// Defines the key id of RkGraphicsResultsTT.
        /// </summary>
        public const string RkGraphicsResultsTT = "RkGraphicsResultsTT";

        /// <summary>
        /// Defines the key id of RkShowFeaturesTT.
        /// </summary>
        public const string RkShowFeaturesTT = "RkShowFeaturesTT";

        /// <summary>
        /// Defines the key id of RkShowMeasurementsTT.
        /// </summary>
        public const string RkShowMeasurementsTT = "RkShowMeasurementsTT";

        /// <summary>
        /// Defines the key id of RkRegions.
        /// </summary>
        public const string RkRegions = "RkRegions";

        /// <summary>
        /// Defines the key id of RkRegionsIndex.
        /// </summary>
        public const string RkRegionsIndex = "RkRegionsIndex";

        /// <summary>
        /// Defines the key id of RkRegionsAdd.
        /// </summary>
        public const string RkRegionsAdd = "RkRegionsAdd";

        /// <summary>
        /// Defines the key id of RkRegionsDelete.
        /// </summary>
        public const string RkRegionsDelete = "RkRegionsDelete";

        /// <summary>
        /// Defines the key id of RkRegionsTT.
        /// </summary>
        public const string RkRegionsTT = "RkRegionsTT";

        /// <summary>
        /// Defines the key id of RkRegionsIndexTT.
        /// </summary>
        public const string RkRegionsIndexTT = "RkRegionsIndexTT";

        /// <summary>
        /// Defines the key id of RkRegionsAddTT.
        /// </summary>
        public const string RkRegionsAddTT = "RkRegionsAddTT";

        /// <summary>
        /// Defines the key id of RkRegionsDeleteTT.
        /// </summary>
        public const string RkRegionsDeleteTT = "RkRegionsDeleteTT";

        /// <summary>
        /// Defines the key id of RkTolerances.
        /// </summary>
        public const string RkTolerances = "RkTolerances";

        /// <summary>
        /// Defines the key id of RkTolRMS.
        /// </summary>
        public const string RkTolRMS = "RkTolRMS";

        /// <summary>
        /// Defines the key id of RkTolStartX.
        /// </summary>
        public const string RkTolStartX = "RkTolStartX";

        /// <summary>
        /// Defines the key id of RkTolStartY.
        /// </summary>
        public const string RkTolStartY = "RkTolStartY";

        /// <summary>
        /// Defines the key id of RkTolEndX.
        /// </summary>
        public const string RkTolEndX = "RkTolEndX";

        /// <summary>
        /// Defines the key id of RkTolEndY.
        /// </summary>
        public const string RkTolEndY = "RkTolEndY";

        /// <summary>
        /// Defines the key id of RkTolAngle.
        /// </summary>
        public const string RkTolAngle = "RkTolAngle";

        /// <summary>
        /// Defines the key id of RkTolMin.
        /// </summary>
        public const string RkTolMin = "RkTolMin";

        /// <summary>
        /// Defines the key id of RkTolMax.
        /// </summary>
        public const string RkTolMax = "RkTolMax";

        /// <summary>
        /// Defines the key id of RkTolX.
        /// </summary>
        public const string RkTolX = "RkTolX";

        /// <summary>
        /// Defines the key id of RkTolY.
        /// </summary>
        public const string RkTolY = "RkTolY";

        /// <summary>
        /// Defines the key id of RkTolDistance.
        /// </summary>
        public const string RkTolDistance = "RkTolDistance";

        /// <summary>
        /// Defines the key id of RkTolerancesTT.
        /// </summary>
        public const string RkTolerancesTT = "RkTolerancesTT";

        /// <summary>
        /// Defines the key id of RkTolRMSTT.
        /// </summary>
        public const string RkTolRMSTT = "RkTolRMSTT";

        /// <summary>
        /// Defines the key id of RkTolStartXTT.
        /// </summary>
        public const string RkTolStartXTT = "RkTolStartXTT";

        /// <summary>
        /// Defines the key id of RkTolStartYTT.
        /// </summary>
        public const string RkTolStartYTT = "RkTolStartYTT";

        /// <summary>
        /// Defines the key id of RkTolEndXTT.
        /// </summary>
        public const string RkTolEndXTT = "RkTolEndXTT";

        /// <summary>
        /// Defines the key id of RkTolEndYTT.
        /// </summary>
        public const string RkTolEndYTT = "RkTolEndYTT";

        /// <summary>
        /// Defines the key id of RkTolAngleTT.
        /// </summary>
        public const string RkTolAngleTT = "RkTolAngleTT";

        /// <summary>
        /// Defines the key id of RkTolMinTT.
        /// </summary>
        public const string RkTolMinTT = "RkTolMinTT";

        /// <summary>
        /// Defines the key id of RkTolMaxTT.
        /// </summary>
        public const string RkTolMaxTT = "RkTolMaxTT";

        /// <summary>
        /// Defines the key id of RkTolXTT.
        /// </summary>
        public const string RkTolXTT = "RkTolXTT";

        /// <summary>
        /// Defines the key id of RkTolYTT.
        /// </summary>
        public const string RkTolYTT = "RkTolYTT";

        /// <summary>
        /// Defines the key id of RkTolDistanceTT.
        /// </summary>
        public const string RkTolDistanceTT = "RkTolDistanceTT";

        /// <summary>
        /// Defines the key id of RkPointType.
        /// </summary>
        public const string RkPointType = "RkPointType";

        /// <summary>
        /// Defines the key id of RkPointTypeTT.
        /// </summary>
        public const string RkPointTypeTT = "RkPointTypeTT";

        /// <summary>
        /// Defines the key id of RkProperties.
        /// </summary>
        public const string RkProperties = "RkProperties";

        /// <summary>
        /// Defines the key id of RkFilterHalfSizeInPixels.
        /// </summary>
        public const string RkFilterHalfSizeInPixels = "RkFilterHalfSizeInPixels";

        /// <summary>
        /// Defines the key id of RkSharpnessThreshold.
        /// </summary>
        public const string RkSharpnessThreshold = "RkSharpnessThreshold";

        /// <summary>
        /// Defines the key id of RkPropIndex.
        /// </summary>
        public const string RkPropIndex = "RkPropIndex";

        /// <summary>
        /// Defines the key id of RkSortType.
        /// </summary>
        public const string RkSortType = "RkSortType";

        /// <summary>
        /// Defines the key id of RkPolarity.
        /// </summary>
        public const string RkPolarity = "RkPolarity";

        /// <summary>
        /// Defines the key id of RkFilterHalfSizeInPixelsTT.
        /// </summary>
        public const string RkFilterHalfSizeInPixelsTT = "RkFilterHalfSizeInPixelsTT";

        /// <summary>
        /// Defines the key id of RkSharpnessThresholdTT.
        /// </summary>
        public const string RkSharpnessThresholdTT = "RkSharpnessThresholdTT";

        /// <summary>
        /// Defines the key id of RkPropIndexTT.
        /// </summary>
        public const string RkPropIndexTT = "RkPropIndexTT";

        /// <summary>
        /// Defines the key id of RkSortTypeTT.
        /// </summary>
        public const string RkSortTypeTT = "RkSortTypeTT";

        /// <summary>
        /// Defines the key id of RkPolarityTT.
        /// </summary>
        public const string RkPolarityTT = "RkPolarityTT";

        /// <summary>
        /// Defines the key id of RkNumCornersTT.
        /// </summary>
        public const string RkNumCornersTT = "RkNumCornersTT";

        /// <summary>
        /// Defines the key id of RkLineFitLength.
        /// </summary>
        public const string RkLineFitLength = "RkLineFitLength";

        /// <summary>
        /// Defines the key id of RkLineFitSpacing.
        /// </summary>
        public const string RkLineFitSpacing = "RkLineFitSpacing";

        /// <summary>
        /// Defines the key id of RkMinCornerAngle.
        /// </summary>
        public const string RkMinCornerAngle = "RkMinCornerAngle";

        /// <summary>
        /// Defines the key id of RkMaxCornerAngle.
        /// </summary>
        public const string RkMaxCornerAngle = "RkMaxCornerAngle";

        /// <summary>
        /// Defines the key id of RkCornerType.
        /// </summary>
        public const string RkCornerType = "RkCornerType";

        /// <summary>
        /// Defines the key id of RkCornerSelection.
        /// </summary>
        public const string RkCornerSelection = "RkCornerSelection";

        /// <summary>
        /// Defines the key id of RkPeak.
        /// </summary>
        public const string RkPeak = "RkPeak";

        /// <summary>
        /// Defines the key id of RkValley.
        /// </summary>
        public const string RkValley = "RkValley";

        /// <summary>
        /// Defines the key id of RkUpper.
        /// </summary>
        public const string RkUpper = "RkUpper";
        
        /// <summary>
        /// Defines the key id of RkLeft.
        /// </summary>
        public const string RkLeft = "RkLeft";
        
        /// <summary>
        /// Defines the key id of RkRight.
        /// </summary>
        public const string RkRight = "RkRight";

        /// <summary>
        /// Defines the key id of RkPeakValleyParams.
        /// </summary>
        public const string RkPeakValleyParams = "RkPeakValleyParams";

        /// <summary>
        /// Defines the key id of RkSortDirectionAngle.
        /// </summary>
        public const string RkSortDirectionAngle = "RkSortDirectionAngle";

        /// <summary>
        /// Defines the key id of RkCornerFinderLines.
        /// </summary>
        public const string RkCornerFinderLines = "RkCornerFinderLines";

        /// <summary>
        /// Defines the key id of RkCornerSHarpnessAngleRangle.
        /// </summary>
        public const string RkCornerSHarpnessAngleRangle = "RkCornerSHarpnessAngleRangle";

        /// <summary>
        /// Defines the key id of RkShowSharpnessGraph.
        /// </summary>
        public const string RkShowSharpnessGraph = "RkShowSharpnessGraph";

        /// <summary>
        /// Defines the key id of RkShowMaxCornerAngleLine.
        /// </summary>
        public const string RkShowMaxCornerAngleLine = "RkShowMaxCornerAngleLine";

        /// <summary>
        /// Defines the key id of RkShowCornerLineFitRegions.
        /// </summary>
        public const string RkShowCornerLineFitRegions = "RkShowCornerLineFitRegions";

        /// <summary>
        /// Defines the key id of RkShowCornerLineFitLines.
        /// </summary>
        public const string RkShowCornerLineFitLines = "RkShowCornerLineFitLines";

        /// <summary>
        /// Defines the key id of RkMaxGapToFill.
        /// </summary>
        public const string RkMaxGapToFill = "RkMaxGapToFill";

        /// <summary>
        /// Defines the key id of RkLineFitLengthTT.
        /// </summary>
        public const string RkLineFitLengthTT = "RkLineFitLengthTT";

        /// <summary>
        /// Defines the key id of RkLineFitSpacingTT.
        /// </summary>
        public const string RkLineFitSpacingTT = "RkLineFitSpacingTT";

        /// <summary>
        /// Defines the key id of RkMinCornerAngleTT.
        /// </summary>
        public const string RkMinCornerAngleTT = "RkMinCornerAngleTT";

        /// <summary>
        /// Defines the key id of RkMaxCornerAngleTT.
        /// </summary>
        public const string RkMaxCornerAngleTT = "RkMaxCornerAngleTT";

        /// <summary>
        /// Defines the key id of RkCornerTypeTT.
        /// </summary>
        public const string RkCornerTypeTT = "RkCornerTypeTT";

        /// <summary>
        /// Defines the key id of RkCornerSelectionTT.
        /// </summary>
        public const string RkCornerSelectionTT = "RkCornerSelectionTT";

        /// <summary>
        /// Defines the key id of RkPeakTT.
        /// </summary>
        public const string RkPeakTT = "RkPeakTT";

        /// <summary>
        /// Defines the key id of RkValleyTT.
        /// </summary>
        public const string RkValleyTT = "RkValleyTT";

        /// <summary>
        /// Defines the key id of RkLeftTT.
        /// </summary>
        public const string RkLeftTT = "RkLeftTT";

        /// <summary>
        /// Defines the key id of RkRightTT.
        /// </summary>
        public const string RkRightTT = "RkRightTT";

        /// <summary>
        /// Defines the key id of RkUpperTT.
        /// </summary>
        public const string RkUpperTT = "RkUpperTT";

        /// <summary>
        /// Defines the key id of RkSortDirectionAngleTT.
        /// </summary>
        public const string RkSortDirectionAngleTT = "RkSortDirectionAngleTT";

        /// <summary>
        /// Defines the key id of RkShowSharpnessGraphTT.
        /// </summary>
        public const string RkShowSharpnessGraphTT = "RkShowSharpnessGraphTT";

        /// <summary>
        /// Defines the key id of RkShowMaxCornerAngleLineTT.
        /// </summary>
        public const string RkShowMaxCornerAngleLineTT = "RkShowMaxCornerAngleLineTT";

        /// <summary>
        /// Defines the key id of RkShowCornerLineFitRegionsTT.
        /// </summary>
        public const string RkShowCornerLineFitRegionsTT = "RkShowCornerLineFitRegionsTT";

        /// <summary>
        /// Defines the key id of RkShowCornerLineFitLinesTT.
        /// </summary>
        public const string RkShowCornerLineFitLinesTT = "RkShowCornerLineFitLinesTT";

        /// <summary>
        /// Defines the key id of RkMaxGapToFillTT.
        /// </summary>
        public const string RkMaxGapToFillTT = "RkMaxGapToFillTT";

        /// <summary>
        /// Defines the key id of RkLineSegment.
        /// </summary>
        public const string RkLineSegment = "RkLineSegment";

        /// <summary>
        /// Defines the key id of RkLineSegment1.
        /// </summary>
        public const string RkLineSegment1 = "RkLineSegment1";

        /// <summary>
        /// Defines the key id of RkLineSegment2.
        /// </summary>
        public const string RkLineSegment2 = "RkLineSegment2";

        /// <summary>
        /// Defines the key id of RkPoint.
        /// </summary>
        public const string RkPoint = "RkPoint";

        /// <summary>
        /// Defines the key id of RkPoint1.
        /// </summary>
        public const string RkPoint1 = "RkPoint1";

        /// <summary>
        /// Defines the key id of RkPoint2.
        /// </summary>
        public const string RkPoint2 = "RkPoint2";

        /// <summary>
        /// Defines the key id of RkPointOnLineSegment.
        /// </summary>
        public const string RkPointOnLineSegment = "RkPointOnLineSegment";

        /// <summary>
        /// Defines the key id of RkNearestType.
        /// </summary>
        public const string RkNearestType = "RkNearestType";

        /// <summary>
        /// Defines the key id of RkSupplementaryAngle.
        /// </summary>
        public const string RkSupplementaryAngle = "RkSupplementaryAngle";

        /// <summary>
        /// Defines the key id of RkDistanceType.
        /// </summary>
        public const string RkDistanceType = "RkDistanceType";

        /// <summary>
        /// Defines the key id of RkLineSegmentTT.
        /// </summary>
        public const string RkLineSegmentTT = "RkLineSegmentTT";

        /// <summary>
        /// Defines the key id of RkLineSegment1TT.
        /// </summary>
        public const string RkLineSegment1TT = "RkLineSegment1TT";

        /// <summary>
        /// Defines the key id of RkLineSegment2TT.
        /// </summary>
        public const string RkLineSegment2TT = "RkLineSegment2TT";

        /// <summary>
        /// Defines the key id of RkPointTT.
        /// </summary>
        public const string RkPointTT = "RkPointTT";

        /// <summary>
        /// Defines the key id of RkPoint1TT.
        /// </summary>
        public const string RkPoint1TT = "RkPoint1TT";

        /// <summary>
        /// Defines the key id of RkPoint2TT.
        /// </summary>
        public const string RkPoint2TT = "RkPoint2TT";

        /// <summary>
        /// Defines the key id of RkPointOnLineSegmentTT.
        /// </summary>
        public const string RkPointOnLineSegmentTT = "RkPointOnLineSegmentTT";

        /// <summary>
        /// Defines the key id of RkNearestTypeTT.
        /// </summary>
        public const string RkNearestTypeTT = "RkNearestTypeTT";

        /// <summary>
        /// Defines the key id of RkSupplementaryAngleTT.
        /// </summary>
        public const string RkSupplementaryAngleTT = "RkSupplementaryAngleTT";

        /// <summary>
        /// Defines the key id of RkDistanceTypeTT.
        /// </summary>
        public const string RkDistanceTypeTT = "RkDistanceTypeTT";

        /// <summary>
        /// Defines the key id of RkConfigure.
        /// </summary>
        public const string RkConfigure = "RkConfigure";

        /// <summary>
        /// Defines the key id of RkConfigureRegions.
        /// </summary>
        public const string RkConfigureRegions = "RkConfigureRegions";

        /// <summary>
        /// Defines the key id of RkConfigureRegionsTT.
        /// </summary>
        public const string RkConfigureRegionsTT = "RkConfigureRegionsTT";

        /// <summary>
        /// Defines the key id of RkConfigureLineSegments.
        /// </summary>
        public const string RkConfigureLineSegments = "RkConfigureLineSegments";

        /// <summary>
        /// Defines the key id of RkConfigureLineSegmentsTT.
        /// </summary>
        public const string RkConfigureLineSegmentsTT = "RkConfigureLineSegmentsTT";

        /// <summary>
        /// Defines the key id of RkConfigureParams.
        /// </summary>
        public const string RkConfigureParams = "RkConfigureParams";

        /// <summary>
        /// Defines the key id of RkConfigureParamsTT.
        /// </summary>
        public const string RkConfigureParamsTT = "RkConfigureParamsTT";

        /// <summary>
        /// Defines the key id of RkConfigureTolerances.
        /// </summary>
        public const string RkConfigureTolerances = "RkConfigureTolerances";

        /// <summary>
        /// Defines the key id of RkConfigureTolerancesTT.
        /// </summary>
        public const string RkConfigureTolerancesTT = "RkConfigureTolerancesTT";

        /// <summary>
        /// Defines the key id of RkLineSegments.
        /// </summary>
        public const string RkLineSegments = "RkLineSegments";

        /// <summary>
        /// Defines the key id of RkAvailableLineSegments.
        /// </summary>
        public const string RkAvailableLineSegments = "RkAvailableLineSegments";

        /// <summary>
        /// Defines the key id of RkSelectedLineSegments.
        /// </summary>
        public const string RkSelectedLineSegments = "RkSelectedLineSegments";

        /// <summary>
        /// Defines the key id of RkAddLineSegment.
        /// </summary>
        public const string RkAddLineSegment = "RkAddLineSegment";

        /// <summary>
        /// Defines the key id of RkAddLineSegmentTT.
        /// </summary>
        public const string RkAddLineSegmentTT = "RkAddLineSegmentTT";

        /// <summary>
        /// Defines the key id of RkRemoveLineSegment.
        /// </summary>
        public const string RkRemoveLineSegment = "RkRemoveLineSegment";

        /// <summary>
        /// Defines the key id of RkRemoveLineSegmentTT.
        /// </summary>
        public const string RkRemoveLineSegmentTT = "RkRemoveLineSegmentTT";

        /// <summary>
        /// Defines the key id of RkParams.
        /// </summary>
        public const string RkParams = "RkParams";

        /// <summary>
        /// Defines the key id of RkAreaMode.
        /// </summary>
        public const string RkAreaMode = "RkAreaMode";

        /// <summary>
        /// Defines the key id of RkAreaModeTT.
        /// </summary>
        public const string RkAreaModeTT = "RkAreaModeTT";

        /// <summary>
        /// Defines the key id of RkAreaAboveReferenceProfile.
        /// </summary>
        public const string RkAreaAboveReferenceProfile = "RkAreaAboveReferenceProfile";

        /// <summary>
        /// Defines the key id of RkAreaAboveReferenceProfileTT.
        /// </summary>
        public const string RkAreaAboveReferenceProfileTT = "RkAreaAboveReferenceProfileTT";

        /// <summary>
        /// Defines the key id of RkAreaBelowReferenceProfile.
        /// </summary>
        public const string RkAreaBelowReferenceProfile = "RkAreaBelowReferenceProfile";

        /// <summary>
        /// Defines the key id of RkAreaBelowReferenceProfileTT.
        /// </summary>
        public const string RkAreaBelowReferenceProfileTT = "RkAreaBelowReferenceProfileTT";

        /// <summary>
        /// Defines the key id of RkAreaAbovePlusAreaBelow.
        /// </summary>
        public const string RkAreaAbovePlusAreaBelow = "RkAreaAbovePlusAreaBelow";

        /// <summary>
        /// Defines the key id of RkAreaAbovePlusAreaBelowTT.
        /// </summary>
        public const string RkAreaAbovePlusAreaBelowTT = "RkAreaAbovePlusAreaBelowTT";

        /// <summary>
        /// Defines the key id of RkAreaAboveMinusAreaBelow.
        /// </summary>
        public const string RkAreaAboveMinusAreaBelow = "RkAreaAboveMinusAreaBelow";

        /// <summary>
        /// Defines the key id of RkAreaAboveMinusAreaBelowTT.
        /// </summary>
        public const string RkAreaAboveMinusAreaBelowTT = "RkAreaAboveMinusAreaBelowTT";

        /// <summary>
        /// Defines the key id of RkReferenceProfile.
        /// </summary>
        public const string RkReferenceProfile = "RkReferenceProfile";

        /// <summary>
        /// Defines the key id of RkReferenceProfileTT.
        /// </summary>
        public const string RkReferenceProfileTT = "RkReferenceProfileTT";

        /// <summary>
        /// Defines the key id of RkReferenceProfileCreateFromHighest.
        /// </summary>
        public const string RkReferenceProfileCreateFromHighest = "RkReferenceProfileCreateFromHighest";

        /// <summary>
        /// Defines the key id of RkReferenceProfileCreateFromHighestLineSegmentsTT.
        /// </summary>
        public const string RkReferenceProfileCreateFromHighestLineSegmentsTT = "RkReferenceProfileCreateFromHighestLineSegmentsTT";

        /// <summary>
        /// Defines the key id of RkReferenceProfileCreateFromLowest.
        /// </summary>
        public const string RkReferenceProfileCreateFromLowest = "RkReferenceProfileCreateFromLowest";

        /// <summary>
        /// Defines the key id of RkReferenceProfileCreateFromLowestLineSegmentsTT.
        /// </summary>
        public const string RkReferenceProfileCreateFromLowestLineSegmentsTT = "RkReferenceProfileCreateFromLowestLineSegmentsTT";

        /// <summary>
        /// Defines the key id of RkCrossSectionHeightThreshold.
        /// </summary>
        public const string RkCrossSectionHeightThreshold = "RkCrossSectionHeightThreshold";

        /// <summary>
        /// Defines the key id of RkCrossSectionHeightThresholdTT.
        /// </summary>
        public const string RkCrossSectionHeightThresholdTT = "RkCrossSectionHeightThresholdTT";

        /// <summary>
        /// Defines the key id of RkMaxFillLength.
        /// </summary>
        public const string RkMaxFillLength = "RkMaxFillLength";

        /// <summary>
        /// Defines the key id of RkMaxFillLengthTT.
        /// </summary>
        public const string RkMaxFillLengthTT = "RkMaxFillLengthTT";

        /// <summary>
        /// Defines the key id of RkOperatorDoesNotExist.
        /// </summary>
        public const string RkOperatorDoesNotExist = "RkOperatorDoesNotExist";

        /// <summary>
        /// Defines the key id of RkOperatorDoesNotExistWarning.
        /// </summary>
        public const string RkOperatorDoesNotExistWarning = "RkOperatorDoesNotExistWarning";

        /// <summary>
        /// Defines the key id of RkTolArea.
        /// </summary>
        public const string RkTolArea = "RkTolArea";

        /// <summary>
        /// Defines the key id of RkTolAreaTT.
        /// </summary>
        public const string RkTolAreaTT = "RkTolAreaTT";

        /// <summary>
        /// Defines the key id of RkTolLeftPoint.
        /// </summary>
        public const string RkTolLeftPoint = "RkTolLeftPoint";

        /// <summary>
        /// Defines the key id of RkTolLeftPointTT.
        /// </summary>
        public const string RkTolLeftPointTT = "RkTolLeftPointTT";

        /// <summary>
        /// Defines the key id of RkTolRightPoint.
        /// </summary>
        public const string RkTolRightPoint = "RkTolRightPoint";

        /// <summary>
        /// Defines the key id of RkTolRightPointTT.
        /// </summary>
        public const string RkTolRightPointTT = "RkTolRightPointTT";

        /// <summary>
        /// Defines the key id of RkTolFarthestPointAboveReferenceProfile.
        /// </summary>
        public const string RkTolFarthestPointAboveReferenceProfile = "RkTolFarthestPointAboveReferenceProfile";

        /// <summary>
        /// Defines the key id of RkTolFarthestPointAboveReferenceProfileTT.
        /// </summary>
        public const string RkTolFarthestPointAboveReferenceProfileTT = "RkTolFarthestPointAboveReferenceProfileTT";

        /// <summary>
        /// Defines the key id of RkTolClosestPointAboveReferenceProfile.
        /// </summary>
        public const string RkTolClosestPointAboveReferenceProfile = "RkTolClosestPointAboveReferenceProfile";

        /// <summary>
        /// Defines the key id of RkTolClosestPointAboveReferenceProfileTT.
        /// </summary>
        public const string RkTolClosestPointAboveReferenceProfileTT = "RkTolClosestPointAboveReferenceProfileTT";

        /// <summary>
        /// Defines the key id of RkTolFarthestPointBelowReferenceProfile.
        /// </summary>
        public const string RkTolFarthestPointBelowReferenceProfile = "RkTolFarthestPointBelowReferenceProfile";

        /// <summary>
        /// Defines the key id of RkTolFarthestPointBelowReferenceProfileTT.
        /// </summary>
        public const string RkTolFarthestPointBelowReferenceProfileTT = "RkTolFarthestPointBelowReferenceProfileTT";

        /// <summary>
        /// Defines the key id of RkTolClosestPointBelowReferenceProfile.
        /// </summary>
        public const string RkTolClosestPointBelowReferenceProfile = "RkTolClosestPointBelowReferenceProfile";

        /// <summary>
        /// Defines the key id of RkTolClosestPointBelowReferenceProfileTT.
        /// </summary>
        public const string RkTolClosestPointBelowReferenceProfileTT = "RkTolClosestPointBelowReferenceProfileTT";

        /// <summary>
        /// Defines the key id of RkAreaResult.
        /// </summary>
        public const string RkAreaResult = "RkAreaResult";

        /// <summary>
        /// Defines the key id of RkAreaResultTT.
        /// </summary>
        public const string RkAreaResultTT = "RkAreaResultTT";

        /// <summary>
        /// Defines the key id of RkPointOfAreaResult.
        /// </summary>
        public const string RkPointOfAreaResult = "RkPointOfAreaResult";

        /// <summary>
        /// Defines the key id of RkPointOfAreaResultTT.
        /// </summary>
        public const string RkPointOfAreaResultTT = "RkPointOfAreaResultTT";

        /// <summary>
        /// Defines the key id of RkFillAreaBackground.
        /// </summary>
        public const string RkFillAreaBackground = "RkFillAreaBackground";

        /// <summary>
        /// Defines the key id of RkFillAreaBackgroundTT.
        /// </summary>
        public const string RkFillAreaBackgroundTT = "RkFillAreaBackgroundTT";

        /// <summary>
        /// Defines the key id of RkComputationModeAbsoluteValue.
        /// </summary>
        public const string RkComputationModeAbsoluteValue = "RkComputationModeAbsoluteValue";

        /// <summary>
        /// Defines the key id of RkComputationModeAbsoluteValueTT.
        /// </summary>
        public const string RkComputationModeAbsoluteValueTT = "RkComputationModeAbsoluteValueTT";

        /// <summary>
        /// Defines the key id of RkComputationModeArithmetic.
        /// </summary>
        public const string RkComputationModeArithmetic = "RkComputationModeArithmetic";

        /// <summary>
        /// Defines the key id of RkComputationModeArithmeticTT.
        /// </summary>
        public const string RkComputationModeArithmeticTT = "RkComputationModeArithmeticTT";

        /// <summary>
        /// Defines the key id of RkComputationMode.
        /// </summary>
        public const string RkComputationMode = "RkComputationMode";

        /// <summary>
        /// Defines the key id of RkComputationModeTT.
        /// </summary>
        public const string RkComputationModeTT = "RkComputationModeTT";

        /// <summary>
        /// Defines the key id of RkCannotDeleteLastRegion.
        /// </summary>
        public const string RkCannotDeleteLastRegion = "RkCannotDeleteLastRegion";

        /// <summary>
        /// Defines the key id of RkTolCenterX.
        /// </summary>
        public const string RkTolCenterX = "RkTolCenterX";

        /// <summary>
        /// Defines the key id of RkTolCenterY.
        /// </summary>
        public const string RkTolCenterY = "RkTolCenterY";

        /// <summary>
        /// Defines the key id of RkTolRadius.
        /// </summary>
        public const string RkTolRadius = "RkTolRadius";

        /// <summary>
        /// Defines the key id of RkTolCenterXTT.
        /// </summary>
        public const string RkTolCenterXTT = "RkTolCenterXTT";

        /// <summary>
        /// Defines the key id of RkTolCenterYTT.
        /// </summary>
        public const string RkTolCenterYTT = "RkTolCenterYTT";

        /// <summary>
        /// Defines the key id of RkTolRadiusTT.
        /// </summary>
        public const string RkTolRadiusTT = "RkTolRadiusTT";

        /// <summary>
        /// Defines the key id of RkConfigureCircle.
        /// </summary>
        public const string RkConfigureCircle = "RkConfigureCircle";

        /// <summary>
        /// Defines the key id of RkCircle.
        /// </summary>
        public const string RkCircle = "RkCircle";

        /// <summary>
        /// Defines the key id of RkAreaParamsGraphics.
        /// </summary>
        public const string RkAreaParamsGraphics = "RkAreaParamsGraphics";

        /// <summary>
        /// Defines the key id of RkAreaParamsProperties.
        /// </summary>
        public const string RkAreaParamsProperties = "RkAreaParamsProperties";

        /// <summary>
        /// Defines the key id of RkCircleTT.
        /// </summary>
        public const string RkCircleTT = "RkCircleTT";

        /// <summary>
        /// Defines the key id of RkConfigureGraphics.
        /// </summary>
        public const string RkConfigureGraphics = "RkConfigureGraphics";

        /// <summary>
        /// Defines the key id of RkConfigureGraphicsTT.
        /// </summary>
        public const string RkConfigureGraphicsTT = "RkConfigureGraphicsTT";

        /// <summary>
        /// Defines the key id of RkAreaDrawLeftPointGraphics.
        /// </summary>
        public const string RkAreaDrawLeftPointGraphics = "RkAreaDrawLeftPointGraphics";

        /// <summary>
        /// Defines the key id of RkAreaDrawLeftPointGraphicsTT.
        /// </summary>
        public const string RkAreaDrawLeftPointGraphicsTT = "RkAreaDrawLeftPointGraphicsTT";

        /// <summary>
        /// Defines the key id of RkAreaDrawRightPointGraphics.
        /// </summary>
        public const string RkAreaDrawRightPointGraphics = "RkAreaDrawRightPointGraphics";

        /// <summary>
        /// Defines the key id of RkAreaDrawRightPointGraphicsTT.
        /// </summary>
        public const string RkAreaDrawRightPointGraphicsTT = "RkAreaDrawRightPointGraphicsTT";

        /// <summary>
        /// Defines the key id of RkAreaDrawClosestPointAboveReferenceProfileGraphics.
        /// </summary>
        public const string RkAreaDrawClosestPointAboveReferenceProfileGraphics = "RkAreaDrawClosestPointAboveReferenceProfileGraphics";

        /// <summary>
        /// Defines the key id of RkAreaDrawClosestPointAboveReferenceProfileGraphicsTT.
        /// </summary>
        public const string RkAreaDrawClosestPointAboveReferenceProfileGraphicsTT = "RkAreaDrawClosestPointAboveReferenceProfileGraphicsTT";

        /// <summary>
        /// Defines the key id of RkAreaDrawClosestPointBelowReferenceProfileGraphics.
        /// </summary>
        public const string RkAreaDrawClosestPointBelowReferenceProfileGraphics = "RkAreaDrawClosestPointBelowReferenceProfileGraphics";

        /// <summary>
        /// Defines the key id of RkAreaDrawClosestPointBelowReferenceProfileGraphicsTT.
        /// </summary>
        public const string RkAreaDrawClosestPointBelowReferenceProfileGraphicsTT = "RkAreaDrawClosestPointBelowReferenceProfileGraphicsTT";

        /// <summary>
        /// Defines the key id of RkAreaDrawFarthestPointAboveReferenceProfileGraphics.
        /// </summary>
        public const string RkAreaDrawFarthestPointAboveReferenceProfileGraphics = "RkAreaDrawFarthestPointAboveReferenceProfileGraphics";

        /// <summary>
        /// Defines the key id of RkAreaDrawFarthestPointAboveReferenceProfileGraphicsTT.
        /// </summary>
        public const string RkAreaDrawFarthestPointAboveReferenceProfileGraphicsTT = "RkAreaDrawFarthestPointAboveReferenceProfileGraphicsTT";

        /// <summary>
        /// Defines the key id of RkAreaDrawFarthestPointBelowReferenceProfileGraphics.
        /// </summary>
        public const string RkAreaDrawFarthestPointBelowReferenceProfileGraphics = "RkAreaDrawFarthestPointBelowReferenceProfileGraphics";

        /// <summary>
        /// Defines the key id of RkAreaDrawFarthestPointBelowReferenceProfileGraphicsTT.
        /// </summary>
        public const string RkAreaDrawFarthestPointBelowReferenceProfileGraphicsTT = "RkAreaDrawFarthestPointBelowReferenceProfileGraphicsTT";

        /// <summary>
        /// Defines the key id of RkAreaDrawThresholdGraphics.
        /// </summary>
        public const string RkAreaDrawThresholdGraphics = "RkAreaDrawThresholdGraphics";

        /// <summary>
        /// Defines the key id of RkAreaDrawThresholdGraphicsTT.
        /// </summary>
        public const string RkAreaDrawThresholdGraphicsTT = "RkAreaDrawThresholdGraphicsTT";

        /// <summary>
        /// Defines the key id of RkDirectionSelectionMode.
        /// </summary>
        public const string RkDirectionSelectionMode = "RkDirectionSelectionMode";

        /// <summary>
        /// Defines the key id of RkDirectionSelectionModeTT.
        /// </summary>
        public const string RkDirectionSelectionModeTT = "RkDirectionSelectionModeTT";

        /// <summary>
        /// Defines the key id of RkExtractPointAngle.
        /// </summary>
        public const string RkExtractPointAngle = "RkExtractPointAngle";

        /// <summary>
        /// Defines the key id of RkExtractPointAngleTT.
        /// </summary>
        public const string RkExtractPointAngleTT = "RkExtractPointAngleTT";

        /// <summary>
        /// Defines the key id of RkExtractPointAngleSelectedSpace.
        /// </summary>
        public const string RkExtractPointAngleSelectedSpace = "RkExtractPointAngleSelectedSpace";

        /// <summary>
        /// Defines the key id of RkExtractPointAngleSelectedSpaceTT.
        /// </summary>
        public const string RkExtractPointAngleSelectedSpaceTT = "RkExtractPointAngleSelectedSpaceTT";

        /// <summary>
        /// Defines the key id of RkExtractPointDirectionFromLineSegment.
        /// </summary>
        public const string RkExtractPointDirectionFromLineSegment = "RkExtractPointDirectionFromLineSegment";

        /// <summary>
        /// Defines the key id of RkExtractPointDirectionFromLineSegmentTT.
        /// </summary>
        public const string RkExtractPointDirectionFromLineSegmentTT = "RkExtractPointDirectionFromLineSegmentTT";

        /// <summary>
        /// Defines the key id of RkExtractPointDirectionFromLineSegmentAlongLineSegment.
        /// </summary>
        public const string RkExtractPointDirectionFromLineSegmentAlongLineSegment = "RkExtractPointDirectionFromLineSegmentAlongLineSegment";

        /// <summary>
        /// Defines the key id of RkExtractPointDirectionFromLineSegmentOppositeOfLineSegment.
        /// </summary>
        public const string RkExtractPointDirectionFromLineSegmentOppositeOfLineSegment = "RkExtractPointDirectionFromLineSegmentOppositeOfLineSegment";

        /// <summary>
        /// Defines the key id of RkExtractPointDirectionFromLineSegmentLeftPerpendicular.
        /// </summary>
        public const string RkExtractPointDirectionFromLineSegmentLeftPerpendicular = "RkExtractPointDirectionFromLineSegmentLeftPerpendicular";

        /// <summary>
        /// Defines the key id of RkExtractPointDirectionFromLineSegmentRightPerpendicular.
        /// </summary>
        public const string RkExtractPointDirectionFromLineSegmentRightPerpendicular = "RkExtractPointDirectionFromLineSegmentRightPerpendicular";

        /// <summary>
        /// Defines the key id of RkGraphicsProfile.
        /// </summary>
        public const string RkGraphicsProfile = "RkGraphicsProfile";

        /// <summary>
        /// Defines the key id of RkShowFixturedAxes.
        /// </summary>
        public const string RkShowFixturedAxes = "RkShowFixturedAxes";
        #endregion
        #region Cog3D VisionDataStitchEditX

        /// <summary>
        /// Defines the key id of BrowsigatorCog3DVisionDataStitchEditV2.
        /// </summary>
        public const string RkBrowsigatorCog3DVisionDataStitchEditV2 = "RkBrowsigatorCog3DVisionDataStitchEditV2";

        /// <summary>
        /// Defines the key id of RkStitchEditInputImagesTab.
        /// </summary>
        public const string RkStitchEditInputImagesTab = "RkStitchEditInputImagesTab";

        /// <summary>
        /// Defines the key id of RkStitchEditSettingsTab.
        /// </summary>
        public const string RkStitchEditSettingsTab = "RkStitchEditSettingsTab";

        /// <summary>
        /// Defines the key id of RkStitchEditOutputParamsTab.
        /// </summary>
        public const string RkStitchEditOutputParamsTab = "RkStitchEditOutputParamsTab";

        /// <summary>
        /// Defines the key id of RkStitchEditGraphicsTab.
        /// </summary>
        public const string RkStitchEditGraphicsTab = "RkStitchEditGraphicsTab";

        /// <summary>
        /// Defines the key id of RkStitchEditInputImagesKey.
        /// </summary>
        public const string RkStitchEditInputImagesKey = "RkStitchEditInputImagesKey";

        /// <summary>
        /// Defines the key id of RkStitchEditOutputImageOverlapPriority.
        /// </summary>
        public const string RkStitchEditOutputImageOverlapPriority = "RkStitchEditOutputImageOverlapPriority";

        /// <summary>
        /// Defines the key id of RkStitchEditInputImagesRemove.
        /// </summary>
        public const string RkStitchEditInputImagesRemove = "RkStitchEditInputImagesRemove";

        /// <summary>
        /// Defines the key id of RkStitchEditInputImagesAdd.
        /// </summary>
        public const string RkStitchEditInputImagesAdd = "RkStitchEditInputImagesAdd";

        /// <summary>
        /// Defines the key id of RkStitchEditErrorEmptyKey.
        /// </summary>
        public const string RkStitchEditErrorEmptyKey = "RkStitchEditErrorEmptyKey";

        /// <summary>
        /// Defines the key id of RkStitchEditErrorNoneSelected.
        /// </summary>
        public const string RkStitchEditErrorNoneSelected = "RkStitchEditErrorNoneSelected";

        /// <summary>
        /// Defines the key id of RkStitchEditErrorInvalidOverlapPriority.
        /// </summary>
        public const string RkStitchEditErrorInvalidOverlapPriority = "RkStitchEditErrorInvalidOverlapPriority";

        /// <summary>
        /// Defines the key id of RkStitchEditRemovalQuery_1.
        /// </summary>
        public const string RkStitchEditRemovalQuery_1 = "RkStitchEditRemovalQuery_1";

        /// <summary>
        /// Defines the key id of RkStitchEditRemoveLinkedItem_2.
        /// </summary>
        public const string RkStitchEditRemoveLinkedItem_2 = "RkStitchEditRemoveLinkedItem_2";

        /// <summary>
        /// Defines the key id of RkStitchEditNewInputVisionDataKey.
        /// </summary>
        public const string RkStitchEditNewInputVisionDataKey = "RkStitchEditNewInputVisionDataKey";

        /// <summary>
        /// Defines the key id of RkStitchEditUseAnyInputImage.
        /// </summary>
        public const string RkStitchEditUseAnyInputImage = "RkStitchEditUseAnyInputImage";

        /// <summary>
        /// Defines the key id of RkStitchEditOutputSpaceGroup.
        /// </summary>
        public const string RkStitchEditOutputSpaceGroup = "RkStitchEditOutputSpaceGroup";

        /// <summary>
        /// Defines the key id of RkStitchEditOutputSpaceSource.
        /// </summary>
        public const string RkStitchEditOutputSpaceSource = "RkStitchEditOutputSpaceSource";

        /// <summary>
        /// Defines the key id of RkStitchEditOutputSpaceName3D.
        /// </summary>
        public const string RkStitchEditOutputSpaceName3D = "RkStitchEditOutputSpaceName3D";

        /// <summary>
        /// Defines the key id of RkStitchEditOtherGroup.
        /// </summary>
        public const string RkStitchEditOtherGroup = "RkStitchEditOtherGroup";

        /// <summary>
        /// Defines the key id of RkStitchEditOverlapMode.
        /// </summary>
        public const string RkStitchEditOverlapMode = "RkStitchEditOverlapMode";

        /// <summary>
        /// Defines the key id of RkStitchEditZContinuityThreshold.
        /// </summary>
        public const string RkStitchEditZContinuityThreshold = "RkStitchEditZContinuityThreshold";

        /// <summary>
        /// Defines the key id of RkStitchEditZConsistencyDistance.
        /// </summary>
        public const string RkStitchEditZConsistencyDistance = "RkStitchEditZConsistencyDistance";

        /// <summary>
        /// Defines the key id of RkStitchEditOutputEnableGroup.
        /// </summary>
        public const string RkStitchEditOutputEnableGroup = "RkStitchEditOutputEnableGroup";

        /// <summary>
        /// Defines the key id of RkStitchEditRangeImage.
        /// </summary>
        public const string RkStitchEditRangeImage = "RkStitchEditRangeImage";

        /// <summary>
        /// Defines the key id of RkStitchEditGreyImage.
        /// </summary>
        public const string RkStitchEditGreyImage = "RkStitchEditGreyImage";

        /// <summary>
        /// Defines the key id of RkStitchEditScaleGroup.
        /// </summary>
        public const string RkStitchEditScaleGroup = "RkStitchEditScaleGroup";

        /// <summary>
        /// Defines the key id of RkStitchEditScaleMode.
        /// </summary>
        public const string RkStitchEditScaleMode = "RkStitchEditScaleMode";

        /// <summary>
        /// Defines the key id of RkStitchEditXScale.
        /// </summary>
        public const string RkStitchEditXScale = "RkStitchEditXScale";

        /// <summary>
        /// Defines the key id of RkStitchEditYScale.
        /// </summary>
        public const string RkStitchEditYScale = "RkStitchEditYScale";

        /// <summary>
        /// Defines the key id of RkStitchEditZScale.
        /// </summary>
        public const string RkStitchEditZScale = "RkStitchEditZScale";

        /// <summary>
        /// Defines the key id of RkStitchEditXYGroup.
        /// </summary>
        public const string RkStitchEditXYGroup = "RkStitchEditXYGroup";

        /// <summary>
        /// Defines the key id of RkStitchEditXYMode.
        /// </summary>
        public const string RkStitchEditXYMode = "RkStitchEditXYMode";

        /// <summary>
        /// Defines the key id of RkStitchEditXMin.
        /// </summary>
        public const string RkStitchEditXMin = "RkStitchEditXMin";

        /// <summary>
        /// Defines the key id of RkStitchEditXMax.
        /// </summary>
        public const string RkStitchEditXMax = "RkStitchEditXMax";

        /// <summary>
        /// Defines the key id of RkStitchEditYMin.
        /// </summary>
        public const string RkStitchEditYMin = "RkStitchEditYMin";

        /// <summary>
        /// Defines the key id of RkStitchEditYMax.
        /// </summary>
        public const string RkStitchEditYMax = "RkStitchEditYMax";

        /// <summary>
        /// Defines the key id of RkStitchEditSetupImage.
        /// </summary>
        public const string RkStitchEditSetupImage = "RkStitchEditSetupImage";

        /// <summary>
        /// Defines the key id of RkStitchEditZGroup.
        /// </summary>
        public const string RkStitchEditZGroup = "RkStitchEditZGroup";

        /// <summary>
        /// Defines the key id of RkStitchEditZMode.
        /// </summary>
        public const string RkStitchEditZMode = "RkStitchEditZMode";

        /// <summary>
        /// Defines the key id of RkStitchEditZMin.
        /// </summary>
        public const string RkStitchEditZMin = "RkStitchEditZMin";

        /// <summary>
        /// Defines the key id of RkStitchEditGraphicsInputsGroup.
        /// </summary>
        public const string RkStitchEditGraphicsInputsGroup = "RkStitchEditGraphicsInputsGroup";

        /// <summary>
        /// Defines the key id of RkStitchEditGraphicsInputsShowInputRangeImages.
        /// </summary>
        public const string RkStitchEditGraphicsInputsShowInputRangeImages = "RkStitchEditGraphicsInputsShowInputRangeImages";

        /// <summary>
        /// Defines the key id of RkStitchEditGraphicsInputsShowInputGreyImages.
        /// </summary>
        public const string RkStitchEditGraphicsInputsShowInputGreyImages = "RkStitchEditGraphicsInputsShowInputGreyImages";

        /// <summary>
        /// Defines the key id of RkStitchEditGraphicsInputsShowSetupImage.
        /// </summary>
        public const string RkStitchEditGraphicsInputsShowSetupImage = "RkStitchEditGraphicsInputsShowSetupImage";

        /// <summary>
        /// Defines the key id of RkStitchEditGraphicsInputsShowDestinationRectangle.
        /// </summary>
        public const string RkStitchEditGraphicsInputsShowDestinationRectangle = "RkStitchEditGraphicsInputsShowDestinationRectangle";

        /// <summary>
        /// Defines the key id of RkStitchEditGraphicsResultsGroup.
        /// </summary>
        public const string RkStitchEditGraphicsResultsGroup = "RkStitchEditGraphicsResultsGroup";

        /// <summary>
        /// Defines the key id of RkStitchEditGraphicsResultsShowOutputRangeImage.
        /// </summary>
        public const string RkStitchEditGraphicsResultsShowOutputRangeImage = "RkStitchEditGraphicsResultsShowOutputRangeImage";

        /// <summary>
        /// Defines the key id of RkStitchEditGraphicsResultsShowOutputGreyImage.
        /// </summary>
        public const string RkStitchEditGraphicsResultsShowOutputGreyImage = "RkStitchEditGraphicsResultsShowOutputGreyImage";

        /// <summary>
        /// Defines the key id of RkStitchEditGraphicsDiagnosticsGroup.
        /// </summary>
        public const string RkStitchEditGraphicsDiagnosticsGroup = "RkStitchEditGraphicsDiagnosticsGroup";

        /// <summary>
        /// Defines the key id of RkStitchEditGraphicsDiagnosticsShowInputRangeImages.
        /// </summary>
        public const string RkStitchEditGraphicsDiagnosticsShowInputRangeImages = "RkStitchEditGraphicsDiagnosticsShowInputRangeImages";

        /// <summary>
        /// Defines the key id of RkStitchEditGraphicsDiagnosticsShowInputGreyImages.
        /// </summary>
        public const string RkStitchEditGraphicsDiagnosticsShowInputGreyImages = "RkStitchEditGraphicsDiagnosticsShowInputGreyImages";

        /// <summary>
        /// Defines the key id of RkStitchEditGraphicsDiagnosticsShowDestinationRectangle.
        /// </summary>
        public const string RkStitchEditGraphicsDiagnosticsShowDestinationRectangle = "RkStitchEditGraphicsDiagnosticsShowDestinationRectangle";

        /// <summary>
        /// Defines the key id of RkStitchEditInputVisionDataGridTip.
        /// </summary>
        public const string RkStitchEditInputVisionDataGridTip = "RkStitchEditInputVisionDataGridTip";

        /// <summary>
        /// Defines the key id of RkStitchEditOutputSpaceSourceTip.
        /// </summary>
        public const string RkStitchEditOutputSpaceSourceTip = "RkStitchEditOutputSpaceSourceTip";

        /// <summary>
        /// Defines the key id of RkStitchEditOutputSpaceName3DTip.
        /// </summary>
        public const string RkStitchEditOutputSpaceName3DTip = "RkStitchEditOutputSpaceName3DTip";

        /// <summary>
        /// Defines the key id of RkStitchEditOverlapModeTip.
        /// </summary>
        public const string RkStitchEditOverlapModeTip = "RkStitchEditOverlapModeTip";

        /// <summary>
        /// Defines the key id of RkStitchEditZContinuityThresholdEnabledTip.
        /// </summary>
        public const string RkStitchEditZContinuityThresholdEnabledTip = "RkStitchEditZContinuityThresholdEnabledTip";

        /// <summary>
        /// Defines the key id of RkStitchEditZContinuityThresholdTip.
        /// </summary>
        public const string RkStitchEditZContinuityThresholdTip = "RkStitchEditZContinuityThresholdTip";

        /// <summary>
        /// Defines the key id of RkStitchEditZConsistencyDistanceTip.
        /// </summary>
        public const string RkStitchEditZConsistencyDistanceTip = "RkStitchEditZConsistencyDistanceTip";

        /// <summary>
        /// Defines the key id of RkStitchEditEnableRangeImageTip.
        /// </summary>
        public const string RkStitchEditEnableRangeImageTip = "RkStitchEditEnableRangeImageTip";

        /// <summary>
        /// Defines the key id of RkStitchEditEnableGreyImageTip.
        /// </summary>
        public const string RkStitchEditEnableGreyImageTip = "RkStitchEditEnableGreyImageTip";

        /// <summary>
        /// Defines the key id of RkStitchEditScaleModeTip.
        /// </summary>
        public const string RkStitchEditScaleModeTip = "RkStitchEditScaleModeTip";

        /// <summary>
        /// Defines the key id of RkStitchEditScaleXTip.
        /// </summary>
        public const string RkStitchEditScaleXTip = "RkStitchEditScaleXTip";

        /// <summary>
        /// Defines the key id of RkStitchEditScaleYTip.
        /// </summary>
        public const string RkStitchEditScaleYTip = "RkStitchEditScaleYTip";

        /// <summary>
        /// Defines the key id of RkStitchEditScaleZTip.
        /// </summary>
        public const string RkStitchEditScaleZTip = "RkStitchEditScaleZTip";

        /// <summary>
        /// Defines the key id of RkStitchEditXYModeTip.
        /// </summary>
        public const string RkStitchEditXYModeTip = "RkStitchEditXYModeTip";

        /// <summary>
        /// Defines the key id of RkStitchEditXMinTip.
        /// </summary>
        public const string RkStitchEditXMinTip = "RkStitchEditXMinTip";

        /// <summary>
        /// Defines the key id of RkStitchEditXMaxTip.
        /// </summary>
        public const string RkStitchEditXMaxTip = "RkStitchEditXMaxTip";

        /// <summary>
        /// Defines the key id of RkStitchEditYMinTip.
        /// </summary>
        public const string RkStitchEditYMinTip = "RkStitchEditYMinTip";

        /// <summary>
        /// Defines the key id of RkStitchEditYMaxTip.
        /// </summary>
        public const string RkStitchEditYMaxTip = "RkStitchEditYMaxTip";

        /// <summary>
        /// Defines the key id of RkStitchEditClearSetupImageTip.
        /// </summary>
        public const string RkStitchEditClearSetupImageTip = "RkStitchEditClearSetupImageTip";

        /// <summary>
        /// Defines the key id of RkStitchEditComputeSetupImageTip.
        /// </summary>
        public const string RkStitchEditComputeSetupImageTip = "RkStitchEditComputeSetupImageTip";

        /// <summary>
        /// Defines the key id of RkStitchEditZModeTip.
        /// </summary>
        public const string RkStitchEditZModeTip = "RkStitchEditZModeTip";

        /// <summary>
        /// Defines the key id of RkStitchEditZMinTip.
        /// </summary>
        public const string RkStitchEditZMinTip = "RkStitchEditZMinTip";

        /// <summary>
        /// Defines the key id of RkStitchEditShowInputRangeImagesTip.
        /// </summary>
        public const string RkStitchEditShowInputRangeImagesTip = "RkStitchEditShowInputRangeImagesTip";

        /// <summary>
        /// Defines the key id of RkStitchEditShowInputGreyImagesTip.
        /// </summary>
        public const string RkStitchEditShowInputGreyImagesTip = "RkStitchEditShowInputGreyImagesTip";

        /// <summary>
        /// Defines the key id of RkStitchEditShowSetupImageTip.
        /// </summary>
        public const string RkStitchEditShowSetupImageTip = "RkStitchEditShowSetupImageTip";

        /// <summary>
        /// Defines the key id of RkStitchEditShowDestinationRectangleTip.
        /// </summary>
        public const string RkStitchEditShowDestinationRectangleTip = "RkStitchEditShowDestinationRectangleTip";

        /// <summary>
        /// Defines the key id of RkStitchEditShowOutputRangeImageTip.
        /// </summary>
        public const string RkStitchEditShowOutputRangeImageTip = "RkStitchEditShowOutputRangeImageTip";

        /// <summary>
        /// Defines the key id of RkStitchEditShowOutputGreyImageTip.
        /// </summary>
        public const string RkStitchEditShowOutputGreyImageTip = "RkStitchEditShowOutputGreyImageTip";

        /// <summary>
        /// Defines the key id of RkStitchEditDiagnosticShowInputRangeImagesTip.
        /// </summary>
        public const string RkStitchEditDiagnosticShowInputRangeImagesTip = "RkStitchEditDiagnosticShowInputRangeImagesTip";

        /// <summary>
        /// Defines the key id of RkStitchEditDiagnosticShowInputGreyImagesTip.
        /// </summary>
        public const string RkStitchEditDiagnosticShowInputGreyImagesTip = "RkStitchEditDiagnosticShowInputGreyImagesTip";

        /// <summary>
        /// Defines the key id of RkSitchEditDiagnosticShowDestinationRectangleTip.
        /// </summary>
        public const string RkSitchEditDiagnosticShowDestinationRectangleTip = "RkSitchEditDiagnosticShowDestinationRectangleTip";

        /// <summary>
        /// Defines the key id of RkStitchEditKeyColumnTip.
        /// </summary>
        public const string RkStitchEditKeyColumnTip = "RkStitchEditKeyColumnTip";

        /// <summary>
        /// Defines the key id of RkStitchEditPriorityColumnTip.
        /// </summary>
        public const string RkStitchEditPriorityColumnTip = "RkStitchEditPriorityColumnTip";
        #endregion
        #region Cog3D VisioDataStitchEditX and Cog3D VisionDataRerenderEditX
        /// <summary>
        /// Defines the key id of RkBrowsigatorCog3DVisionDataRerenderEditV2.
        /// </summary>
        public const string RkBrowsigatorCog3DVisionDataRerenderEditV2 = "RkBrowsigatorCog3DVisionDataRerenderEditV2";

        /// <summary>
        /// Defines the key id of RkRerenderEditGraphicsShowInputRangeImage.
        /// </summary>
        public const string RkRerenderEditGraphicsShowInputRangeImage = "RkRerenderEditGraphicsShowInputRangeImage";

        /// <summary>
        /// Defines the key id of RkRerenderEditGraphicsShowInputGreyImage.
        /// </summary>
        public const string RkRerenderEditGraphicsShowInputGreyImage = "RkRerenderEditGraphicsShowInputGreyImage";

        /// <summary>
        /// Defines the key id of RkRerenderEditShowInputRangeImageTip.
        /// </summary>
        public const string RkRerenderEditShowInputRangeImageTip = "RkRerenderEditShowInputRangeImageTip";

        /// <summary>
        /// Defines the key id of RkRerenderEditShowInputGreyImageTip.
        /// </summary>
        public const string RkRerenderEditShowInputGreyImageTip = "RkRerenderEditShowInputGreyImageTip";

        /// <summary>
        /// Defines the key id of RkRerenderEditDiagnosticShowInputRangeImageTip.
        /// </summary>
        public const string RkRerenderEditDiagnosticShowInputRangeImageTip = "RkRerenderEditDiagnosticShowInputRangeImageTip";

        /// <summary>
        /// Defines the key id of RkRerenderEditDiagnosticShowInputGreyImageTip.
        /// </summary>
        public const string RkRerenderEditDiagnosticShowInputGreyImageTip = "RkRerenderEditDiagnosticShowInputGreyImageTip";

        /// <summary>
        /// Defines the key id of RkRerenderEditDiagnosticShowDestinationRectangleTip.
        /// </summary>
        public const string RkRerenderEditDiagnosticShowDestinationRectangleTip = "RkRerenderEditDiagnosticShowDestinationRectangleTip";
        #endregion
        #region Cog3DPatMaxEditX
        /// <summary>
        /// Defines the key id of BrowsigatorCog3DPatMaxEditV2.
        /// </summary>
        public const string RkBrowsigatorCog3DPatMaxEditV2 = "RkBrowsigatorCog3DPatMaxEditV2";

        /// <summary>
        /// Defines the key id of RkAlignEditLoadPatternCaption.
        /// </summary>
        public const string RkAlignEditLoadPatternCaption = "RkAlignEditLoadPatternCaption";

        /// <summary>
        /// Defines the key id of RkAlignEditLoadPatternFilter.
        /// </summary>
        public const string RkAlignEditLoadPatternFilter = "RkAlignEditLoadPatternFilter";

        /// <summary>
        /// Defines the key id of RkAlignEditLoadPatternErrorCaption.
        /// </summary>
        public const string RkAlignEditLoadPatternErrorCaption = "RkAlignEditLoadPatternErrorCaption";

        /// <summary>
        /// Defines the key id of RkAlignEditLoadPatternErrorMsg1.
        /// </summary>
        public const string RkAlignEditLoadPatternErrorMsg1 = "RkAlignEditLoadPatternErrorMsg1";

        /// <summary>
        /// Defines the key id of RkAlignEditSavePatternCaption.
        /// </summary>
        public const string RkAlignEditSavePatternCaption = "RkAlignEditSavePatternCaption";

        /// <summary>
        /// Defines the key id of RkAlignEditSavePatternFilter.
        /// </summary>
        public const string RkAlignEditSavePatternFilter = "RkAlignEditSavePatternFilter";

        /// <summary>
        /// Defines the key id of RkAlignEditSavePatternErrorCaption.
        /// </summary>
        public const string RkAlignEditSavePatternErrorCaption = "RkAlignEditSavePatternErrorCaption";

        /// <summary>
        /// Defines the key id of RkAlignEditCaption.
        /// </summary>
        public const string RkAlignEditCaption = "RkAlignEditCaption";

        /// <summary>
        /// Defines the key id of RkAlignEditTrainVisionDataCaption.
        /// </summary>
        public const string RkAlignEditTrainVisionDataCaption = "RkAlignEditTrainVisionDataCaption";

        /// <summary>
        /// Defines the key id of RkAlignEditOriginCaption.
        /// </summary>
        public const string RkAlignEditOriginCaption = "RkAlignEditOriginCaption";

        /// <summary>
        /// Defines the key id of RkAlignEditSearchVisionDataCaption.
        /// </summary>
        public const string RkAlignEditSearchVisionDataCaption = "RkAlignEditSearchVisionDataCaption";

        /// <summary>
        /// Defines the key id of RkAlignEditResultsCaption.
        /// </summary>
        public const string RkAlignEditResultsCaption = "RkAlignEditResultsCaption";

        /// <summary>
        /// Defines the key id of RkAlignEditTrainParamsTab.
        /// </summary>
        public const string RkAlignEditTrainParamsTab = "RkAlignEditTrainParamsTab";

        /// <summary>
        /// Defines the key id of RkAlignEditTrainRegionTab.
        /// </summary>
        public const string RkAlignEditTrainRegionTab = "RkAlignEditTrainRegionTab";

        /// <summary>
        /// Defines the key id of RkAlignEditOriginTab.
        /// </summary>
        public const string RkAlignEditOriginTab = "RkAlignEditOriginTab";

        /// <summary>
        /// Defines the key id of RkAlignEditRunParamsTab.
        /// </summary>
        public const string RkAlignEditRunParamsTab = "RkAlignEditRunParamsTab";

        /// <summary>
        /// Defines the key id of RkAlignEditSearchRegionTab.
        /// </summary>
        public const string RkAlignEditSearchRegionTab = "RkAlignEditSearchRegionTab";

        /// <summary>
        /// Defines the key id of RkAlignEditGraphicsTab.
        /// </summary>
        public const string RkAlignEditGraphicsTab = "RkAlignEditGraphicsTab";

        /// <summary>
        /// Defines the key id of RkAlignEditResultsTab.
        /// </summary>
        public const string RkAlignEditResultsTab = "RkAlignEditResultsTab";

        /// <summary>
        /// Defines the key id of RkAlignEditToolStateNoPatternAttached.
        /// </summary>
        public const string RkAlignEditToolStateNoPatternAttached = "RkAlignEditToolStateNoPatternAttached";

        /// <summary>
        /// Defines the key id of RkAlignEditToolStateTrainedSimplePart.
        /// </summary>
        public const string RkAlignEditToolStateTrainedSimplePart = "RkAlignEditToolStateTrainedSimplePart";

        /// <summary>
        /// Defines the key id of RkAlignEditToolStateTrainedComplexPart.
        /// </summary>
        public const string RkAlignEditToolStateTrainedComplexPart = "RkAlignEditToolStateTrainedComplexPart";

        /// <summary>
        /// Defines the key id of RkAlignEditToolStateTrained.
        /// </summary>
        public const string RkAlignEditToolStateTrained = "RkAlignEditToolStateTrained";

        /// <summary>
        /// Defines the key id of RkAlignEditToolStateNoTrainVisionData.
        /// </summary>
        public const string RkAlignEditToolStateNoTrainVisionData = "RkAlignEditToolStateNoTrainVisionData";

        /// <summary>
        /// Defines the key id of RkAlignEditToolStateUntrained.
        /// </summary>
        public const string RkAlignEditToolStateUntrained = "RkAlignEditToolStateUntrained";

        /// <summary>
        /// Defines the key id of RkAlignEditResultsCount.
        /// </summary>
        public const string RkAlignEditResultsCount = "RkAlignEditResultsCount";

        /// <summary>
        /// Defines the key id of RkAlignEditSingleResult.
        /// </summary>
        public const string RkAlignEditSingleResult = "RkAlignEditSingleResult";

        /// <summary>
        /// Defines the key id of RkAlignEditColumnHeaders.
        /// </summary>
        public const string RkAlignEditColumnHeaders = "RkAlignEditColumnHeaders";

        /// <summary>
        /// Defines the key id of RkAlignEditEulerX.
        /// </summary>
        public const string RkAlignEditEulerX = "RkAlignEditEulerX";

        /// <summary>
        /// Defines the key id of RkAlignEditEulerY.
        /// </summary>
        public const string RkAlignEditEulerY = "RkAlignEditEulerY";

        /// <summary>
        /// Defines the key id of RkAlignEditEulerZ.
        /// </summary>
        public const string RkAlignEditEulerZ = "RkAlignEditEulerZ";

        /// <summary>
        /// Defines the key id of RkAlignEditEulerZMoved.
        /// </summary>
        public const string RkAlignEditEulerZMoved = "RkAlignEditEulerZMoved";

        /// <summary>
        /// Defines the key id of RkAlignEditEulerPELVILIA.
        /// </summary>
        public const string RkAlignEditEulerPELVILIA = "RkAlignEditEulerPELVILIA";

        /// <summary>
        /// Defines the key id of RkAlignEditEulerZYZMovingAxes.
        /// </summary>
        public const string RkAlignEditEulerZYZMovingAxes = "RkAlignEditEulerZYZMovingAxes";

        /// <summary>
        /// Defines the key id of RkAlignEditSimplePart.
        /// </summary>
        public const string RkAlignEditSimplePart = "RkAlignEditSimplePart";

        /// <summary>
        /// Defines the key id of RkAlignEditComplexPart.
        /// </summary>
        public const string RkAlignEditComplexPart = "RkAlignEditComplexPart";

        /// <summary>
        /// Defines the key id of RkAlignEditUseTrained.
        /// </summary>
        public const string RkAlignEditUseTrained = "RkAlignEditUseTrained";

        /// <summary>
        /// Defines the key id of RkAlignEditAutoSelect.
        /// </summary>
        public const string RkAlignEditAutoSelect = "RkAlignEditAutoSelect";

        /// <summary>
        /// Defines the key id of RkAlignEditOrigin.
        /// </summary>
        public const string RkAlignEditOrigin = "RkAlignEditOrigin";

        /// <summary>
        /// Defines the key id of RkAlignEditBoundingBoxCorners.
        /// </summary>
        public const string RkAlignEditBoundingBoxCorners = "RkAlignEditBoundingBoxCorners";

        /// <summary>
        /// Defines the key id of RkAlignEditNone.
        /// </summary>
        public const string RkAlignEditNone = "RkAlignEditNone";

        /// <summary>
        /// Defines the key id of RkAlignEditNumberToFind.
        /// </summary>
        public const string RkAlignEditNumberToFind = "RkAlignEditNumberToFind";

        /// <summary>
        /// Defines the key id of RkAlignEditAcceptThreshold.
        /// </summary>
        public const string RkAlignEditAcceptThreshold = "RkAlignEditAcceptThreshold";

        /// <summary>
        /// Defines the key id of RkAlignEditClutterMultiplier.
        /// </summary>
        public const string RkAlignEditClutterMultiplier = "RkAlignEditClutterMultiplier";

        /// <summary>
        /// Defines the key id of RkAlignEditZoneAngleDecomposition.
        /// </summary>
        public const string RkAlignEditZoneAngleDecomposition = "RkAlignEditZoneAngleDecomposition";

        /// <summary>
        /// Defines the key id of RkAlignEditTimeout.
        /// </summary>
        public const string RkAlignEditTimeout = "RkAlignEditTimeout";

        /// <summary>
        /// Defines the key id of RkAlignEditMilliseconds.
        /// </summary>
        public const string RkAlignEditMilliseconds = "RkAlignEditMilliseconds";

        /// <summary>
        /// Defines the key id of RkAlignEditLocationConstraintMode.
        /// </summary>
        public const string RkAlignEditLocationConstraintMode = "RkAlignEditLocationConstraintMode";

        /// <summary>
        /// Defines the key id of RkAlignEditZoneAngle.
        /// </summary>
        public const string RkAlignEditZoneAngle = "RkAlignEditZoneAngle";

        /// <summary>
        /// Defines the key id of RkAlignEditLow.
        /// </summary>
        public const string RkAlignEditLow = "RkAlignEditLow";

        /// <summary>
        /// Defines the key id of RkAlignEditHigh.
        /// </summary>
        public const string RkAlignEditHigh = "RkAlignEditHigh";

        /// <summary>
        /// Defines the key id of RkAlignEditOverlap.
        /// </summary>
        public const string RkAlignEditOverlap = "RkAlignEditOverlap";

        /// <summary>
        /// Defines the key id of RkAlignEditPELVILIAOverlap.
        /// </summary>
        public const string RkAlignEditPELVILIAOverlap = "RkAlignEditPELVILIAOverlap";

        /// <summary>
        /// Defines the key id of RkAlignEditSaveTrainedVisionDataInResults.
        /// </summary>
        public const string RkAlignEditSaveTrainedVisionDataInResults = "RkAlignEditSaveTrainedVisionDataInResults";

        /// <summary>
        /// Defines the key id of RkAlignEditPattern.
        /// </summary>
        public const string RkAlignEditPattern = "RkAlignEditPattern";

        /// <summary>
        /// Defines the key id of RkAlignEditLoadPattern.
        /// </summary>
        public const string RkAlignEditLoadPattern = "RkAlignEditLoadPattern";

        /// <summary>
        /// Defines the key id of RkAlignEditSavePattern.
        /// </summary>
        public const string RkAlignEditSavePattern = "RkAlignEditSavePattern";

        /// <summary>
        /// Defines the key id of RkAlignEditGranularity.
        /// </summary>
        public const string RkAlignEditGranularity = "RkAlignEditGranularity";

        /// <summary>
        /// Defines the key id of RkAlignEditTrainTimeout.
        /// </summary>
        public const string RkAlignEditTrainTimeout = "RkAlignEditTrainTimeout";

        /// <summary>
        /// Defines the key id of RkAlignEditTrain.
        /// </summary>
        public const string RkAlignEditTrain = "RkAlignEditTrain";

        /// <summary>
        /// Defines the key id of RkAlignEditGrabTrainVisionData.
        /// </summary>
        public const string RkAlignEditGrabTrainVisionData = "RkAlignEditGrabTrainVisionData";

        /// <summary>
        /// Defines the key id of RkAlignEditCenterOrigin.
        /// </summary>
        public const string RkAlignEditCenterOrigin = "RkAlignEditCenterOrigin";

        /// <summary>
        /// Defines the key id of RkAlignEditAlignOrigin.
        /// </summary>
        public const string RkAlignEditAlignOrigin = "RkAlignEditAlignOrigin";

        /// <summary>
        /// Defines the key id of RkAlignEditAuto.
        /// </summary>
        public const string RkAlignEditAuto = "RkAlignEditAuto";

        /// <summary>
        /// Defines the key id of RkAlignEditTranslation.
        /// </summary>
        public const string RkAlignEditTranslation = "RkAlignEditTranslation";

        /// <summary>
        /// Defines the key id of RkAlignEditRotation.
        /// </summary>
        public const string RkAlignEditRotation = "RkAlignEditRotation";

        /// <summary>
        /// Defines the key id of RkAlignEditFloatingDisplay.
        /// </summary>
        public const string RkAlignEditFloatingDisplay = "RkAlignEditFloatingDisplay";

        /// <summary>
        /// Defines the key id of RkAlignEditX.
        /// </summary>
        public const string RkAlignEditX = "RkAlignEditX";

        /// <summary>
        /// Defines the key id of RkAlignEditY.
        /// </summary>
        public const string RkAlignEditY = "RkAlignEditY";

        /// <summary>
        /// Defines the key id of RkAlignEditZ.
        /// </summary>
        public const string RkAlignEditZ = "RkAlignEditZ";

        /// <summary>
        /// Defines the key id of RkAlignEditRegionShape.
        /// </summary>
        public const string RkAlignEditRegionShape = "RkAlignEditRegionShape";

        /// <summary>
        /// Defines the key id of RkAlignEditRegionShapeNone.
        /// </summary>
        public const string RkAlignEditRegionShapeNone = "RkAlignEditRegionShapeNone";

        /// <summary>
        /// Defines the key id of RkAlignEditRegionShapeBox.
        /// </summary>
        public const string RkAlignEditRegionShapeBox = "RkAlignEditRegionShapeBox";

        /// <summary>
        /// Defines the key id of RkAlignEditRegionSize.
        /// </summary>
        public const string RkAlignEditRegionSize = "RkAlignEditRegionSize";

        /// <summary>
        /// Defines the key id of RkAlignEditDiagnostics.
        /// </summary>
        public const string RkAlignEditDiagnostics = "RkAlignEditDiagnostics";

        /// <summary>
        /// Defines the key id of RkAlignEditShowInputVisionDataByReference.
        /// </summary>
        public const string RkAlignEditShowInputVisionDataByReference = "RkAlignEditShowInputVisionDataByReference";

        /// <summary>
        /// Defines the key id of RkAlignEditSSN3DNormal.
        /// </summary>
        public const string RkAlignEditSSN3DNormal = "RkAlignEditSSN3DNormal";

        /// <summary>
        /// Defines the key id of RkAlignEditResultShowPose.
        /// </summary>
        public const string RkAlignEditResultShowPose = "RkAlignEditResultShowPose";

        /// <summary>
        /// Defines the key id of RkAlignEditResultShowBoundingBox.
        /// </summary>
        public const string RkAlignEditResultShowBoundingBox = "RkAlignEditResultShowBoundingBox";

        /// <summary>
        /// Defines the key id of RkAlignEditResultShowTrainedModel.
        /// </summary>
        public const string RkAlignEditResultShowTrainedModel = "RkAlignEditResultShowTrainedModel";

        /// <summary>
        /// Defines the key id of RkAlignEditResultDisplayVertices.
        /// </summary>
        public const string RkAlignEditResultDisplayVertices = "RkAlignEditResultDisplayVertices";

        /// <summary>
        /// Defines the key id of RkAlignEditResultDisplaySurface.
        /// </summary>
        public const string RkAlignEditResultDisplaySurface = "RkAlignEditResultDisplaySurface";

        /// <summary>
        /// Defines the key id of RkAlignEditResultOpacity.
        /// </summary>
        public const string RkAlignEditResultOpacity = "RkAlignEditResultOpacity";

        /// <summary>
        /// Defines the key id of RkAlignEditResultOpacityTipText.
        /// </summary>
        public const string RkAlignEditResultOpacityTipText = "RkAlignEditResultOpacityTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditSSN3DTipCurrentSSN3D.
        /// </summary>
        public const string RkAlignEditSSN3DTipCurrentSSN3D = "RkAlignEditSSN3DTipCurrentSSN3D";

        /// <summary>
        /// Defines the key id of RkAlignEditDegRadTipText.
        /// </summary>
        public const string RkAlignEditDegRadTipText = "RkAlignEditDegRadTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditPatternTipText.
        /// </summary>
        public const string RkAlignEditPatternTipText = "RkAlignEditPatternTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditGranularityAutoSelectTipText.
        /// </summary>
        public const string RkAlignEditGranularityAutoSelectTipText = "RkAlignEditGranularityAutoSelectTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditGranularityTipText.
        /// </summary>
        public const string RkAlignEditGranularityTipText = "RkAlignEditGranularityTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditTrainTimeoutEnabledTipText.
        /// </summary>
        public const string RkAlignEditTrainTimeoutEnabledTipText = "RkAlignEditTrainTimeoutEnabledTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditTrainTimeoutTipText.
        /// </summary>
        public const string RkAlignEditTrainTimeoutTipText = "RkAlignEditTrainTimeoutTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditTrainTipText.
        /// </summary>
        public const string RkAlignEditTrainTipText = "RkAlignEditTrainTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditGrabTrainVisionDataTipText.
        /// </summary>
        public const string RkAlignEditGrabTrainVisionDataTipText = "RkAlignEditGrabTrainVisionDataTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditLoadPatternTipText.
        /// </summary>
        public const string RkAlignEditLoadPatternTipText = "RkAlignEditLoadPatternTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditSavePatternTipText.
        /// </summary>
        public const string RkAlignEditSavePatternTipText = "RkAlignEditSavePatternTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditCenterOriginTipText.
        /// </summary>
        public const string RkAlignEditCenterOriginTipText = "RkAlignEditCenterOriginTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditAlignOriginTipText.
        /// </summary>
        public const string RkAlignEditAlignOriginTipText = "RkAlignEditAlignOriginTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditNumberToFindTipText.
        /// </summary>
        public const string RkAlignEditNumberToFindTipText = "RkAlignEditNumberToFindTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditAcceptThresholdTipText.
        /// </summary>
        public const string RkAlignEditAcceptThresholdTipText = "RkAlignEditAcceptThresholdTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditClutterMultiplierTipText.
        /// </summary>
        public const string RkAlignEditClutterMultiplierTipText = "RkAlignEditClutterMultiplierTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditTimeoutEnabledTipText.
        /// </summary>
        public const string RkAlignEditTimeoutEnabledTipText = "RkAlignEditTimeoutEnabledTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditTimeoutTipText.
        /// </summary>
        public const string RkAlignEditTimeoutTipText = "RkAlignEditTimeoutTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditLocationConstraintModeTipText.
        /// </summary>
        public const string RkAlignEditLocationConstraintModeTipText = "RkAlignEditLocationConstraintModeTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditSaveTrainedVisionDataInResultsTipText.
        /// </summary>
        public const string RkAlignEditSaveTrainedVisionDataInResultsTipText = "RkAlignEditSaveTrainedVisionDataInResultsTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditZoneAngleDecompositionTipText.
        /// </summary>
        public const string RkAlignEditZoneAngleDecompositionTipText = "RkAlignEditZoneAngleDecompositionTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditFirstPELVILIATipText.
        /// </summary>
        public const string RkAlignEditFirstPELVILIATipText = "RkAlignEditFirstPELVILIATipText";

        /// <summary>
        /// Defines the key id of RkAlignEditFirstPELVILIALowTipText.
        /// </summary>
        public const string RkAlignEditFirstPELVILIALowTipText = "RkAlignEditFirstPELVILIALowTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditFirstPELVILIAHighTipText.
        /// </summary>
        public const string RkAlignEditFirstPELVILIAHighTipText = "RkAlignEditFirstPELVILIAHighTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditFirstPELVILIAOverlapTipText.
        /// </summary>
        public const string RkAlignEditFirstPELVILIAOverlapTipText = "RkAlignEditFirstPELVILIAOverlapTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditSecondPELVILIATipText.
        /// </summary>
        public const string RkAlignEditSecondPELVILIATipText = "RkAlignEditSecondPELVILIATipText";

        /// <summary>
        /// Defines the key id of RkAlignEditSecondPELVILIALowTipText.
        /// </summary>
        public const string RkAlignEditSecondPELVILIALowTipText = "RkAlignEditSecondPELVILIALowTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditSecondPELVILIAHighTipText.
        /// </summary>
        public const string RkAlignEditSecondPELVILIAHighTipText = "RkAlignEditSecondPELVILIAHighTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditSecondPELVILIAOverlapTipText.
        /// </summary>
        public const string RkAlignEditSecondPELVILIAOverlapTipText = "RkAlignEditSecondPELVILIAOverlapTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditThirdPELVILIATipText.
        /// </summary>
        public const string RkAlignEditThirdPELVILIATipText = "RkAlignEditThirdPELVILIATipText";

        /// <summary>
        /// Defines the key id of RkAlignEditThirdPELVILIALowTipText.
        /// </summary>
        public const string RkAlignEditThirdPELVILIALowTipText = "RkAlignEditThirdPELVILIALowTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditThirdPELVILIAHighTipText.
        /// </summary>
        public const string RkAlignEditThirdPELVILIAHighTipText = "RkAlignEditThirdPELVILIAHighTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditThirdPELVILIAOverlapTipText.
        /// </summary>
        public const string RkAlignEditThirdPELVILIAOverlapTipText = "RkAlignEditThirdPELVILIAOverlapTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditFirstZYZMovingAxesTipText.
        /// </summary>
        public const string RkAlignEditFirstZYZMovingAxesTipText = "RkAlignEditFirstZYZMovingAxesTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditFirstZYZMovingAxesLowTipText.
        /// </summary>
        public const string RkAlignEditFirstZYZMovingAxesLowTipText = "RkAlignEditFirstZYZMovingAxesLowTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditFirstZYZMovingAxesHighTipText.
        /// </summary>
        public const string RkAlignEditFirstZYZMovingAxesHighTipText = "RkAlignEditFirstZYZMovingAxesHighTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditFirstZYZMovingAxesOverlapTipText.
        /// </summary>
        public const string RkAlignEditFirstZYZMovingAxesOverlapTipText = "RkAlignEditFirstZYZMovingAxesOverlapTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditSecondZYZMovingAxesTipText.
        /// </summary>
        public const string RkAlignEditSecondZYZMovingAxesTipText = "RkAlignEditSecondZYZMovingAxesTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditSecondZYZMovingAxesLowTipText.
        /// </summary>
        public const string RkAlignEditSecondZYZMovingAxesLowTipText = "RkAlignEditSecondZYZMovingAxesLowTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditSecondZYZMovingAxesHighTipText.
        /// </summary>
        public const string RkAlignEditSecondZYZMovingAxesHighTipText = "RkAlignEditSecondZYZMovingAxesHighTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditSecondZYZMovingAxesOverlapTipText.
        /// </summary>
        public const string RkAlignEditSecondZYZMovingAxesOverlapTipText = "RkAlignEditSecondZYZMovingAxesOverlapTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditThirdZYZMovingAxesTipText.
        /// </summary>
        public const string RkAlignEditThirdZYZMovingAxesTipText = "RkAlignEditThirdZYZMovingAxesTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditThirdZYZMovingAxesLowTipText.
        /// </summary>
        public const string RkAlignEditThirdZYZMovingAxesLowTipText = "RkAlignEditThirdZYZMovingAxesLowTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditThirdZYZMovingAxesHighTipText.
        /// </summary>
        public const string RkAlignEditThirdZYZMovingAxesHighTipText = "RkAlignEditThirdZYZMovingAxesHighTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditThirdZYZMovingAxesOverlapTipText.
        /// </summary>
        public const string RkAlignEditThirdZYZMovingAxesOverlapTipText = "RkAlignEditThirdZYZMovingAxesOverlapTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditPELVILIAOverlapTipText.
        /// </summary>
        public const string RkAlignEditPELVILIAOverlapTipText = "RkAlignEditPELVILIAOverlapTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditDiagnosticsShowInputVisionDataByReferenceTipText.
        /// </summary>
        public const string RkAlignEditDiagnosticsShowInputVisionDataByReferenceTipText = "RkAlignEditDiagnosticsShowInputVisionDataByReferenceTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditRegionShapeTipText.
        /// </summary>
        public const string RkAlignEditRegionShapeTipText = "RkAlignEditRegionShapeTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditRegionSizeXTipText.
        /// </summary>
        public const string RkAlignEditRegionSizeXTipText = "RkAlignEditRegionSizeXTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditRegionSizeXMinusTipText.
        /// </summary>
        public const string RkAlignEditRegionSizeXMinusTipText = "RkAlignEditRegionSizeXMinusTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditRegionSizeXPlusTipText.
        /// </summary>
        public const string RkAlignEditRegionSizeXPlusTipText = "RkAlignEditRegionSizeXPlusTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditRegionSizeYTipText.
        /// </summary>
        public const string RkAlignEditRegionSizeYTipText = "RkAlignEditRegionSizeYTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditRegionSizeYMinusTipText.
        /// </summary>
        public const string RkAlignEditRegionSizeYMinusTipText = "RkAlignEditRegionSizeYMinusTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditRegionSizeYPlusTipText.
        /// </summary>
        public const string RkAlignEditRegionSizeYPlusTipText = "RkAlignEditRegionSizeYPlusTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditRegionSizeZTipText.
        /// </summary>
        public const string RkAlignEditRegionSizeZTipText = "RkAlignEditRegionSizeZTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditRegionSizeZMinusTipText.
        /// </summary>
        public const string RkAlignEditRegionSizeZMinusTipText = "RkAlignEditRegionSizeZMinusTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditRegionSizeZPlusTipText.
        /// </summary>
        public const string RkAlignEditRegionSizeZPlusTipText = "RkAlignEditRegionSizeZPlusTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditTranslationXTipText.
        /// </summary>
        public const string RkAlignEditTranslationXTipText = "RkAlignEditTranslationXTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditTranslationXMinusTipText.
        /// </summary>
        public const string RkAlignEditTranslationXMinusTipText = "RkAlignEditTranslationXMinusTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditTranslationXPlusTipText.
        /// </summary>
        public const string RkAlignEditTranslationXPlusTipText = "RkAlignEditTranslationXPlusTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditTranslationYTipText.
        /// </summary>
        public const string RkAlignEditTranslationYTipText = "RkAlignEditTranslationYTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditTranslationYMinusTipText.
        /// </summary>
        public const string RkAlignEditTranslationYMinusTipText = "RkAlignEditTranslationYMinusTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditTranslationYPlusTipText.
        /// </summary>
        public const string RkAlignEditTranslationYPlusTipText = "RkAlignEditTranslationYPlusTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditTranslationZTipText.
        /// </summary>
        public const string RkAlignEditTranslationZTipText = "RkAlignEditTranslationZTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditTranslationZMinusTipText.
        /// </summary>
        public const string RkAlignEditTranslationZMinusTipText = "RkAlignEditTranslationZMinusTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditTranslationZPlusTipText.
        /// </summary>
        public const string RkAlignEditTranslationZPlusTipText = "RkAlignEditTranslationZPlusTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditRotationXTipText.
        /// </summary>
        public const string RkAlignEditRotationXTipText = "RkAlignEditRotationXTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditRotationXMinusTipText.
        /// </summary>
        public const string RkAlignEditRotationXMinusTipText = "RkAlignEditRotationXMinusTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditRotationXPlusTipText.
        /// </summary>
        public const string RkAlignEditRotationXPlusTipText = "RkAlignEditRotationXPlusTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditRotationYTipText.
        /// </summary>
        public const string RkAlignEditRotationYTipText = "RkAlignEditRotationYTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditRotationYMinusTipText.
        /// </summary>
        public const string RkAlignEditRotationYMinusTipText = "RkAlignEditRotationYMinusTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditRotationYPlusTipText.
        /// </summary>
        public const string RkAlignEditRotationYPlusTipText = "RkAlignEditRotationYPlusTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditRotationZTipText.
        /// </summary>
        public const string RkAlignEditRotationZTipText = "RkAlignEditRotationZTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditRotationZMinusTipText.
        /// </summary>
        public const string RkAlignEditRotationZMinusTipText = "RkAlignEditRotationZMinusTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditRotationZPlusTipText.
        /// </summary>
        public const string RkAlignEditRotationZPlusTipText = "RkAlignEditRotationZPlusTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditLaunchFloating3DDisplayTrainRegionTipText.
        /// </summary>
        public const string RkAlignEditLaunchFloating3DDisplayTrainRegionTipText = "RkAlignEditLaunchFloating3DDisplayTrainRegionTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditLaunchFloating3DDisplayOriginTipText.
        /// </summary>
        public const string RkAlignEditLaunchFloating3DDisplayOriginTipText = "RkAlignEditLaunchFloating3DDisplayOriginTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditLaunchFloating3DDisplaySearchRegionTipText.
        /// </summary>
        public const string RkAlignEditLaunchFloating3DDisplaySearchRegionTipText = "RkAlignEditLaunchFloating3DDisplaySearchRegionTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditLaunchFloating3DDisplayResultsTipText.
        /// </summary>
        public const string RkAlignEditLaunchFloating3DDisplayResultsTipText = "RkAlignEditLaunchFloating3DDisplayResultsTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditResultShowPoseTipText.
        /// </summary>
        public const string RkAlignEditResultShowPoseTipText = "RkAlignEditResultShowPoseTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditResultShowBoundingBoxTipText.
        /// </summary>
        public const string RkAlignEditResultShowBoundingBoxTipText = "RkAlignEditResultShowBoundingBoxTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditResultShowTrainedModelTipText.
        /// </summary>
        public const string RkAlignEditResultShowTrainedModelTipText = "RkAlignEditResultShowTrainedModelTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditResultDisplayVerticesTipText.
        /// </summary>
        public const string RkAlignEditResultDisplayVerticesTipText = "RkAlignEditResultDisplayVerticesTipText";

        /// <summary>
        /// Defines the key id of RkAlignEditResultDisplaySurfaceTipText.
        /// </summary>
        public const string RkAlignEditResultDisplaySurfaceTipText = "RkAlignEditResultDisplaySurfaceTipText";
        #endregion
    }
}
