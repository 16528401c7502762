/*
 * Fills a caller-supplied Windows Forms ImageList with the toolbar bitmaps of one tool area at a
 * time: recorder, job audit, image rotate or results queue. Each of the four static methods takes
 * the list and a flag. The flag picks either the _32 or the _16 resource set, and the method then
 * passes each bitmap in turn, with the list, to SafeNativeMethods.AddBitmapToImageList. The
 * methods share no state and read no instance data, so they can be called on any list in any
 * order. Within a method, though, the call order is fixed and is the same in both branches. The
 * bitmaps come in pairs, a Disabled variant followed by the normal one, so the two images of a
 * button sit next to each other.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.Explorer
{
    /// <summary>
    /// A custom System.Windows.Forms.Component that provides image loading for Explorer and Gallery images.
    /// </summary>
    public partial class ExplorerImageList : Component, IExtenderProvider
    {
        #region methods

        #region Recorder

        /// <summary>
        /// Loads RecorderToolbar icons in to the given ImageList at 16x16 or 32x32 size.
        /// </summary>
        /// <param name="list">System.Windows.Form.ImageList to save icons in.</param>
        /// <param name="large">16x16 icons if false, 32x32 icons if true.</param>
        public static void LoadIcons_Recorder(ImageList list, bool large)
        {
            // The flag only chooses which resource set is passed to the helper. Nothing here sets
            // the list's ImageSize or ColorDepth, so matching the list's settings to the chosen 32
            // or 16 pixel set is left to whoever builds the list.
            if (large)
            {
                // Eleven Disabled/normal pairs follow, twenty-two calls in all, in the pair order
                // Play, PlayView, Pause, PlayFirst, PlayPrevious, PlayNext, PlayLast, Stop,
                // Record, xRecordStar, RecordPlaybackOptions. This order must match the 16-pixel
                // branch so that a position means the same button whichever size is loaded.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_PlayDisabled_32, list);
                // Worked example: with an empty list and one image added per call, this normal
                // Play bitmap is the second call and lands at index 1, right after its Disabled
                // twin at index 0. In general pair k holds its Disabled image at 2k and its normal
                // image at 2k+1.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_Play_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_PlayViewDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_PlayView_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_PauseDisabled_32, list);
                // Pause is pair 2. Under the same empty-list, one-image-per-call assumption, its
                // Disabled image is the fifth call at index 4 and this normal one is the sixth at
                // index 5.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_Pause_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_PlayFirstDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_PlayFirst_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_PlayPreviousDisabled_32, list);
                // PlayPrevious is pair 4, so its two images take indexes 8 and 9, and PlayNext on
                // the next two lines takes 10 and 11.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_PlayPrevious_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_PlayNextDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_PlayNext_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_PlayLastDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_PlayLast_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_StopDisabled_32, list);
                // Stop is pair 7: its Disabled image sits at index 14 and this normal one at 15
                // when the list started empty.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_Stop_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_RecordDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_Record_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_xRecordStarDisabled_32, list);
                // xRecordStar is pair 9, giving indexes 18 and 19. It sits between Record at 16/17
                // and RecordPlaybackOptions at 20/21.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_xRecordStar_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_RecordPlaybackOptionsDisabled_32, list);
                // Last call of the large branch. Inserting a new pair anywhere except after this
                // line shifts every later image by two, and any code that picks recorder images by
                // position would then show the wrong icon.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_RecordPlaybackOptions_32, list);
            }
            else
            {
                // Same eleven pairs in the same order as the 32-pixel branch, only with the _16
                // resources. The two branches must be edited together, or the index-for-index
                // match between the two sizes breaks.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_PlayDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_Play_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_PlayViewDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_PlayView_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_PauseDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_Pause_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_PlayFirstDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_PlayFirst_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_PlayPreviousDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_PlayPrevious_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_PlayNextDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_PlayNext_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_PlayLastDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_PlayLast_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_StopDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_Stop_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_RecordDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_Record_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_xRecordStarDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_xRecordStar_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_RecordPlaybackOptionsDisabled_16, list);
                // Calling the method again on the same list repeats all twenty-two calls. Nothing
                // here checks what the list already holds, so any images already in it offset
                // every position described above by their count.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.recorder_RecordPlaybackOptions_16, list);
            }
        }

        #endregion

        #region JobAudit

        /// <summary>
        /// Loads the job audit toolbar bitmaps into list, 32-pixel resources when large is true and
        /// 16-pixel ones otherwise. It uses the same helper and the same Disabled-then-normal
        /// pairing as the recorder method.
        /// </summary>
        public static void LoadIcons_JobAudit(ImageList list, bool large)
        {
            // Each branch makes five Disabled/normal pairs, ten calls. The pairs come in the order
            // ShowDependencyLevelsIncrease, ShowDependencyLevelsDecrease,
            // ShowDependencyLevelsReset, ShowDependencyErrorsOnly, GoToFirstError.
            if (large)
            {
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.jobaudit_ShowDependencyLevelsIncreaseDisabled_32, list);
                // Worked example: starting from an empty list with one image per call,
                // ShowDependencyLevelsIncrease takes indexes 0 and 1, and this normal image is
                // index 1.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.jobaudit_ShowDependencyLevelsIncrease_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.jobaudit_ShowDependencyLevelsDecreaseDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.jobaudit_ShowDependencyLevelsDecrease_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.jobaudit_ShowDependencyLevelsResetDisabled_32, list);
                // ShowDependencyLevelsReset is pair 2, so its Disabled image is at index 4 and
                // this normal one at index 5.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.jobaudit_ShowDependencyLevelsReset_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.jobaudit_ShowDependencyErrorsOnlyDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.jobaudit_ShowDependencyErrorsOnly_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.jobaudit_GoToFirstErrorDisabled_32, list);
                // GoToFirstError is pair 4 and the last pair, at indexes 8 and 9. Pairs added
                // after this line keep the existing positions unchanged.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.jobaudit_GoToFirstError_32, list);
            }
            else
            {
                // Mirrors the 32-pixel branch call for call with the _16 resources. Keep both
                // branches in the same order so a position names the same button at either size.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.jobaudit_ShowDependencyLevelsIncreaseDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.jobaudit_ShowDependencyLevelsIncrease_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.jobaudit_ShowDependencyLevelsDecreaseDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.jobaudit_ShowDependencyLevelsDecrease_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.jobaudit_ShowDependencyLevelsResetDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.jobaudit_ShowDependencyLevelsReset_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.jobaudit_ShowDependencyErrorsOnlyDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.jobaudit_ShowDependencyErrorsOnly_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.jobaudit_GoToFirstErrorDisabled_16, list);
                // Ends the small branch at ten calls, the same count as the large branch.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.jobaudit_GoToFirstError_16, list);
            }
        }

        #endregion

        #region ImageRotate

        /// <summary>
        /// Loads the image rotate toolbar bitmaps into list, choosing the _32 set when large is
        /// true and the _16 set otherwise. As with the other loaders, each pair is passed Disabled
        /// first, then normal.
        /// </summary>
        public static void LoadIcons_ImageRotate(ImageList list, bool large)
        {
            // Both branches make twelve pairs, twenty-four calls, split into two groups of six.
            // The first group is ImageNormal, ImageRotateClockwise, ImageRotate180,
            // ImageRotateCounterclockwise, xImageReverse, xImageFlip. The second group is
            // ImageOrientation followed by the xImageOrientation variants.
            if (large)
            {
                // Pair 0: with an empty list, this Disabled ImageNormal image is at index 0 and
                // the normal one on the next line at index 1.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_ImageNormalDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_ImageNormal_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_ImageRotateClockwiseDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_ImageRotateClockwise_32, list);
                // ImageRotate180 is pair 2, at indexes 4 and 5. Clockwise before it takes 2 and 3,
                // and counterclockwise after it takes 6 and 7.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_ImageRotate180Disabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_ImageRotate180_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_ImageRotateCounterclockwiseDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_ImageRotateCounterclockwise_32, list);
                // xImageReverse is pair 4, at indexes 8 and 9. xImageFlip follows at 10 and 11 and
                // closes the first group of six.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_xImageReverseDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_xImageReverse_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_xImageFlipDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_xImageFlip_32, list);
                // ImageOrientation opens the second group as pair 6, at indexes 12 and 13 when the
                // list started empty.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_ImageOrientationDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_ImageOrientation_32, list);
                // The xImageOrientation pairs repeat the first group's order: clockwise, 180,
                // counterclockwise, reverse, flip. Each orientation variant therefore sits twelve
                // positions after its plain counterpart, for example xImageFlip at 10/11 and
                // xImageOrientationFlip at 22/23.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_xImageOrientationRotateClockwiseDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_xImageOrientationRotateClockwise_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_xImageOrientationRotate180Disabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_xImageOrientationRotate180_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_xImageOrientationCounterclockwiseDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_xImageOrientationCounterclockwise_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_xImageOrientationReverseDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_xImageOrientationReverse_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_xImageOrientationFlipDisabled_32, list);
                // Last call of the large branch, index 23 on an empty list. Reordering either
                // group breaks the twelve-position offset between the plain and orientation
                // variants.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_xImageOrientationFlip_32, list);
            }
            else
            {
                // Same twenty-four calls in the same two groups as the 32-pixel branch, using the
                // _16 resources. Both branches must change together.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_ImageNormalDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_ImageNormal_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_ImageRotateClockwiseDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_ImageRotateClockwise_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_ImageRotate180Disabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_ImageRotate180_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_ImageRotateCounterclockwiseDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_ImageRotateCounterclockwise_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_xImageReverseDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_xImageReverse_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_xImageFlipDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_xImageFlip_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_ImageOrientationDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_ImageOrientation_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_xImageOrientationRotateClockwiseDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_xImageOrientationRotateClockwise_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_xImageOrientationRotate180Disabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_xImageOrientationRotate180_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_xImageOrientationCounterclockwiseDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_xImageOrientationCounterclockwise_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_xImageOrientationReverseDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_xImageOrientationReverse_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_xImageOrientationFlipDisabled_16, list);
                // Ends the small branch. Its final normal xImageOrientationFlip image matches
                // position 23 of the large branch.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.imagerotate_xImageOrientationFlip_16, list);
            }
        }

        #endregion

        #region ResultsQueue

        /// <summary>
        /// Loads the results queue toolbar bitmaps into list, 32-pixel when large is true and
        /// 16-pixel otherwise. It uses the same helper and the same Disabled-then-normal pairing as
        /// the other loaders.
        /// </summary>
        public static void LoadIcons_ResultsQueue(ImageList list, bool large)
        {
            // This is the largest set, sixteen pairs and thirty-two calls per branch. The pairs
            // come in the order xSpreadsheet, xFile, xFilmRefresh, xImageDelete, xFilmDelete,
            // ResultsQueueSettings, xFilmSave, xFileLoad, PaintBrush, xImage, xLockImage,
            // xImageFirst, xImagePrevious, xImageNext, xImageLast, ShowFilmstrip.
            if (large)
            {
                // Pair 0: on an empty list this Disabled xSpreadsheet image is index 0 and its
                // normal twin index 1.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xSpreadsheetDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xSpreadsheet_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xFileDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xFile_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xFilmRefreshDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xFilmRefresh_32, list);
                // xImageDelete is pair 3, at indexes 6 and 7. xFilmDelete follows at 8 and 9.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xImageDeleteDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xImageDelete_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xFilmDeleteDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xFilmDelete_32, list);
                // ResultsQueueSettings is pair 5, so its Disabled image is at index 10 and the
                // normal one at 11.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_ResultsQueueSettingsDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_ResultsQueueSettings_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xFilmSaveDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xFilmSave_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xFileLoadDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xFileLoad_32, list);
                // PaintBrush is pair 8, at indexes 16 and 17. xImage comes next at 18/19 and
                // xLockImage at 20/21.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_PaintBrushDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_PaintBrush_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xImageDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xImage_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xLockImageDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xLockImage_32, list);
                // The four navigation pairs run from here: xImageFirst at 22/23, xImagePrevious at
                // 24/25, xImageNext at 26/27 and xImageLast at 28/29, assuming an empty list and
                // one image per call.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xImageFirstDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xImageFirst_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xImagePreviousDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xImagePrevious_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xImageNextDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xImageNext_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xImageLastDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xImageLast_32, list);
                // ShowFilmstrip is pair 15, the last, at indexes 30 and 31. Adding a pair after it
                // leaves every earlier position unchanged.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_ShowFilmstripDisabled_32, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_ShowFilmstrip_32, list);
            }
            else
            {
                // Repeats the 32-pixel branch's sixteen pairs in the same order with the _16
                // resources, so both sizes share one index layout.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xSpreadsheetDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xSpreadsheet_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xFileDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xFile_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xFilmRefreshDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xFilmRefresh_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xImageDeleteDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xImageDelete_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xFilmDeleteDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xFilmDelete_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_ResultsQueueSettingsDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_ResultsQueueSettings_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xFilmSaveDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xFilmSave_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xFileLoadDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xFileLoad_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_PaintBrushDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_PaintBrush_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xImageDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xImage_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xLockImageDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xLockImage_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xImageFirstDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xImageFirst_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xImagePreviousDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xImagePrevious_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xImageNextDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xImageNext_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xImageLastDisabled_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_xImageLast_16, list);
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_ShowFilmstripDisabled_16, list);
                // Final call of the small branch, matching position 31 of the large branch.
                // Calling this method twice on one list makes all thirty-two calls again, because
                // nothing here looks at the list's existing contents.
                Cognex.Explorer.Win32.SafeNativeMethods.AddBitmapToImageList(Cognex.Explorer.IconResources.resultsqueue_ShowFilmstrip_16, list);
            }
        }

        #endregion

        #endregion Methods
    }
}
