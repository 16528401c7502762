using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Net;
using System.Text;
using System.Windows.Forms;

using Cognex.InSight.Graphic;
using Cognex.InSight.Sensor;
using Cognex.Explorer.Framework;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Edit;
using Cognex.InSight.Controls.Display.EZBuilder;
using Cognex.InSight.Controls.Filmstrip;
using Cognex.InSight.Controls.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The interface provided by SolmetorInSightDisplay to the controls
    /// that it creates (e.g., SolmetorIndicatorControl, SolmetorInSpreadsheet,
    /// and child controls of SolmetorInSpreadsheet).
    /// </summary>
    /// <remarks>
    /// Anything could need this interface, so it appears to be common
    /// practice to put it here since it would be unfortunate to reference
    /// the Setup project from the Controls project.  (There is nothing
    /// wrong with SolmetorInSightDisplay needing to reference the Controls
    /// project, since it was written to do so.  This reference from
    /// Controls to the Setup project was likely created for expediency
    /// while writing new code for a new release of the setup software.)
    /// </remarks>
    public interface IJobViewDisplay
    {
        /// <remarks>
        /// <para>This property is used to indicate sensor state/action.</para>
        /// </remarks>
        SolmetorDisplayState State
        {
            get;
        }
        event SolmetorDisplayStateChangedEventHandler StateChanged;

        event SolmetorCellClickEventHandler CellClick;

        SolmetorCellLocation CurrentCell
        {
            get;
            set;
        }
        event EventHandler CurrentCellChanged;

        /// <remarks>
        /// <para>This property is used to access the user selection(s).</para>
        /// </remarks>
        SolmetorCellRange SelectedRange
        {
            get;
        }
        event EventHandler SelectedRangeChanged;

        /// <remarks>
        /// <para>This property is used to display status, and describes the current state of the sensor.</para>
        /// </remarks>
        string StatusInformation
        {
            get;
        }

        /// <remarks>
        /// <para>This property is used to indicate the current state of the information text.</para>
        /// </remarks>
        SolmetorStatusInformationState StatusInformationState
        {
            get;
        }
        event EventHandler StatusInformationChanged;

        /// <remarks>
        /// <para>This property is used to indicate user-defined state/action, actions are selected by app developer.</para>
        /// </remarks>
        SolmetorDisplayState UserDialogState
        {
            get;
        }
        event EventHandler UserDialogStateChanged;

        /// <remarks>
        /// <para>This property is used to indicate that the SOLMETOR Display component has spreadsheet edits disabled due to the job being open read-only.</para>
        /// </remarks>
        bool ReadOnly
        {
            get;
        }
        event EventHandler ReadOnlyChanged;

        /// <remarks>
        /// <para>This property is used to control image recording/playback.</para>
        /// </remarks>
        SolmetorInSightDisplayRecorder Recorder
        {
            get;
        }
        event EventHandler PlayActiveChanged;

        /// <remarks>
        /// <para>This property is used to set the opacity of the gridlines.</para>
        /// </remarks>
        double GridOpacity
        {
            get;
            set;
        }
        event EventHandler GridOpacityChanged;

        /// <remarks>
        /// <para>This property is used to adjust the size of the spreadsheet cells.</para>
        /// </remarks>
        double GridScale
        {
            get;
            set;
        }
        event EventHandler GridScaleChanged;

        /// <remarks>
        /// <para>This property is used to control spreadsheet cell editing.</para>
        /// </remarks>
        ISolmetorInSightDisplayEdit Edit
        {
            get;
        }

        /// <remarks>
        /// <para>This property is used to access the <b>SolmetorInSight</b> object.</para>
        /// </remarks>
        SolmetorInSight InSightInternal
        {
            get;
        }
        event EventHandler InSightChanged;

        SolmetorSheetContext SheetContext
        {
            get;
        }

        SolmetorSheetDefinition SelectedSheet
        {
            get;
        }
        event EventHandler SelectedPageChanged;

        bool RepeatingTriggerActive
        {
            get;
        }
        event EventHandler RepeatingTriggerChanged;

        void EnsureCellIsVisible(SolmetorCellLocation loc);
        bool InActiveRange(SolmetorCellLocation cell);

        void Dispose();

        bool ConfirmOnlineTransitions
        {
            get;
            set;
        }

        string SnippetPath
        {
            get;
            set;
        }
    }
}

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The licensing view is driven one way: NewLicense and NewLicenseErrorInfo are write-only, so
    /// the view shows what the presenter sends and never reports the typed license back through
    /// them.
    /// </summary>
    internal interface ILicensingView
    {
        string NewLicense { set; }
        bool NewLicenseEnabled { get; set; }
        string NewLicenseErrorInfo { set; }
        /// <summary>
        /// The existing licenses are replaced as a whole array, not edited item by item.
        /// </summary>
        string[] ExistingLicenses { get; set; }
        string TemporaryPassword { get; set; }
        bool AddEnabled { get; set; }
        bool DeleteEnabled { get; set; }
        bool EnterEnabled { get; set; }
        void Close();
    }
}

