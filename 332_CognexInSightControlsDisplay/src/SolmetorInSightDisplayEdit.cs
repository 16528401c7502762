/*
 * A COM-visible spreadsheet edit control that holds a set of display state objects and a large set
 * of command action fields, and decides when image acquisition, image navigation, playback and
 * recording may be offered. The gating properties below read the same shared state: the
 * soft-online, play, live-acquisition and repeating-trigger flags, the state stack mode, dialog
 * mode, test-run state and user permissions. OnlineManualTrigger feeds both ImageNavigationAllowed
 * and ImagePlaybackAllowed. It inspects the expression in the first cell of the current results to
 * see whether a manual trigger is possible while soft-online. DisableAllActions switches every
 * action off and restores the default labels of the undo, redo and protect-job commands.
 */
using System;
using System.Collections;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.InSight;
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.UserAccess.Internal;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>  Provides native In-Sight spreadsheet functionality within an COM-compatible interface. </summary>
    [ClassInterface(ClassInterfaceType.AutoDual)]
    [ComSourceInterfaces("")]
    [Guid("AA96A7D0-DC4F-47D3-BDDA-01ADB0EE7C3D")]
    [ComVisible(true)]
    public sealed partial class SolmetorInSightDisplayEdit : DynamicValueComputed, ISolmetorInSightDisplayEdit
    {
        #region Private Members

        /// <summary>
        /// Display state holders. The gating properties read mStateStack, mSoftOnLine, mPlayActive,
        /// mLiveAcquisition, mRepeatingTriggerActive, mDialogRange and mTestRunState. Because they
        /// are readonly, each reference can only be assigned during construction, so callers can
        /// rely on the same instance for the control's lifetime.
        /// </summary>
        private readonly DisplayCurrentCell mCurrentCell;
        private readonly DisplayImageScale mImageScale;
        private readonly DisplayGridOpacity mGridOpacity;
        private readonly DisplayImageZoomMode mImageZoomMode;
        private readonly DisplayShowCustomView mShowCustomView;
        private readonly DisplayStateStack mStateStack;
        private readonly DisplayParserResults mParserResults;
        private readonly DisplayInSight mInSight;
        private readonly DisplayConnected mConnected;
        /// <summary>
        /// Unlike most neighbouring state fields this one is not readonly, so its instance can be
        /// replaced after construction.
        /// </summary>
        private DisplayOnLine mOnLine;
        private readonly DisplaySoftOnLine mSoftOnLine;
        private readonly DisplayUndo mUndo;
        private readonly DisplayActiveRange mActiveRange;
        private readonly DisplayReferenceRanges mReferenceRanges;
        private readonly DisplayDialogRange mDialogRange;
        private readonly DisplayLiveAcquisition mLiveAcquisition;
        private readonly DisplayShowGridNow mShowGridNow;
        private readonly DisplaySelectedRange mSelectedRange;
        private readonly DisplayJobProtection mJobProtection;
        private readonly DisplaySelectionProtection mSelectionProtection;
        /// <summary>
        /// Not readonly, so the instance can be swapped after construction, unlike the readonly
        /// state fields around it.
        /// </summary>
        private DisplaySelectedNonEmptyCell mSelectedNonEmptyCell;
        private readonly DisplayGridScale mGridScale;
        private readonly DisplaySelectionTags mSelectionTags;
        private readonly DisplayCells mCells;
        private readonly DisplayGraphics mGraphics;
        private readonly DisplayClipboardContentType mClipboardContentType;
        private readonly DisplayPropertySheetOpen mPropertySheetOpen;
        private readonly DisplayEditGraphicInBounds mDisplayEditGraphicInBounds;
        private readonly DisplayJobInfoRowColumnSizes mJobInfoRowColumnSizes;
        /// <summary>
        /// Not readonly, so the job info object may be replaced after construction.
        /// </summary>
        private DisplayJobInfo mJobInfo;
        private readonly DisplaySheetInfo mSheetInfo;
        private readonly DisplayShowCustomViewNow mShowCustomViewNow;
        private readonly DisplayDependencyDrawing mDependencyDrawing;
        private readonly DisplayRecordActive mRecordActive;
        private readonly DisplayPlayActive mPlayActive;
        private readonly DisplayCanPlayFirst mCanPlayFirst;
        private readonly DisplayCanPlayPrevious mCanPlayPrevious;
        private readonly DisplayCanPlay mCanPlay;
        private readonly DisplayCanPlayNext mCanPlayNext;
        private readonly DisplayCanPlayLast mCanPlayLast;
        private readonly DisplayJobLoadInProgress mJobLoadInProgress;
        private readonly DisplayTestRunState mTestRunState;
        private readonly DisplayRepeatingTriggerActive mRepeatingTriggerActive;
        private readonly SolmetorInSightDisplay mDisplay;
        private readonly SolmetorInSightDisplayController mController;
        private int mUpdateSuspended;
        private bool mIsDisposed;
        private bool mDialogMode;
        private static readonly string[] sAvailableFonts;
        private static readonly float[] sFontSizes;
        private float mSelectedFontSize;
        /// <summary>
        /// A public delegate field rather than an event, so any holder of the control can overwrite
        /// or invoke it directly, not just add or remove handlers.
        /// </summary>
        public EventHandler ClassicUserRefreshNeeded;
        private string mCurrentExpressionText;
        private static readonly double[] mImageScales;
        private static readonly double[] mGridScales;

        #region Shortcut key definitions.

        /// <summary>
        /// Non-generic Hashtable, so keys and values are untyped object references and need casts
        /// when read.
        /// </summary>
        private readonly Hashtable mShortcutKeys;

        #endregion

        private ISolmetorDeviceEnumerator mFileDialogDeviceEnumerator;
        private ISolmetorDevice mFileDialogCurrentDevice;
        private bool mSaveInProgress;

        /// <summary>
        /// Command actions. DisableAllActions turns these off as a group by handing this instance
        /// to a shared helper, so a new action field needs no extra code there.
        /// </summary>
        private readonly SolmetorAction _AcceptChanges;
        private readonly SolmetorAction _AutoFitColumns;
        private readonly SolmetorAction _AutoFitRows;
        private readonly SolmetorAction _CancelChanges;
        private readonly SolmetorAction _ClearAll;
        private readonly SolmetorAction _ClearContents;
        private readonly SolmetorAction _ClearComments;
        private readonly SolmetorAction _ClearEasyTags;
        private readonly SolmetorAction _ClearFormats;
        private readonly SolmetorAction _ClearOpcTags;
        private readonly SolmetorAction _ClearPermissions;
        private readonly SolmetorAction _Copy;
        private readonly SolmetorAction _CopyBitmap;
        private readonly SolmetorAction _Cut;
        private readonly SolmetorAction _CycleGraphicColor;
        private readonly SolmetorAction _DecreaseGridOpacity;
        private readonly SolmetorAction _DeleteCellsOrRowsOrColumns;
        private readonly SolmetorAction _EditCcLinkSettings;
        private readonly SolmetorAction _EditCellExpression;
        private readonly SolmetorAction _EditCellExpressionInPlace;
        private readonly SolmetorAction _EditCellGraphic;
        private readonly SolmetorAction _EditCellState;
        private readonly SolmetorAction _EditCustomViewSettings;
        private readonly SolmetorAction _EditDateTimeSettings;
        private readonly SolmetorAction _EditDiscreteSettings;
        private readonly SolmetorAction _EditDiscreteInputSettings;
        private readonly SolmetorAction _EditDiscreteOutputSettings;
        private readonly SolmetorAction _EditEasyViewSettings;
        private readonly SolmetorAction _EditLightSettings;
        private readonly SolmetorAction _EditFtpSettings;
        private readonly SolmetorAction _EditHostTableSettings;
        private readonly SolmetorAction _EditImageSettings;
        private readonly SolmetorAction _EditImageBuffers;
        private readonly SolmetorAction _EditLicensing;
        private readonly SolmetorAction _EditLineScanSettings;
        private readonly SolmetorAction _EditHmiSettings;
        private readonly SolmetorAction _EditNetworkSettings;
        private readonly SolmetorAction _EditSalesModelSettings;
        private readonly SolmetorAction _EditSerialPort0Settings;
        private readonly SolmetorAction _EditActiveCellsLimit;
        private readonly SolmetorAction _EditAuditMessageSettings;
        private readonly SolmetorAction _EditJobServerSettings;
        private readonly SolmetorAction _EditSerialPort1Settings;
        private readonly SolmetorAction _EditStartupSettings;
        private readonly SolmetorAction _EditUserAccessSettings;
        private readonly SolmetorAction _CreateNewCustomPrivilege;
        private readonly SolmetorAction _EditCustomPrivileges;
        private readonly SolmetorAction _EditVisionViewViewSelection;
        private readonly SolmetorAction _ExportCells;
        private readonly SolmetorAction _ExportSnippet;
        private readonly SolmetorAction _Find;
        /// <summary>
        /// Toggle actions carry an on/off state in addition to enabled/disabled, for commands such
        /// as bold, alignment, live acquire and the show options.
        /// </summary>
        private readonly SolmetorActionToggle _FormatBold;
        private readonly SolmetorActionToggle _FormatCenter;
        private readonly SolmetorAction _FormatDecreaseDecimal;
        private readonly SolmetorAction _FormatDecreaseFont;
        private readonly SolmetorAction _FormatIncreaseDecimal;
        private readonly SolmetorAction _FormatIncreaseFont;
        private readonly SolmetorActionToggle _FormatItalic;
        private readonly SolmetorActionToggle _FormatLeft;
        private readonly SolmetorActionToggle _FormatRight;
        private readonly SolmetorAction _GoTo;
        private readonly SolmetorAction _GoToFirstError;
        private readonly SolmetorAction _HideColumns;
        private readonly SolmetorAction _HideRows;
        private readonly SolmetorAction _HideRowsOrColumns;
        private readonly SolmetorAction _ImportCells;
        private readonly SolmetorAction _ImportSnippet;
        private readonly SolmetorAction _IncreaseGridOpacity;
        private readonly SolmetorAction _InsertAbsoluteReference;
        private readonly SolmetorAction _InsertCells;
        private readonly SolmetorAction _InsertCellsOrRowsOrColumns;
        private readonly SolmetorAction _InsertColumns;
        private readonly SolmetorAction _InsertComment;
        private readonly SolmetorAction _InsertEasyTag;
        private readonly SolmetorAction _ConvertToEasyTags;
        private readonly SolmetorAction _InsertFunction;
        private readonly SolmetorAction _InsertOpcTag;
        private readonly SolmetorAction _InsertRelativeReference;
        private readonly SolmetorAction _InsertRows;
        private readonly SolmetorActionToggle _LiveAcquire;
        private readonly SolmetorActionToggle _RepeatingTrigger;
        /// <summary>
        /// Not readonly, unlike the action fields, so the repeating-trigger object can be replaced
        /// at run time.
        /// </summary>
        private SolmetorRepeatingTrigger mRepeatingTrigger;
        private readonly SolmetorAction _ManualAcquire;
        private readonly SolmetorAction _SynchronizedInspectionParameters;
        private readonly SolmetorAction _MaximizeCellRegion;
        private readonly SolmetorAction _MoveDown;
        private readonly SolmetorAction _MoveLeft;
        private readonly SolmetorAction _MovePageDown;
        private readonly SolmetorAction _MovePageUp;
        private readonly SolmetorAction _MoveRight;
        private readonly SolmetorAction _MoveToFirstCell;
        private readonly SolmetorAction _MoveToLastCell;
        private readonly SolmetorAction _MoveToRowEnd;
        private readonly SolmetorAction _MoveToRowStart;
        private readonly SolmetorAction _MoveUp;
        private readonly SolmetorAction _NewJob;
        private readonly SolmetorAction _NextImageOrientation;
        private readonly SolmetorAction _OpenCellFormatDialog;
        private readonly SolmetorAction _OpenImage;
        private readonly SolmetorAction _OpenJob;
        private readonly SolmetorAction _OpenPageSetupDialog;
        private readonly SolmetorAction _OpenPrintDialog;
        private readonly SolmetorAction _OpenPrintPreviewDialog;
        private readonly SolmetorAction _OpenOverallPassFailDialog;
        private readonly SolmetorAction _OpenOverallPassFailDialogWithCurrentCell;
        private readonly SolmetorAction _Paste;
        private readonly SolmetorActionToggle _Play;
        private readonly SolmetorAction _PlayFirst;
        private readonly SolmetorAction _PlayLast;
        private readonly SolmetorAction _PlayNext;
        private readonly SolmetorAction _PlayPrevious;
        private readonly SolmetorAction _PrintNow;
        private readonly SolmetorAction _ProfileJob;
        private readonly SolmetorAction _ProtectJob;
        private readonly SolmetorActionToggle _Record;
        private readonly SolmetorAction _RecordPlaybackOptions;
        private readonly SolmetorAction _EasyBuilderPlaybackOptions;
        private readonly SolmetorAction _EasyBuilderRecordOptions;
        private readonly SolmetorAction _Redo;
        private readonly SolmetorAction _ResetSensor;
        private readonly SolmetorAction _SaveImageAs;
        private readonly SolmetorAction _SaveJob;
        private readonly SolmetorAction _SaveJobAs;
        private readonly SolmetorAction _SelectColumn;
        private readonly SolmetorAction _SelectDown;
        private readonly SolmetorAction _SelectLeft;
        private readonly SolmetorAction _SelectPageDown;
        private readonly SolmetorAction _SelectPageUp;
        private readonly SolmetorAction _SelectRight;
        private readonly SolmetorAction _SelectRow;
        private readonly SolmetorAction _SelectToRowEnd;
        private readonly SolmetorAction _SelectToRowStart;
        private readonly SolmetorAction _SelectUp;
        private readonly SolmetorAction _SetColumnWidth;
        private readonly SolmetorAction _SetGridOpacity;
        private readonly SolmetorAction _SetGridScale;
        private readonly SolmetorAction _SetRamDiskSize;
        private readonly SolmetorAction _SetRowHeight;
        private readonly SolmetorActionToggle _ShowCustomView;
        private readonly SolmetorActionToggle _ShowDependencyErrorsOnly;
        private readonly SolmetorAction _ShowDependencyLevelsDecrease;
        private readonly SolmetorAction _ShowDependencyLevelsIncrease;
        private readonly SolmetorAction _ShowDependencyLevelsReset;
        private readonly SolmetorActionToggle _ShowEntireSheet;
        private readonly SolmetorActionToggle _ShowGraphics;
        private readonly SolmetorActionToggle _ShowGrid;
        private readonly SolmetorActionToggle _ShowImageSaturation;
        private readonly SolmetorActionToggle _SoftOnline;
        private readonly SolmetorAction _Undo;
        private readonly SolmetorAction _UnhideColumns;
        private readonly SolmetorAction _UnhideRows;
        private readonly SolmetorAction _UnhideRowsOrColumns;
        private readonly SolmetorAction _ZoomGrid1To1;
        private readonly SolmetorAction _ZoomGridIn;
        private readonly SolmetorAction _ZoomGridOut;
        private readonly SolmetorAction _ZoomImage1To1;
        private readonly SolmetorAction _ZoomImageIn;
        private readonly SolmetorAction _ZoomImageOut;
        private readonly SolmetorActionToggle _ZoomImageToFill;
        private readonly SolmetorActionToggle _ZoomImageToFit;
        private readonly SolmetorAction _ZoomImageToMax;
        private readonly SolmetorAction _SetTextScaleMode;
        private readonly SolmetorActionToggle _DialogUndoOnCancel;

        #endregion

        /// <summary>
        /// Disables every action field of this instance. The three commands with dynamic text then
        /// get their labels reset to the base resource strings, so a disabled Undo, Redo or
        /// ProtectJob does not keep text set while it was enabled.
        /// </summary>
        private void DisableAllActions()
        {
            SolmetorAction.DisableAllActionFields(this);
            SolmetorAction.SetDynamicText(Redo, InSightDisplay.InSightDisplayRedoMenuString);
            SolmetorAction.SetDynamicText(Undo, InSightDisplay.InSightDisplayUndoMenuString);
            SolmetorAction.SetDynamicText(ProtectJob, InSightDisplay.InSightDisplayProtectJobMenuString);
        }

        /// <summary>
        /// True only when a manual trigger can be issued. Every one of these must hold: soft-online
        /// or playback is active, the user has the IS.TRIGGER modify permission, the state stack is
        /// normal, live acquisition is off, no dialog range is active, and results exist. In
        /// addition, cell (0,0) must hold an AcquireImage expression whose first argument is one of
        /// three accepted trigger values, either written literally or held in a referenced float
        /// cell. Any failed check leaves the result false.
        /// </summary>
        internal bool OnlineManualTrigger
        {
            get
            {
                bool triggerAllowed = false;

                // A null InSight short-circuits to false before ConnectedUser is touched.
                var triggerPermission = InSight != null && InSight.ConnectedUser.HasModifyPermission("IS.TRIGGER");

                // This guard is evaluated before any cell access, so a missing results object
                // never reaches the GetCell calls below.
                if ((mSoftOnLine.Value || mPlayActive.Value) && triggerPermission &&
                    mStateStack.Normal && !mLiveAcquisition.Value &&
                    !mDialogRange.IsDialogMode &&
                    mDisplay.Controller.Results != null)
                {
                    // Only row 0, column 0 is examined; the acquisition expression is expected in
                    // that cell.
                    var cell = mDisplay.Controller.Results.Cells.GetCell(0, 0);

                    if (cell != null)
                    {
                        var expression = cell.GetExpression();

                        // Lowercasing with the invariant culture before an ordinal prefix test
                        // makes the match case-insensitive. For example, "AcquireImage(2, 0)"
                        // becomes "acquireimage(2, 0)" and passes, while a leading space or any
                        // other function name fails.
                        if (expression != null && expression.ToLowerInvariant().StartsWith("acquireimage(", StringComparison.Ordinal))
                        {
                            // Takes the first argument (index 0) of the expression; null means no
                            // argument could be extracted.
                            var arg = SolmetorParse.FindArg(expression, 0);

                            if (arg != null)
                            {
                                arg = arg.Trim();

                                // Exact string comparison after trimming, so " 32 " matches but
                                // "32.0" or "2+0" do not and fall through to the cell-reference
                                // branch.
                                if (arg.Equals("2") || arg.Equals("32") || arg.Equals("99"))
                                {
                                    triggerAllowed = true;
                                }
                                else
                                {
                                    // If the argument is not one of the literal values, it is
                                    // tried as a cell location. An unparsable text gives a
                                    // location whose IsValid is false, which leaves the result
                                    // false.
                                    var loc = SolmetorCellLocation.TryParse(arg);

                                    if (loc.IsValid)
                                    {
                                        var focus = mDisplay.Controller.Results.Cells.GetCell(loc.Row, loc.Column);

                                        // Only a float cell qualifies. A referenced cell of any
                                        // other type, or an empty location, keeps triggering
                                        // disallowed.
                                        if (focus != null && focus is SolmetorCellFloat)
                                        {
                                            var scratch = focus as SolmetorCellFloat;

                                            // Exact float equality against the same three values
                                            // accepted in literal form, so 32.0 in the referenced
                                            // cell allows the trigger but 31.999 does not.
                                            if (scratch.Value == 2.0f || scratch.Value == 32.0f || scratch.Value == 99.0f)
                                            {
                                                triggerAllowed = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                return triggerAllowed;
            }
        }

        /// <summary>
        /// True only when the dialog found on the state stack is a PropertySheetBase that allows
        /// playback. A null result or any other dialog type fails the pattern match and gives
        /// false.
        /// </summary>
        private bool CurrentDialogSupportsPlayback =>
            mStateStack.FindDialog<PropertySheetBase>() is PropertySheetBase dialog && dialog.AllowPlayback;

        /// <summary>
        /// Decides whether the state stack mode permits image navigation. With playback true it
        /// answers the stricter question of whether playback itself is permitted. Normal mode
        /// always passes. Graphics editing passes only in the two EasyBuilder connection modes
        /// handled below, and playback is refused in the EasyBuilder-only mode. Otherwise the call
        /// passes only when the current dialog supports playback and playback is false.
        /// </summary>
        private bool IsImageNavigationStackStateValid(bool playback = false)
        {
            var stateStackIsValid = false;

            if (mStateStack.Normal)
            {
                stateStackIsValid = true;
            }
            else if (mStateStack.EditingGraphics)
            {
                // In graphics editing, any connection mode other than these two leaves the result
                // false.
                if (mDisplay.EasyBuilderConnectionMode == SolmetorEasyBuilderConnectionMode.EasyBuilderOnly)
                {
                    // no playback recording in EasyBuilder, but recording is OK
                    stateStackIsValid = !playback;
                }
                else if (mDisplay.EasyBuilderConnectionMode == SolmetorEasyBuilderConnectionMode.EasyBuilderLiteOnly)
                {
                    // allow image navigation when editing regions on an embedded camera
                    stateStackIsValid = true;
                }
            }
            else if (CurrentDialogSupportsPlayback)
            {
                // A playback-capable dialog allows plain navigation such as recording checks, but
                // not playback itself, so ImagePlaybackAllowed is false while such a dialog is
                // open.
                stateStackIsValid = !playback;
            }

            return stateStackIsValid;
        }

        /// <summary>
        /// A null InSight gives false immediately. The pattern "is bool manual" always succeeds and
        /// serves only to capture OnlineManualTrigger for reuse. Soft-online is tolerated only when
        /// a manual trigger is possible. Active playback, live acquisition, a repeating trigger,
        /// dialog mode or a running test each block navigation, and both the IS.IMAGE and ISE.OPS
        /// modify permissions are required.
        /// </summary>
        internal bool ImageNavigationAllowed => InSight is null ? false : OnlineManualTrigger is bool manual &&
                                                                     IsImageNavigationStackStateValid() &&
                                                                     ((!mSoftOnLine.Value || manual) &&
                                                                     !mPlayActive.Value &&
                                                                     !mLiveAcquisition.Value &&
                                                                     !mRepeatingTriggerActive.Value &&


                                                                     InSight.ConnectedUser.HasModifyPermission("IS.IMAGE") &&
                                                                     SolmetorUserAccessFactory.ISEConnectedUser.
                                                                         HasModifyPermission("ISE.OPS")) &&
                                                                     !mDialogRange.IsDialogMode &&
                                                                     !mTestRunState.Value.IsRunning();

        /// <summary>
        /// Mirrors ImageNavigationAllowed, with two differences. It does not test mPlayActive, so
        /// playback controls stay usable while playback runs. It also calls the stack check with
        /// playback true, which rejects EasyBuilder-only graphics editing and playback-capable
        /// dialogs.
        /// </summary>
        internal bool ImagePlaybackAllowed
        {
            get
            {
                // Both values are computed before the InSight null test below. This is harmless
                // because OnlineManualTrigger checks InSight itself and the stack check does not
                // use it.
                var playback = IsImageNavigationStackStateValid(true);
                var manual = OnlineManualTrigger;

                return (
                            (!mSoftOnLine.Value || manual) &&
                            !mLiveAcquisition.Value &&
                            !mRepeatingTriggerActive.Value &&
                            InSight != null && InSight.ConnectedUser != null &&
                            InSight.ConnectedUser.HasModifyPermission("IS.IMAGE") &&
                            SolmetorUserAccessFactory.ISEConnectedUser.HasModifyPermission("ISE.OPS")
                        ) &&
                        playback &&
                        !mDialogRange.IsDialogMode &&
                        !mTestRunState.Value.IsRunning();
            }
        }

        /// <summary>
        /// Recording requires the ISE.PROTECTEDOPS permission rather than ISE.OPS. In the
        /// EasyBuilder Lite connection mode it is also allowed while editing graphics; in every
        /// other mode it needs a normal state stack. Dialog mode or live acquisition blocks it, but
        /// soft-online and playback state are not consulted here.
        /// </summary>
        private bool ImageRecordingAllowed
        {
            get
            {
                var state = mDisplay.EasyBuilderConnectionMode == SolmetorEasyBuilderConnectionMode.EasyBuilderLiteOnly
                    ? mStateStack.Normal || mStateStack.EditingGraphics
                    : mStateStack.Normal;
                return SolmetorUserAccessFactory.ISEConnectedUser.HasModifyPermission("ISE.PROTECTEDOPS") &&
                       state && !mDialogRange.IsDialogMode && !mLiveAcquisition.Value;
            }
        }
    }
}
