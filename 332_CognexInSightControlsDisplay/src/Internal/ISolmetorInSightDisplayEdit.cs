/*
 * Gathers the display's editing, formatting, navigation, acquisition, record and playback, and
 * settings-dialog commands as get-only action properties, so callers fetch a command object rather
 * than call one method per command. Plain commands are SolmetorAction values, and commands with an
 * on/off state are SolmetorActionToggle values. Besides the actions, the interface carries
 * file-dialog device state, font and color selection, two events, shortcut-key handling and a
 * change-suppression switch. EditorBrowsable Never hides it from IntelliSense, and unlike the COM
 * interfaces beside it, it has no Guid, ComVisible or InterfaceType attribute.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
    using Cognex.Explorer;
    using System;
    using System.ComponentModel;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface ISolmetorInSightDisplayEdit
    {
        /// <summary>
        /// AcceptChanges pairs with CancelChanges below; both are plain actions, while the related
        /// DialogUndoOnCancel is a toggle.
        /// </summary>
        Cognex.InSight.Controls.SolmetorAction AcceptChanges { get; }
        /// <summary>
        /// AutoFitColumns and AutoFitRows are separate actions; there is no combined AutoFit
        /// command, unlike the combined insert, delete and hide commands.
        /// </summary>
        Cognex.InSight.Controls.SolmetorAction AutoFitColumns { get; }
        Cognex.InSight.Controls.SolmetorAction AutoFitRows { get; }
        Cognex.InSight.Controls.SolmetorAction CancelChanges { get; }
        /// <summary>
        /// ClearAll stands apart from six narrower clear actions, one each for comments, contents,
        /// EasyTags, formats, OpcTags and permissions.
        /// </summary>
        Cognex.InSight.Controls.SolmetorAction ClearAll { get; }
        Cognex.InSight.Controls.SolmetorAction ClearComments { get; }
        Cognex.InSight.Controls.SolmetorAction ClearContents { get; }
        Cognex.InSight.Controls.SolmetorAction ClearEasyTags { get; }
        Cognex.InSight.Controls.SolmetorAction ClearFormats { get; }
        Cognex.InSight.Controls.SolmetorAction ClearOpcTags { get; }
        Cognex.InSight.Controls.SolmetorAction ClearPermissions { get; }
        Cognex.InSight.Controls.SolmetorAction ConvertToEasyTags { get; }
        /// <summary>
        /// Copy and CopyBitmap are distinct action objects, alongside Cut and Paste further down.
        /// </summary>
        Cognex.InSight.Controls.SolmetorAction Copy { get; }
        Cognex.InSight.Controls.SolmetorAction CopyBitmap { get; }
        Cognex.InSight.Controls.SolmetorAction CreateNewCustomPrivilege { get; }
        Cognex.InSight.Controls.SolmetorAction Cut { get; }
        Cognex.InSight.Controls.SolmetorAction CycleGraphicColor { get; }
        Cognex.InSight.Controls.SolmetorAction DecreaseGridOpacity { get; }
        /// <summary>
        /// DeleteCellsOrRowsOrColumns has no separate cell, row or column variants, whereas
        /// insertion offers InsertCells, InsertColumns, InsertRows and the combined
        /// InsertCellsOrRowsOrColumns.
        /// </summary>
        Cognex.InSight.Controls.SolmetorAction DeleteCellsOrRowsOrColumns { get; }
        /// <summary>
        /// DialogUndoOnCancel is the first toggle in the list; toggles are placed by name among the
        /// plain actions rather than grouped together.
        /// </summary>
        Cognex.InSight.Controls.SolmetorActionToggle DialogUndoOnCancel { get; }
        /// <summary>
        /// There are two EasyBuilder option actions, one for playback and one for record, apart
        /// from the general RecordPlaybackOptions action further down.
        /// </summary>
        Cognex.InSight.Controls.SolmetorAction EasyBuilderPlaybackOptions { get; }
        Cognex.InSight.Controls.SolmetorAction EasyBuilderRecordOptions { get; }
        /// <summary>
        /// Each Edit...Settings action names one settings area; adding one means adding a getter
        /// here and in every implementing class.
        /// </summary>
        Cognex.InSight.Controls.SolmetorAction EditActiveCellsLimit { get; }
        Cognex.InSight.Controls.SolmetorAction EditAuditMessageSettings { get; }
        Cognex.InSight.Controls.SolmetorAction EditCcLinkSettings { get; }
        Cognex.InSight.Controls.SolmetorAction EditCellExpression { get; }
        Cognex.InSight.Controls.SolmetorAction EditCellExpressionInPlace { get; }
        Cognex.InSight.Controls.SolmetorAction EditCellGraphic { get; }
        Cognex.InSight.Controls.SolmetorAction EditCellState { get; }
        Cognex.InSight.Controls.SolmetorAction EditCustomPrivileges { get; }
        Cognex.InSight.Controls.SolmetorAction EditCustomViewSettings { get; }
        Cognex.InSight.Controls.SolmetorAction EditDateTimeSettings { get; }
        Cognex.InSight.Controls.SolmetorAction EditDiscreteInputSettings { get; }
        Cognex.InSight.Controls.SolmetorAction EditDiscreteOutputSettings { get; }
        Cognex.InSight.Controls.SolmetorAction EditEasyViewSettings { get; }
        /// <summary>
        /// EditLightSettings breaks the alphabetical order of this block, sitting between
        /// EditEasyViewSettings and EditFtpSettings, so look members up by name rather than by
        /// position.
        /// </summary>
        Cognex.InSight.Controls.SolmetorAction EditLightSettings { get; }
        Cognex.InSight.Controls.SolmetorAction EditFtpSettings { get; }
        Cognex.InSight.Controls.SolmetorAction EditHostTableSettings { get; }
        Cognex.InSight.Controls.SolmetorAction EditImageBuffers { get; }
        Cognex.InSight.Controls.SolmetorAction EditImageSettings { get; }
        Cognex.InSight.Controls.SolmetorAction EditLicensing { get; }
        Cognex.InSight.Controls.SolmetorAction EditLineScanSettings { get; }
        Cognex.InSight.Controls.SolmetorAction EditNetworkSettings { get; }
        /// <summary>
        /// The two serial ports are exposed as two fixed actions suffixed 0 and 1, not as one
        /// action taking a port index.
        /// </summary>
        Cognex.InSight.Controls.SolmetorAction EditSerialPort0Settings { get; }
        Cognex.InSight.Controls.SolmetorAction EditSerialPort1Settings { get; }
        Cognex.InSight.Controls.SolmetorAction EditStartupSettings { get; }
        Cognex.InSight.Controls.SolmetorAction EditUserAccessSettings { get; }
        Cognex.InSight.Controls.SolmetorAction EditVisionViewViewSelection { get; }
        /// <summary>
        /// The export actions pair with ImportCells and ImportSnippet, one pair for cells and one
        /// for snippets.
        /// </summary>
        Cognex.InSight.Controls.SolmetorAction ExportCells { get; }
        Cognex.InSight.Controls.SolmetorAction ExportSnippet { get; }
        Cognex.InSight.Controls.SolmetorAction Find { get; }
        /// <summary>
        /// Bold, italic and the three alignment commands are toggles, while the font-size and
        /// decimal commands beside them are plain increase and decrease actions.
        /// </summary>
        Cognex.InSight.Controls.SolmetorActionToggle FormatBold { get; }
        Cognex.InSight.Controls.SolmetorActionToggle FormatCenter { get; }
        Cognex.InSight.Controls.SolmetorAction FormatDecreaseDecimal { get; }
        Cognex.InSight.Controls.SolmetorAction FormatDecreaseFont { get; }
        Cognex.InSight.Controls.SolmetorAction FormatIncreaseDecimal { get; }
        Cognex.InSight.Controls.SolmetorAction FormatIncreaseFont { get; }
        Cognex.InSight.Controls.SolmetorActionToggle FormatItalic { get; }
        Cognex.InSight.Controls.SolmetorActionToggle FormatLeft { get; }
        Cognex.InSight.Controls.SolmetorActionToggle FormatRight { get; }
        Cognex.InSight.Controls.SolmetorAction GoTo { get; }
        Cognex.InSight.Controls.SolmetorAction GoToFirstError { get; }
        /// <summary>
        /// HideColumns, HideRows and HideRowsOrColumns mirror UnhideColumns, UnhideRows and
        /// UnhideRowsOrColumns near the end.
        /// </summary>
        Cognex.InSight.Controls.SolmetorAction HideColumns { get; }
        Cognex.InSight.Controls.SolmetorAction HideRows { get; }
        Cognex.InSight.Controls.SolmetorAction HideRowsOrColumns { get; }
        Cognex.InSight.Controls.SolmetorAction ImportCells { get; }
        Cognex.InSight.Controls.SolmetorAction ImportSnippet { get; }
        Cognex.InSight.Controls.SolmetorAction IncreaseGridOpacity { get; }
        /// <summary>
        /// InsertAbsoluteReference and InsertRelativeReference are separate actions rather than one
        /// action with a mode.
        /// </summary>
        Cognex.InSight.Controls.SolmetorAction InsertAbsoluteReference { get; }
        Cognex.InSight.Controls.SolmetorAction InsertCells { get; }
        Cognex.InSight.Controls.SolmetorAction InsertCellsOrRowsOrColumns { get; }
        Cognex.InSight.Controls.SolmetorAction InsertColumns { get; }
        Cognex.InSight.Controls.SolmetorAction InsertComment { get; }
        Cognex.InSight.Controls.SolmetorAction InsertEasyTag { get; }
        Cognex.InSight.Controls.SolmetorAction InsertFunction { get; }
        Cognex.InSight.Controls.SolmetorAction InsertOpcTag { get; }
        Cognex.InSight.Controls.SolmetorAction InsertRelativeReference { get; }
        Cognex.InSight.Controls.SolmetorAction InsertRows { get; }
        /// <summary>
        /// LiveAcquire and RepeatingTrigger are toggles, while ManualAcquire is a plain action.
        /// </summary>
        Cognex.InSight.Controls.SolmetorActionToggle LiveAcquire { get; }
        Cognex.InSight.Controls.SolmetorAction ManualAcquire { get; }
        Cognex.InSight.Controls.SolmetorAction MaximizeCellRegion { get; }
        /// <summary>
        /// The Move family (up, down, left, right, page up and down, row start and end, first and
        /// last cell) is mirrored by the Select family, which has no first-cell or last-cell
        /// variants but adds SelectColumn and SelectRow.
        /// </summary>
        Cognex.InSight.Controls.SolmetorAction MoveDown { get; }
        Cognex.InSight.Controls.SolmetorAction MoveLeft { get; }
        Cognex.InSight.Controls.SolmetorAction MovePageDown { get; }
        Cognex.InSight.Controls.SolmetorAction MovePageUp { get; }
        Cognex.InSight.Controls.SolmetorAction MoveRight { get; }
        Cognex.InSight.Controls.SolmetorAction MoveToFirstCell { get; }
        Cognex.InSight.Controls.SolmetorAction MoveToLastCell { get; }
        Cognex.InSight.Controls.SolmetorAction MoveToRowEnd { get; }
        Cognex.InSight.Controls.SolmetorAction MoveToRowStart { get; }
        Cognex.InSight.Controls.SolmetorAction MoveUp { get; }
        Cognex.InSight.Controls.SolmetorAction NewJob { get; }
        Cognex.InSight.Controls.SolmetorAction NextImageOrientation { get; }
        Cognex.InSight.Controls.SolmetorAction OpenCellFormatDialog { get; }
        Cognex.InSight.Controls.SolmetorAction OpenImage { get; }
        Cognex.InSight.Controls.SolmetorAction OpenJob { get; }
        Cognex.InSight.Controls.SolmetorAction OpenOverallPassFailDialog { get; }
        Cognex.InSight.Controls.SolmetorAction OpenOverallPassFailDialogWithCurrentCell { get; }
        Cognex.InSight.Controls.SolmetorAction OpenPageSetupDialog { get; }
        Cognex.InSight.Controls.SolmetorAction OpenPrintDialog { get; }
        Cognex.InSight.Controls.SolmetorAction OpenPrintPreviewDialog { get; }
        Cognex.InSight.Controls.SolmetorAction Paste { get; }
        /// <summary>
        /// Play is a toggle, while PlayFirst, PlayPrevious, PlayNext and PlayLast are plain
        /// actions; Record is likewise a toggle.
        /// </summary>
        Cognex.InSight.Controls.SolmetorActionToggle Play { get; }
        Cognex.InSight.Controls.SolmetorAction PlayFirst { get; }
        Cognex.InSight.Controls.SolmetorAction PlayLast { get; }
        Cognex.InSight.Controls.SolmetorAction PlayNext { get; }
        Cognex.InSight.Controls.SolmetorAction PlayPrevious { get; }
        Cognex.InSight.Controls.SolmetorAction PrintNow { get; }
        Cognex.InSight.Controls.SolmetorAction ProfileJob { get; }
        Cognex.InSight.Controls.SolmetorAction ProtectJob { get; }
        Cognex.InSight.Controls.SolmetorActionToggle Record { get; }
        Cognex.InSight.Controls.SolmetorAction RecordPlaybackOptions { get; }
        Cognex.InSight.Controls.SolmetorAction Redo { get; }
        Cognex.InSight.Controls.SolmetorActionToggle RepeatingTrigger { get; }
        Cognex.InSight.Controls.SolmetorAction ResetSensor { get; }
        Cognex.InSight.Controls.SolmetorAction SaveImageAs { get; }
        Cognex.InSight.Controls.SolmetorAction SaveJob { get; }
        Cognex.InSight.Controls.SolmetorAction SaveJobAs { get; }
        Cognex.InSight.Controls.SolmetorAction SelectColumn { get; }
        Cognex.InSight.Controls.SolmetorAction SelectDown { get; }
        Cognex.InSight.Controls.SolmetorAction SelectLeft { get; }
        Cognex.InSight.Controls.SolmetorAction SelectPageDown { get; }
        Cognex.InSight.Controls.SolmetorAction SelectPageUp { get; }
        Cognex.InSight.Controls.SolmetorAction SelectRight { get; }
        Cognex.InSight.Controls.SolmetorAction SelectRow { get; }
        Cognex.InSight.Controls.SolmetorAction SelectToRowEnd { get; }
        Cognex.InSight.Controls.SolmetorAction SelectToRowStart { get; }
        Cognex.InSight.Controls.SolmetorAction SelectUp { get; }
        Cognex.InSight.Controls.SolmetorAction SetColumnWidth { get; }
        Cognex.InSight.Controls.SolmetorAction SetGridOpacity { get; }
        Cognex.InSight.Controls.SolmetorAction SetGridScale { get; }
        Cognex.InSight.Controls.SolmetorAction SetRamDiskSize { get; }
        Cognex.InSight.Controls.SolmetorAction SetRowHeight { get; }
        Cognex.InSight.Controls.SolmetorAction SetTextScaleMode { get; }
        /// <summary>
        /// ShowCustomView and the other Show members are toggles, while
        /// ShowDependencyLevelsDecrease, ShowDependencyLevelsIncrease and ShowDependencyLevelsReset
        /// are plain actions.
        /// </summary>
        Cognex.InSight.Controls.SolmetorActionToggle ShowCustomView { get; }
        Cognex.InSight.Controls.SolmetorActionToggle ShowDependencyErrorsOnly { get; }
        Cognex.InSight.Controls.SolmetorAction ShowDependencyLevelsDecrease { get; }
        Cognex.InSight.Controls.SolmetorAction ShowDependencyLevelsIncrease { get; }
        Cognex.InSight.Controls.SolmetorAction ShowDependencyLevelsReset { get; }
        Cognex.InSight.Controls.SolmetorActionToggle ShowGraphics { get; }
        Cognex.InSight.Controls.SolmetorActionToggle ShowGrid { get; }
        Cognex.InSight.Controls.SolmetorActionToggle ShowImageSaturation { get; }
        Cognex.InSight.Controls.SolmetorActionToggle SoftOnline { get; }
        Cognex.InSight.Controls.SolmetorAction SynchronizedInspectionParameters { get; }
        Cognex.InSight.Controls.SolmetorAction Undo { get; }
        Cognex.InSight.Controls.SolmetorAction UnhideColumns { get; }
        Cognex.InSight.Controls.SolmetorAction UnhideRows { get; }
        Cognex.InSight.Controls.SolmetorAction UnhideRowsOrColumns { get; }
        /// <summary>
        /// Zoom commands come in a grid set and an image set; only the image set has the
        /// ZoomImageToFill and ZoomImageToFit toggles and ZoomImageToMax.
        /// </summary>
        Cognex.InSight.Controls.SolmetorAction ZoomGrid1To1 { get; }
        Cognex.InSight.Controls.SolmetorAction ZoomGridIn { get; }
        Cognex.InSight.Controls.SolmetorAction ZoomGridOut { get; }
        Cognex.InSight.Controls.SolmetorAction ZoomImage1To1 { get; }
        Cognex.InSight.Controls.SolmetorAction ZoomImageIn { get; }
        Cognex.InSight.Controls.SolmetorAction ZoomImageOut { get; }
        Cognex.InSight.Controls.SolmetorActionToggle ZoomImageToFill { get; }
        Cognex.InSight.Controls.SolmetorActionToggle ZoomImageToFit { get; }
        Cognex.InSight.Controls.SolmetorAction ZoomImageToMax { get; }
        /// <summary>
        /// FileDialogCurrentDevice and FileDialogDeviceEnumerator, together with SelectedFontSize
        /// and SelectedFontName, are the only read-write properties here; every action property is
        /// get-only.
        /// </summary>
        ISolmetorDevice FileDialogCurrentDevice { get; set; }
        ISolmetorDeviceEnumerator FileDialogDeviceEnumerator { get; set; }

        /// <summary>
        /// MnuSensor_BeforePopup takes no sender or event arguments, so as it stands it cannot be
        /// attached directly to an EventHandler-typed event; callers invoke it.
        /// </summary>
        void MnuSensor_BeforePopup();
        /// <summary>
        /// Colors are set through methods that have no matching getters, so this interface offers
        /// no way to read back the fore or back color.
        /// </summary>
        void SetForeColor(System.Drawing.Color color);
        void SetBackColor(System.Drawing.Color color);

        /// <summary>
        /// SelectedFontSize is a float and SelectedFontName is a string, set independently;
        /// SelectedFontChanged is declared alongside them.
        /// </summary>
        float SelectedFontSize { get; set; }
        string SelectedFontName { get; set; }

        event EventHandler SelectedFontChanged;
        /// <summary>
        /// EnablesUpdated carries plain EventArgs, so it passes no detail to handlers beyond the
        /// sender.
        /// </summary>
        event EventHandler EnablesUpdated;
        /// <summary>
        /// keyData follows the WinForms Keys convention of modifier flags combined with a key code,
        /// so Ctrl+Z arrives as Keys.Control | Keys.Z.
        /// </summary>
        bool ProcessShortcutKey(System.Windows.Forms.Keys keyData);
        /// <summary>
        /// SuppressChanges uses one boolean method for both directions, instead of a begin/end pair
        /// or a disposable scope.
        /// </summary>
        void SuppressChanges(bool suppress);
    }
}