namespace Cognex.InSight.Controls.Display.Internal
{
    internal interface ILightSettingsView
    {
        bool IsTypeSelectionSupported { get; set; }
        bool IsAttached { get; set; }
        bool CanEdit { get; set; }
        /// <summary>
        /// The accessory type and its title are set together so the caption never belongs to a
        /// different accessory than the one shown.
        /// </summary>
        void SetAccessory(IlluminationAccessoryType type, string title);
        
        LightBankEnabledFlags BankEnables { get; set; }
        bool CanEditInternalIntensity { get; set; }
        decimal InternalIntensity { get; set; }
        /// <summary>
        /// Set the range before InternalIntensity so the value is not clamped or rejected against
        /// old limits. SetExposureRange and Exposure follow the same order.
        /// </summary>
        void SetInternalIntensityRange(decimal minimum, decimal maximum);
        /// <summary>
        /// Write-only flag; ExternalIntensity stays readable even when it is not supported, so
        /// callers should check support before trusting it.
        /// </summary>
        bool IsExternalIntensitySupported { set; }
        decimal ExternalIntensity { get; set; }
        
        bool CanEditExposure { get; set; }
        decimal Exposure { get; set; }
        void SetExposureRange(decimal minimum, decimal maximum);
        
        bool AlwaysOnSupported { get; set; }
        bool IsAlwaysOn { get; set; }
        bool IsInternal { get; set; }
        bool IsExternal { get; set; }
        bool IsLiveVideo { get; set; }
        
        ExternalLightPolarityValue ExternalPolarity { get; set; }
        /// <summary>
        /// The polarity and strobe-source lists must be filled before their selected values are
        /// set, so the selection matches an item.
        /// </summary>
        void SetExternalPolarities(IEnumerable<ExternalLightPolarityDisplayItem> items);
        
        bool IsExternalStrobeSourceSupported { get; set; }
        ExternalLightStrobeSourceValue ExternalStrobeSource { get; set; }
        void SetExternalStrobeSources(IEnumerable<ExternalLightStrobeSourceDisplayItem> items);
        
        /// <summary>
        /// The validity flag and its warning text are passed in one call, so the warning always
        /// describes the state being shown.
        /// </summary>
        void SetIsConfigValid(bool isValid, string warningText);

        /// <summary>
        /// Call RefreshVisibility after changing the support and mode flags; the setters above do
        /// not promise to re-layout the view themselves.
        /// </summary>
        void RefreshVisibility();
    }
}

