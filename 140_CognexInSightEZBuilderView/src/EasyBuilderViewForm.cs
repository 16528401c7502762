/*
 * Holds the state of a Windows Forms view that hosts an EasyBuilder display together with its menu
 * bar, command bar and tool tip items, plus the Win32 clipboard message codes and the SendMessage
 * and GetFocus imports. Disposal runs DoDispose first, then releases the designer component
 * container, then hands off to the base view form. Two explicit interface members answer the
 * explorer's tool-window query with an empty array and expose the camera display reached through
 * the EasyBuilder display field.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using Cognex.Explorer;
using Cognex.InSight.Controls;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Explorer.Resources;
using Cognex.Explorer.Framework;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Controls;
using Cognex.InSight.Controls.UI.Internal;
using Cognex.InSight.EZBuilderView.Palette;
using Cognex.InSight.EZBuilderView.Properties;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Cognex.Explorer.Demos;

namespace Cognex.InSight.EZBuilderView
{
    public partial class EasyBuilderViewForm : Cognex.InSight.Controls.UI.ViewForm, IToolWindowProvider, IDemoConfigurationViewForm
    {
        /// <summary>
        /// Standard Win32 edit messages with consecutive codes 0x300 to 0x303; sent with
        /// SendMessage to a window that handles them, they ask it to cut, copy, paste or clear its
        /// current selection.
        /// </summary>
        private const int WM_CUT = 0x300;
        private const int WM_COPY = 0x301;
        private const int WM_PASTE = 0x302;
        private const int WM_CLEAR = 0x303;
        /// <summary>
        /// Static, so a single switch named EasyBuilderViewForm is shared by every instance of the
        /// form; its level is read from application configuration under that name and stays Off
        /// when none is configured.
        /// </summary>
        private static readonly TraceSwitch mSwitch = new TraceSwitch("EasyBuilderViewForm", "EasyBuilderViewForm debugging switch");
        /// <summary>
        /// Readonly and initialised to 0, so only a constructor can give it another value; it is
        /// not static, so each form instance carries its own copy.
        /// </summary>
        private readonly int mDefaultImageOrientationImageIndex = 0;
        /// <summary>
        /// Designer component container; Dispose releases it only when it is not null, so a form
        /// built without designer components is disposed without throwing.
        /// </summary>
        private IContainer components;
        private ISolmetorExplorer mExplorer;
        private ExplorerImageList mImageSource;
        private Timer mRecordIconTimer;
        private SolmetorActionObjectList mActionObjectList;
        private EasyBuilderDisplay mEasyBuilderDisplay;
        /// <summary>
        /// Non-generic Hashtable, so keys and values are typed as object and reads need casts;
        /// readonly fixes the reference, but entries can still be added, replaced or removed at any
        /// time.
        /// </summary>
        private readonly Hashtable mCommandBarItemsDefaultValues = new Hashtable();
        /// <summary>
        /// Internal readonly, so other types in the same assembly can read it but only a
        /// constructor can assign it.
        /// </summary>
        internal readonly DisplayOpenJobViewDialogs mOpenDialogs;
        /// <summary>
        /// Defaults to false until something sets it.
        /// </summary>
        private bool mLiteUiLayout;
        private AutoHideMenuSeparators mAutoHideMenuSeparators;
        private AutoHideToolBarSeparators mAutoHideToolBarSeparators;
        /// <summary>
        /// Tab page name strings; unlike the readonly fields above, these can be reassigned after
        /// construction, so any code that looks tabs up by these values sees the current
        /// assignment.
        /// </summary>
        private string mHelpTabName = "mEasyBuilderHelp";
        private string mResultsTabName = "tpResults";
        private string mLinksTabName = "tpLinks";
        private string mIOTabName = "tpIO";
        private string mLineScanTabName = "tpLineScan";
        private string mEncoderTabName = "tpEncoder";
        private string mValidationTabName = "tpValidation";
        private string mAddToolTabName = "tpAddTool";
        private string mPermissionsTabName = "tpPermissions";
        /// <summary>
        /// Readonly, so only a constructor can set it; it stays null until one does.
        /// </summary>
        private readonly EasyBuilderControls mEasyBuilderControls;
        /// <summary>
        /// Created once per form instance at field initialisation, before any constructor body
        /// runs.
        /// </summary>
        private CommandBarMergeValues mMergeValues = new CommandBarMergeValues();

#region Clean Up
        private bool disposed;
        /// <summary>
        /// Managed cleanup happens only when disposing is true, which is the explicit Dispose path;
        /// on the finalizer path only the base class runs. The order is DoDispose, then components,
        /// then base.Dispose, which always runs last whatever the value of disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Runs before the component container is disposed, so anything it touches that
                // lives in that container is still usable at this point.
                DoDispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            
            // Called on both paths so the base view form can release its own resources, including
            // the window handle that Form owns.
            base.Dispose(disposing);
        }
#endregion // Clean Up

#region Designer generated code

        #region Built-in Control Actions

        /// <summary>
        /// Readonly toggle action, so it can only be assigned in a constructor; it stays null
        /// otherwise.
        /// </summary>
        private readonly SolmetorActionToggle _ViewToolBarEasyBuilder;
        #endregion // Built-in Control Actions

#region Win32 stuff

        /// <summary>
        /// SendMessage is used to synchronize all the edit codes
        /// in explorer.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern IntPtr SendMessage(
            System.Runtime.InteropServices.HandleRef hwnd,
            int wMsg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Returns the window that has the keyboard focus.  This is used
        /// on the clipboard messaging to only send things to the edit window.
        /// </summary>
        /// <returns>handle to the window with the focus.</returns>
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetFocus", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern IntPtr GetFocus();

#endregion
#endregion //  Designer generated code
#region Fields
#region Menu/Toolbar Items
        /// <summary>
        /// Each field holds one Telerik RadMenuItem of the form's menus; none is assigned in these
        /// declarations, so each stays null until set and must be assigned before use.
        /// </summary>
        private RadMenuItem mnuAppSteps;
        private RadMenuItem mnuAuditMessageSettings;
        private RadMenuItem mnuBatchRun;
        private RadMenuItem mnuConfigureValidation;
        private RadMenuItem mnuCopy;
        private RadMenuItem mnuCut;
        private RadMenuItem mnuDateTimeSettings;
        private RadMenuItem mnuDelete;
        private RadMenuItem mnuDisplayAndRecord;
        private RadMenuItem mnuEasyBuilderHelp;
        private RadMenuItem mnuEasyBuilderToolBar;
        private RadMenuItem mnuEdit;
        private RadMenuItem mnuEditCustomPrivileges;
        private RadMenuItem mnuEditVisionViewViewSelection;
        private RadMenuItem mnuExit;
        private RadMenuItem mnuExportValidation;
        private RadMenuItem mnuLightSettings;
        private RadMenuItem mnuFile;
        private RadMenuItem mnuFindMyPart;
        private RadMenuItem mnuFtpSettings;
        private RadMenuItem mnuGetStarted;
        private RadMenuItem mnuHelp;
        private RadMenuItem mnuHostTable;
        private RadMenuItem mnuImage;
        private RadMenuItem mnuImageBuffers;
        private RadMenuItem mnuImageNormal;
        private RadMenuItem mnuImageOrientation;
        private RadMenuItem mnuImageRotate180;
        private RadMenuItem mnuImageRotateClockwise90;
        private RadMenuItem mnuImageRotateCounterclockwise90;
        private RadMenuItem mnuImageSettings;

        /// <summary>
        /// RadMenuItem fields continue, still unassigned in their declarations.
        /// </summary>
        private RadMenuItem mnuImportValidation;
        private RadMenuItem mnuInspectMyPart;
        private RadMenuItem mnuJobServer;
        private RadMenuItem mnuJobSizeSettings;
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
        private RadMenuItem mnuRecord;
        private RadMenuItem mnuRecordPlaybackOptions;
        private RadMenuItem mnuRedo;
        private RadMenuItem mnuRepair;
        private RadMenuItem mnuRepairTest;
        private RadMenuItem mnuRepairValue;
        private RadMenuItem mnuRepeatingTrigger;
        private RadMenuItem mnuResetSensor;
        private RadMenuItem mnuRunMyJob;
        private RadMenuItem mnuRunValidation;
        private RadMenuItem mnuSalesModel;
        private RadMenuItem mnuSaveImageAs;
        private RadMenuItem mnuSaveJob;
        private RadMenuItem mnuSaveJobAs;
        private RadMenuItem mnuSaveMyJob;
        private RadMenuItem mnuSensor;

        /// <summary>
        /// RadMenuItem fields continue; like the others they are null until assigned.
        /// </summary>
        private RadMenuItem mnuSetUpCommunication;
        private RadMenuItem mnuSetUpDiscreteIO;
        private RadMenuItem mnuSetUpImage;
        private RadMenuItem mnuShowImageSaturation;
        private RadMenuItem mnuShowImmediateFeedback;
        private RadMenuItem mnuShowSelectedToolGraphicsOnly;
        private RadMenuItem mnuSpreadsheet;
        private RadMenuItem mnuStartupSettings;
        private RadMenuItem mnuTextScaleMode;
        private RadMenuItem mnuTextScaleModeFixed;

        private RadMenuItem mnuTextScaleModeScale;
        private RadMenuItem mnuTextScaleModeShrink;
        private RadMenuItem mnuToolBars;
        private RadMenuItem mnuUndo;
        private RadMenuItem mnuUpdateToolPermissions;
        private RadMenuItem mnuUserAccessSettings;
        private RadMenuItem mnuValidation;
        private RadMenuItem mnuView;
        private RadMenuItem mnuViewFilmstrip;
        private RadMenuItem mnuViewFocusMetric;
        private RadMenuItem mnuZoom;
        private RadMenuItem mnuZoom1To1;
        private RadMenuItem mnuZoomIn;
        private RadMenuItem mnuZoomMax;
        private RadMenuItem mnuZoomOut;
        private RadMenuItem mnuZoomToFill;
        private RadMenuItem mnuZoomToFit;
        /// <summary>
        /// Menu separator items; they are plain separators with no command of their own, declared
        /// here as fields so they can be referenced individually.
        /// </summary>
        private RadMenuSeparatorItem mnuSeparatorFenvavel;
        private RadMenuSeparatorItem radMenuSeparatorItem1;
        private RadMenuSeparatorItem radMenuSeparatorItem10;
        private RadMenuSeparatorItem radMenuSeparatorItem11;
        private RadMenuSeparatorItem radMenuSeparatorItem12;
        private RadMenuSeparatorItem radMenuSeparatorItem13;
        private RadMenuSeparatorItem radMenuSeparatorItem14;
        private RadMenuSeparatorItem radMenuSeparatorItem15;
        private RadMenuSeparatorItem radMenuSeparatorItem16;
        private RadMenuSeparatorItem radMenuSeparatorItem17;
        private RadMenuSeparatorItem radMenuSeparatorItem19;
        private RadMenuSeparatorItem radMenuSeparatorItem2;
        private RadMenuSeparatorItem radMenuSeparatorItem20;
        private RadMenuSeparatorItem radMenuSeparatorItem21;
        private RadMenuSeparatorItem radMenuSeparatorItem22;
        private RadMenuSeparatorItem radMenuSeparatorItem23;
        private RadMenuSeparatorItem radMenuSeparatorItem24;
        private RadMenuSeparatorItem radMenuSeparatorItem25;
        private RadMenuSeparatorItem radMenuSeparatorItem26;
        private RadMenuSeparatorItem radMenuSeparatorItem27;
        private RadMenuSeparatorItem radMenuSeparatorItem3;
        private RadMenuSeparatorItem radMenuSeparatorItem4;
        private RadMenuSeparatorItem radMenuSeparatorItem5;
        private RadMenuSeparatorItem radMenuSeparatorItem6;
        private RadMenuSeparatorItem radMenuSeparatorItem7;
        private RadMenuSeparatorItem radMenuSeparatorItem8;
        private RadMenuSeparatorItem radMenuSeparatorItem9;
        /// <summary>
        /// Panel and palette controls declared alongside the menu items; both are null until
        /// assigned.
        /// </summary>
        private ApplicationStepsPanel mAppStepsPanel;
        private Palette.EasyBuilderPalette mEasyBuilderPalette;
        /// <summary>
        /// Plain command bar buttons, which fire a click and keep no state, as opposed to the
        /// toggle buttons declared further down.
        /// </summary>
        private CommandBarButton tbbCopy;
        private CommandBarButton tbbCut;
        private CommandBarButton tbbDelete;
        private CommandBarButton tbbEditVisionViewViewSelection;
        private CommandBarButton tbbImageOrientation;
        private CommandBarButton tbbManualAcquire;
        private CommandBarButton tbbMaximizeRegion;

        private CommandBarButton tbbNewJob;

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
        private CommandBarButton tbbTextScaleMode;
        /// <summary>
        /// A Telerik command bar row holds strip elements, and each strip holds buttons and
        /// separators; the row, the separators and the two strip fields below are declared here as
        /// individual fields.
        /// </summary>
        private CommandBarRowElement cbrToolbars;
        private CommandBarSeparator commandBarSeparator1;
        private CommandBarSeparator commandBarSeparator2;
        private CommandBarSeparator commandBarSeparator3;
        private CommandBarSeparator commandBarSeparator4;
        private CommandBarSeparator commandBarSeparator5;
        private CommandBarSeparator commandBarSeparator6;
        private CommandBarSeparator commandBarSeparator7;
        private CommandBarStripElement tbEasyBuilder;
        private CommandBarStripElement tbStandard;

        /// <summary>
        /// More plain CommandBarButton fields, null until assigned.
        /// </summary>
        private CommandBarButton tbbUndo;
        private CommandBarButton tbbZoom1To1;
        private CommandBarButton tbbZoomIn;
        private CommandBarButton tbbZoomOut;
        private CommandBarButton tbbZoomToMax;

        /// <summary>
        /// Toggle buttons keep a checked state between clicks, so each of these reflects an on or
        /// off setting rather than a one-shot command.
        /// </summary>
        private CommandBarToggleButton tbbLiveAcquire;
        private CommandBarToggleButton tbbOnlineMode;
        private CommandBarToggleButton tbbPlay;
        private CommandBarToggleButton tbbRecord;
        private CommandBarToggleButton tbbRepeatingTrigger;
        private CommandBarToggleButton tbbShowFilmstrip;
        private CommandBarToggleButton tbbShowFocusMetric;

        /// <summary>
        /// Toggle button fields continue, null until assigned.
        /// </summary>
        private CommandBarToggleButton tbbShowImageSaturation;

        private CommandBarToggleButton tbbShowImmediateFeedback;
        private CommandBarToggleButton tbbShowSelectedToolGraphicsOnly;
        private CommandBarToggleButton tbbZoomToFill;
        private CommandBarToggleButton tbbZoomToFit;
        /// <summary>
        /// Fully qualified type names keep these fields bound to the Cognex MenuBar and CommandBar
        /// types even though Telerik namespaces are also imported.
        /// </summary>
        private Cognex.InSight.Controls.UI.Controls.MenuBar mainMenuBar;
        private Cognex.InSight.Controls.UI.CommandBar mainCommandBar;
        /// <summary>
        /// WinForms ToolTip; it shows tips for controls that have been registered with it through
        /// SetToolTip.
        /// </summary>
        private System.Windows.Forms.ToolTip mToolTip;
#endregion
#endregion

        /// <summary>
        /// The view's palettes and panes are docked inside its own form, so it hands the explorer no tool windows.
        /// </summary>
        ToolWindowInfo[] IToolWindowProvider.AvailableToolWindows
        {
            // Builds a new zero-length array on every call, so callers always get a non-null
            // result they can iterate without checks and can never alter a shared instance.
            get { return new ToolWindowInfo[0]; }
        }

        /// <summary>The camera display of the view.</summary>
        SolmetorInSightDisplay IDemoConfigurationViewForm.Display
        {
            // Forwards to the Display of mEasyBuilderDisplay; if that field has not been assigned,
            // reading this property throws a NullReferenceException.
            get { return mEasyBuilderDisplay.Display; }
        }
    }
}
