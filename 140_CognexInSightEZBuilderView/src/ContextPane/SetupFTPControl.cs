/*
 * A WinForms user control for setting up FTP image writing. It holds two sets of host, user name,
 * password and connection type, a grid of image items bound to mFtpItems, and drop-downs for image
 * size, device, file format, timestamp format, condition and append link. The constructor creates
 * a placeholder format element, builds the designer controls and fills the drop-downs. OnLoad then
 * binds the grid. LoadFtpSettings copies the WriteFtpSettings of the assigned EasyBuilderSystem
 * into the controls and clears Dirty. The mUpdatingControls flag is held true while code, not the
 * user, sets control values.
 */
namespace Cognex.InSight.EZBuilderView.ContextPane
{
    #region Using Directives

    using System;
    using System.CodeDom;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Cognex.Telvaren.Framework;
    using Cognex.Controls.DataBinding;
    using Cognex.Explorer.InSight.EZBuilderView;
    using Cognex.InSight.Controls.UI;
    using Cognex.InSight.Controls.UI.Behavior;
    using Cognex.InSight.Controls.Display;
    using Cognex.InSight.Controls.Display.EZBuilder;
    using Cognex.InSight.EZBuilderView.Properties;
    using Cognex.InSight.EZBuilderView.Resources;
    using Cognex.InSight.EZBuilderView.UserAccess;
    using Cognex.InSight.UserAccess.Internal;

    using Telerik.WinControls.UI;
    #endregion Using Directives

    public partial class SetUpFtpControl :  UserControl, IFenvavelPermissionBasedUsingEasyBuilder, IHaveLayoutConstraints
    {
        #region Static Fields
        /// <summary>
        /// Initial value given to the maximum-append numeric edit when the drop-downs are set up.
        /// </summary>
        private const int DefaultCounterValue = 999;

        EasyBuilderSignals mBooleanSignals;

        /// <summary>
        /// Element list offered in the condition drop-down. It starts null and is not filled in the
        /// code here.
        /// </summary>
        List<FormatElement> mConditionalData = null;

        /// <summary>
        /// Backing list for the image selection grid. It becomes the grid's DataSource in
        /// InitializeGridControls, so rows added to or removed from it show in the grid through
        /// BindingList change events.
        /// </summary>
        private readonly BindingList<SetUpFtpItem> mFtpItems = new BindingList<SetUpFtpItem>();

        /// <summary>
        /// Text of the most recent network error. It starts empty, and UpdateLastNetworkError runs
        /// from the constructor.
        /// </summary>
        private string mLastNetworkError = string.Empty;

        /// <summary>
        /// Timestamp choices built in InitializeDropDowns and used as the DataSource of the
        /// date/time format drop-down.
        /// </summary>
        List<TimeStampFormat> mTimeStampFormats = null;

        /// <summary>
        /// Format elements whose first entry is always mUndefinedAppend, added by the constructor
        /// before any other setup.
        /// </summary>
        List<FormatElement> mFormatElements = null;

        /// <summary>
        /// Placeholder element whose Key, ToolName and Name all use the WriteImageUndefined string,
        /// with Size 0 and an invalid cell location, so it stands for "no element chosen" rather
        /// than a real cell.
        /// </summary>
        private readonly FormatElement mUndefinedAppend;
        #endregion

        #region Fields

        /// <summary>
        /// Source of the FTP settings that LoadFtpSettings reads. While it or its InSight is null,
        /// LoadFtpSettings leaves the controls as they are.
        /// </summary>
        private EasyBuilderSystem mEasyBuilderSystem;

        private bool mOnline;

        /// <summary>
        /// Snippet currently chosen. It starts null.
        /// </summary>
        private FtpImageSnippet mSelectedSnippet = null;

        /// <summary>
        /// True while code is setting control values: during constructor setup and inside
        /// LoadFtpSettings, where a finally block clears it even if an exception is thrown.
        /// </summary>
        private bool mUpdatingControls;