namespace Cognex.InSight.Controls.Display.Internal
{
    public interface IMarkingControlHost
    {
		bool Enable { set; }
		bool MarkGroup { set; }
		bool MarkPartial { set; }
		bool MarkSelected { set; }

    }
}

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <remarks>
    /// <para>Interface used by SolmetorFontTrainCell.</para>
    /// </remarks>
    internal interface IOmniFontTrainView
    {
        Cursor CurrentCursor { set; }
        string FontNameOmni { get; set; }

        // ShowMessageBox is a really clunky way of working around the fact that automatic UI tests cannot simulate the response to a MessageBox query.
        // Creating a non-modal MessageBox and having the custom UI test simulate the response to it was deemed too
        //  cumbersome and error-prone.
        SolmetorDialogResult ShowMessageBox(string text, string caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icon);

        // Gui configuration
        bool UseDarkOnLightOmniPolarity { get; set; }
        bool UseLightOnDarkOmniPolarity { get; set; }
        bool UseTrainAllCharactersOption { get; set; }
        bool UseTrainNewCharactersOnlyOption { get; set; }
        bool UseScoringModeSpeedOption { get; set; }
        bool UseScoringModeAccuracyOption { get; set; }
        bool EnableOmniPolarityGroupBox { set; }
        int ConfusionThreshold { get; set; }
        bool ShowImageListHideImageEditor { set; }
        bool ShowSingleCharWarningLabel { set; }

        /// <summary>
        /// The list is built item by item. Call ClearListItems first and RefreshList after a batch,
        /// so stale or half-built items are not shown.
        /// </summary>
        void AddListItem(Telerik.WinControls.UI.ListViewDataItem item);
        void ClearListItems();
        /// <summary>
        /// The index is a position in the current list, so it goes stale after ClearListItems or
        /// ListItems is replaced.
        /// </summary>
        void SetListItemFontEnableState(int index, bool enabled);
        void RefreshList();
        bool DeleteAllEnabled { get; set; }
        bool RelabelEnabled { get; set; }
        bool DeleteEnabled { get; set; }
        bool EditEnabled { set; }
        bool RebuildModelEnabled { get; set; }
        bool OKEnabled { set; }
        bool ImageEditInProgress { set; }
        bool EnableSegmentAdjustmentGroupBox { set; }
        bool EnableCheckboxEnabled { get; set; }   // Enable Checkbox
        bool EnableModelOrInstance { get; set; }   // Model or Instance
        bool ShowModelHasBeenEditedStatusLabel { set; }
        bool ShowSelectModelImageHelpLabel { set; }

        bool ShowSelectedItem { get; set; }
        bool ImageIsReadOnly { get; set; }
        string ReadOnlyWarningText { get; set; }
        ISolmetorImageBuffer SelectedImage { set; }
        /// <summary>
        /// The character being edited is tracked apart from SelectedItemIndex, so it can stay set
        /// while the list selection changes.
        /// </summary>
        SolmetorOcvFontTrainer.Character CharacterBeingEdited { get; set; }
        int SelectedItemIndex { get; set; }
        void ClearListSelection();
        IEnumerable<Telerik.WinControls.UI.ListViewDataItem> SelectedItems { get; }
        Telerik.WinControls.UI.ListViewDataItem[] ListItems { get; set; }
        Telerik.WinControls.UI.RadTreeNode SelectedTreeNode { set; }
        int SelectedTabControlIndex { get; set; }

        /// <summary>
        /// The root and the node to select are passed together so the tree is built with the right
        /// node selected in one step.
        /// </summary>
        void InitTree(Telerik.WinControls.UI.RadTreeNode root, Telerik.WinControls.UI.RadTreeNode selected);

        /// <summary>
        /// The matrix is keyed by character, with a list of strings for each. ConfusionMatrixData
        /// is the two-dimensional form of the data the view displays.
        /// </summary>
        void InitConfusionMatrix(Dictionary<char, List<string>> matrix);
        OmniFontTrainConfusionMatrixData[,] ConfusionMatrixData { get; set; }
        string SelectedConfusionItemTag { get; set; }
        string SelectedConfusionScore { get; set; }
        string ConfusionWarningCountString { set; }
        SolmetorOcvFontTrainer.Character FirstSelectedConfusionCharacter { get; set; }
        SolmetorOcvFontTrainer.Character SecondSelectedConfusionCharacter { get; set; }
        string SegmentString { get; set; }
        bool SegmentButtonEnabled { set; }
        bool AddToFontButtonEnabled { get; set; }
        bool ShowConfusionMatrix { set; }
        string ImageReferenceCell { get; set; }
        string StartStopLiveButtonText { get; set; }
        bool OpenImageEnabled { set; }
        bool SelectReferenceImageEnabled { set; }
        bool SelectReferenceImageVisible { set; }
        /// <summary>
        /// The selected index refers to the items array passed in the same call; pass matching
        /// arrays and indexes.
        /// </summary>
        void SetEZBImageReferences(ImageItem[] items, int selectedIndex);
        bool EZBImageReferencesVisible { set; }
    }
}

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Provides a mechanism to set the overall pass/fail mode of a sensor
    /// </summary>
    public interface IOverallPassFailView
    {
        bool SelectCellEnabled { get; set; }
        bool NegativeValueEnabled { get; set; }
        bool PositiveValueEnabled { get; set; }
        bool ZeroValueEnabled { get; set; }

        bool CellValueEqualZeroEnabled { get; set; }
        bool CellValueNegativeEnabled { get; set; }
        bool CellValuePositiveEnabled { get; set; }

        bool StatusEnabled { get; set; }
        bool OverallPassFailCellEnabled { get; set; }
        bool CellInUseEnabled { get; set; }

        /// <summary>
        /// Unchecking this is expected to disable the cell selection and value controls; the
        /// separate Enabled properties let the presenter do that.
        /// </summary>
        bool UseOverallPassFailCellChecked { get; set; }
        bool UseOverallPassFailCellEnabled { get; set; }
        string CellInUseText { get; set; }
        /// <summary>
        /// The three selected indexes choose the outcome for negative, zero and positive cell
        /// values, each through its own combo box.
        /// </summary>
        int NegativeValueSelectedIndex { get; set; }
        int ZeroValueSelectedIndex { get; set; }
        int PositiveValueSelectedIndex { get; set; }
    }
}

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Defines the interface that the SOLMETOR Display PlaybackOptions View must implement.
    /// </summary>
    internal interface IPlaybackOptionsView
    {
        string PlaybackFolder { get; set; }
        /// <summary>
        /// Write-only: the folder list fills the choices, and PlaybackFolder is the selected or
        /// typed value.
        /// </summary>
        string[] PlaybackFolderList { set; }
        int PlaybackImageCount { get; set; }
        bool UsePlaybackContinuousMode { get; set; }
        double PlaybackTimeDelay { get; set; }
        string PlaybackFolderErrorInfo { get; set; }

        /// <summary>
        /// One flag for the whole playback page, to be set after the field error texts are updated.
        /// </summary>
        void SetIsPlaybackDataValid(bool isValid);
    }
}

