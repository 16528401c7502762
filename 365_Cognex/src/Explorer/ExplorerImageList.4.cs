/*
 * Fills a caller-supplied ImageList with icon bitmaps for three menu groups: the OPC commands, the
 * OPC add-tags commands and the window tiling choices. The large flag picks the 32-pixel
 * resources, and otherwise the 16-pixel ones. Every method is static, uses no instance state and
 * only appends, so nothing already in the list is cleared or checked. Images go in as
 * disabled/enabled pairs, so the pair loaded k-th puts its disabled image at offset 2k and its
 * enabled image at 2k+1, counted from the list's size on entry. Both branches of a method add the
 * same number of images, so a given offset names the same entry at either size.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.Explorer.Win32;

namespace Cognex.Explorer
{
	/// <summary>
	/// This class is used to load all the image lists that are required by explorer.
	/// </summary>
    public partial class ExplorerImageList : Component, IExtenderProvider
	{
        #region OPC Image List

        /// <summary>
        /// This method loads the OPC menu images.
        /// </summary>
        /// <param name="list">image list to load.</param>
        /// <param name="large">Should the larger icons be loaded.</param>
        public static void LoadIcons_OPC(ImageList list, bool large)
        {
            // The flag alone decides which resource set is appended. Nothing here compares it with
            // list.ImageSize or looks at what the list already holds, so a second call on the same
            // list appends all 74 images again after the first 74.
            if (large)
            {
                // On an empty list this disabled image lands at index 0 and its enabled partner at
                // index 1. On a list that already holds n images they land at n and n+1, because
                // every call appends at the end. Anything that picks these images by position
                // depends on the exact order of the lines below.
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xOPCDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xOPC_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_ToggleSensorViewDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_ToggleSensorView_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xDualCamerasDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xDualCameras_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xSingleCameraDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xSingleCamera_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xSingleCamera2Disabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xSingleCamera2_32, list);
                // The camera success and failure pairs begin at offset 10, with five pairs before
                // them. Each plain and "2" variant keeps its own disabled/enabled pair rather than
                // sharing one.
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xCameraSuccessDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xCameraSuccess_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xCameraSuccess2Disabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xCameraSuccess2_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xCameraFailureDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xCameraFailure_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xCameraFailure2Disabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xCameraFailure2_32, list);
                // The connect group begins at offset 18, so xConnect_32 is at 19 and
                // xConnectFailure_32 is at 23 when loading starts on an empty list.
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xConnectDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xConnect_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xConnectSuccessDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xConnectSuccess_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xConnectFailureDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xConnectFailure_32, list);
                // The tag commands begin at offset 24. Moving any earlier line shifts every offset
                // from here to the end of the branch by the same amount.
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_NewTagDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_NewTag_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_RemoveTagDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_RemoveTag_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xTagDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xTag_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xTagUnavailableDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xTagUnavailable_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_EditTagDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_EditTag_32, list);
                // The sensor commands begin at offset 34. For example, AddSensorDisabled_32 is at
                // 34 and AddSensor_32 is at 35, because this is pair 17 and 2 × 17 = 34.
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_AddSensorDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_AddSensor_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xAddSensor2Disabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xAddSensor2_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_RemoveSensorDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_RemoveSensor_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xRemoveSensor2Disabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xRemoveSensor2_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_EditSensorDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_EditSensor_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xEditSensor2Disabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xEditSensor2_32, list);
                // EditConfiguration takes offsets 46 and 47. GlobalLogin, PrintLog and Save follow
                // in pairs, so Save_32 ends up at 53 (pair 26, 2 × 26 + 1).
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_EditConfigurationDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_EditConfiguration_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_GlobalLoginDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_GlobalLogin_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_PrintLogDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_PrintLog_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_SaveDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_Save_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_RefreshDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_Refresh_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xMenuDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xMenu_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_ShowUpdatesDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_ShowUpdates_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_ClearLogDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_ClearLog_32, list);
                // Play and Suspend take offsets 62 to 65, and Lock and Unlock take 66 to 69, each
                // with its disabled image first.
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_PlayDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_Play_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_SuspendDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_Suspend_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xLockDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xLock_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xUnlockDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xUnlock_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_InsertEasyTagDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_InsertEasyTag_32, list);
                // This last pair sits at offsets 72 and 73, which makes 74 images, or 37 pairs, in
                // the large branch. An image added after this line leaves every earlier offset
                // unchanged. An image inserted anywhere above it moves everything that follows.
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xResumeInsightDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xResumeInsight_32, list);
         
            }
            else
            {
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xOPCDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xOPC_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_ToggleSensorViewDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_ToggleSensorView_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xDualCamerasDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xDualCameras_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xSingleCameraDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xSingleCamera_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xSingleCamera2Disabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xSingleCamera2_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xCameraSuccessDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xCameraSuccess_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xCameraSuccess2Disabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xCameraSuccess2_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xCameraFailureDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xCameraFailure_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xCameraFailure2Disabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xCameraFailure2_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xConnectDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xConnect_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xConnectSuccessDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xConnectSuccess_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xConnectFailureDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xConnectFailure_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_NewTagDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_NewTag_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_RemoveTagDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_RemoveTag_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xTagDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xTag_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xTagUnavailableDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xTagUnavailable_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_EditTagDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_EditTag_16, list);
                // The sensor commands start at offset 34 here too, matching the large branch pair
                // for pair.
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_AddSensorDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_AddSensor_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xAddSensor2Disabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xAddSensor2_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_RemoveSensorDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_RemoveSensor_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xRemoveSensor2Disabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xRemoveSensor2_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_EditSensorDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_EditSensor_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xEditSensor2Disabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xEditSensor2_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_EditConfigurationDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_EditConfiguration_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_GlobalLoginDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_GlobalLogin_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_PrintLogDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_PrintLog_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_SaveDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_Save_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_RefreshDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_Refresh_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xMenuDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xMenu_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_ShowUpdatesDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_ShowUpdates_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_ClearLogDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_ClearLog_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_PlayDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_Play_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_SuspendDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_Suspend_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xLockDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xLock_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xUnlockDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xUnlock_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_InsertEasyTagDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_InsertEasyTag_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xResumeInsightDisabled_16, list);
                // This is offset 73, the same last position as in the large branch, so both sizes
                // give exactly 74 images.
                SafeNativeMethods.AddBitmapToImageList(IconResources.opc_xResumeInsight_16, list);
            }
		}

        #endregion OPC Image List

        #region OPC Add Tags Image List

        /// <summary>
        /// This method loads the OPC Add Tags menu images.
        /// </summary>
        /// <param name="list">image list to load.</param>
        /// <param name="large">Should the larger icons be loaded.</param>
        public static void LoadIcons_OPCAddTags(ImageList list, bool large)
        {
            // Ten images, five disabled/enabled pairs, are appended in either branch. As with the
            // OPC list, nothing is cleared first, so the offsets below are counted from the list's
            // size on entry.
            if (large)
            {
                // From an empty list, AddSelectedTags takes 0 and 1, AddJobTags 2 and 3,
                // AddAllTags 4 and 5, NextView 6 and 7, and Next 8 and 9.
                SafeNativeMethods.AddBitmapToImageList(IconResources.opcaddtags_AddSelectedTagsDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opcaddtags_AddSelectedTags_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opcaddtags_AddJobTagsDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opcaddtags_AddJobTags_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opcaddtags_AddAllTagsDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opcaddtags_AddAllTags_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opcaddtags_NextViewDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opcaddtags_NextView_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opcaddtags_NextDisabled_32, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opcaddtags_Next_32, list);
            }
            else
            {
                // This branch mirrors the large branch line for line with the 16-pixel resources,
                // so the offsets from 0 to 9 keep the same meaning at both sizes.
                SafeNativeMethods.AddBitmapToImageList(IconResources.opcaddtags_AddSelectedTagsDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opcaddtags_AddSelectedTags_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opcaddtags_AddJobTagsDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opcaddtags_AddJobTags_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opcaddtags_AddAllTagsDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opcaddtags_AddAllTags_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opcaddtags_NextViewDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opcaddtags_NextView_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opcaddtags_NextDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.opcaddtags_Next_16, list);
            }
        }

        #endregion OPC Add Tags Image List

        #region Tile Selector

        /// <summary>
        /// This method loads the Tiling options.
        /// </summary>
        /// <param name="list">image list to load.</param>
        /// <param name="large">Should the larger icons be loaded.</param>
        public static void LoadIcons_Tile(ImageList list, bool large)
        {
            // Both branches append six images, so positions 0 to 5 exist whichever size is chosen.
            if (large)
            {
                // One 32 × 32 bitmap is built with the Bitmap(int, int) constructor, which uses
                // the 32-bit ARGB pixel format. No resource is drawn into it, so every 32-pixel
                // tile entry added below shows the same bitmap.
                Bitmap cascade = new Bitmap(32, 32);
                // The same bitmap object is passed six times, which makes the large list's count
                // equal to the six entries of the small branch.
                SafeNativeMethods.AddBitmapToImageList(cascade, list);
                SafeNativeMethods.AddBitmapToImageList(cascade, list);
                SafeNativeMethods.AddBitmapToImageList(cascade, list);
                SafeNativeMethods.AddBitmapToImageList(cascade, list);
                SafeNativeMethods.AddBitmapToImageList(cascade, list);
                SafeNativeMethods.AddBitmapToImageList(cascade, list);
            }
            else
            {
                // The resources pair up as Cascade at 0 and 1, TileHorizontally at 2 and 3, and
                // TileVertically at 4 and 5, with the disabled image first in each pair, counted
                // from an empty list.
                SafeNativeMethods.AddBitmapToImageList(IconResources.tile_CascadeDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.tile_Cascade_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.tile_TileHorizontallyDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.tile_TileHorizontally_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.tile_TileVerticallyDisabled_16, list);
                SafeNativeMethods.AddBitmapToImageList(IconResources.tile_TileVertically_16, list);
            }
        }

        #endregion Tile Selector
    }
}
