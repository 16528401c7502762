/*
 * Connects the form's menu items and toolbar buttons to the actions exposed by the EasyBuilder
 * display, its context pane and its validation palette, and gives each toolbar button a string
 * tag. BindActions first passes the display's edit shortcut keys to mActionObjectList together
 * with menuShortcutManager1. It then registers one binding for each pairing of an action source
 * with a UI element, so a single action often drives both a menu item and a toolbar button.
 * Several elements are bound twice: once to a display edit action and once to a context pane
 * action, with the two boolean arguments of UIAction swapped between the two bindings.
 * InitializeToolBarTags only writes fixed strings onto the toolbar button fields that BindActions
 * also uses.
 */
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls;
using Cognex.InSight.ExplorerPlugin;
using Cognex.InSight.JobView;
using Cognex.Explorer.Framework;

using Cognex.Explorer;
using Cognex.Explorer.Demos;
using Cognex.InSight;
using Cognex.InSight.Internal;

namespace Cognex.InSight.EZBuilderView
{
    /// <summary>
    /// A minimum feature set version of the EZBuilder with limited feature and menu options, this contains the
    /// view and controls for the EZBuilder. This class may be extended to change the initial set of controls
    /// that are available for editing and interfacing with a vision system.
    /// </summary>
    public partial class EasyBuilderViewForm : Cognex.InSight.Controls.UI.ViewForm,
        Cognex.Explorer.IToolWindowProvider, Cognex.Explorer.Demos.IDemoConfigurationViewForm
    {
        /// <summary>
        /// Binds the GUI to Actions instead of manually setting menu items as checked.
        /// </summary>
        private void BindActions()
        {
            // wire up all the shortcuts to the UIActions in the generic form class
            mActionObjectList.PrepareShortcuts(menuShortcutManager1,
               mEasyBuilderDisplay.Display.Edit.ShortcutKeys);

            // The EasyBuilder toolbar action is bound to its menu item first, and the next two
            // calls then set that same action's state, so the item is wired before its starting
            // state is applied.
            mActionObjectList.Bind(ViewToolBarEasyBuilder, new UIAction(mnuEasyBuilderToolBar));
            // These two calls are the only ones in the method that set an action's state directly:
            // the toolbar action starts activated and enabled, while every other binding here only
            // connects an element to an action.
            SolmetorActionToggle.SetActivated(ViewToolBarEasyBuilder, true);
            SolmetorAction.SetEnabled(ViewToolBarEasyBuilder, true);

            // wire up the menu and tool bar items to the UI actions in the generic form
            mActionObjectList.Bind(mEasyBuilderDisplay.ViewFilmstrip, new UIAction(mnuViewFilmstrip));
            // The same filmstrip action is bound a second time, now to the toolbar button, and
            // each element gets its own UIAction wrapper. This one-action, two-element pattern
            // repeats for most of the display actions below.
            mActionObjectList.Bind(mEasyBuilderDisplay.ViewFilmstrip, new UIAction(tbbShowFilmstrip));
            mActionObjectList.Bind(mEasyBuilderDisplay.ViewFocusMetric, new UIAction(tbbShowFocusMetric));
            mActionObjectList.Bind(mEasyBuilderDisplay.ViewFocusMetric, new UIAction(mnuViewFocusMetric));

            // The spreadsheet action and the application steps below come from the context pane.
            // Each one is tied to exactly one menu item and has no toolbar button.
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.ShowSpreadsheet, new UIAction(mnuSpreadsheet));
            // The step bindings follow the context pane's workflow from getting connected through
            // running the job, one menu item per step. A step only appears in the menu if it has a
            // line here.
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.GetConnectedAppStep, new UIAction(mnuGetStarted));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.SetUpImageAppStep, new UIAction(mnuSetUpImage));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.LocatePartAppStep, new UIAction(mnuFindMyPart));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.InspectPartAppStep, new UIAction(mnuInspectMyPart));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.IOAppStep, new UIAction(mnuSetUpDiscreteIO));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.CommunicationAppStep, new UIAction(mnuSetUpCommunication));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.FilmstripAppStep, new UIAction(mnuDisplayAndRecord));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.SaveJobAppStep, new UIAction(mnuSaveMyJob));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.RunJobAppStep, new UIAction(mnuRunMyJob));

            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.EditToolPermissions, new UIAction(mnuUpdateToolPermissions));
            // Copy and Delete come only from the context pane and use false, true on both the menu
            // item and the button. Paste, further down, comes from the display edit actions
            // instead, with a single menu binding.
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.Copy, new UIAction(mnuCopy, false, true));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.Copy, new UIAction(tbbCopy, false, true));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.Delete, new UIAction(mnuDelete, false, true));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.Delete, new UIAction(tbbDelete, false, true));
            // Settings dialogs opened through the display's edit actions. Each is reached through
            // a single menu item, with no toolbar button and no second source.
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.EditDateTimeSettings, new UIAction(mnuDateTimeSettings));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.EditLightSettings, new UIAction(mnuLightSettings));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.EditFtpSettings, new UIAction(mnuFtpSettings));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.EditHostTableSettings, new UIAction(mnuHostTable));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.EditImageSettings, new UIAction(mnuImageSettings));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.EditImageBuffers, new UIAction(mnuImageBuffers));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.EditJobServerSettings, new UIAction(mnuJobServer));
            // mnuJobSizeSettings has two sources: the display's active-cells-limit action with
            // true, false here, and the context pane's job-size action with false, true on the
            // next line. The same complementary pairing is used for MaximizeCellRegion, NewJob,
            // OpenJob, SaveJob, SaveJobAs and SoftOnline below.
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.EditActiveCellsLimit, new UIAction(mnuJobSizeSettings, true, false));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.EditJobSizeSettings, new UIAction(mnuJobSizeSettings, false, true));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.EditStartupSettings, new UIAction(mnuStartupSettings));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.EditAuditMessageSettings, new UIAction(mnuAuditMessageSettings));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.EditLineScanSettings, new UIAction(mnuLineScanSettings));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.EditCustomPrivileges, new UIAction(mnuEditCustomPrivileges));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.EditLicensing, new UIAction(mnuLicensing));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.EditHmiSettings, new UIAction(mnuGuiConnections));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.EditNetworkSettings, new UIAction(mnuNetworkSettings));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.EditSalesModelSettings, new UIAction(mnuSalesModel));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.EditUserAccessSettings, new UIAction(mnuUserAccessSettings));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.EditVisionViewViewSelection, new UIAction(mnuEditVisionViewViewSelection));
            // Vision view selection is the one settings action that also has a toolbar button.
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.EditVisionViewViewSelection, new UIAction(tbbEditVisionViewViewSelection));
            // Live acquire comes from the context pane, while the repeating trigger and manual
            // acquire that follow come from the display edit actions. All three have both a menu
            // item and a button.
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.LiveAcquire, new UIAction(mnuLiveAcquire));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.LiveAcquire, new UIAction(tbbLiveAcquire));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.RepeatingTrigger, new UIAction(tbbRepeatingTrigger));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.RepeatingTrigger, new UIAction(mnuRepeatingTrigger));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.ManualAcquire, new UIAction(mnuManualAcquire));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.ManualAcquire, new UIAction(tbbManualAcquire));
            // Four bindings for one command: the menu item and the button each take the display
            // action with true, false and the context pane action with false, true, so both
            // elements end up with two sources.
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.MaximizeCellRegion, new UIAction(mnuMaximizeCellRegion, true, false));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.MaximizeCellRegion, new UIAction(tbbMaximizeRegion, true, false));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.MaximizeCellRegion, new UIAction(mnuMaximizeCellRegion, false, true));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.MaximizeCellRegion, new UIAction(tbbMaximizeRegion, false, true));
            // New job follows the same four-binding pattern as MaximizeCellRegion, pairing the
            // display and context pane actions on both the menu item and the button.
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.NewJob, new UIAction(mnuNewJob, true, false));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.NewJob, new UIAction(tbbNewJob, true, false));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.NewJob, new UIAction(mnuNewJob, false, true));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.NewJob, new UIAction(tbbNewJob, false, true));
            // Image orientation is bound only to a toolbar button; there is no menu item for it.
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.NextImageOrientation, new UIAction(tbbImageOrientation));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.OpenEasyBuilderHelp, new UIAction(mnuEasyBuilderHelp));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.OpenImage, new UIAction(mnuOpenImage));
            // Open job uses the same two-source, two-element pattern, with the display action
            // carrying true, false and the context pane action carrying false, true.
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.OpenJob, new UIAction(mnuOpenJob, true, false));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.OpenJob, new UIAction(tbbOpenJob, true, false));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.OpenJob, new UIAction(mnuOpenJob, false, true));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.OpenJob, new UIAction(tbbOpenJob, false, true));
            // Print actions come from the context pane. Page setup has only a menu item, while
            // print and print preview each get a menu item here and a toolbar button a few lines
            // down.
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.OpenPageSetupDialog,
                new UIAction(mnuPageSetup));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.OpenPrintDialog, new UIAction(mnuPrint));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.OpenPrintPreviewDialog,
                new UIAction(mnuPrintPreview));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.OpenPrintDialog, new UIAction(tbbPrint));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.OpenPrintPreviewDialog,
                new UIAction(tbbPrintPreview));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.Paste, new UIAction(mnuPaste, false, true));
            // Playback controls (play, first, last, next, previous) each bind the same display
            // action to a menu item and then to a toolbar button.
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.Play, new UIAction(mnuPlay));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.Play, new UIAction(tbbPlay));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.PlayFirst, new UIAction(mnuPlayFirst));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.PlayFirst, new UIAction(tbbPlayFirst));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.PlayLast, new UIAction(mnuPlayLast));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.PlayLast, new UIAction(tbbPlayLast));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.PlayNext, new UIAction(mnuPlayNext));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.PlayNext, new UIAction(tbbPlayNext));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.PlayPrevious, new UIAction(mnuPlayPrevious));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.PlayPrevious, new UIAction(tbbPlayPrevious));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.Redo, new UIAction(mnuRedo));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.Redo, new UIAction(tbbRedo));
            // Record and its options follow the same menu-plus-button pattern as playback.
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.Record, new UIAction(mnuRecord));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.Record, new UIAction(tbbRecord));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.RecordPlaybackOptions, new UIAction(mnuRecordPlaybackOptions));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.RecordPlaybackOptions, new UIAction(tbbRecordPlaybackOptions));
            // Reset sensor and save image as are menu-only display actions.
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.ResetSensor, new UIAction(mnuResetSensor));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.SaveImageAs, new UIAction(mnuSaveImageAs));
            // Save job is the last of the four-binding commands on the toolbar, split between the
            // display and context pane actions by the flag pair.
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.SaveJob, new UIAction(mnuSaveJob, true, false));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.SaveJob, new UIAction(tbbSaveJob, true, false));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.SaveJob, new UIAction(mnuSaveJob, false, true));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.SaveJob, new UIAction(tbbSaveJob, false, true));
            // Save job as has two sources like Save but no toolbar button, so only the menu item
            // carries both bindings.
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.SaveJobAs, new UIAction(mnuSaveJobAs, true, false));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.SaveJobAs, new UIAction(mnuSaveJobAs, false, true));
            // Display toggles: image saturation comes from the display, while selected-tool
            // graphics and immediate feedback come from the context pane. Each has a menu item and
            // a button.
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.ShowImageSaturation, new UIAction(mnuShowImageSaturation));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.ShowImageSaturation, new UIAction(tbbShowImageSaturation));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.ShowSelectedToolGraphicsOnly, new UIAction(mnuShowSelectedToolGraphicsOnly));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.ShowSelectedToolGraphicsOnly, new UIAction(tbbShowSelectedToolGraphicsOnly));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.ShowImmediateFeedback, new UIAction(mnuShowImmediateFeedback));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.ShowImmediateFeedback, new UIAction(tbbShowImmediateFeedback));
            // Online mode uses the four-binding pattern: display action with true, false and
            // context pane action with false, true, on both the menu item and the button.
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.SoftOnline, new UIAction(mnuOnlineMode, true, false));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.SoftOnline, new UIAction(tbbOnlineMode, true, false));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.SoftOnline, new UIAction(mnuOnlineMode, false, true));
            mActionObjectList.Bind(mEasyBuilderControls.ContextPane.SoftOnline, new UIAction(tbbOnlineMode, false, true));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.Undo, new UIAction(mnuUndo));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.Undo, new UIAction(tbbUndo));
            // Zoom actions from the display, each bound to a menu item and then to a toolbar
            // button.
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.ZoomImage1To1, new UIAction(mnuZoom1To1));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.ZoomImage1To1, new UIAction(tbbZoom1To1));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.ZoomImageIn, new UIAction(mnuZoomIn));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.ZoomImageIn, new UIAction(tbbZoomIn));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.ZoomImageOut, new UIAction(mnuZoomOut));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.ZoomImageOut, new UIAction(tbbZoomOut));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.ZoomImageToFill, new UIAction(mnuZoomToFill));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.ZoomImageToFill, new UIAction(tbbZoomToFill));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.ZoomImageToFit, new UIAction(mnuZoomToFit));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.ZoomImageToFit, new UIAction(tbbZoomToFit));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.ZoomImageToMax, new UIAction(mnuZoomMax));
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.ZoomImageToMax, new UIAction(tbbZoomToMax));
            // Text scale mode is bound only to a toolbar button and is the last display binding.
            mActionObjectList.Bind(mEasyBuilderDisplay.Display.Edit.SetTextScaleMode, new UIAction(tbbTextScaleMode));

            // The eight validation palette actions are bound to menu items only, with one menu
            // item per action.
            mActionObjectList.Bind(mEasyBuilderControls.ValidationPalette.Configure, new UIAction(mnuConfigureValidation));
            mActionObjectList.Bind(mEasyBuilderControls.ValidationPalette.Run, new UIAction(mnuRunValidation));
            mActionObjectList.Bind(mEasyBuilderControls.ValidationPalette.Import, new UIAction(mnuImportValidation));
            mActionObjectList.Bind(mEasyBuilderControls.ValidationPalette.Export, new UIAction(mnuExportValidation));
            mActionObjectList.Bind(mEasyBuilderControls.ValidationPalette.NewConfiguration, new UIAction(mnuNewValidation));
            mActionObjectList.Bind(mEasyBuilderControls.ValidationPalette.RepairTest, new UIAction(mnuRepairTest));
            mActionObjectList.Bind(mEasyBuilderControls.ValidationPalette.RepairValue, new UIAction(mnuRepairValue));
            mActionObjectList.Bind(mEasyBuilderControls.ValidationPalette.BatchRun, new UIAction(mnuBatchRun));
        }

        /// <summary>
        /// Initializes the tags of the tool bar elements to match the action
        /// names of UIActions which are bound to the elements.
        /// </summary>
        private void InitializeToolBarTags()
        {
            // The tag strings are literals and do not always repeat the field name. For example,
            // tbbLiveAcquire carries LiveMode and tbbPlayFirst carries FirstImage, so renaming a
            // field leaves its tag unchanged.
            tbbNewJob.Tag = "New";
            tbbOpenJob.Tag = "Open";
            tbbSaveJob.Tag = "Save";
            tbbPrint.Tag = "Print";
            tbbPrintPreview.Tag = "PrintPreview";
            tbbCut.Tag = "Cut";
            tbbCopy.Tag = "Copy";
            tbbPaste.Tag = "Paste";
            tbbDelete.Tag = "Delete";
            tbbUndo.Tag = "Undo";
            tbbRedo.Tag = "Redo";
            tbbPlayFirst.Tag = "FirstImage";
            tbbPlayPrevious.Tag = "PreviousImage";
            tbbPlay.Tag = "Play";
            tbbPlayNext.Tag = "NextImage";
            tbbPlayLast.Tag = "LastImage";
            tbbRecord.Tag = "Record";
            tbbRecordPlaybackOptions.Tag = "RecordPlaybackOptions";
            // The live acquire button is tagged LiveMode, not LiveAcquire, matching neither its
            // field name nor the context pane member it is bound to.
            tbbLiveAcquire.Tag = "LiveMode";
            tbbRepeatingTrigger.Tag = "RepeatingTrigger";
            tbbManualAcquire.Tag = "ManualAcquire";
            tbbZoomIn.Tag = "ZoomIn";
            tbbZoomOut.Tag = "ZoomOut";
            tbbZoomToMax.Tag = "ZoomToMax";
            tbbZoom1To1.Tag = "Zoom1To1";
            tbbZoomToFill.Tag = "ZoomToFill";
            tbbZoomToFit.Tag = "ZoomToFit";
            tbbImageOrientation.Tag = "ImageOrientation";
            tbbShowImageSaturation.Tag = "ImageSaturation";
            tbbShowSelectedToolGraphicsOnly.Tag = "SelectedToolGraphicsOnly";
            tbbShowImmediateFeedback.Tag = "ShowImmediateFeedback";
            tbbMaximizeRegion.Tag = "MaximizeRegion";
            tbbShowFilmstrip.Tag = "ShowFilmstrip";
            tbbShowFocusMetric.Tag = "ShowFocusMetric";
            // The online button is tagged Online, although both of its bindings use SoftOnline
            // actions.
            tbbOnlineMode.Tag = "Online";
            tbbTextScaleMode.Tag = "TextScaleMode";
            // The vision view selection button is the last tag set. Every toolbar button bound in
            // BindActions has a tag assigned in this method.
            tbbEditVisionViewViewSelection.Tag = "VisionViewViewSelection";
        }

        private void InitializeColorScheme()
        {
        }
    }
}