namespace Cognex.InSight.Controls.Display.Internal
{
    internal interface IPolygonEditView
    {
        bool EnableAddCtrl { set; }
        bool EnableRemoveCtrl { set; }
        bool EnableRowColCtrls { set; }

        float ColumnCtrlValue { set; }
        float RowCtrlValue { set; }
        /// <summary>
        /// Set the row and column bounds before the matching value, so the value is not clamped
        /// against old limits.
        /// </summary>
        float MinRowCtrlValue { set; }
        float MaxRowCtrlValue { set; }
        float MinColumnCtrlValue { set; }
        float MaxColumnCtrlValue { set; }

        /// <summary>
        /// Wrap list changes between BeginPointListUpdate and EndPointListUpdate so the list is not
        /// redrawn for each item added or inserted.
        /// </summary>
        void BeginPointListUpdate();
        void EndPointListUpdate();
        void ClearPointList();
        void AddPointListItems(ListViewItem[] items);
        /// <summary>
        /// The insert index is a position in the current point list; items after it move down by
        /// one.
        /// </summary>
        void InsertPointListItem(int InsertIndex, ListViewItem item);
        void UpdatePointListItem(int ItemIndex, SolmetorImageLocation point);
        /// <summary>
        /// The focused index should be one of the selected indexes, or the focus and selection will
        /// disagree.
        /// </summary>
        void SetListSelection(int[] selectedItems, int FocusedItemIndex);

        void AutoSizeListColumns();
        void HandleArgUpdates();
    }
}

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Defines the interface that the SOLMETOR Display Powerlink Settings View must implement.
    /// </summary>
    public interface IPowerlinkSettingsView
    {
        // Node ID
        int NodeID { get; set; }
        string NodeIDError { get; set; }

        bool OKEnabled { set; }
    }
}

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <remarks>
    /// <para>Abstracts SolmetorProfiler to make it testable.</para>
    /// </remarks>
    public interface IProfilerView
    {
        Cursor CurrentCursor { set; }
        bool EnableControls { get; set; }
        /// <summary>
        /// These flags stand in for update calls on the profiler: toggling them replaces calling
        /// UpdateStructure or UpdateDependencies.
        /// </summary>
        bool UseStructureOnly { get; set; } // instead of UpdateStructure
        bool UseDependencies { get; set; }  // instead of UpdateDependencies

        SolmetorProfile ProfileData { get; set; } // instead of ReadProfile
        // instead of Edit:CellExpression property:
        string SelectedCellExpressionString { get; set; }
        /// <remarks>
        /// <para>"total time" is not a property or a method in SolmetorProfile.  The UI used to
        /// calculate it, but now relies on the Controls library to set it.</para>
        /// </remarks>
        string TotalTime { get; set; }
        /// <remarks>
        /// <para>"available cells" is not a property or a method in SolmetorProfiler.  The UI used to
        /// calculate it, but now relies on the Controls library to set it.</para>
        /// </remarks>
        string AvailableCells { get; set; }
        SolmetorCellLocation CurrentCell { get; set; }

        // not abstracted:
        void RefreshListBox();

        void EnsureSelectedItemVisible();

        /// <summary>
        /// Sort after ProfileData changes so the list order matches the new data.
        /// </summary>
        void Sort();
    }
}

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Defines the interface that the SOLMETOR Display Profinet Settings View must implement.
    /// </summary>
    internal interface IProfinetSettingsView
    {
        // Station Name
        bool StationNameEnabled { get; set; }
        string StationName { get; set; }
        void UpdateControl();
    }
}