        /// <summary>
        /// Binder and columns for the image grid. All stay null until OnLoad calls
        /// InitializeGridControls.
        /// </summary>
        private GridViewModelBinder<SetUpFtpControl.SetUpFtpItem> mSnippetBinder;
        private GridViewCheckBoxColumn mColEnabledCol;
        private GridViewTextBoxColumn mColName;
        private GridViewTextBoxColumn mColCondition;
        private GridViewTextBoxColumn mColFileFormat;
        private GridViewTextBoxColumn mColImageSize;
        private GridViewTextBoxColumn mColDevice;
        private GridViewCheckBoxColumn mColSaveGraphics;
        private GridViewTextBoxColumn mColActualFileName;

        /// <summary>
        /// Binder and columns for the append-link drop-down's grid, created in InitializeDropDowns.
        /// </summary>
        private GridViewModelBinder<FormatElement> mToolBinder;
        private GridViewTextBoxColumn mLinkName;
        private GridViewTextBoxColumn mLinkToolName;
        private GridViewTextBoxColumn mLinkKey;

        /// <summary>
        /// Binder and columns for the condition drop-down's grid, created in InitializeDropDowns.
        /// </summary>
        private GridViewModelBinder<FormatElement> mConditionBinder;
        private GridViewTextBoxColumn mConditionName;
        private GridViewTextBoxColumn mConditionToolName;
        private GridViewTextBoxColumn mConditionKey;

        /// <summary>
        /// Set on the first Dispose call so the cleanup inside Dispose runs only once.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Backing field for Dirty.
        /// </summary>
        private bool mDirty;

        private System.ComponentModel.IContainer components;
        private Cognex.InSight.Controls.UI.GridView mGridImageSelections;
        private Cognex.InSight.Controls.UI.Button mBtnRemove;
        private Cognex.InSight.Controls.UI.Button mBtnAdd;
        private Cognex.InSight.Controls.UI.Label mLblCondition;
        private Cognex.InSight.Controls.UI.TextBox mTxtFileName;
        private Cognex.InSight.Controls.UI.Label mLblFileName;
        private Cognex.InSight.Controls.UI.Label mlblFormat;
        private Cognex.InSight.Controls.UI.Label mlblMaxAppend;
        private Cognex.InSight.Controls.UI.NumericEdit mUpdMaxAppend;
        private Cognex.InSight.Controls.UI.DropDownList mComboBoxFileFormat;
        private Cognex.InSight.Controls.UI.MultiColumnDropDownList mComboBoxCondition;
        private Cognex.InSight.Controls.UI.TextBox mTxtName;
        private Cognex.InSight.Controls.UI.Label mLabelX1;
        private Cognex.InSight.Controls.UI.DropDownList mComboBoxImageSize;
        private Cognex.InSight.Controls.UI.Label mlblSize;
        private Cognex.InSight.Controls.UI.Button mBtnResetAppendValues;
        private Cognex.InSight.Controls.UI.DropDownList mComboBoxDevice;
        private Cognex.InSight.Controls.UI.Label mlblDevice;
        private Cognex.InSight.Controls.UI.Button mBtnEditFTPSettings;
        private Cognex.InSight.Controls.UI.Label mLblLastNetworkError;
        private Cognex.InSight.Controls.UI.Label mLblConnectionType1;
        private Cognex.InSight.Controls.UI.TextBox mTxtUserName1;
        private Cognex.InSight.Controls.UI.DropDownList mCboConnectionType1;
        private Cognex.InSight.Controls.UI.TextBox mTxtHostName1;
        private Cognex.InSight.Controls.UI.Label mLblUserName1;
        private Cognex.InSight.Controls.UI.Label mLblHost1;
        private Cognex.InSight.Controls.UI.Label mLblPassword1;
        private Cognex.InSight.Controls.UI.TextBox mTxtPassword1;
        private Cognex.InSight.Controls.UI.Label mLblConnectionType2;
        private Cognex.InSight.Controls.UI.TextBox mTxtUserName2;
        private Cognex.InSight.Controls.UI.DropDownList mCboConnectionType2;
        private Cognex.InSight.Controls.UI.TextBox mTxtHostName2;
        private Cognex.InSight.Controls.UI.Label mLblUserName2;
        private Cognex.InSight.Controls.UI.Label mLblHostName2;
        private Cognex.InSight.Controls.UI.Label mLblPassword2;
        private Cognex.InSight.Controls.UI.TextBox mTxtPassword2;
        private Cognex.InSight.Controls.UI.CheckBox mChkBoxSaveGraphicOverlays;
        private Cognex.InSight.Controls.UI.TabControl mTabControl;
        private RadPageViewPage mTabImagePanel;
        private System.Windows.Forms.TableLayoutPanel mTableLayoutPanel1;
        private RadPageViewPage mTabSettingsPanel;
        private System.Windows.Forms.TableLayoutPanel mPanelImageSettings;
        private System.Windows.Forms.TableLayoutPanel mPanelImageListControls;
        private System.Windows.Forms.TableLayoutPanel mTableLayoutPanel2;
        private Cognex.InSight.Controls.UI.GroupBox mGroupBox1;
        private Cognex.InSight.Controls.UI.GroupBox mGroupBox2;
        private System.Windows.Forms.TableLayoutPanel mTableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel mTableLayoutPanel4;
        private Cognex.InSight.Controls.UI.GroupBox mGrpImageSettings;
        private RadScrollablePanel mScrollablePanel1;
        private RadScrollablePanel mScrollablePanel2;
        private RadScrollablePanel mScrollablePanel3;
        private Cognex.InSight.Controls.UI.DropDownList mComboBoxDateTimeFormat;
        private Cognex.InSight.Controls.UI.ScrollPanel mPanelSettings;
        private Cognex.InSight.Controls.UI.CheckBox mChkBoxAppendLink;
        private Cognex.InSight.Controls.UI.MultiColumnDropDownList multiComboBoxSelectedLink;
        private Cognex.InSight.Controls.UI.CheckBox mChkBoxAppendCounter;
        private Cognex.InSight.Controls.UI.CheckBox mChkBoxAppendTimestamp;

