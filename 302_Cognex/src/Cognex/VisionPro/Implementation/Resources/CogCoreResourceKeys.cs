/*
 * Holds the names of string resources as public static string fields, one per message or label, so
 * callers can pass a field instead of typing the key. Each field's value is its own name spelled
 * identically. The class has no instance state: its members are reached through the class name,
 * and creating an instance adds nothing.
 */
namespace Cognex.VisionPro.Implementation.Resources
{
    /// <summary>
    /// Resource keys for the CogCore.
    /// </summary>
    public class CogCoreResourceKeys
    {
        /// <summary>
        /// A default empty CogCoreResourceKeys constructor (used solely to instantiate instances for use of its static, read-only class members).
        /// </summary>
        public CogCoreResourceKeys()
        {

        }
        #region Strings

		/// <summary>
		/// The fields are static but not readonly, so code anywhere can assign a different string
		/// to one, and every later reader of that field sees it. Because each value is a literal,
		/// renaming a field leaves its key unchanged unless the string is edited too.
		/// </summary>
		public static string RkHelpFile = "RkHelpFile";
		/// <summary>
		/// Trailing suffixes such as _3, _2 and _1 are part of the key string itself, so a key with
		/// a suffix and one without it would be different entries.
		/// </summary>
		public static string RkInvalidArgRange_3 = "RkInvalidArgRange_3";
		public static string RkInvalidArgRangeEx_3 = "RkInvalidArgRangeEx_3";
		public static string RkInvalidArgGEandLT_3 = "RkInvalidArgGEandLT_3";
		public static string RkInvalidArgGTandLE_3 = "RkInvalidArgGTandLE_3";
		public static string RkInvalidArgBinary_3 = "RkInvalidArgBinary_3";
		public static string RkInvalidArgGT_2 = "RkInvalidArgGT_2";
		public static string RkInvalidArgGE_2 = "RkInvalidArgGE_2";
		public static string RkInvalidArgLT_2 = "RkInvalidArgLT_2";
		public static string RkInvalidArgLE_2 = "RkInvalidArgLE_2";
		public static string RkInvalidArgNE_2 = "RkInvalidArgNE_2";
		public static string RkInvalidArgGTandNE_3 = "RkInvalidArgGTandNE_3";
		public static string RkInvalidArgEnum_1 = "RkInvalidArgEnum_1";
		public static string RkInvalidArgORCombination_2 = "RkInvalidArgORCombination_2";
		public static string RkInvalidArgNull_1 = "RkInvalidArgNull_1";
		public static string RkInvalidArgArrayDim1_1 = "RkInvalidArgArrayDim1_1";
		public static string RkInvalidArgArrayDim2_1 = "RkInvalidArgArrayDim2_1";
		public static string RkInvalidArgArrayBounds_3 = "RkInvalidArgArrayBounds_3";
		public static string RkInvalidArgArrayBounds1_3 = "RkInvalidArgArrayBounds1_3";
		public static string RkInvalidArgArrayBounds2_3 = "RkInvalidArgArrayBounds2_3";
		public static string RkInvalidArgArrayType_2 = "RkInvalidArgArrayType_2";
		public static string RkInvalidArgArrayBoundsDiffer_2 = "RkInvalidArgArrayBoundsDiffer_2";
		public static string RkInvalidArgImgNoPixels_1 = "RkInvalidArgImgNoPixels_1";
		public static string RkInvalidArgImgWidthGE_2 = "RkInvalidArgImgWidthGE_2";
		public static string RkInvalidArgImgHeightGE_2 = "RkInvalidArgImgHeightGE_2";
		/// <summary>
		/// Keys are compared as whole strings, so RkRegionNoPixels and RkRegionTooFewPixels_1 share
		/// a stem but are unrelated entries.
		/// </summary>
		public static string RkRegionNoPixels = "RkRegionNoPixels";
		public static string RkRegionTooFewPixels_1 = "RkRegionTooFewPixels_1";
		public static string RkRegionTooManyPixels = "RkRegionTooManyPixels";
		public static string RkLegacyFormatNotSupported = "RkLegacyFormatNotSupported";
		public static string RkCantLoadLegacyFormatObject = "RkCantLoadLegacyFormatObject";
		public static string RkCantLoadLegacyFormatReader = "RkCantLoadLegacyFormatReader";
		public static string RkCogFitInsufficientPointsException = "RkCogFitInsufficientPointsException";
		public static string RkCogFitAmbiguousDataException = "RkCogFitAmbiguousDataException";
		public static string RkCogDataAnalysisNoSamplesException = "RkCogDataAnalysisNoSamplesException";
		public static string RkCogDataAnalysisAllInvalidValuesException = "RkCogDataAnalysisAllInvalidValuesException";
		public static string RkCogMaximizerCancelledException = "RkCogMaximizerCancelledException";
		public static string RkCogShapeExtractNoProximityShapeException = "RkCogShapeExtractNoProximityShapeException";
		public static string RkCogShapeExtractNoOpenShapesException = "RkCogShapeExtractNoOpenShapesException";
		public static string RkColorSpaceIncompatible_1 = "RkColorSpaceIncompatible_1";
		public static string RkRegionModeInvalid = "RkRegionModeInvalid";
		public static string RkValueOutOfColorRangeLimits = "RkValueOutOfColorRangeLimits";
		public static string RkStrInputImage = "RkStrInputImage";
		public static string RkStrColorRegion = "RkStrColorRegion";
		public static string RkStrRegion = "RkStrRegion";
		public static string RkStrTrainImage = "RkStrTrainImage";
		public static string RkStrTrainRegion = "RkStrTrainRegion";
		public static string RkStrPointMarker = "RkStrPointMarker";
        public static string RkRootFromBlendingNull = "RkRootFromBlendingNull";

        /// <summary>
        /// Each of these keys is a separate static field; adding one means adding a field whose
        /// string equals its name, as the rest do.
        /// </summary>
        public static string RkInvalidArgumentWidth = "RkInvalidArgumentWidth";
        public static string RkInvalidArgumentHeight = "RkInvalidArgumentHeight";
        public static string RkCouldNotAllocateBlendingBuffer = "RkCouldNotAllocateBlendingBuffer";

        public static string RkBufferAllocationFail = "RkBufferAllocationFail";
        public static string RkBufferNotAllocated = "RkBufferNotAllocated";

        public static string RkInvalidOperationException_Width = "RkInvalidOperationException_Width";
        public static string RkInvalidOperationException_Height = "RkInvalidOperationException_Height";
        public static string RkBufferNumZero = "RkBufferNumZero";
        public static string RkInvalidOperationException_DstWidth = "RkInvalidOperationException_DstWidth";
        public static string RkInvalidOperationException_DstHeight = "RkInvalidOperationException_DstHeight";
        public static string RkInvalidOperationException_DstMskWidth = "RkInvalidOperationException_DstMskWidth";
        public static string RkInvalidOperationException_DstMskHeight = "RkInvalidOperationException_DstMskHeight";

        /// <summary>
        /// The last key in the Strings region; new keys placed before the region's end stay grouped
        /// with the others.
        /// </summary>
        public static string RkFeatureNotAvailableIn32Bit = "RkFeatureNotAvailableIn32Bit";
        #endregion Strings
    }
}
