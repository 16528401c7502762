/*
 * Builds WinForms ImageList contents from IconResources images and maps each ImageListType either
 * to a freshly loaded list or to a list held by the component. LoadIcons does the core work: it
 * picks 16- or 32-pixel images from the requested type, calls the grouped LoadIcons_* helpers,
 * then adds a long fixed run of individual images, so each image's position in the list is set by
 * call order alone. StaticGetImageList wraps LoadIcons for callers that want a new list, while
 * GetImageList returns the per-type lists the instance exposes. The static constructor runs once
 * before the type is first used; it fills the shared sIcons cache with both sizes of every
 * ExplorerIcons value and then sets sDefaultImage.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;

using System.Windows.Forms;
using System.Drawing;
using Cognex.Common;
using Cognex.Telvaren.Framework;
using Cognex.Telvaren.Core;

namespace Cognex.Explorer
{
    public partial class ExplorerImageList : Component, IExtenderProvider
    {
        #region LoadIcons static method

        /// <summary>
        /// Creates a new image list and adds the icon images for the specified
        ///  image list type to it.
        /// </summary>
        public static ImageList StaticGetImageList(ImageListType type)
        {
            // Get the image list that will be returned to the caller
            ImageList imageList = new ImageList();
            // The list starts empty, so after this call its entries are exactly those LoadIcons
            // adds for the type, in the order it adds them. For ImageListType.None the switch adds
            // nothing and the caller gets an empty list.
            LoadIcons(imageList, type);

            // The list is not stored anywhere here, so the caller is its only holder and owns its
            // lifetime. Because ImageList is a disposable Component, the caller must dispose of
            // it; every call builds a separate list with its own set of images.
            return imageList;
        }

        /// <summary>
        /// Add the icon images associated with the ExplorerIcons type constants
        ///  to the specified image list.  Which icons are added, and in which
        ///  size, is determined by the specified image list type.
        ///
        /// The indexes within image list are specified with the ExplorerIcons type.
        /// </summary>
        public static void LoadIcons(ImageList imageList, ImageListType type)
        {
            // Only the two 32x32 types set this flag. Every other type, including None, the 16x16
            // types and any value the switch does not name, leaves it false. The flag is passed to
            // each LoadIcons_* helper and chooses between the _32 and _16 branches below, so both
            // sizes of a list get the same sequence of entries.
            bool isBig = (type == ImageListType.All_32x32 || type == ImageListType.Functions_32x32);

            // Any value not named in a case, like None, falls out of the switch without touching
            // the list. If the list already held entries, the new ones are added after them, which
            // shifts every expected index; a list passed in here should normally be empty.
            switch (type)
            {
                // None deliberately adds nothing, which leaves the caller's list unchanged.
                case ImageListType.None:
                    break;

                // Both sizes of the "All" list share one case, and isBig separates them. A 16x16
                // list and a 32x32 list of the same kind therefore line up entry for entry.
                case ImageListType.All_16x16:
                case ImageListType.All_32x32:
                    // The helper groups run in a fixed order: base, job, system, OPC, OPC
                    // add-tags, tile, recorder, job audit, image rotate, results queue. Each
                    // group's entries begin where the previous group ended. Adding, removing or
                    // reordering a helper call, or changing how many images a helper adds, moves
                    // the index of every entry after it.
                    LoadIcons_Base(imageList, isBig);
                    LoadIcons_Job(imageList, isBig);
                    LoadIcons_System(imageList, isBig);
                    LoadIcons_OPC(imageList, isBig);
                    LoadIcons_OPCAddTags(imageList, isBig);
                    LoadIcons_Tile(imageList, isBig);
                    LoadIcons_Recorder(imageList, isBig);
                    LoadIcons_JobAudit(imageList, isBig);
                    LoadIcons_ImageRotate(imageList, isBig);
                    // The results-queue group is the last helper group; the individual LoadIcon
                    // calls that follow continue from the index where it stopped.
                    LoadIcons_ResultsQueue(imageList, isBig);

                    // The two branches below must add the same number of images in the same order.
                    // If one branch gained or lost an entry, the same index would point to
                    // different icons in the 16x16 and 32x32 lists.
                    if (isBig)
                    {
                        // From here on, images come in pairs: the Disabled variant first, then the
                        // normal one. Code that picks an icon by index can rely on this pattern,
                        // so a new pair should keep the same order.
                        LoadIcon(imageList, IconResources.icon_triggerDisabled_32);
                        LoadIcon(imageList, IconResources.icon_trigger_32);
                        LoadIcon(imageList, IconResources.icon_liveVideoDisabled_32);
                        LoadIcon(imageList, IconResources.icon_liveVideo_32);
                        LoadIcon(imageList, IconResources.icon_continuousInspectDisabled_32);
                        LoadIcon(imageList, IconResources.icon_continuousInspect_32);
                        LoadIcon(imageList, IconResources.icon_easyViewSettingsDisabled_32);
                        LoadIcon(imageList, IconResources.icon_easyViewSettings_32);
                        LoadIcon(imageList, IconResources.icon_focusMetricDisabled_32);
                        LoadIcon(imageList, IconResources.icon_focusMetric_32);
                        LoadIcon(imageList, IconResources.icon_txtfxdDisabled_32);
                        LoadIcon(imageList, IconResources.icon_txtfxd_32);
                        LoadIcon(imageList, IconResources.icon_txtscaleDisabled_32);
                        LoadIcon(imageList, IconResources.icon_txtscale_32);
                        LoadIcon(imageList, IconResources.icon_txtshrnkDisabled_32);
                        LoadIcon(imageList, IconResources.icon_txtshrnk_32);
                        LoadIcon(imageList, IconResources.icon_vvViewSelectionDisabled_32);
                        LoadIcon(imageList, IconResources.icon_vvViewSelection_32);

                        // new Bitmap(image, new Size(32, 32)) creates a new bitmap with the source
                        // image scaled to 32 by 32 pixels. These validation resources have no
                        // separate _32 variant, so the 32x32 list gets scaled copies, while the
                        // 16x16 branch below adds the same resources unscaled.
                        LoadIcon(imageList, new Bitmap(IconResources.validation_NewDisabled, new Size(32, 32)));
                        LoadIcon(imageList, new Bitmap(IconResources.validation_New, new Size(32, 32)));
                        LoadIcon(imageList, new Bitmap(IconResources.validation_ConfigureDisabled, new Size(32, 32)));
                        LoadIcon(imageList, new Bitmap(IconResources.validation_Configure, new Size(32, 32)));
                        LoadIcon(imageList, new Bitmap(IconResources.validation_RunDisabled, new Size(32, 32)));
                        LoadIcon(imageList, new Bitmap(IconResources.validation_Run, new Size(32, 32)));
                        LoadIcon(imageList, new Bitmap(IconResources.validation_StopDisabled, new Size(32, 32)));
                        LoadIcon(imageList, new Bitmap(IconResources.validation_Stop, new Size(32, 32)));
                        LoadIcon(imageList, new Bitmap(IconResources.validation_RepairDisabled, new Size(32, 32)));
                        LoadIcon(imageList, new Bitmap(IconResources.validation_Repair, new Size(32, 32)));
                        LoadIcon(imageList, new Bitmap(IconResources.validation_ImportDisabled, new Size(32, 32)));
                        LoadIcon(imageList, new Bitmap(IconResources.validation_Import, new Size(32, 32)));
                        LoadIcon(imageList, new Bitmap(IconResources.validation_ExportDisabled, new Size(32, 32)));
                        LoadIcon(imageList, new Bitmap(IconResources.validation_Export, new Size(32, 32)));
                        LoadIcon(imageList, new Bitmap(IconResources.validation_TestRunDisabled, new Size(32, 32)));
                        LoadIcon(imageList, new Bitmap(IconResources.validation_TestRun, new Size(32, 32)));
                        LoadIcon(imageList, new Bitmap(IconResources.validation_BatchRunDisabled, new Size(32, 32)));
                        LoadIcon(imageList, new Bitmap(IconResources.validation_BatchRun, new Size(32, 32)));
                        // The fenvavel pairs keep the Disabled-then-normal order. They sit
                        // directly after the eighteen validation entries, so their indexes depend
                        // on that block keeping its length.
                        LoadIcon(imageList, IconResources.fenvavel_addUserDisabled_32);
                        LoadIcon(imageList, IconResources.fenvavel_addUser_32);
                        LoadIcon(imageList, IconResources.fenvavel_addUserLvlDisabled_32);
                        LoadIcon(imageList, IconResources.fenvavel_addUserLvl_32);
                        LoadIcon(imageList, IconResources.fenvavel_appDisabled_32);
                        LoadIcon(imageList, IconResources.fenvavel_app_32);
                        LoadIcon(imageList, IconResources.fenvavel_applyDisabled_32);
                        LoadIcon(imageList, IconResources.fenvavel_apply_32);
                        LoadIcon(imageList, IconResources.fenvavel_backupDisabled_32);
                        LoadIcon(imageList, IconResources.fenvavel_backup_32);
                        LoadIcon(imageList, IconResources.fenvavel_discardDisabled_32);
                        LoadIcon(imageList, IconResources.fenvavel_discard_32);
                        LoadIcon(imageList, IconResources.fenvavel_grpNodeDisabled_32);
                        LoadIcon(imageList, IconResources.fenvavel_grpNode_32);
                        LoadIcon(imageList, IconResources.fenvavel_importDisabled_32);
                        LoadIcon(imageList, IconResources.fenvavel_import_32);
                        LoadIcon(imageList, IconResources.fenvavel_lockOverlayDisabled_32);
                        LoadIcon(imageList, IconResources.fenvavel_lockOverlay_32);
                        LoadIcon(imageList, IconResources.fenvavel_moveAllLeftDisabled_32);
                        LoadIcon(imageList, IconResources.fenvavel_moveAllLeft_32);
                        LoadIcon(imageList, IconResources.fenvavel_moveAllRightDisabled_32);
                        LoadIcon(imageList, IconResources.fenvavel_moveAllRight_32);
                        LoadIcon(imageList, IconResources.fenvavel_moveLeftDisabled_32);
                        LoadIcon(imageList, IconResources.fenvavel_moveLeft_32);
                        LoadIcon(imageList, IconResources.fenvavel_moveRightDisabled_32);
                        LoadIcon(imageList, IconResources.fenvavel_moveRight_32);
                        LoadIcon(imageList, IconResources.fenvavel_newDeviceGrpDisabled_32);
                        LoadIcon(imageList, IconResources.fenvavel_newDeviceGrp_32);
                        LoadIcon(imageList, IconResources.fenvavel_overlayDisabled_32);
                        LoadIcon(imageList, IconResources.fenvavel_overlay_32);
                        LoadIcon(imageList, IconResources.fenvavel_playDisabled_32);
                        LoadIcon(imageList, IconResources.fenvavel_play_32);
                        LoadIcon(imageList, IconResources.fenvavel_removeUserDisabled_32);
                        LoadIcon(imageList, IconResources.fenvavel_removeUser_32);
                        LoadIcon(imageList, IconResources.fenvavel_removeUserLvlDisabled_32);
                        LoadIcon(imageList, IconResources.fenvavel_removeUserLvl_32);
                        LoadIcon(imageList, IconResources.fenvavel_reqPermissionDisabled_32);
                        LoadIcon(imageList, IconResources.fenvavel_reqPermission_32);
                        LoadIcon(imageList, IconResources.fenvavel_restoreDisabled_32);
                        LoadIcon(imageList, IconResources.fenvavel_restore_32);
                        LoadIcon(imageList, IconResources.fenvavel_rootNodeDisabled_32);
                        LoadIcon(imageList, IconResources.fenvavel_rootNode_32);
                        LoadIcon(imageList, IconResources.fenvavel_stopDisabled_32);
                        LoadIcon(imageList, IconResources.fenvavel_stop_32);

                        // This final group again pairs Disabled and normal images. It ends the
                        // "All" list, so new entries can be added after icon_Robotics_32 without
                        // moving any existing index, provided the 16x16 branch adds the matching
                        // image at the same point.
                        LoadIcon(imageList, IconResources.ezbv_ImmediateFeedbackDisabled_32);
                        LoadIcon(imageList, IconResources.ezbv_ImmediateFeedback_32);
                        LoadIcon(imageList, IconResources.icon_spreadsheetNavigatorDisabled_32);
                        LoadIcon(imageList, IconResources.icon_spreadsheetNavigator_32);
                        LoadIcon(imageList, IconResources.icon_expressionTreeDisabled_32);
                        LoadIcon(imageList, IconResources.icon_expressionTree_32);
                        LoadIcon(imageList, IconResources.image_ToolTypeDisabled_32);
                        LoadIcon(imageList, IconResources.image_ToolType_32);
                        LoadIcon(imageList, IconResources.icon_ScriptingDisabled_32);
                        LoadIcon(imageList, IconResources.icon_Scripting_32);
                        LoadIcon(imageList, IconResources.icon_ViewEntireSheetDisabled_32);
                        LoadIcon(imageList, IconResources.icon_ViewEntireSheet_32);
                        LoadIcon(imageList, IconResources.icon_RoboticsDisabled_32);
                        LoadIcon(imageList, IconResources.icon_Robotics_32);

                    }
                    else
                    {
                        // This branch mirrors the 32x32 branch entry for entry, using the _16
                        // resources. Keeping the two in step is what lets one index work in both
                        // sizes.
                        LoadIcon(imageList, IconResources.icon_triggerDisabled_16);
                        LoadIcon(imageList, IconResources.icon_trigger_16);
                        LoadIcon(imageList, IconResources.icon_liveVideoDisabled_16);
                        LoadIcon(imageList, IconResources.icon_liveVideo_16);
                        LoadIcon(imageList, IconResources.icon_continuousInspectDisabled_16);
                        LoadIcon(imageList, IconResources.icon_continuousInspect_16);
                        LoadIcon(imageList, IconResources.icon_easyViewSettingsDisabled_16);
                        LoadIcon(imageList, IconResources.icon_easyViewSettings_16);
                        LoadIcon(imageList, IconResources.icon_focusMetricDisabled_16);
                        LoadIcon(imageList, IconResources.icon_focusMetric_16);
                        LoadIcon(imageList, IconResources.icon_txtfxdDisabled_16);
                        LoadIcon(imageList, IconResources.icon_txtfxd_16);
                        LoadIcon(imageList, IconResources.icon_txtscaleDisabled_16);
                        LoadIcon(imageList, IconResources.icon_txtscale_16);
                        LoadIcon(imageList, IconResources.icon_txtshrnkDisabled_16);
                        LoadIcon(imageList, IconResources.icon_txtshrnk_16);
                        LoadIcon(imageList, IconResources.icon_vvViewSelectionDisabled_16);
                        LoadIcon(imageList, IconResources.icon_vvViewSelection_16);

                        // Unlike the 32x32 branch, the validation resources are added here as they
                        // are, with no scaled copy. Their position, after the eighteen icon_*
                        // entries above, matches the scaled copies in the other branch.
                        LoadIcon(imageList, IconResources.validation_NewDisabled);
                        LoadIcon(imageList, IconResources.validation_New);
                        LoadIcon(imageList, IconResources.validation_ConfigureDisabled);
                        LoadIcon(imageList, IconResources.validation_Configure);
                        LoadIcon(imageList, IconResources.validation_RunDisabled);
                        LoadIcon(imageList, IconResources.validation_Run);
                        LoadIcon(imageList, IconResources.validation_StopDisabled);
                        LoadIcon(imageList, IconResources.validation_Stop);
                        LoadIcon(imageList, IconResources.validation_RepairDisabled);
                        LoadIcon(imageList, IconResources.validation_Repair);
                        LoadIcon(imageList, IconResources.validation_ImportDisabled);
                        LoadIcon(imageList, IconResources.validation_Import);
                        LoadIcon(imageList, IconResources.validation_ExportDisabled);
                        LoadIcon(imageList, IconResources.validation_Export);
                        LoadIcon(imageList, IconResources.validation_TestRunDisabled);
                        LoadIcon(imageList, IconResources.validation_TestRun);
                        LoadIcon(imageList, IconResources.validation_BatchRunDisabled);
                        LoadIcon(imageList, IconResources.validation_BatchRun);
                        // The fenvavel pairs follow the validation block in the same order as in
                        // the 32x32 branch, Disabled first, then normal.
                        LoadIcon(imageList, IconResources.fenvavel_addUserDisabled_16);
                        LoadIcon(imageList, IconResources.fenvavel_addUser_16);
                        LoadIcon(imageList, IconResources.fenvavel_addUserLvlDisabled_16);
                        LoadIcon(imageList, IconResources.fenvavel_addUserLvl_16);
                        LoadIcon(imageList, IconResources.fenvavel_appDisabled_16);
                        LoadIcon(imageList, IconResources.fenvavel_app_16);
                        LoadIcon(imageList, IconResources.fenvavel_applyDisabled_16);
                        LoadIcon(imageList, IconResources.fenvavel_apply_16);
                        LoadIcon(imageList, IconResources.fenvavel_backupDisabled_16);
                        LoadIcon(imageList, IconResources.fenvavel_backup_16);
                        LoadIcon(imageList, IconResources.fenvavel_discardDisabled_16);
                        LoadIcon(imageList, IconResources.fenvavel_discard_16);
                        LoadIcon(imageList, IconResources.fenvavel_grpNodeDisabled_16);
                        LoadIcon(imageList, IconResources.fenvavel_grpNode_16);
                        LoadIcon(imageList, IconResources.fenvavel_importDisabled_16);
                        LoadIcon(imageList, IconResources.fenvavel_import_16);
                        LoadIcon(imageList, IconResources.fenvavel_lockOverlayDisabled_16);
                        LoadIcon(imageList, IconResources.fenvavel_lockOverlay_16);
                        LoadIcon(imageList, IconResources.fenvavel_moveAllLeftDisabled_16);
                        LoadIcon(imageList, IconResources.fenvavel_moveAllLeft_16);
                        LoadIcon(imageList, IconResources.fenvavel_moveAllRightDisabled_16);
                        LoadIcon(imageList, IconResources.fenvavel_moveAllRight_16);
                        LoadIcon(imageList, IconResources.fenvavel_moveLeftDisabled_16);
                        LoadIcon(imageList, IconResources.fenvavel_moveLeft_16);
                        LoadIcon(imageList, IconResources.fenvavel_moveRightDisabled_16);
                        LoadIcon(imageList, IconResources.fenvavel_moveRight_16);
                        LoadIcon(imageList, IconResources.fenvavel_newDeviceGrpDisabled_16);
                        LoadIcon(imageList, IconResources.fenvavel_newDeviceGrp_16);
                        LoadIcon(imageList, IconResources.fenvavel_overlayDisabled_16);
                        LoadIcon(imageList, IconResources.fenvavel_overlay_16);
                        LoadIcon(imageList, IconResources.fenvavel_playDisabled_16);
                        LoadIcon(imageList, IconResources.fenvavel_play_16);
                        LoadIcon(imageList, IconResources.fenvavel_removeUserDisabled_16);
                        LoadIcon(imageList, IconResources.fenvavel_removeUser_16);
                        LoadIcon(imageList, IconResources.fenvavel_removeUserLvlDisabled_16);
                        LoadIcon(imageList, IconResources.fenvavel_removeUserLvl_16);
                        LoadIcon(imageList, IconResources.fenvavel_reqPermissionDisabled_16);
                        LoadIcon(imageList, IconResources.fenvavel_reqPermission_16);
                        LoadIcon(imageList, IconResources.fenvavel_restoreDisabled_16);
                        LoadIcon(imageList, IconResources.fenvavel_restore_16);
                        LoadIcon(imageList, IconResources.fenvavel_rootNodeDisabled_16);
                        LoadIcon(imageList, IconResources.fenvavel_rootNode_16);
                        LoadIcon(imageList, IconResources.fenvavel_stopDisabled_16);
                        LoadIcon(imageList, IconResources.fenvavel_stop_16);

                        // The closing group matches the one in the 32x32 branch, so the last index
                        // of both "All" lists points to the Robotics icon.
                        LoadIcon(imageList, IconResources.ezbv_ImmediateFeedbackDisabled_16);
                        LoadIcon(imageList, IconResources.ezbv_ImmediateFeedback_16);
                        LoadIcon(imageList, IconResources.icon_spreadsheetNavigatorDisabled_16);
                        LoadIcon(imageList, IconResources.icon_spreadsheetNavigator_16);
                        LoadIcon(imageList, IconResources.icon_expressionTreeDisabled_16);
                        LoadIcon(imageList, IconResources.icon_expressionTree_16);
                        LoadIcon(imageList, IconResources.image_ToolTypeDisabled_16);
                        LoadIcon(imageList, IconResources.image_ToolType_16);
                        LoadIcon(imageList, IconResources.icon_ScriptingDisabled_16);
                        LoadIcon(imageList, IconResources.icon_Scripting_16);
                        LoadIcon(imageList, IconResources.icon_ViewEntireSheetDisabled_16);
                        LoadIcon(imageList, IconResources.icon_ViewEntireSheet_16);
                        LoadIcon(imageList, IconResources.icon_RoboticsDisabled_16);
                        LoadIcon(imageList, IconResources.icon_Robotics_16);
                    }
                    // The break keeps the "All" case from reaching the cases below; C# does not
                    // allow falling from one non-empty case into the next.
                    break;

                // This case passes false directly instead of isBig. isBig is already false for
                // this type, and there is no 32x32 Controls type in this switch.
                case ImageListType.Controls_16x16:
                    LoadIcons_Controls(imageList, false);
                    break;

                // Only the vision-tool group is loaded, at 16 pixels. This list holds just the
                // tool icons, and its indexes start at zero with the first tool image.
                case ImageListType.Tools_16x16:
                    LoadIcons_VisonTools(imageList, false);
                    break;

                // Both Functions sizes share this case. The list starts with the vision-tool
                // group, continues with the controls group, and ends with the individual entries
                // below, so each entry's index is offset by the size of both groups.
                case ImageListType.Functions_16x16:
                case ImageListType.Functions_32x32:
                    // The vision tools come before the controls here. Swapping these two calls
                    // would move every entry in the Functions lists, including all the individual
                    // ones added below.
                    LoadIcons_VisonTools(imageList, isBig);
                    LoadIcons_Controls(imageList, isBig);

                    // As in the "All" case, the two branches must add the same number of images in
                    // the same order to keep the 32x32 and 16x16 Functions lists aligned.
                    if (isBig)
                    {
                        // Most lines below follow the Disabled-then-normal pair pattern. Where a
                        // resource appears twice in a row, the same image fills both places in the
                        // pair, and the count of entries stays the same as for a true pair.
                        LoadIcon(imageList, IconResources.icon_caliper_32);
                        LoadIcon(imageList, IconResources.icon_caliper_32);
                        LoadIcon(imageList, IconResources.icon_polygonDisabled_32);
                        LoadIcon(imageList, IconResources.icon_polygon_32);
                        LoadIcon(imageList, IconResources.icon_compositeRegionDisabled_32);
                        LoadIcon(imageList, IconResources.icon_compositeRegion_32);
                        LoadIcon(imageList, IconResources.icon_ColorsDisabled_32);
                        LoadIcon(imageList, IconResources.icon_Colors_32);
                        LoadIcon(imageList, IconResources.icon_editMaskedRegionDisabled_32);
                        LoadIcon(imageList, IconResources.icon_editMaskedRegion_32);
                        LoadIcon(imageList, IconResources.icon_editPasswordDisabled_32);
                        LoadIcon(imageList, IconResources.icon_editPassword_32);
                        LoadIcon(imageList, IconResources.icon_editPolylinePathDisabled_32);
                        LoadIcon(imageList, IconResources.icon_editPolylinePath_32);
                        LoadIcon(imageList, IconResources.icon_inspectEdgeDisabled_32);
                        LoadIcon(imageList, IconResources.icon_inspectEdge_32);
                        LoadIcon(imageList, IconResources.icon_inspectEdgeCategoryDisabled_32);
                        LoadIcon(imageList, IconResources.icon_inspectEdgeCategory_32);
                        LoadIcon(imageList, IconResources.icon_inspectEdgeDefectDisabled_32);
                        LoadIcon(imageList, IconResources.icon_inspectEdgeDefect_32);
                        LoadIcon(imageList, IconResources.icon_inspectEdgePositionDisabled_32);
                        LoadIcon(imageList, IconResources.icon_inspectEdgePosition_32);
                        LoadIcon(imageList, IconResources.icon_inspectEdgeWidthDisabled_32);
                        LoadIcon(imageList, IconResources.icon_inspectEdgeWidth_32);
                        LoadIcon(imageList, IconResources.icon_plotCompositeRegionDisabled_32);
                        LoadIcon(imageList, IconResources.icon_plotCompositeRegion_32);
                        LoadIcon(imageList, IconResources.icon_colorVisionDataAccessDisabled_32);
                        LoadIcon(imageList, IconResources.icon_colorVisionDataAccess_32);
                        LoadIcon(imageList, IconResources.icon_editMultigraphicDisabled_32);
                        LoadIcon(imageList, IconResources.icon_editMultigraphic_32);
                        // The bead-train pair uses a "Dis" suffix for its first image instead of
                        // "Disabled", but it keeps the same first-then-second order as the pairs
                        // around it.
                        LoadIcon(imageList, IconResources.icon_BeadTrainDis_32);
                        LoadIcon(imageList, IconResources.icon_BeadTrain_32);
                        LoadIcon(imageList, IconResources.icon_FFDGroupDisabled_32);
                        LoadIcon(imageList, IconResources.icon_FFDGroup_32);
                        LoadIcon(imageList, IconResources.icon_trainflawModelDisabled_32);
                        LoadIcon(imageList, IconResources.icon_trainflawModel_32);
                        LoadIcon(imageList, IconResources.icon_flexflawModelDisabled_32);
                        LoadIcon(imageList, IconResources.icon_flexflawModel_32);
                        LoadIcon(imageList, IconResources.icon_DetectFlawDisabled_32);
                        LoadIcon(imageList, IconResources.icon_DetectFlaw_32);
                        LoadIcon(imageList, IconResources.icon_authorizeDisabled_32);
                        LoadIcon(imageList, IconResources.icon_authorize_32);
                        LoadIcon(imageList, IconResources.icon_autofocusDisabled_32);
                        LoadIcon(imageList, IconResources.icon_autofocus_32);
                        LoadIcon(imageList, IconResources.ezbv_cosflawDisabled_32);
                        LoadIcon(imageList, IconResources.ezbv_cosflaw_32);
                        LoadIcon(imageList, IconResources.icon_ScriptingDisabled_32);
                        LoadIcon(imageList, IconResources.icon_Scripting_32);
                        // The bead-find and bead-inspect resources are each added twice, like the
                        // caliper entry above. This keeps the two-entries-per-item spacing in step
                        // with the pairs before and after them.
                        LoadIcon(imageList, IconResources.visiontools_beadfnd32);
                        LoadIcon(imageList, IconResources.visiontools_beadfnd32);
                        LoadIcon(imageList, IconResources.visiontools_beadinspct32);
                        LoadIcon(imageList, IconResources.visiontools_beadinspct32);
                        // Robotics is the last pair in the 32x32 Functions list; anything added
                        // after it must also be added after icon_Robotics_16 in the other branch.
                        LoadIcon(imageList, IconResources.icon_RoboticsDisabled_32);
                        LoadIcon(imageList, IconResources.icon_Robotics_32);
                    }
                    else
                    {
                        // This branch repeats the 32x32 sequence with the _16 resources, including
                        // the doubled caliper, bead-find and bead-inspect entries, so that one
                        // index means the same function in both sizes.
                        LoadIcon(imageList, IconResources.icon_caliper_16);
                        LoadIcon(imageList, IconResources.icon_caliper_16);
                        LoadIcon(imageList, IconResources.icon_polygonDisabled_16);
                        LoadIcon(imageList, IconResources.icon_polygon_16);
                        LoadIcon(imageList, IconResources.icon_compositeRegionDisabled_16);
                        LoadIcon(imageList, IconResources.icon_compositeRegion_16);
                        LoadIcon(imageList, IconResources.icon_ColorsDisabled_16);
                        LoadIcon(imageList, IconResources.icon_Colors_16);
                        LoadIcon(imageList, IconResources.icon_editMaskedRegionDisabled_16);
                        LoadIcon(imageList, IconResources.icon_editMaskedRegion_16);
                        LoadIcon(imageList, IconResources.icon_editPasswordDisabled_16);
                        LoadIcon(imageList, IconResources.icon_editPassword_16);
                        LoadIcon(imageList, IconResources.icon_editPolylinePathDisabled_16);
                        LoadIcon(imageList, IconResources.icon_editPolylinePath_16);
                        LoadIcon(imageList, IconResources.icon_inspectEdgeDisabled_16);
                        LoadIcon(imageList, IconResources.icon_inspectEdge_16);
                        LoadIcon(imageList, IconResources.icon_inspectEdgeCategoryDisabled_16);
                        LoadIcon(imageList, IconResources.icon_inspectEdgeCategory_16);
                        LoadIcon(imageList, IconResources.icon_inspectEdgeDefectDisabled_16);
                        LoadIcon(imageList, IconResources.icon_inspectEdgeDefect_16);
                        LoadIcon(imageList, IconResources.icon_inspectEdgePositionDisabled_16);
                        LoadIcon(imageList, IconResources.icon_inspectEdgePosition_16);
                        LoadIcon(imageList, IconResources.icon_inspectEdgeWidthDisabled_16);
                        LoadIcon(imageList, IconResources.icon_inspectEdgeWidth_16);
                        LoadIcon(imageList, IconResources.icon_plotCompositeRegionDisabled_16);
                        LoadIcon(imageList, IconResources.icon_plotCompositeRegion_16);
                        LoadIcon(imageList, IconResources.icon_colorVisionDataAccessDisabled_16);
                        LoadIcon(imageList, IconResources.icon_colorVisionDataAccess_16);
                        LoadIcon(imageList, IconResources.icon_editMultigraphicDisabled_16);
                        LoadIcon(imageList, IconResources.icon_editMultigraphic_16);
                        LoadIcon(imageList, IconResources.icon_BeadTrainDis_16);
                        LoadIcon(imageList, IconResources.icon_BeadTrain_16);
                        LoadIcon(imageList, IconResources.icon_FFDGroupDisabled_16);
                        LoadIcon(imageList, IconResources.icon_FFDGroup_16);
                        LoadIcon(imageList, IconResources.icon_trainflawModelDisabled_16);
                        LoadIcon(imageList, IconResources.icon_trainflawModel_16);
                        LoadIcon(imageList, IconResources.icon_flexflawModelDisabled_16);
                        LoadIcon(imageList, IconResources.icon_flexflawModel_16);
                        LoadIcon(imageList, IconResources.icon_DetectFlawDisabled_16);
                        LoadIcon(imageList, IconResources.icon_DetectFlaw_16);
                        LoadIcon(imageList, IconResources.icon_authorizeDisabled_16);
                        LoadIcon(imageList, IconResources.icon_authorize_16);
                        LoadIcon(imageList, IconResources.icon_autofocusDisabled_16);
                        LoadIcon(imageList, IconResources.icon_autofocus_16);
                        LoadIcon(imageList, IconResources.ezbv_cosflawDisabled_16);
                        LoadIcon(imageList, IconResources.ezbv_cosflaw_16);
                        LoadIcon(imageList, IconResources.icon_ScriptingDisabled_16);
                        LoadIcon(imageList, IconResources.icon_Scripting_16);
                        // The _16 bead resources have no underscore before the size, unlike the
                        // icon_* names, but they sit at the same positions as their 32-pixel
                        // counterparts.
                        LoadIcon(imageList, IconResources.visiontools_beadfnd16);
                        LoadIcon(imageList, IconResources.visiontools_beadfnd16);
                        LoadIcon(imageList, IconResources.visiontools_beadinspct16);
                        LoadIcon(imageList, IconResources.visiontools_beadinspct16);
                        LoadIcon(imageList, IconResources.icon_RoboticsDisabled_16);
                        LoadIcon(imageList, IconResources.icon_Robotics_16);
                    }
                    // After this break, control returns to the caller with the list filled;
                    // LoadIcons returns nothing, so the caller keeps using the list it passed in.
                    break;
            }
        }

        #endregion LoadIcons static method

        #region GetImageList method

        /// <summary>
        /// Returns the appropriate image list for the given type
        /// </summary>
        /// <param name="type">The image list type being requested</param>
        public ImageList GetImageList(ImageListType type)
        {
            // This maps each type to an instance property rather than building a list, so repeated
            // calls for one type return whatever that property holds, not a new list. Unlike
            // StaticGetImageList, the caller does not own the result.
            switch (type)
            {
                case ImageListType.All_16x16:
                    return All_16x16;
                case ImageListType.All_32x32:
                    return All_32x32;
                case ImageListType.Tools_16x16:
                    return Tools_16x16;
                case ImageListType.Controls_16x16:
                    return Controls_16x16;
                case ImageListType.Functions_16x16:
                    return Functions_16x16;
                case ImageListType.Functions_32x32:
                    return Functions_32x32;
                // ImageListType.None and any value not listed here return null. Callers that can
                // pass such a value must check for null before using the result.
                default:
                    return null;
            }
        }

        #endregion GetImageList method

        #region static ctor (helper methods)

        /// <summary>
        /// Static constructor.
        /// Retrieve the big and small icons of all ExplorerIcons constants
        ///  and cache them.
        /// </summary>
        static ExplorerImageList()
        {
            // Enum.GetValues lists every value defined on ExplorerIcons, so each value gets both a
            // 32x32 and a 16x16 cache entry. The cache is filled once, before any static or
            // instance member of ExplorerImageList is first used. If RetrieveIconFromKey throws,
            // type initialization fails and later uses of the type fail as well.
            foreach (ExplorerIcons e in Enum.GetValues(typeof(ExplorerIcons)))
            {
                // Key 32x32
                IconKey k = new IconKey(e, true);
                // The IconKey built with true is the 32x32 key, as the comment above says.
                // Assigning through the indexer stores RetrieveIconFromKey's result for that key
                // in the shared sIcons cache, where both sizes of a value stay available for the
                // life of the program.
                sIcons[k] = RetrieveIconFromKey(k);

                // Key 16x16
                k = new IconKey(e, false);
                // The 16x16 entry reuses the variable k with false as the size flag, so each enum
                // value ends up with two separate keys in sIcons that differ only in size.
                sIcons[k] = RetrieveIconFromKey(k);
            }

            // The default image is set only after the loop. Anything run during the loop
            // (RetrieveIconFromKey) that reads sDefaultImage sees it before this assignment.
            sDefaultImage = IconResources.image_default;
        }

        #endregion static ctor (helper methods)
    }
}