namespace Cognex.InSight.Controls.Display.Internal
{
    internal interface IPropertySheetArgument
    {
        /// <summary>
        /// Call CanDrop before Write; Write assumes the location was accepted.
        /// </summary>
        bool CanDrop( SolmetorCellLocation loc );
        void Write( SolmetorCellLocation loc );
    }
}

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <remarks>
    /// <para>Interface used by the property sheet argument controls.</para>
    /// </remarks>
    internal interface IPropertySheetView
    {
        string Title { set; }
        bool OKEnabled { set; }
        bool CancelEnabled { set; }
        string RunButtonText { set; }
        bool RunButtonVisible { set; }
        bool RunButtonEnabled { set; }
        string CurrentArgumentName { set; }
        /// <summary>
        /// Both reference-insert flags are readable, so the argument controls can check whether
        /// insertion is allowed right now.
        /// </summary>
        bool InsertAbsoluteReferenceEnabled { get; set; }
        bool InsertRelativeReferenceEnabled { get; set; }
        bool InsertFunctionEnabled { set; }
        bool InsertFunctionChecked { set; }
        bool EditGraphicEnabled { set; }
        bool MaximizeRegionEnabled { set; }
        string HelpText { set; }
        SolmetorReferenceRange[] ReferenceRanges { set; }
        bool HidePropertySheet { set; }
        string HelpKeyword { set; }

        DialogResult DialogResult { get; set; }

        System.Windows.Forms.ToolTip ToolTip
        {
            get;
        }

        string StatusText { set; }
        string ErrorText { set; }

        /// <summary>
        /// OKClick runs the same path as the OK button. Validate is separate, so callers can check
        /// the input without committing it.
        /// </summary>
        void OKClick();
        void SetControls( Control[] controls );
        void Prepare();
        void SuspendLayout();
        void ResumeLayout();
        void Refresh();

        bool Validate();

        void HighlightPropertySheetGraphic(Int32 index);

        /// <summary>
        /// The changed handler fires during the edit and the completed handler once at the end; the
        /// same pair is used by EditGraphics.
        /// </summary>
        void EditCellReferences(SolmetorReferenceRange[] ranges, SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted);
        SolmetorEditableDisplayGraphic GetEditableGraphic(SolmetorGraphic graphic);
        Rectangle GetGraphicsEditBounds(SolmetorCellLocation cell);
        Point AutoScrollPosition { get; }

        void EditGraphics(SolmetorEditableDisplayGraphic[] graphics, SolmetorEditEventHandler onChanged, SolmetorEditEventHandler onCompleted);
        void SendExpressionChange(string expr);
        /// <summary>
        /// The overload with an argument index and value changes one numeric argument rather than
        /// resending the whole expression text.
        /// </summary>
        void SendExpressionChange(string expr, int argIndex, float argValue);
        void OnEditCompleted( SolmetorEditEventArgs e );
        /// <summary>
        /// The cell and expression passed to SendOK are the ones committed on OK; SendCancel
        /// discards the pending edit.
        /// </summary>
        void SendOK(SolmetorCellLocation currentCell, string expr);
        void SendCancel();
        void SetExpression(string expr);

        void ShowModalDialog(System.Windows.Forms.Form dlg );

        void EnsureCellIsVisible(SolmetorCellLocation loc);
	}
}

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Defines all that is exposed by the model behind the RecordOptionsView.  This is a subset of the  RecordPlaybackOptions model.
    /// </summary>
    internal interface IRecordOptionsModel
    {
        string RecordFolder { get; set; }
        /// <summary>
        /// RecordMaxLimit is get-only; it caps RecordMax and comes from the model, not the user.
        /// </summary>
        int RecordMaxLimit { get; }
        int RecordMax { get; set; }
        /// <summary>
        /// Read-only count of images already recorded, as reported by the model.
        /// </summary>
        int RecordImageCount { get; }
        SolmetorImageResolution RecordResolution { get; set; }
        SolmetorColorBitDepth RecordBitDepth { get; set; }
		string RecordFilenameFormat { get; set; }
        SolmetorRecordMode RecordMode { get; set; }

        /// <summary>
        /// Call UpdateRecordSettings after setting the properties above; changes are not applied
        /// until then.
        /// </summary>
        void UpdateRecordSettings();
    }
}

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Defines the interface that the SOLMETOR Display RecordOptions View must implement.
    /// </summary>
    internal interface IRecordOptionsView
    {
        string RecordFolder { get; set; }
        /// <summary>
        /// Set RecordMaxLimit before RecordMax so the count is checked against the right cap.
        /// </summary>
        int RecordMaxLimit { set; }
        int RecordMax { get; set; }
        int RecordImageCount { get; set; }
        SolmetorImageResolution RecordResolution { get; set; }
        RecordFilenameFormat FilenameFormat { get; set; }
        RecordFilenameType FilenameType { get; set; }
        bool FilenameTypeEnabled { get; set; }
        string FilenamePrefix { get; set; }
        string FilenameExampleString { set; }
        SolmetorRecordMode CurrentRecordMode { get; set; }
        string WatchCellValue { get; set; }
        bool EnableWatchCellGroupBoxWidgets { get; set; }
        bool EnableClearRecordFolder { get; set; }
        bool EnableClearGoodBadFolders { get; set; }
        bool ImageResolutionEnabled { get; set; }
        bool SelectCellEnabled { set; }
        /// <summary>
        /// Fill the resolution, format, type and bit-depth lists before setting their selected
        /// values.
        /// </summary>
        void SetRecordResolutions(IEnumerable<SolmetorImageResolution> resolutions);
        void SetFilenameFormats(IEnumerable<RecordFilenameFormat> formats);
        void SetFilenameTypes(IEnumerable<RecordFilenameType> types);
        void SetBitDepths(IEnumerable<SolmetorColorBitDepth> depths);
        SolmetorColorBitDepth BitDepth { get; set; }
        bool BitDepthEnabled { set; }
        string RecordFolderErrorInfo { get; set; }
        string FilenamePrefixErrorInfo { get; set; }
        string ImageCountWarningInfo { get; set; }

        /// <summary>
        /// Set this after the folder, prefix and count messages are updated, so validity reflects
        /// them.
        /// </summary>
        void SetIsRecordDataValid(bool isValid);
    }
}

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Defines the interface that the SOLMETOR Display RecordPlaybackOptions View must implement.
    /// </summary>
    internal interface IRecordPlaybackOptionsView : IRecordOptionsView, IPlaybackOptionsView
    {
        RecordPlaybackTabIndex CurrentTab { get; set; }
        bool ShowOptionDialogBeforeRecordPlayback { get; set; }
        bool IsMultiSheet { set; }
    }
}

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Serves as the bridge between the <c>SolmetorFilmstripResultsQueueOptions</c> control and the sensor.
    /// </summary>
    public interface IResultsQueueSettingsService : ISensorService
    {
        /// <summary>
        /// Gets access to the sensor's results queue.
        /// </summary>
        ISolmetorResultsQueue ResultsQueue { get; }

        /// <summary>
        /// Gets the minimum queue size the connected sensor supports, or 0 if no queue size is supported.
        /// </summary>
        int MinQueueSize { get; }

        /// <summary>
        /// Gets the maximum queue size the connected sensor supports, or 0 if no queue size is supported.
        /// </summary>
        int MaxQueueSize { get; }

        /// <summary>
        /// Gets whether the connected sensor supports separate pass/fail queue sizes.
        /// </summary>
        bool PassesSupported { get; }

        /// <summary>
        /// Gets whether the connected sensor supports managing separate Pass and Fail queues.
        /// </summary>
        bool SeparateQueueSupported { get; }

        /// <summary>
        /// This service exposes the options control it bridges to, so the view and the sensor side
        /// can reach each other through one object.
        /// </summary>
        SolmetorFilmstripResultsQueueOptions Options { get; }

        /// <summary>
        /// Pass and fail sizes are read separately, so a caller that needs both makes two calls and
        /// may see them change in between.
        /// </summary>
        int GetPassQueueSize();
        int GetFailQueueSize();
        /// <summary>
        /// The result is nullable, so callers must handle a call that returns no SolmetorQueueSizeResult
        /// as well as one that does. Read the sizes back with GetPassQueueSize and GetFailQueueSize
        /// rather than assuming the requested pair was applied.
        /// </summary>
        SolmetorQueueSizeResult? SetSeparateQueueSize(int passSize, int failSize);
    }
}

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Defines the interface that the SOLMETOR Display Scoring Method Editor View must implement.
    /// Connected with <b>SolmetorCognexCaliperMethodEditor</b> and <b>SolmetorOpenCVCaliperMethodEditor</b>.
    /// </summary>
    public interface IScoringMethodEditorView
    {
        /// <summary>
        /// The settings-changing event type also carries a cancel flag, so handlers can refuse a
        /// change.
        /// </summary>
        event System.Configuration.SettingChangingEventHandler SettingsChanged;
        event System.EventHandler UpdateData;

        event AddScoringMethod AddScoringMethod;

        event EditScoringMethod EditScoringMethod;

        /// <summary>
        /// Delete and copy reuse the EditScoringMethod delegate, so one handler signature serves
        /// edit, delete and copy.
        /// </summary>
        event EditScoringMethod DeleteScoringMethod;

        event EditScoringMethod CopyScoringMethod;

        void SetAddEnable(bool enabled);
        void SetCopyEnable(bool enabled);
        void SetDeleteEnable(bool enabled);

        void SetScoringMethodList(System.Collections.ObjectModel.ReadOnlyCollection<CaliperScoringMethodSummary> mthds);

        /// <summary>
        /// Available methods map a display name to an id; defaultId should be one of the
        /// dictionary's values.
        /// </summary>
        void SetScoringMethodAvailableList(Dictionary<string, int> mthds, int defaultId);

        /// <summary>
        /// Updates the given CaliperScoringMethodSummary object in the method list.
        /// </summary>
        /// <param name="status">
        /// A <b>CaliperScoringMethodSummary</b> object.
        /// </param>
        void UpdateMethod(CaliperScoringMethodSummary status);

        /// <summary>
        /// Sets the members of the control to values in a <see ref="IScoringMethodSummary"/> object.
        /// </summary>
        /// <param name="mtd">
        /// A <b>ScoringMethodViewData</b> object.
        /// </param>
        void ShowScoringMethod(ScoringMethodViewData mtd);

        /// <summary>
        /// Creates a new IScoringPositionSlider control.
        /// </summary>
        IScoringPositionSlider CreateSlider();

        /// <summary>
        /// The graph points and guide lines are separate lists and are replaced as a whole on each
        /// call.
        /// </summary>
        void UpdateGraphPoints(List<System.Drawing.PointF> GraphPoints, List<System.Drawing.PointF> GuideLines);

        void HandleArgUpdates();
    }
}

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// A wrapper class and interface for the Cognex.InSight.Controls.Display.SolmetorValueSlider class.
    /// Expose a full set of minimum, initial position, and final position points (in terms of lines) to the respective
    /// implementation and display the user selected caliper-scoring position in a GUI controls.
    /// </summary>
    public interface IScoringPositionSlider
    {
        /// <summary>
        /// Moving fires while the slider is being dragged and Moved once when it stops. Expensive
        /// work belongs on Moved.
        /// </summary>
        event System.Configuration.SettingChangingEventHandler Moving;
        event System.Configuration.SettingChangingEventHandler Moved;
        float Value { get; set; }
        /// <summary>
        /// PositionHint is separate from Value, so the slider can show a suggested position without
        /// changing the chosen one.
        /// </summary>
        float PositionHint { get; set; }
        /// <summary>
        /// Tag lets the caller tie a slider back to the scoring data it edits.
        /// </summary>
        object Tag { get; set; }
    }
}

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <remarks>
    /// <para>This interface provides low-level access to functionality intended only to be used by other controls.</para>
    /// </remarks>
    public interface ISensorService
    {
        /// <summary>
        /// Shared by other sensor services; IResultsQueueSettingsService inherits these members.
        /// </summary>
        event SolmetorStateChangedEventHandler StateChanged;
        event EventHandler InLiveModeChanged;
        SolmetorInSightState State { get; }
        bool InLiveMode { get; }
        /// <summary>
        /// FirstCellLocation is read-only and comes from the sensor side.
        /// </summary>
        SolmetorCellLocation FirstCellLocation { get; }
    }

    
    /// <summary>
    /// Controls for entire row, entire column, horizontal, and vertical of ShiftCells dialog
    /// </summary>
    internal interface IShiftCellsView
    {
        string Title { set; }
        string ShiftHorizontalText { set; }
        string ShiftVerticalText { set; }
        /// <summary>
        /// The horizontal and vertical choices are set independently; the caller keeps only one
        /// checked.
        /// </summary>
        bool ShiftHorizontalChecked { set; }
        bool ShiftVerticalChecked { set; }
        bool EntireRowEnabled { set; }
        bool EntireRowChecked { set; }
        bool EntireColumnEnabled { set; }
        bool EntireColumnChecked { set; }
    }
}

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Provides navigation services used by other components running in the spreadsheet context.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public interface ISpreadsheetNavigator
    {
        SolmetorInSightDisplay Display { get; }
        /// <summary>
        /// Both overloads give client-area rectangles: one for a single cell, one for a range.
        /// </summary>
        Rectangle CellToClientRect( SolmetorCellLocation location );
        Rectangle CellToClientRect( SolmetorCellRange range );
        Brush BlahBrush { get; }
        void Redraw();
        event EventHandler SelectedRangeChanged;
    }
}