        #endregion

        #region Events

        /// <summary>
        /// Raised only when Dirty changes from false to true, never when it is cleared.
        /// </summary>
        public event EventHandler DirtyChanged;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// The setup order matters here. The placeholder element must exist before anything else
        /// reads mFormatElements. The designer controls must exist before InitializeDropDowns fills
        /// them. mUpdatingControls stays true across all of this setup.
        /// </summary>
        public SetUpFtpControl()
        {
            mUndefinedAppend = new FormatElement();
            mUndefinedAppend.Key = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.WriteImageUndefined();
            mUndefinedAppend.ToolName = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.WriteImageUndefined();
            mUndefinedAppend.Name = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.WriteImageUndefined();
            mUndefinedAppend.Size = 0;
            mUndefinedAppend.CellLocation = SolmetorCellLocation.Invalid;
            // The list is created here, not at the field, so that the placeholder is always its
            // first entry.
            mFormatElements = new List<FormatElement>();
            mFormatElements.Add(mUndefinedAppend);
            this.mUpdatingControls = true;

            this.InitializeComponent();

            this.InitializeDropDowns();

            // Runs while mUpdatingControls is still true, after the designer controls exist.
            UpdateLastNetworkError();

            // The flag is cleared before UpdateControls(false), so that call runs as a normal
            // update and not as part of setup.
            this.mUpdatingControls = false;
            UpdateControls(false);
            mBtnEditFTPSettings.AutoSize = true;
        }

