namespace Cognex.InSight.Controls.Display.Internal
{
    using Cognex.Explorer;
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Hidden from IntelliSense; the display's menu commands are exposed as actions so menus,
    /// toolbars and shortcuts share one enabled or checked state.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface ISolmetorInSightDisplayEdit
    {
        Cognex.InSight.Controls.Display.Internal.SolmetorAction AcceptChanges { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction AutoFitColumns { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction AutoFitRows { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction CancelChanges { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction ClearAll { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction ClearComments { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction ClearContents { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction ClearEasyTags { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction ClearFormats { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction ClearOpcTags { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction ClearPermissions { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction ConvertToEasyTags { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction Copy { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction CopyBitmap { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction CreateNewCustomPrivilege { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction Cut { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction CycleGraphicColor { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction DecreaseGridOpacity { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction DeleteCellsOrRowsOrColumns { get; }
        /// <summary>
        /// Toggle actions carry an on or off state, unlike plain actions, which only execute.
        /// </summary>
        Cognex.InSight.Controls.Display.Internal.SolmetorActionToggle DialogUndoOnCancel { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction EasyBuilderPlaybackOptions { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction EasyBuilderRecordOptions { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction EditActiveCellsLimit { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction EditAuditMessageSettings { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction EditCcLinkSettings { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction EditCellExpression { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction EditCellExpressionInPlace { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction EditCellGraphic { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction EditCellState { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction EditCustomPrivileges { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction EditCustomViewSettings { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction EditDateTimeSettings { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction EditDiscreteInputSettings { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction EditDiscreteOutputSettings { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction EditEasyViewSettings { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction EditLightSettings { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction EditFtpSettings { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction EditHostTableSettings { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction EditImageBuffers { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction EditImageSettings { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction EditLicensing { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction EditLineScanSettings { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction EditNetworkSettings { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction EditSerialPort0Settings { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction EditSerialPort1Settings { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction EditStartupSettings { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction EditUserAccessSettings { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction EditVisionViewViewSelection { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction ExportCells { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction ExportSnippet { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction Find { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorActionToggle FormatBold { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorActionToggle FormatCenter { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction FormatDecreaseDecimal { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction FormatDecreaseFont { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction FormatIncreaseDecimal { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction FormatIncreaseFont { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorActionToggle FormatItalic { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorActionToggle FormatLeft { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorActionToggle FormatRight { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction GoTo { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction GoToFirstError { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction HideColumns { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction HideRows { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction HideRowsOrColumns { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction ImportCells { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction ImportSnippet { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction IncreaseGridOpacity { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction InsertAbsoluteReference { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction InsertCells { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction InsertCellsOrRowsOrColumns { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction InsertColumns { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction InsertComment { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction InsertEasyTag { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction InsertFunction { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction InsertOpcTag { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction InsertRelativeReference { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction InsertRows { get; }
        /// <summary>
        /// LiveAcquire, Play, Record, RepeatingTrigger and SoftOnline are toggles because each runs
        /// until switched off again.
        /// </summary>
        Cognex.InSight.Controls.Display.Internal.SolmetorActionToggle LiveAcquire { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction ManualAcquire { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction MaximizeCellRegion { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction MoveDown { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction MoveLeft { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction MovePageDown { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction MovePageUp { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction MoveRight { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction MoveToFirstCell { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction MoveToLastCell { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction MoveToRowEnd { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction MoveToRowStart { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction MoveUp { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction NewJob { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction NextImageOrientation { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction OpenCellFormatDialog { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction OpenImage { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction OpenJob { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction OpenOverallPassFailDialog { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction OpenOverallPassFailDialogWithCurrentCell { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction OpenPageSetupDialog { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction OpenPrintDialog { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction OpenPrintPreviewDialog { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction Paste { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorActionToggle Play { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction PlayFirst { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction PlayLast { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction PlayNext { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction PlayPrevious { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction PrintNow { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction ProfileJob { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction ProtectJob { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorActionToggle Record { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction RecordPlaybackOptions { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction Redo { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorActionToggle RepeatingTrigger { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction ResetSensor { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction SaveImageAs { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction SaveJob { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction SaveJobAs { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction SelectColumn { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction SelectDown { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction SelectLeft { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction SelectPageDown { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction SelectPageUp { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction SelectRight { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction SelectRow { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction SelectToRowEnd { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction SelectToRowStart { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction SelectUp { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction SetColumnWidth { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction SetGridOpacity { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction SetGridScale { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction SetRamDiskSize { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction SetRowHeight { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction SetTextScaleMode { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorActionToggle ShowCustomView { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorActionToggle ShowDependencyErrorsOnly { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction ShowDependencyLevelsDecrease { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction ShowDependencyLevelsIncrease { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction ShowDependencyLevelsReset { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorActionToggle ShowGraphics { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorActionToggle ShowGrid { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorActionToggle ShowImageSaturation { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorActionToggle SoftOnline { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction SynchronizedInspectionParameters { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction Undo { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction UnhideColumns { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction UnhideRows { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction UnhideRowsOrColumns { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction ZoomGrid1To1 { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction ZoomGridIn { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction ZoomGridOut { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction ZoomImage1To1 { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction ZoomImageIn { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction ZoomImageOut { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorActionToggle ZoomImageToFill { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorActionToggle ZoomImageToFit { get; }
        Cognex.InSight.Controls.Display.Internal.SolmetorAction ZoomImageToMax { get; }
        /// <summary>
        /// Device and enumerator used by file dialogs opened from these actions, such as opening or
        /// saving jobs and images.
        /// </summary>
        ISolmetorDevice FileDialogCurrentDevice { get; set; }
        ISolmetorDeviceEnumerator FileDialogDeviceEnumerator { get; set; }

        /// <summary>
        /// Called just before the sensor menu opens so its items can be refreshed first.
        /// </summary>
        void MnuSensor_BeforePopup();
        void SetForeColor(System.Drawing.Color color);
        void SetBackColor(System.Drawing.Color color);

        /// <summary>
        /// Font selection as shown in the formatting toolbar; SelectedFontChanged fires when either
        /// value changes.
        /// </summary>
        float SelectedFontSize { get; set; }
        string SelectedFontName { get; set; }

        event EventHandler SelectedFontChanged;
        /// <summary>
        /// Raised after the enabled or checked state of the actions is recomputed; menus should
        /// refresh on it.
        /// </summary>
        event EventHandler EnablesUpdated;
        /// <summary>
        /// Returns true when the key matched an action and was handled, so the caller stops routing
        /// it.
        /// </summary>
        bool ProcessShortcutKey(System.Windows.Forms.Keys keyData);
        /// <summary>
        /// Passing true stops change handling until it is called again with false, so calls should
        /// be paired.
        /// </summary>
        void SuppressChanges(bool suppress);
    }
}
