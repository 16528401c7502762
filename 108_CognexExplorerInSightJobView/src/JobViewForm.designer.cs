#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.InSight;
using Cognex.InSight.Explorer;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Display.Internal;

using Cognex.Explorer.InSight.JobView.Internal;
using Cognex.Explorer;
using Telerik.WinControls.UI;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Design;

#endregion

namespace Cognex.Explorer.InSight.JobView {
  /// <summary>
  ///   Job view form.
  /// </summary>
  public partial class JobViewForm {

    #region Public Properties -----------------------------------------------------------

    ///<summary>
    /// Display control in the view
    ///</summary>
    public SolmetorInSightDisplay Display {
      get { return mDisplay; }
    }

    #endregion Public Properties ---------------------------------------------------------
    
    #region Protected, Private Properties ------------------------------------------------

    public override bool LargeIcons {
      set {
        radCommandBar1.ImageList = (value) ? mImageSource.All_32x32 : mImageSource.All_16x16;
        base.LargeIcons = value;
        UpdateForegroundImage();
        UpdateBackgroundImage();
      }
    }

    public override bool LargeTreeIcons {
      set {
        mPalette.LargeTreeIcons = value;
        base.LargeTreeIcons = value;
      }
    }

    private SolmetorInSight InSight {
      get {
        SolmetorInSightDisplay display = Display;
        return display.InSight;
      }
      set {
        if (mInSight != null) {
          mInSight.LoadCompleted -= new SolmetorLoadCompletedEventHandler(this.mInSight_LoadCompleted);
        }
        mController.InSight = value;
        mPalette.ValidationView.InSight = value;
        mPalette.EncoderView.InSight = value;
        mPalette.ShowEncoderTab = mController.InSight?.Sensor.EncoderOutputSupported ?? false;
        mPalette.PermissionsView.InSight = value;
        mPalette.ShowPermissionsTab = (value != null) && Cognex.InSight.UserAccess.Internal.SolmetorUserAccessFactory.FenvavelCustomPrivilegesEnabled;
        mPalette.ShowValidationTab = mController.InSight != null;
        ConnectRecorder();
        mFocusMetricControl.InSight = value;
        mFocusMetricControl.Display = mDisplay;
        mInSight = value;
        if (mInSight != null) {
          try {
            mnuLightSettings.SetVisible(value.Sensor.ExternalLightSettingsSupported);
          } catch {
            mnuLightSettings.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
          }
          mInSight.LoadCompleted += new SolmetorLoadCompletedEventHandler(this.mInSight_LoadCompleted);
        }
      }
    }

    private string DefaultRecorderWatchCell {
      get {
        if (mController.InSight != null) {
          Cognex.InSight.Internal.SolmetorPassFailSettings passFail = mController.InSight.GetInternalIsp().PassFailSettings;
          if ((passFail != null) && (passFail.Location.Row != -1) && (passFail.Location.Column != -1)) {
            return passFail.Location.ToString();
          }
        }
        return "A0";
      }
    }

    private SolmetorInSightLanguage ConnectLanguage {
      get {
        switch (System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName) {
          case "fr": {
              return SolmetorInSightLanguage.French;
            }
          case "de": {
              return SolmetorInSightLanguage.German;
            }
          case "ja": {
              return SolmetorInSightLanguage.Japanese;
            }
          case "zh": {
              return SolmetorInSightLanguage.ChineseSimplified;
            }
          case "ko": {
              return SolmetorInSightLanguage.Korean;
            }
          default: {
              return SolmetorInSightLanguage.English;
            }
        }
      }
    }

    private Cognex.InSight.Sensor.SolmetorHost Host {
      get {
        Cognex.InSight.Sensor.SolmetorHost hostObj = null;
        SolmetorInSightSensor sensorObj = base.Sensor as SolmetorInSightSensor;
        if (sensorObj != null) {
          hostObj = sensorObj.Host;
        }

        return hostObj;
      }
    }
    #endregion Protected, Private Properties ---------------------------------------------