        /// <summary>
        /// Fills every fixed drop-down and sets up the grids inside the condition and link
        /// drop-downs. Items are added in a fixed order, and other code depends on that order by
        /// index.
        /// </summary>
        private void InitializeDropDowns()
        {
            mUpdMaxAppend.Value = DefaultCounterValue;
            this.mComboBoxImageSize.Items.Add(Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.ImageSizeFullResolution());
            this.mComboBoxImageSize.Items.Add(Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.ImageSizeHalfResolution());
            this.mComboBoxImageSize.Items.Add(Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.ImageSizeQuarterResolution());
            // Each SelectedIndexChanged handler is attached only after its items are added, so
            // adding the items does not call the handler.
            this.mComboBoxImageSize.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(ComboBoxImageSizeSelectedIndexChanged);

            // Two device choices. Their index positions are what the device drop-down reports.
            this.mComboBoxDevice.Items.Add(Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("1"));
            this.mComboBoxDevice.Items.Add(Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("2"));
            this.mComboBoxDevice.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(CombBoxDeviceSelectedIndexChanged);
            // Both connection combos start with three entries in this order: standard, secure,
            // then MelvirixGOT. LoadFtpSettings relies on the secure entry being at index 1 and on
            // a count of 3 meaning it is present.
            this.mCboConnectionType1.Items.Add(Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.StandardFTP());
            this.mCboConnectionType1.Items.Add(Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.SecureFTP());
            this.mCboConnectionType1.Items.Add(Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.MelvirixGOT());
            this.mCboConnectionType1.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(ComboBoxConnectionType1SelectedIndexChanged);

            this.mCboConnectionType2.Items.Add(Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.StandardFTP());
            this.mCboConnectionType2.Items.Add(Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.SecureFTP());
            this.mCboConnectionType2.Items.Add(Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.MelvirixGOT());
            this.mCboConnectionType2.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(ComboBoxConnectionType2SelectedIndexChanged);
            // Two file format choices, BMP at index 0 and JPG at index 1.
            this.mComboBoxFileFormat.Items.Add(Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("BMP"));
            this.mComboBoxFileFormat.Items.Add(Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("JPG"));
            this.mComboBoxFileFormat.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(ComboBoxFileFormatSelectedIndexChanged);
            // Each timestamp entry pairs the cell value stored for the camera with the text shown
            // to the user. The drop-down shows DisplayString, and the list order sets each entry's
            // index.
            mTimeStampFormats = new List<TimeStampFormat>();
            TimeStampFormat timeStamp = new TimeStampFormat { CellValue = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("<DS><FMTTIME=\"MM.dd.yy\"/></DS>"), DisplayString = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("MMDDYY") };
            mTimeStampFormats.Add(timeStamp);
            timeStamp = new TimeStampFormat { CellValue = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("<DS><FMTTIME=\"yyyyMMdd_HHmmss\"/></DS>"), DisplayString = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("YYYYMMDD_HHMMSS") };
            mTimeStampFormats.Add(timeStamp);
            timeStamp = new TimeStampFormat { CellValue = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("<DS><FMTTIME=\"dd.MM.yy_HH.mm.ss\"/></DS>"), DisplayString = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("DDMMYY_HHMMSS") };
            mTimeStampFormats.Add(timeStamp);
            timeStamp = new TimeStampFormat { CellValue = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("<DS><FMTTIME=\"MM.dd.yyyy_HH.mm.ss\"/></DS>"), DisplayString = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("MM-DD-YYYY_HH.MM.SS") };
            mTimeStampFormats.Add(timeStamp);
            timeStamp = new TimeStampFormat { CellValue = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("<DS><FMTTIME=\"MMdd_HHmmss\"/></DS>"), DisplayString = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("MMDD_HHMMSS") };
            mTimeStampFormats.Add(timeStamp);
            timeStamp = new TimeStampFormat { CellValue = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("<DS><FMTTIME=\"yyMMdd_HHmmss\"/></DS>"), DisplayString = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("YYMMDD_HHMMSS") };
            mTimeStampFormats.Add(timeStamp);
            timeStamp = new TimeStampFormat { CellValue = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("<DS><FMTTIME=\"yyddMM_HHmmss\"/></DS>"), DisplayString = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("YYDDMM_HHMMSS") };
            mTimeStampFormats.Add(timeStamp);
            // The index is set before the DataSource is assigned. The shown code then sets
            // DisplayMember but does not set the index again.
            this.mComboBoxDateTimeFormat.SelectedIndex = 0;
            this.mComboBoxDateTimeFormat.DataSource = mTimeStampFormats;
            this.mComboBoxDateTimeFormat.DisplayMember = Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.NL("DisplayString");

            // Initialize Condition control
            this.mComboBoxCondition.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            // The drop-down's editor is a grid. It is set up so users cannot add, reorder or
            // resize rows and no row header or group panel is shown.
            RadGridView gridView = this.mComboBoxCondition.EditorControl;
            gridView.AllowAddNewRow = false;
            // Columns come only from the binder below, not from the FormatElement properties.
            gridView.AutoGenerateColumns = false;
            gridView.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            gridView.EnableGrouping = true;
            gridView.ShowGroupedColumns = false;
            gridView.ShowGroupPanel = false;
            gridView.ShowRowHeaderColumn = false;
            gridView.AllowRowReorder = false;
            gridView.AllowRowResize = false;
            ControlExtensions.UseSmallStyleGridView(gridView);

            // The binder takes the resource manager along with the drop-down.
            this.mConditionBinder = new GridViewModelBinder<FormatElement>(this.mComboBoxCondition, Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ResourceManager);

            // Binds Name, ToolName and Key as columns and returns each column through its out
            // field. Those fields stay null until this line runs.
            this.mConditionBinder.BindColumn(m => m.Name, out this.mConditionName).BindColumn(m => m.ToolName, out this.mConditionToolName).BindColumn(m => m.Key, out this.mConditionKey);
            // Only the Name column stays visible in the drop-down list.
            this.mConditionKey.IsVisible = false;
            this.mConditionToolName.IsVisible = false;
            // Key is both the text shown for the chosen item and its value. The list shows Name,
            // but once an item is chosen the box shows its Key.
            this.mComboBoxCondition.DisplayMember = this.mConditionKey.Name;
            this.mComboBoxCondition.ValueMember = this.mConditionKey.Name;

            // Initialize Append Link control
            this.multiComboBoxSelectedLink.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            // The link drop-down is set up like the condition drop-down, with the same grid
            // settings, bound columns and hidden columns.
            this.mToolBinder = new GridViewModelBinder<FormatElement>(this.multiComboBoxSelectedLink, Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ResourceManager);
            gridView = this.multiComboBoxSelectedLink.EditorControl;
            gridView.AllowAddNewRow = false;
            gridView.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.Fill;
            gridView.EnableGrouping = true;
            gridView.ShowGroupedColumns = false;
            gridView.ShowGroupPanel = false;
            gridView.ShowRowHeaderColumn = false;
            gridView.AllowRowReorder = false;
            gridView.AllowRowResize = false;
            ControlExtensions.UseSmallStyleGridView(gridView);
            this.mToolBinder.BindColumn(m => m.Name, out this.mLinkName).BindColumn(m => m.ToolName, out this.mLinkToolName).BindColumn(m => m.Key, out this.mLinkKey);
            this.mLinkToolName.IsVisible = false;
            this.mLinkKey.IsVisible = false;
            // As with the condition drop-down, Key is the value and the shown text, and only Name
            // is visible in the list.
            this.multiComboBoxSelectedLink.DisplayMember = this.mLinkKey.Name;
            this.multiComboBoxSelectedLink.ValueMember = this.mLinkKey.Name;
            // Only this drop-down's value change is handled here. Choosing a condition is not
            // handled in this method.
            this.multiComboBoxSelectedLink.SelectedValueChanged += new EventHandler(this.MultiCboSelectedLinkOnSelectedValueChanged);
        }
        #endregion

