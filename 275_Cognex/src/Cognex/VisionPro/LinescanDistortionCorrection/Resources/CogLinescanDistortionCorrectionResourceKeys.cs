/*
 * Defines public static string keys, each equal to its own field name, for the help file, the
 * seven linescan distortion correction exceptions and three annotation texts. Warning 1591, the
 * compiler's missing XML comment warning for public members, is turned off around the fields so
 * they need no doc comments.
 */
using Cognex.VisionPro.Exceptions.Internal;

namespace Cognex.VisionPro.LinescanDistortionCorrection.Resources
{
    /// <summary>
    /// Resource keys for LinescanDistortionCorrection.
    /// </summary>
    public class CogLinescanDistortionCorrectionResourceKeys
    {
#pragma warning disable 1591
        /// <summary>
        /// Each group is one public static string declaration spread over several lines, with its
        /// fields separated by commas. A key added to a group must keep the comma before it and the
        /// closing semicolon at the group's end.
        /// </summary>
        public

        // Help File key
        static
            string
        RkHelpFile = "RkHelpFile";


        // Exceptions
        public static
            string
        RkCogLinescanDistortionCorrectionTrainPositionsNotInIncreasingOrderException = "RkCogLinescanDistortionCorrectionTrainPositionsNotInIncreasingOrderException",

              RkCogLinescanDistortionCorrectionTrainPositionOutsideXSpanException = "RkCogLinescanDistortionCorrectionTrainPositionOutsideXSpanException",

              RkCogLinescanDistortionCorrectionTooFewTrainPositionsException = "RkCogLinescanDistortionCorrectionTooFewTrainPositionsException",

              RkCogLinescanDistortionCorrectionExtrapolatedPositionsDoNotFillXSpanException = "RkCogLinescanDistortionCorrectionExtrapolatedPositionsDoNotFillXSpanException",

              RkCogLinescanDistortionCorrectionTrainImageHasTooFewFeaturesException = "RkCogLinescanDistortionCorrectionTrainImageHasTooFewFeaturesException",

              RkCogLinescanDistortionCorrectionTrainImageNotStripedException = "RkCogLinescanDistortionCorrectionTrainImageNotStripedException",

              RkCogLinescanDistortionCorrectionInputImageDoesNotContainXSpanException = "RkCogLinescanDistortionCorrectionInputImageDoesNotContainXSpanException";

        // Annotation Text
        public static
            string
        RkOutputImageAnnotation = "RkOutputImageAnnotation",
                RkTrainXSpanAnnotation = "RkTrainXSpanAnnotation",
                RkTrainPositionsAnnotation = "RkTrainPositionsAnnotation";

#pragma warning restore 1591
    }
}
