using Cognex.InSight.Controls;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// The display actions of ISolmetorInSightDisplayEdit that the other pieces do not expose: each
    /// hands out the action the constructor made.
    /// </summary>
    public sealed partial class SolmetorInSightDisplayEdit
    {
        public SolmetorAction AcceptChanges
        {
            get { return _AcceptChanges; }
        }

        public SolmetorAction AutoFitColumns
        {
            get { return _AutoFitColumns; }
        }

        public SolmetorAction AutoFitRows
        {
            get { return _AutoFitRows; }
        }

        public SolmetorAction CancelChanges
        {
            get { return _CancelChanges; }
        }

        public SolmetorAction ClearAll
        {
            get { return _ClearAll; }
        }

        public SolmetorAction ClearComments
        {
            get { return _ClearComments; }
        }

        public SolmetorAction ClearContents
        {
            get { return _ClearContents; }
        }

        public SolmetorAction ClearEasyTags
        {
            get { return _ClearEasyTags; }
        }

        public SolmetorAction ClearFormats
        {
            get { return _ClearFormats; }
        }

        public SolmetorAction ClearOpcTags
        {
            get { return _ClearOpcTags; }
        }

        public SolmetorAction ClearPermissions
        {
            get { return _ClearPermissions; }
        }

        public SolmetorAction ConvertToEasyTags
        {
            get { return _ConvertToEasyTags; }
        }

        public SolmetorAction Copy
        {
            get { return _Copy; }
        }

        public SolmetorAction CopyBitmap
        {
            get { return _CopyBitmap; }
        }

        public SolmetorAction CreateNewCustomPrivilege
        {
            get { return _CreateNewCustomPrivilege; }
        }

        public SolmetorAction Cut
        {
            get { return _Cut; }
        }

        public SolmetorAction CycleGraphicColor
        {
            get { return _CycleGraphicColor; }
        }

        public SolmetorAction DecreaseGridOpacity
        {
            get { return _DecreaseGridOpacity; }
        }

        public SolmetorAction DeleteCellsOrRowsOrColumns
        {
            get { return _DeleteCellsOrRowsOrColumns; }
        }

        public SolmetorAction EasyBuilderPlaybackOptions
        {
            get { return _EasyBuilderPlaybackOptions; }
        }

        public SolmetorAction EasyBuilderRecordOptions
        {
            get { return _EasyBuilderRecordOptions; }
        }

        public SolmetorAction EditCcLinkSettings
        {
            get { return _EditCcLinkSettings; }
        }

        public SolmetorAction EditCellExpression
        {
            get { return _EditCellExpression; }
        }

        public SolmetorAction EditCellExpressionInPlace
        {
            get { return _EditCellExpressionInPlace; }
        }

        public SolmetorAction EditCellGraphic
        {
            get { return _EditCellGraphic; }
        }

        public SolmetorAction EditCellState
        {
            get { return _EditCellState; }
        }

        public SolmetorAction EditCustomPrivileges
        {
            get { return _EditCustomPrivileges; }
        }

        public SolmetorAction EditCustomViewSettings
        {
            get { return _EditCustomViewSettings; }
        }

        public SolmetorAction EditDateTimeSettings
        {
            get { return _EditDateTimeSettings; }
        }

        public SolmetorAction EditDiscreteInputSettings
        {
            get { return _EditDiscreteInputSettings; }
        }

        public SolmetorAction EditSerialPort1Settings
        {
            get { return _EditSerialPort1Settings; }
        }

        public SolmetorAction EditStartupSettings
        {
            get { return _EditStartupSettings; }
        }

        public SolmetorAction EditUserAccessSettings
        {
            get { return _EditUserAccessSettings; }
        }

        public SolmetorAction EditVisionViewViewSelection
        {
            get { return _EditVisionViewViewSelection; }
        }

        public SolmetorAction ExportCells
        {
            get { return _ExportCells; }
        }

        public SolmetorAction ExportSnippet
        {
            get { return _ExportSnippet; }
        }

        public SolmetorAction Find
        {
            get { return _Find; }
        }

        public SolmetorActionToggle FormatBold
        {
            get { return _FormatBold; }
        }

        public SolmetorActionToggle FormatCenter
        {
            get { return _FormatCenter; }
        }

        public SolmetorAction FormatDecreaseDecimal
        {
            get { return _FormatDecreaseDecimal; }
        }

        public SolmetorAction FormatDecreaseFont
        {
            get { return _FormatDecreaseFont; }
        }

        public SolmetorAction FormatIncreaseDecimal
        {
            get { return _FormatIncreaseDecimal; }
        }

        public SolmetorAction FormatIncreaseFont
        {
            get { return _FormatIncreaseFont; }
        }

        public SolmetorActionToggle FormatItalic
        {
            get { return _FormatItalic; }
        }

        public SolmetorActionToggle FormatLeft
        {
            get { return _FormatLeft; }
        }

        public SolmetorActionToggle FormatRight
        {
            get { return _FormatRight; }
        }

        public SolmetorAction GoTo
        {
            get { return _GoTo; }
        }

        public SolmetorAction GoToFirstError
        {
            get { return _GoToFirstError; }
        }

        public SolmetorAction HideColumns
        {
            get { return _HideColumns; }
        }

        public SolmetorAction HideRows
        {
            get { return _HideRows; }
        }

        public SolmetorAction HideRowsOrColumns
        {
            get { return _HideRowsOrColumns; }
        }

        public SolmetorAction ImportCells
        {
            get { return _ImportCells; }
        }

        public SolmetorAction ImportSnippet
        {
            get { return _ImportSnippet; }
        }

        public SolmetorAction IncreaseGridOpacity
        {
            get { return _IncreaseGridOpacity; }
        }

        public SolmetorAction InsertAbsoluteReference
        {
            get { return _InsertAbsoluteReference; }
        }

        public SolmetorAction InsertCells
        {
            get { return _InsertCells; }
        }

        public SolmetorAction InsertCellsOrRowsOrColumns
        {
            get { return _InsertCellsOrRowsOrColumns; }
        }

        public SolmetorAction InsertColumns
        {
            get { return _InsertColumns; }
        }

        public SolmetorAction InsertComment
        {
            get { return _InsertComment; }
        }

        public SolmetorAction InsertEasyTag
        {
            get { return _InsertEasyTag; }
        }

        public SolmetorAction InsertFunction
        {
            get { return _InsertFunction; }
        }

        public SolmetorAction InsertOpcTag
        {
            get { return _InsertOpcTag; }
        }

        public SolmetorAction InsertRelativeReference
        {
            get { return _InsertRelativeReference; }
        }

        public SolmetorAction InsertRows
        {
            get { return _InsertRows; }
        }

        public SolmetorActionToggle LiveAcquire
        {
            get { return _LiveAcquire; }
        }

        public SolmetorAction ManualAcquire
        {
            get { return _ManualAcquire; }
        }

        public SolmetorAction MaximizeCellRegion
        {
            get { return _MaximizeCellRegion; }
        }

        public SolmetorAction MoveDown
        {
            get { return _MoveDown; }
        }

        public SolmetorAction MoveLeft
        {
            get { return _MoveLeft; }
        }

        public SolmetorAction MovePageDown
        {
            get { return _MovePageDown; }
        }

        public SolmetorAction MovePageUp
        {
            get { return _MovePageUp; }
        }

        public SolmetorAction MoveRight
        {
            get { return _MoveRight; }
        }

        public SolmetorAction MoveToFirstCell
        {
            get { return _MoveToFirstCell; }
        }

        public SolmetorAction MoveToLastCell
        {
            get { return _MoveToLastCell; }
        }

        public SolmetorAction MoveToRowEnd
        {
            get { return _MoveToRowEnd; }
        }

        public SolmetorAction MoveToRowStart
        {
            get { return _MoveToRowStart; }
        }

        public SolmetorAction MoveUp
        {
            get { return _MoveUp; }
        }

        public SolmetorAction NewJob
        {
            get { return _NewJob; }
        }

        public SolmetorAction NextImageOrientation
        {
            get { return _NextImageOrientation; }
        }

        public SolmetorAction OpenCellFormatDialog
        {
            get { return _OpenCellFormatDialog; }
        }

        public SolmetorAction OpenImage
        {
            get { return _OpenImage; }
        }

        public SolmetorAction OpenJob
        {
            get { return _OpenJob; }
        }

        public SolmetorAction OpenOverallPassFailDialog
        {
            get { return _OpenOverallPassFailDialog; }
        }

        public SolmetorAction OpenOverallPassFailDialogWithCurrentCell
        {
            get { return _OpenOverallPassFailDialogWithCurrentCell; }
        }

        public SolmetorAction OpenPageSetupDialog
        {
            get { return _OpenPageSetupDialog; }
        }

        public SolmetorAction OpenPrintDialog
        {
            get { return _OpenPrintDialog; }
        }

        public SolmetorAction OpenPrintPreviewDialog
        {
            get { return _OpenPrintPreviewDialog; }
        }

        public SolmetorAction Paste
        {
            get { return _Paste; }
        }

        public SolmetorActionToggle Play
        {
            get { return _Play; }
        }

        public SolmetorAction PlayFirst
        {
            get { return _PlayFirst; }
        }

        public SolmetorAction PlayLast
        {
            get { return _PlayLast; }
        }

        public SolmetorAction PlayNext
        {
            get { return _PlayNext; }
        }

        public SolmetorAction PlayPrevious
        {
            get { return _PlayPrevious; }
        }

        public SolmetorAction PrintNow
        {
            get { return _PrintNow; }
        }

        public SolmetorAction ProfileJob
        {
            get { return _ProfileJob; }
        }

        public SolmetorAction ProtectJob
        {
            get { return _ProtectJob; }
        }

        public SolmetorActionToggle Record
        {
            get { return _Record; }
        }

        public SolmetorAction RecordPlaybackOptions
        {
            get { return _RecordPlaybackOptions; }
        }

        public SolmetorAction Redo
        {
            get { return _Redo; }
        }

        public SolmetorActionToggle RepeatingTrigger
        {
            get { return _RepeatingTrigger; }
        }

        public SolmetorAction ResetSensor
        {
            get { return _ResetSensor; }
        }

        public SolmetorAction SaveImageAs
        {
            get { return _SaveImageAs; }
        }

        public SolmetorAction SynchronizedInspectionParameters
        {
            get { return _SynchronizedInspectionParameters; }
        }
    }
}