        #region Overrides of Component

        /// <summary>
        /// Standard dispose pattern. Managed cleanup (clearing EZSystem and disposing the designer
        /// container) runs only when disposing is true. base.Dispose runs on every call, even when
        /// the disposed flag is already set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Clearing EZSystem goes through its property setter rather than the field, so
                    // the setter's own logic runs during disposal.
                    this.EZSystem = null;
                    if (this.components != null)
                    {
                        this.components.Dispose();
                    }
                }

                // Finalization is suppressed only on the first real dispose, so the finalizer does
                // not repeat the work.
                this.disposed = true;
                GC.SuppressFinalize(this);
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The finalizer passes false, so only the flag and base cleanup run and no managed objects
        /// are touched.
        /// </summary>
        ~SetUpFtpControl()
        {
            this.Dispose(false);
        }
        #endregion

        /// <summary>
        /// Copies the stored FTP settings into the controls. It first adjusts the connection-type
        /// lists to whether secure FTP is supported, then fills the text boxes and selects the
        /// matching connection entry. Dirty is cleared at the end in every case, even when there is
        /// no system to read from, and clearing it raises no event.
        /// </summary>
        public void LoadFtpSettings()
        {
            if (this.mEasyBuilderSystem != null && this.mEasyBuilderSystem.InSight != null)
            {
                // The flag is set before any control value changes, so changes made here count as
                // code changes, not user edits.
                mUpdatingControls = true;
                try
                {
                if (mEasyBuilderSystem.WriteFtpSettings != null)
                {
                    // Without secure FTP support, the secure entry at index 1 is removed. That
                    // leaves standard at index 0 and MelvirixGOT at index 1.
                    if (!mEasyBuilderSystem.WriteFtpSettings.SupportsSecureFtp)
                    {
                        // The count check makes repeated loads safe: the entry is removed only
                        // while all three entries are present, so a second call cannot remove
                        // MelvirixGOT.
                        if (this.mCboConnectionType1.Items.Count == 3)
                        {
                            this.mCboConnectionType1.Items.RemoveAt(1);
                        }

                        if (this.mCboConnectionType2.Items.Count == 3)
                        {
                            this.mCboConnectionType2.Items.RemoveAt(1);
                        }
                    }
                    else
                    {
                        // A job that supports secure FTP gets back the row an older job removed.
                        if (this.mCboConnectionType1.Items.Count == 2)
                        {
                            // The entry goes back at index 1, so the order standard, secure,
                            // MelvirixGOT is restored and the enum cast below lines up again.
                            this.mCboConnectionType1.Items.Insert(1, new RadListDataItem(Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.SecureFTP()));
                        }

                        if (this.mCboConnectionType2.Items.Count == 2)
                        {
                            this.mCboConnectionType2.Items.Insert(1, new RadListDataItem(Cognex.Explorer.InSight.EZBuilderView.Internal.Strings.SecureFTP()));
                        }
                    }
                }

                // The null check is repeated after the list change, so text boxes are left
                // untouched when there are no settings.
                if (mEasyBuilderSystem.WriteFtpSettings != null)
                {
                    mTxtHostName1.Text = mEasyBuilderSystem.WriteFtpSettings.HostName1;
                    mTxtUserName1.Text = mEasyBuilderSystem.WriteFtpSettings.UserName1;
                    mTxtPassword1.Text = mEasyBuilderSystem.WriteFtpSettings.Password1;
                    mTxtHostName2.Text = mEasyBuilderSystem.WriteFtpSettings.HostName2;
                    mTxtUserName2.Text = mEasyBuilderSystem.WriteFtpSettings.UserName2;
                    mTxtPassword2.Text = mEasyBuilderSystem.WriteFtpSettings.Password2;

                    // With secure support, the three combo entries match the enum by position, so
                    // the stored index is cast straight to SelectedIndex. This only works while
                    // the enum values follow the order the items were added in.
                    if (mEasyBuilderSystem.WriteFtpSettings.SupportsSecureFtp)
                    {
                        mCboConnectionType1.SelectedIndex = (int)mEasyBuilderSystem.WriteFtpSettings.ConnectionType1Index;
                        mCboConnectionType2.SelectedIndex = (int)mEasyBuilderSystem.WriteFtpSettings.ConnectionType2Index;
                    }
                    else
                    {
                        // With two entries, Melvirix maps to index 1 and every other stored type
                        // maps to index 0. For example, a stored secure type shows as standard,
                        // because that entry is gone.
                        if (mEasyBuilderSystem.WriteFtpSettings.ConnectionType1Index == FtpConnectionTypes.Melvirix)
                        {
                            mCboConnectionType1.SelectedIndex = 1;
                        }
                        else
                        {
                            mCboConnectionType1.SelectedIndex = 0;
                        }

                        if (mEasyBuilderSystem.WriteFtpSettings.ConnectionType2Index == FtpConnectionTypes.Melvirix)
                        {
                            mCboConnectionType2.SelectedIndex = 1;
                        }
                        else
                        {
                            mCboConnectionType2.SelectedIndex = 0;
                        }
                    }
                }
                }
                finally
                {
                    // Runs even if setting a control throws, so the flag cannot stay true after a
                    // failed load.
                    mUpdatingControls = false;
                }
            }
            Dirty = false;
        }