    #region Private Methods -------------------------------------------------------------

    [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    public static extern IntPtr SendMessage(System.Runtime.InteropServices.HandleRef hwnd, int wMsg, IntPtr wParam, IntPtr lParam);

    [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    private static extern IntPtr GetFocus();
    #endregion Private Methods ------------------------------------------------------------

    #region Private Fields --------------------------------------------------------------

    private int mAvailableCells;
    private IContainer components;
    private SolmetorUserDialog.FormulaTextBoxItem ftbFormula2;
    private SolmetorInSightDisplay mDisplay;
    private CellNameNavigatorItem navCellName;
    private FilmstripControl mFilmstrip;
    private FocusMetricControl mFocusMetricControl;
    private Cognex.InSight.Controls.UI.ColorDropDownButton tbbBackground;
    private Cognex.InSight.Controls.UI.ColorDropDownButton tbbForegroundColor;
    private Cognex.InSight.Controls.UI.CommandBar radCommandBar1;
    private Cognex.InSight.Controls.UI.StatusBar statusBar1;
    private System.Windows.Forms.Label lblShowingQueuedResults;
    private System.Windows.Forms.RichTextBox ftbFormula;
    private System.Windows.Forms.SplitContainer mSplitContainer;
    private CommandBarButton tbbCancel;
    private CommandBarButton tbbCellState;
    private CommandBarButton tbbCopy;
    private CommandBarButton tbbCut;
    private CommandBarButton tbbDecreaseDecimal;
    private CommandBarButton tbbDecreaseFont;
    private CommandBarButton tbbDecreaseGridOpacity;
    private CommandBarButton tbbEditCellGraphics;
    private CommandBarButton tbbEditCustomViewSettings;
    private CommandBarButton tbbEditEasyViewSettings;
    private CommandBarButton tbbEditVisionViewViewSelection;
    private CommandBarButton tbbFind;
    private CommandBarButton tbbFormatCell;
    private CommandBarButton tbbFormatColumnWidth;
    private CommandBarButton tbbFormatRowHeight;
    private CommandBarButton tbbGoToFirstError;
    private CommandBarButton tbbImageOrientation;
    private CommandBarButton tbbIncreaseDecimal;
    private CommandBarButton tbbIncreaseFont;
    private CommandBarButton tbbIncreaseGridOpacity;
    private CommandBarButton tbbInsertAbsoluteReference;
    private CommandBarButton tbbInsertComment;
    private CommandBarButton tbbInsertEasyTag;
    private CommandBarButton tbbInsertFunction;
    private CommandBarButton tbbInsertOpcTag;
    private CommandBarButton tbbInsertRelativeReference;
    private CommandBarButton tbbManualAcquire;
    private CommandBarButton tbbMaximizeCellRegion;
    private CommandBarButton tbbNewJob;
    private CommandBarButton tbbOK;
    private CommandBarButton tbbOpenJob;
    private CommandBarButton tbbPaste;
    private CommandBarButton tbbPlayFirst;
    private CommandBarButton tbbPlayLast;
    private CommandBarButton tbbPlayNext;
    private CommandBarButton tbbPlayPrevious;
    private CommandBarButton tbbPrint;
    private CommandBarButton tbbPrintPreview;
    private CommandBarButton tbbRecordPlaybackOptions;
    private CommandBarButton tbbRedo;
    private CommandBarButton tbbSaveJob;
    private CommandBarButton tbbShowDependencyLevelsDecrease;
    private CommandBarButton tbbShowDependencyLevelsIncrease;
    private CommandBarButton tbbShowDependencyLevelsReset;
    private CommandBarButton tbbTextScaleMode;
    private CommandBarButton tbbUndo;
    private CommandBarButton tbbZoom1To1;
    private CommandBarButton tbbZoomIn;
    private CommandBarButton tbbZoomOut;
    private CommandBarButton tbbZoomToMax;
    private CommandBarDropDownList cboFont;
    private CommandBarDropDownList cboFontSize;
    private CommandBarDropDownList cboSheetZoom;
    private CommandBarLabel lblCellName2;
    private CommandBarLabel lblCellState2;
    private CommandBarRowElement commandBarRowElement1;
    private CommandBarRowElement commandBarRowElement2;
    private CommandBarRowElement commandBarRowElement3;
    private CommandBarSeparator commandBarSeparator1;
    private CommandBarSeparator commandBarSeparator2;
    private CommandBarSeparator commandBarSeparator3;
    private CommandBarSeparator commandBarSeparator4;
    private CommandBarSeparator commandBarSeparator5;
    private CommandBarSeparator commandBarSeparator6;
    private CommandBarSeparator commandBarSeparator7;
    private CommandBarSeparator commandBarSeparator8;
    private CommandBarSeparator commandBarSeparator9;
    private CommandBarSeparator commandBarSeparator10;
    private CommandBarSeparator commandBarSeparator11;
    private CommandBarSeparator commandBarSeparator12;
    private CommandBarSeparator commandBarSeparator13;
    private CommandBarSeparator commandBarSeparator14;
    private CommandBarStripElement tbFormat;
    private CommandBarStripElement tbImage;
    private CommandBarStripElement tbJobAudit;
    private CommandBarStripElement tbJobEdit;
    private CommandBarStripElement tbRecordPlayback;
    private CommandBarStripElement tbStandard;
    private CommandBarToggleButton tbbBold;
    private CommandBarToggleButton tbbCenterAlign;
    private CommandBarToggleButton tbbItalic;
    private CommandBarToggleButton tbbLeftAlign;
    private CommandBarToggleButton tbbLiveAcquire;
    private CommandBarToggleButton tbbOnlineMode;
    private CommandBarToggleButton tbbPlay;
    private CommandBarToggleButton tbbRecord;
    private CommandBarToggleButton tbbRepeatingTrigger;
    private CommandBarToggleButton tbbRightAlign;
    private CommandBarToggleButton tbbShowDependencyErrorsOnly;
    private CommandBarToggleButton tbbShowEntireSheet;
    private CommandBarToggleButton tbbShowFilmstrip;
    private CommandBarToggleButton tbbShowFocusMetric;
    private CommandBarToggleButton tbbShowImageSaturation;
    private CommandBarToggleButton tbbViewCustomView;
    private CommandBarToggleButton tbbViewGraphics;
    private CommandBarToggleButton tbbViewOverlay;
    private CommandBarToggleButton tbbZoomToFill;
    private CommandBarToggleButton tbbZoomToFit;
    private RadLabelElement staCellAvailability;
    private RadLabelElement staIoStatus;
    private RadLabelElement staIpSec;
    private RadLabelElement staState;
    private RadLabelElement staTime;
    private RadLabelElement statStatusInformation;
    private RadLabelElement staVersionMismatch;
    private RadMenuItem mnuActiveCellsLimit;
    private RadMenuItem mnuAuditMessageSettings;
    private RadMenuItem mnuBatchRun;
    private RadMenuItem mnuClear;
    private RadMenuItem mnuClearAll;
    private RadMenuItem mnuClearComments;
    private RadMenuItem mnuClearContents;
    private RadMenuItem mnuClearEasyTag;
    private RadMenuItem mnuClearFormats;
    private RadMenuItem mnuClearOpcTag;
    private RadMenuItem mnuClearPermissions;
    private RadMenuItem mnuColumnAutoFit;
    private RadMenuItem mnuColumnWidth;
    private RadMenuItem mnuConfigureValidation;
    private RadMenuItem mnuCopy;
    private RadMenuItem mnuCut;
    private RadMenuItem mnuDateTimeSettings;
    private RadMenuItem mnuDelete;
    private RadMenuItem mnuDialogUndoOnCancel;
    private RadMenuItem mnuDiscreteIOSettings;
    private RadMenuItem mnuEdit;
    private RadMenuItem mnuEditCcLinkSettings;
    private RadMenuItem mnuEditCellGraphics;
    private RadMenuItem mnuEditCellState;
    private RadMenuItem mnuEditCustomPrivileges;
    private RadMenuItem mnuEditCustomViewSettings;
    private RadMenuItem mnuEditEasyViewSettings;
    private RadMenuItem mnuEditVisionViewViewSelection;
    private RadMenuItem mnuExit;
    private RadMenuItem mnuExportCells;
    private RadMenuItem mnuExportSnippet;
    private RadMenuItem mnuExportValidation;
    private RadMenuItem mnuLightSettings;
    private RadMenuItem mnuFile;
    private RadMenuItem mnuFind;
    private RadMenuItem mnuFormat;
    private RadMenuItem mnuFormatCells;
    private RadMenuItem mnuFormatColumns;
    private RadMenuItem mnuFormatRows;
    private RadMenuItem mnuFormattingToolBar;
    private RadMenuItem mnuFtpSettings;
    private RadMenuItem mnuGoTo;
    private RadMenuItem mnuGoToFirstError;
    private RadMenuItem mnuGridOpacity;
    private RadMenuItem mnuHideColumns;
    private RadMenuItem mnuHideRows;
    private RadMenuItem mnuHostTable;
    private RadMenuItem mnuImage;
    private RadMenuItem mnuImageBuffers;
    private RadMenuItem mnuImageNormal;
    private RadMenuItem mnuImageOrientation;
    private RadMenuItem mnuImageRotate180;
    private RadMenuItem mnuImageRotateClockwise90;
    private RadMenuItem mnuImageRotateCounterclockwise90;
    private RadMenuItem mnuImageSettings;
    private RadMenuItem mnuImportCells;
    private RadMenuItem mnuImportSnippet;
    private RadMenuItem mnuImportValidation;
    private RadMenuItem mnuInsert;
    private RadMenuItem mnuInsertAbsoluteReference;
    private RadMenuItem mnuInsertCells;
    private RadMenuItem mnuInsertColumns;
    private RadMenuItem mnuInsertComment;
    private RadMenuItem mnuInsertEasyTag;
    private RadMenuItem mnuInsertFunction;
    private RadMenuItem mnuInsertOpcTag;
    private RadMenuItem mnuInsertRelativeReference;
    private RadMenuItem mnuInsertRows;
    private RadMenuItem mnuJobAuditing;
    private RadMenuItem mnuJobAuditToolBar;
    private RadMenuItem mnuJobDisplayToolBar;
    private RadMenuItem mnuJobEditToolBar;
    private RadMenuItem mnuJobServer;
    private RadMenuItem mnuLicensing;
    private RadMenuItem mnuLineScanSettings;
    private RadMenuItem mnuLiveAcquire;
    private RadMenuItem mnuManualAcquire;
    private RadMenuItem mnuGuiConnections;
    private RadMenuItem mnuMaximizeCellRegion;
    private RadMenuItem mnuNetworkSettings;
    private RadMenuItem mnuNewJob;
    private RadMenuItem mnuNewValidation;
    private RadMenuItem mnuOnlineMode;
    private RadMenuItem mnuOpenImage;
    private RadMenuItem mnuOpenJob;
    private RadMenuItem mnuOverallPassFail;
    private RadMenuItem mnuPageSetup;
    private RadMenuItem mnuPaste;
    private RadMenuItem mnuPlay;
    private RadMenuItem mnuPlayback;
    private RadMenuItem mnuPlayFirst;
    private RadMenuItem mnuPlayLast;
    private RadMenuItem mnuPlayNext;
    private RadMenuItem mnuPlayPrevious;
    private RadMenuItem mnuPrint;
    private RadMenuItem mnuPrintPreview;
    private RadMenuItem mnuProfileJob;
    private RadMenuItem mnuProtectJob;
    private RadMenuItem mnuRamDiskSize;
    private RadMenuItem mnuRecord;
    private RadMenuItem mnuRecordPlaybackOptions;
    private RadMenuItem mnuRecordPlaybackToolBar;
    private RadMenuItem mnuRedo;
    private RadMenuItem mnuRepair;
    private RadMenuItem mnuRepairTest;
    private RadMenuItem mnuRepairValue;
    private RadMenuItem mnuRepeatingTrigger;
    private RadMenuItem mnuResetSensor;
    private RadMenuItem mnuResultsQueueSettings;
    private RadMenuItem mnuRowAutoFit;
    private RadMenuItem mnuRowHeight;
    private RadMenuItem mnuRunValidation;
    private RadMenuItem mnuSalesModel;
    private RadMenuItem mnuSaveImageAs;
    private RadMenuItem mnuSaveJob;
    private RadMenuItem mnuSaveJobAs;
    private RadMenuItem mnuSensor;
    private RadMenuItem mnuSerialPort1Settings;
    private RadMenuItem mnuSheetZoom;
    private RadMenuItem mnuShowDependencyErrorsOnly;
    private RadMenuItem mnuShowDependencyLevelsDecrease;
    private RadMenuItem mnuShowDependencyLevelsIncrease;
    private RadMenuItem mnuShowDependencyLevelsReset;
    private RadMenuItem mnuShowEasyBuilder;
    private RadMenuItem mnuShowEntireSheet;
    private RadMenuItem mnuShowImageSaturation;
    private RadMenuItem mnuSnippet;
    private RadMenuItem mnuStartupSettings;
    private RadMenuItem mnuTextScaleMode;
    private RadMenuItem mnuTextScaleModeFixed;
    private RadMenuItem mnuTextScaleModeScale;
    private RadMenuItem mnuTextScaleModeShrink;
    private RadMenuItem mnuToolBars;
    private RadMenuItem mnuUndo;
    private RadMenuItem mnuUnhideColumns;
    private RadMenuItem mnuUnhideRows;
    private RadMenuItem mnuUserAccessSettings;
    private RadMenuItem mnuValidation;
    private RadMenuItem mnuView;
    private RadMenuItem mnuViewCustomView;
    private RadMenuItem mnuViewFilmstrip;
    private RadMenuItem mnuViewFocusMetric;
    private RadMenuItem mnuViewGraphics;
    private RadMenuItem mnuViewOverlay;
    private RadMenuItem mnuZoom;
    private RadMenuItem mnuZoom1To1;
    private RadMenuItem mnuZoomIn;
    private RadMenuItem mnuZoomMax;
    private RadMenuItem mnuZoomOut;
    private RadMenuItem mnuZoomToFill;
    private RadMenuItem mnuZoomToFit;
    private RadMenuSeparatorItem radMenuSeparatorItem1;
    private RadMenuSeparatorItem radMenuSeparatorItem2;
    private RadMenuSeparatorItem radMenuSeparatorItem3;
    private RadMenuSeparatorItem radMenuSeparatorItem4;
    private RadMenuSeparatorItem radMenuSeparatorItem5;
    private RadMenuSeparatorItem radMenuSeparatorItem6;
    private RadMenuSeparatorItem radMenuSeparatorItem7;
    private RadMenuSeparatorItem radMenuSeparatorItem8;
    private RadMenuSeparatorItem radMenuSeparatorItem9;
    private RadMenuSeparatorItem radMenuSeparatorItem10;
    private RadMenuSeparatorItem radMenuSeparatorItem11;
    private RadMenuSeparatorItem radMenuSeparatorItem12;
    private RadMenuSeparatorItem radMenuSeparatorItem13;
    private RadMenuSeparatorItem radMenuSeparatorItem14;
    private RadMenuSeparatorItem radMenuSeparatorItem15;
    private RadMenuSeparatorItem radMenuSeparatorItem16;
    private RadMenuSeparatorItem radMenuSeparatorItem17;
    private RadMenuSeparatorItem radMenuSeparatorItem18;
    private RadMenuSeparatorItem radMenuSeparatorItem19;
    private RadMenuSeparatorItem radMenuSeparatorItem20;
    private RadMenuSeparatorItem radMenuSeparatorItem21;
    private RadMenuSeparatorItem radMenuSeparatorItem22;
    private RadMenuSeparatorItem radMenuSeparatorItem23;
    private RadMenuSeparatorItem radMenuSeparatorItem24;
    private RadPanel pnlFilmstrip;
    private Cognex.InSight.Controls.UI.Controls.MenuBar menuBar1;
    private RadLabelElement staTotalJobTime;
    private const int WM_CLEAR = 0x0303;
    private readonly JobViewController mController;
    private readonly int mDefaultImageOrientationImageIndex;
    private string mConnectedHost;
    private RadTreeNode[] mControlNodes;
    private RadTreeNode[] mControlNodesForDialog;
    private ExplorerImageList mImageSource;
    private bool mDisplayIsConnecting;
    private bool mIgnoreSheetZoomChange;
    private Cognex.InSight.Controls.SolmetorActionObjectList mActionObjectList;
    private SolmetorInSight mInSight;
    private bool mLockConnection;
    private bool mPaletteForDialog;
    private bool mPaletteGraphicsEnabled;
    private bool mPaletteInsertEnabled;
    private bool mPaletteToolsEnabled;
    private readonly ISolmetorExplorer mExplorer;
    private readonly DisplayOpenJobViewDialogs mOpenDialogs;
    private readonly ToolPaletteControl mPalette;
    private Hashtable mShortcutKeys;
    private RadTreeNode[] mToolNodes;
    private readonly Cognex.InSight.Controls.Display.Scripting.Internal.TopLevelScriptingConsole mConsolePanel;
    private readonly SolmetorSpreadsheetNavigatorPanel mSpreadsheetNavigator;
    private readonly SolmetorExpressionTreeView mExpressionTree;
    private readonly Timer mRecordIconTimer;
    private Timer mStatusFlashTimer;
    private bool disposed = false;
    private Cognex.InSight.Controls.UI.Internal.CommandBarMergeValues mMergeValues;
    private RadLabelElement mWaitingProgressLabel;
    private RadWaitingBarElement mWaitingProgressBar;
    private Cognex.InSight.Controls.UI.AutoHideMenuSeparators mAutoHideMenuSeparators;
    private Cognex.InSight.Controls.UI.AutoHideToolBarSeparators mAutoHideToolBarSeparators;
    private readonly Cognex.InSight.Controls.SolmetorAction _ResultsQueueSettings;
    private readonly Cognex.InSight.Controls.SolmetorAction _ShowEasyBuilder;
    private readonly Cognex.InSight.Controls.SolmetorActionToggle _ViewFilmstrip;
    private readonly Cognex.InSight.Controls.SolmetorActionToggle _ViewFocusMetric;
    private readonly Cognex.InSight.Controls.SolmetorActionToggle _ViewToolBarFormat;
    private readonly Cognex.InSight.Controls.SolmetorActionToggle _ViewToolBarImage;
    private readonly Cognex.InSight.Controls.SolmetorActionToggle _ViewToolBarJobAudit;
    private readonly Cognex.InSight.Controls.SolmetorActionToggle _ViewToolBarJobEdit;
    private readonly Cognex.InSight.Controls.SolmetorActionToggle _ViewToolBarRecordPlayback;
    private Cognex.InSight.Internal.SolmetorEasyBuilderConnectionMode mEasyBuilderConnectionMode;
    #endregion Private Fields -------------------------------------------------------------
  }
}