namespace Cognex.InSight.Controls.Display.Internal
{
    public interface IStartupSettingsView
    {
        bool Online { get; set; }

        /// <summary>
        /// Set the job list before CurrentJob, so the current job has a node to match.
        /// </summary>
        void SetJobList( IEnumerable<StartupJobNode> jobs );

        StartupJobNode CurrentJob { get; set; }

        bool JobListEnabled { get; set; }

        StartupJobSource Source { get; set; }

        /// <summary>
        /// IsLoading is settable so the presenter can mark the list as busy while jobs are fetched.
        /// </summary>
        bool IsLoading { get; set; }
    }
}

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Interface to expose properties, methods and events of the underlying view.
    /// </summary>
    public interface ISymbolicTagEditorView
    {
        /// <summary>
        /// Updates the name in the listview.
        /// </summary>
        void SetName( int index, string name );

        /// <summary>
        /// Updates the location in the listview.
        /// </summary>
        void SetLocation( int index, SolmetorCellLocation location );

        /// <summary>
        /// Updates the auditMessage in the listview.
        /// </summary>
        void SetAuditMessage( int index, bool auditMessage );

        /// <summary>
        /// Updates the inEasyView in the listview.
        /// </summary>
        void SetInEasyView( int index, bool inEasyView );

        /// <summary>
        /// Updates the exposeToOpc in the listview.
        /// </summary>
        void SetExposeToOpc( int index, bool exposeToOpc );

        /// <summary>
        /// Removes the symbolic tag at the specified index.
        /// </summary>
        void RemoveAt( int index );

        /// <summary>
        /// Adds a new symbolic tag to the control.
        /// </summary>
        void Add( SolmetorSymbolicTag tag );

        /// <summary>
        /// Removes all items from the specified listview.
        /// </summary>
        void Clear();

        /// <summary>
        /// Returns the error message for the symbolic tag at the given index.
        /// If the tag is valid, this returns string.Empty.
        /// </summary>
        string GetErrorForItem( int index );

        /// <summary>
        /// Sets the error message for the symbolic tag at the given index.
        /// </summary>
        void SetErrorForItem( int index, string error );

        /// <summary>
        /// Ensures the specified ListViewItem is visible within the control,
        /// scrolling the contents of the control if necessary.
        /// </summary>
        void EnsureItemVisible( int index );

        /// <summary>
        /// Selects the SymbolicTag at the given index.
        /// </summary>
        void SelectItem( int index );

        /// <summary>
        /// Gets or sets the symbolic tag collection to display in the control.
        /// </summary>
        SolmetorSymbolicTagCollection SymbolicTags { get; set; }

        /// <summary>
        /// Gets the collection of zero-based indices for the selected SymbolicTags.
        /// </summary>
        List<int> SelectedIndices { get; }

        /// <summary>
        /// An enumerable collection of all symbolic tags in the UI.
        /// </summary>
        IEnumerable<SolmetorSymbolicTag> Items { get; }

        /// <summary>
        /// The symbolic tag, or null, at the given index.
        /// </summary>
        SolmetorSymbolicTag this[ int index ] { get; }

        /// <summary>
        /// The number of items in the UI.
        /// </summary>
        int Count { get; }

        /// <summary>
        /// The error string in SolmetorSymbolicTagEditor
        /// </summary>
        string ErrorString { get; set; }

        string EditNameText { get; set; }
        /// <summary>
        /// Setting Valid is expected to raise OnValidChanged, so listeners stay in step with the
        /// tag errors.
        /// </summary>
        bool Valid { get; set; }
        event ControlDataValidEventHandler OnValidChanged;

        /// <summary>
        /// A CheckState allows the indeterminate state, used when the selected tags disagree on a
        /// flag.
        /// </summary>
        CheckState ExposeToOpcCheckState { get; set; }
        CheckState InEasyViewCheckState { get; set; }
        CheckState AuditMessageCheckState { get; set; }

        bool AddEnabled { get; set; }
        bool DeleteEnabled { get; set; }
        bool SelectCellEnabled { get; set; }
        bool ExposeToOpcEnabled { get; set; }
        bool InEasyViewEnabled { get; set; }
        bool AuditMessageEnabled { get; set; }
        bool AuditMessageVisible { get; set; }
        bool EditNameEnabled { get; set; }
        /// <summary>
        /// These are get-only defaults that the view supplies, used when a new tag is added and as
        /// the fallback error text.
        /// </summary>
        string DefaultNewTagText { get; }
        string DefaultErrorMessageText { get; }
    }
}