        /// <summary>
        /// Reports whether the settings have changed. The setter does nothing when the value is
        /// already the same, so setting true twice raises DirtyChanged once.
        /// </summary>
        public bool Dirty
        {
            get
            {
                return mDirty;
            }

            set
            {
                if (mDirty != value)
                {
                    mDirty = value;

                    // Only a change to true notifies listeners, so LoadFtpSettings can clear the
                    // flag without triggering any listener.
                    if (mDirty && DirtyChanged != null)
                    {
                        this.DirtyChanged(this, EventArgs.Empty);
                    }
                }
            }
        }
        #region Methods
        /// <summary>
        /// Binds the image grid to mFtpItems and makes it a fixed, unsorted, single-selection list.
        /// Only the Enabled checkbox column can be edited. It runs from OnLoad, so all the snippet
        /// columns are null before the control loads.
        /// </summary>
        private void InitializeGridControls()
        {
            this.mSnippetBinder = new GridViewModelBinder<SetUpFtpControl.SetUpFtpItem>(this.mGridImageSelections, Cognex.InSight.EZBuilderView.Resources.EZBuilderView.ResourceManager);
            // The columns appear in the order they are bound here, since columns are not created
            // from the item type.
            this.mSnippetBinder
                .BindColumn(m => m.Enabled, out this.mColEnabledCol)
                .BindColumn(m => m.Name, out this.mColName)
                .BindColumn(m => m.Condition, out this.mColCondition)
                .BindColumn(m => m.Device, out this.mColDevice)
                .BindColumn(m => m.FileFormat, out this.mColFileFormat)
                .BindColumn(m => m.ImageSize, out this.mColImageSize)
                .BindColumn(m => m.SaveGraphics, out this.mColSaveGraphics)
                .BindColumn(m => m.ActualFileName, out this.mColActualFileName);

            this.mGridImageSelections.CellFormatting += (sender, args) =>
                {
                    // Only the actual file name cell turns red, and only for items whose
                    // FileNameError is true. All other cells use the grid's own fore color. The
                    // cast assumes every row is bound to a SetUpFtpItem.
                    args.CellElement.ForeColor = ((SetUpFtpControl.SetUpFtpItem)args.Row.DataBoundItem).FileNameError && args.Column == this.mColActualFileName ? Color.Red : this.mGridImageSelections.ForeColor;
                };

            this.mGridImageSelections.AllowAddNewRow = false;
            this.mGridImageSelections.AllowColumnReorder = false;
            this.mGridImageSelections.AllowDeleteRow = false;
            this.mGridImageSelections.AllowEditRow = true;
            this.mGridImageSelections.AllowRowReorder = false;
            this.mGridImageSelections.AllowRowResize = false;
            this.mGridImageSelections.AutoGenerateColumns = false;
            this.mGridImageSelections.AutoSizeColumnsMode = GridViewAutoSizeColumnsMode.None;
            this.mGridImageSelections.EnableSorting = false;
            this.mGridImageSelections.EnableCustomSorting = false;
            this.mGridImageSelections.EnterKeyMode = Telerik.WinControls.UI.RadGridViewEnterKeyMode.EnterMovesToNextRow;
            this.mGridImageSelections.HideSelection = false;
            this.mGridImageSelections.MultiSelect = false;
            this.mGridImageSelections.ReadOnly = false;
            this.mGridImageSelections.SelectionMode = GridViewSelectionMode.CellSelect;
            this.mGridImageSelections.ShowFilteringRow = false;
            this.mGridImageSelections.ShowGroupedColumns = false;
            this.mGridImageSelections.ShowGroupPanel = false;
            this.mGridImageSelections.ShowRowHeaderColumn = false;
            // The DataSource is set after the binder has created the columns, so the bound columns
            // are in place when the data arrives.
            this.mGridImageSelections.DataSource = this.mFtpItems;

            this.mGridImageSelections.UseSmallStyleGridView();
            
            // Every bound column except Enabled is made read-only. With the grid's AllowEditRow
            // and ReadOnly settings, this leaves only the checkbox editable by the user.
            foreach (GridViewDataColumn viewDataColumn in this.mGridImageSelections.Columns)
            {
                if (viewDataColumn != this.mColEnabledCol)
                {
                    viewDataColumn.ReadOnly = true;
                }
            }

            // The ValueChanging handler is attached last, after setup is complete.
            this.mGridImageSelections.ValueChanging += this.gridImageSelections_ValueChanging;
        }
        #endregion
        #region Overrides

        /// <summary>
        /// Grid setup is deferred until load, and base.OnLoad runs first.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.InitializeGridControls();
        }

        /// <summary>
        /// Every change in visibility, whether showing or hiding, calls the parameterless
        /// UpdateControls after the base handler has raised VisibleChanged.
        /// </summary>
        protected override void OnVisibleChanged(System.EventArgs e)
        {
            base.OnVisibleChanged(e);

            this.UpdateControls();
        }

        #endregion
    }
}
