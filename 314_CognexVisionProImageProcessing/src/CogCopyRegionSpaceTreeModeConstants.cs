/*
 * Five mutually exclusive modes, valued 0 to 4, that decide whose coordinate space tree the
 * destination image ends up with after a region copy, and whether the other image's tree is merged
 * into it. The values are plain sequential integers rather than bit flags, so exactly one mode
 * applies and modes cannot be OR-ed together.
 */
namespace Cognex.VisionPro.ImageProcessing {
    using Cognex.VisionPro.Implementation.Internal;

    [CogDocSummaryAttribute(@"Enumeration of options for copying the selected space tree of the InputImage to the DestinationImage. Copying and merging operations are done by reference.")]
    [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogCopyRegionSpaceTreeModeConstants\"]/CONTENT' />")]
    public enum CogCopyRegionSpaceTreeModeConstants {

        /// <summary>
        /// Value 0, so a field of this type that is never assigned holds this mode.
        /// </summary>
        [CogDocSummaryAttribute(@"Leave the coordinate space tree of the DestinationImage unchanged.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogCopyRegionSpaceTreeModeConstants\"]/constant[@name=\"cogCopyRegionSpaceTreeModeUseDestination\"]/CONTENT' />")]
        UseDestination = 0,

        /// <summary>
        /// Unlike UseDestination, the destination's earlier tree does not survive in this mode; the
        /// two merge modes below hold both trees.
        /// </summary>
        [CogDocSummaryAttribute(@"Copy the coordinate space tree of the InputImage to the DestinationImage.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogCopyRegionSpaceTreeModeConstants\"]/constant[@name=\"cogCopyRegionSpaceTreeModeCopyInput\"]/CONTENT' />")]
        CopyInput = 1,

        /// <summary>
        /// Values 2 and 3 combine the same two trees but swap which one is the base. Here the
        /// destination's tree stays as the base and the input's spaces are added into it.
        /// </summary>
        [CogDocSummaryAttribute(@"Merge the coordinate space tree from the InputImage into that of the DestinationImage.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogCopyRegionSpaceTreeModeConstants\"]/constant[@name=\"cogCopyRegionSpaceTreeModeUseDestinationMergeInput\"]/CONTENT' />")]
        UseDestinationMergeInput = 2,

        /// <summary>
        /// This is the mirror of value 2: the input's tree becomes the base and the destination's
        /// original tree is merged into it.
        /// </summary>
        [CogDocSummaryAttribute(@"Copy the coordinate space tree of the InputImage to the DestinationImage and merge the original space tree of the DestinationImage into it.")]
        [CogDocRemarksAttribute("<include file='CognexImageProcessing.merged.xml' path='//enum[@name=\"CogCopyRegionSpaceTreeModeConstants\"]/constant[@name=\"cogCopyRegionSpaceTreeModeCopyInputMergeDestination\"]/CONTENT' />")]
        CopyInputMergeDestination = 3,

        // the name 222's camera-setup wizard gives the mode that keeps the input's spaces
        Preserve = 4
    }
}
