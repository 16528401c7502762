/*
 * Provides a user control for choosing where images come from: a synthetic FIFO that reads an
 * image database file or folder, or a camera FIFO edited by the embedded CogAcqFifoCtlV2. Two
 * button-style check boxes work as a two-way switch: they show one panel, go through
 * AcquireFromCamera to enable the matching controls, and announce source changes through
 * NewAcqFifo. For the synthetic source, FillImageList expands the file or folder into a list of
 * (file, image index) entries. The track bar picks the first of six entries drawn as thumbnails,
 * and UpdateMarkers frames the last acquired and next image as the FIFO reports progress through
 * its events. Two flags track those event subscriptions so each is added once and removed when the
 * FIFO is replaced or the control is disposed.
 */
#region Using directives

using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

using Cognex.VisionPro.QuickBuild;
using Cognex.VisionPro.QuickBuild.Implementation.Internal;

using Cognex.VisionPro.Controls;
using Cognex.VisionPro.Display;


#endregion

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
	#region class CogAcqFifoCtl

	public class CogAcqFifoCtl : CogEditControlBaseV2 
	{
        #region NewAcqFifo
        /// <summary>
        /// Raised after the image source changes: on switching between database and camera, after a
        /// synthetic FIFO is set up or cleared, and after the camera control changes its subject.
        /// Handlers get empty EventArgs and must read Subject or SyntheticAcqFifo themselves.
        /// </summary>
        [Description("Event fired when a new acq FIFO is created.")]
        public event Cognex.VisionPro.CogAcqFifoCtlV2.CogNewAcqFifoHandler NewAcqFifo;
        #endregion

        #region Private data
        /// <summary>
        /// Backing field for AcquireFromCamera. It is assigned before the check boxes are updated,
        /// so the CheckedChanged handlers fired by that update see the new value and do not
        /// re-enter the setter.
        /// </summary>
        private bool mAcquireFromCamera;
        /// <summary>
        /// Toggled by the HideThumbs toolbar button; when false, thumbnail loading, marker drawing
        /// and the FIFO event handlers return early.
        /// </summary>
        private bool mShowThumbnails = true;
        private CogBrowsigator mBrowsigator;
        /// <summary>
        /// One entry per image the synthetic FIFO can deliver: the file plus the image's index
        /// inside it. Files that are not .CDB, .IDB or .TIF get one entry with index 0. It stays
        /// null until FillImageList first runs, and tbThumbnails_ValueChanged does nothing while it
        /// is null.
        /// </summary>
        private List<KeyValuePair<FileInfo, int>> mThumbnailList;
        /// <summary>
        /// True while CogAcqFifoCtl_FilesIndexChanged is attached to the current synthetic FIFO;
        /// RegisterFilesIndexChanged checks it so the handler is attached only once.
        /// </summary>
        private bool mSubscribedFileChange = false;
        /// <summary>
        /// True while CogAcqFifoCtl_ReadFileOrDirectory is attached to the current synthetic FIFO;
        /// RegisterReadDirectory checks it the same way.
        /// </summary>
        private bool mSubscribedReadDir = false;
        /// <summary>
        /// Index into mThumbnailList of the last acquired image, or -1 when it was not found in the
        /// list.
        /// </summary>
        private int mCurrentImage = -1;
        /// <summary>
        /// Index into mThumbnailList of the image the FIFO will deliver next. UpdateMarkers wraps
        /// it to 0 past the end of the list.
        /// </summary>
        private int mNextImage = -1;
        /// <summary>
        /// List index shown in the first thumbnail slot; it always equals the track bar value after
        /// tbThumbnails_ValueChanged runs.
        /// </summary>
        private int mFirstImageIndex = 0;
        /// <summary>
        /// The six thumbnail slots in left-to-right order, kept parallel to mFilenames, mDimensions
        /// and mIndexes. Slot i matches the PictureBox whose Tag is the text of i.
        /// </summary>
        private List<PictureBox> mBoxes;
        private List<Label> mFilenames;
        private List<Label> mDimensions;
        private List<Label> mIndexes;
        private System.Windows.Forms.ToolBar toolBar1;
        private System.Windows.Forms.StatusBar statusBar1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolBarButton toolBarButtonShowToolTips;
        private System.Windows.Forms.ToolBarButton toolBarButtonHelp;
        private System.Windows.Forms.StatusBarPanel statusBarPanelMessage;
        private System.Windows.Forms.GroupBox grpIDB;
        private System.Windows.Forms.Panel panImageDatabase;
        private System.Windows.Forms.Button btnChooseFolder;
        private System.Windows.Forms.Button btnChooseFile;
        private System.Windows.Forms.Label lblFilename;
        private Cognex.VisionPro.Implementation.CogNumericUpDown numSyntheticFrameRate;
        private System.Windows.Forms.Label lblRate;
        private System.Windows.Forms.Label lblFps;
        private System.Windows.Forms.TextBox txtImageDBFilename;
        private System.Windows.Forms.Panel panCamera;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox chkIDB;
        private System.Windows.Forms.ToolBarButton btnLiveDisplay;
        private System.Windows.Forms.ToolBarButton btnSep1;
        private System.Windows.Forms.ToolBarButton btnSep2;
        private System.Windows.Forms.ToolBarButton btnSep3;
        private System.Windows.Forms.OpenFileDialog dlgChooseFile;
        private System.Windows.Forms.ToolBarButton toolBarButtonHideThumbs;
        private System.Windows.Forms.FolderBrowserDialog dlgChooseFolder;
        /// <summary>
        /// Holds the synthetic FIFO as its Subject and binds numSyntheticFrameRate to the FIFO's
        /// StartFrameRate path.
        /// </summary>
        private CogToolPropertyProvider mSynthFifoPropertyProvider;
        private System.Windows.Forms.GroupBox grpThumbnails;
        private System.Windows.Forms.Panel panThumbnails;
        private CheckBox chkFollow;
        private Panel panel1;
        private Label lblLastImage;
        private Panel panel2;
        private Label lblNextImage;
        private Label lblThumb6Size;
        private Label lblThumb5Size;
        private Label lblThumb4Size;
        private Label lblThumb3Size;
        private Label lblThumb2Size;
        private Label lblThumb1Size;
        private Label lblThumb6FileName;
        private Label lblThumb5FileName;
        private Label lblThumb4FileName;
        private Label lblThumb3FileName;
        private Label lblThumb2FileName;
        private Label lblThumb1FileName;
        private Label lblThumb6Index;
        private Label lblThumb5Index;
        private Label lblThumb4Index;
        private Label lblThumb3Index;
        private Label lblThumb2Index;
        private Label lblThumb1Index;
        private TrackBar tbThumbnails;
        private PictureBox thumb6;
        private PictureBox thumb5;
        private PictureBox thumb4;
        private PictureBox thumb3;
        private PictureBox thumb2;
        private PictureBox thumb1;
        private Panel panLastImage;
        private Panel panNextImage;
        private CheckBox chkCamera;
        /// <summary>
        /// Embedded camera FIFO editor. Its Subject is the real source of this control's Subject:
        /// the Subject setter writes to it, and its SubjectChanged handler copies it back through
        /// SetSubject.
        /// </summary>
        private CogAcqFifoCtlV2 cogAcqFifoCtlV21;
        private IContainer components;
        #endregion

        #region Implementation

		/// <summary>
		/// Builds the designer controls, registers the provider and the camera editor, and applies
		/// tooltips and localized text. It then selects the last file filter and initializes from
		/// the current subject. Thumbnail slot lists are built last, so later thumbnail code can
		/// index them.
		/// </summary>
		public CogAcqFifoCtl()
		{		
			// This call is required by the Windows.Forms designer.
			InitializeComponent();

            // Register property providers with component services.
            RegisterComponent(mSynthFifoPropertyProvider);
            RegisterComponent(cogAcqFifoCtlV21);

            // A failure in tooltip or text setup is only reported in a message box; construction
            // continues with the designer defaults.
            try
            {
                setupToolTips();
                localizeGUI();
            }
            catch (Exception exc)
            {
                displayMessage(CogLocalizer.GetString(typeof(Controls.Resources.CogResourceKeys), "RkAcqFifoCtrlUnexpectedError") + exc.Message);
            }

            dlgChooseFile.Filter = CogAcqFifoSynthetic.FilterText;
            // Filter strings alternate description and pattern, so half the piece count is the
            // number of filters. FilterIndex is one-based, so this picks the last one;
            // "A|*.a|B|*.b" splits into 4 pieces, giving index 2.
            dlgChooseFile.FilterIndex = dlgChooseFile.Filter.Split('|').Length / 2;

            InitializeFromSubject();
            InitThumbnails();
		}
	
		/// <summary>
		/// Disposes the designer components, then detaches the handlers still attached to the
		/// synthetic FIFO, so it does not keep calling into a disposed control.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );

            if (SyntheticAcqFifo != null)
            {
                if (mSubscribedFileChange)
                {
                    ((CogAcqFifoSynthetic)SyntheticAcqFifo).FilesIndexChanged -= new EventHandler(CogAcqFifoCtl_FilesIndexChanged);
                }

                if (mSubscribedReadDir)
                {
                    ((CogAcqFifoSynthetic)SyntheticAcqFifo).ReadFileOrDirectory -= new EventHandler(CogAcqFifoCtl_ReadFileOrDirectory);
                }
            }
		}

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogAcqFifoCtl));
            this.toolBar1 = new System.Windows.Forms.ToolBar();
            this.btnLiveDisplay = new System.Windows.Forms.ToolBarButton();
            this.btnSep1 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonShowToolTips = new System.Windows.Forms.ToolBarButton();
            this.btnSep2 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonHideThumbs = new System.Windows.Forms.ToolBarButton();
            this.btnSep3 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonHelp = new System.Windows.Forms.ToolBarButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.statusBar1 = new System.Windows.Forms.StatusBar();
            this.statusBarPanelMessage = new System.Windows.Forms.StatusBarPanel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.dlgChooseFile = new System.Windows.Forms.OpenFileDialog();
            this.cogAcqFifoCtlV21 = new Cognex.VisionPro.CogAcqFifoCtlV2();
            this.dlgChooseFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.mSynthFifoPropertyProvider = new Cognex.VisionPro.CogToolPropertyProvider();
            this.numSyntheticFrameRate = new Cognex.VisionPro.Implementation.CogNumericUpDown();
            this.grpIDB = new System.Windows.Forms.GroupBox();
            this.panImageDatabase = new System.Windows.Forms.Panel();
            this.grpThumbnails = new System.Windows.Forms.GroupBox();
            this.panThumbnails = new System.Windows.Forms.Panel();
            this.chkFollow = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblLastImage = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblNextImage = new System.Windows.Forms.Label();
            this.lblThumb6Size = new System.Windows.Forms.Label();
            this.lblThumb5Size = new System.Windows.Forms.Label();
            this.lblThumb4Size = new System.Windows.Forms.Label();
            this.lblThumb3Size = new System.Windows.Forms.Label();
            this.lblThumb2Size = new System.Windows.Forms.Label();
            this.lblThumb1Size = new System.Windows.Forms.Label();
            this.lblThumb6FileName = new System.Windows.Forms.Label();
            this.lblThumb5FileName = new System.Windows.Forms.Label();
            this.lblThumb4FileName = new System.Windows.Forms.Label();
            this.lblThumb3FileName = new System.Windows.Forms.Label();
            this.lblThumb2FileName = new System.Windows.Forms.Label();
            this.lblThumb1FileName = new System.Windows.Forms.Label();
            this.lblThumb6Index = new System.Windows.Forms.Label();
            this.lblThumb5Index = new System.Windows.Forms.Label();
            this.lblThumb4Index = new System.Windows.Forms.Label();
            this.lblThumb3Index = new System.Windows.Forms.Label();
            this.lblThumb2Index = new System.Windows.Forms.Label();
            this.lblThumb1Index = new System.Windows.Forms.Label();
            this.tbThumbnails = new System.Windows.Forms.TrackBar();
            this.thumb6 = new System.Windows.Forms.PictureBox();
            this.thumb5 = new System.Windows.Forms.PictureBox();
            this.thumb4 = new System.Windows.Forms.PictureBox();
            this.thumb3 = new System.Windows.Forms.PictureBox();
            this.thumb2 = new System.Windows.Forms.PictureBox();
            this.thumb1 = new System.Windows.Forms.PictureBox();
            this.panLastImage = new System.Windows.Forms.Panel();
            this.panNextImage = new System.Windows.Forms.Panel();
            this.btnChooseFolder = new System.Windows.Forms.Button();
            this.btnChooseFile = new System.Windows.Forms.Button();
            this.lblFilename = new System.Windows.Forms.Label();
            this.lblRate = new System.Windows.Forms.Label();
            this.lblFps = new System.Windows.Forms.Label();
            this.txtImageDBFilename = new System.Windows.Forms.TextBox();
            this.panCamera = new System.Windows.Forms.Panel();
            this.chkIDB = new System.Windows.Forms.CheckBox();
            this.chkCamera = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelMessage)).BeginInit();
            this.grpIDB.SuspendLayout();
            this.panImageDatabase.SuspendLayout();
            this.grpThumbnails.SuspendLayout();
            this.panThumbnails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbThumbnails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thumb6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thumb5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thumb4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thumb3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thumb2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thumb1)).BeginInit();
            this.panCamera.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolBar1
            // 
            this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.btnLiveDisplay,
            this.btnSep1,
            this.toolBarButtonShowToolTips,
            this.btnSep2,
            this.toolBarButtonHideThumbs,
            this.btnSep3,
            this.toolBarButtonHelp});
            this.toolBar1.DropDownArrows = true;
            this.toolBar1.ImageList = this.imageList1;
            this.toolBar1.Location = new System.Drawing.Point(0, 0);
            this.toolBar1.Name = "toolBar1";
            this.toolBar1.ShowToolTips = true;
            this.toolBar1.Size = new System.Drawing.Size(615, 28);
            this.toolBar1.TabIndex = 0;
            this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
            // 
            // btnLiveDisplay
            // 
            this.btnLiveDisplay.ImageIndex = 2;
            this.btnLiveDisplay.Name = "btnLiveDisplay";
            this.btnLiveDisplay.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.btnLiveDisplay.Tag = "LiveDisplay";
            // 
            // btnSep1
            // 
            this.btnSep1.Name = "btnSep1";
            this.btnSep1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButtonShowToolTips
            // 
            this.toolBarButtonShowToolTips.ImageIndex = 0;
            this.toolBarButtonShowToolTips.Name = "toolBarButtonShowToolTips";
            this.toolBarButtonShowToolTips.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.toolBarButtonShowToolTips.Tag = "ToolTips";
            // 
            // btnSep2
            // 
            this.btnSep2.Name = "btnSep2";
            this.btnSep2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButtonHideThumbs
            // 
            this.toolBarButtonHideThumbs.ImageIndex = 4;
            this.toolBarButtonHideThumbs.Name = "toolBarButtonHideThumbs";
            this.toolBarButtonHideThumbs.Tag = "HideThumbs";
            // 
            // btnSep3
            // 
            this.btnSep3.Name = "btnSep3";
            this.btnSep3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButtonHelp
            // 
            this.toolBarButtonHelp.ImageIndex = 1;
            this.toolBarButtonHelp.Name = "toolBarButtonHelp";
            this.toolBarButtonHelp.Tag = "Help";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "preview-on.bmp");
            this.imageList1.Images.SetKeyName(4, "preview-off.bmp");
            // 
            // statusBar1
            // 
            this.statusBar1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.statusBar1.Location = new System.Drawing.Point(0, 453);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanelMessage});
            this.statusBar1.Size = new System.Drawing.Size(615, 22);
            this.statusBar1.SizingGrip = false;
            this.statusBar1.TabIndex = 1;
            // 
            // statusBarPanelMessage
            // 
            this.statusBarPanelMessage.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.statusBarPanelMessage.Name = "statusBarPanelMessage";
            this.statusBarPanelMessage.Text = "Message";
            // 
            // dlgChooseFile
            // 
            this.dlgChooseFile.RestoreDirectory = true;
            this.dlgChooseFile.Title = "Choose image database file...";
            // 
            // cogAcqFifoCtlV21
            // 
            this.cogAcqFifoCtlV21.Location = new System.Drawing.Point(3, 3);
            this.cogAcqFifoCtlV21.Name = "cogAcqFifoCtlV21";
            this.cogAcqFifoCtlV21.Size = new System.Drawing.Size(583, 358);
            this.cogAcqFifoCtlV21.Subject = null;
            this.cogAcqFifoCtlV21.TabIndex = 0;
            this.cogAcqFifoCtlV21.SubjectChanged += new System.EventHandler(this.cogAcqFifoCtlV21_SubjectChanged);
            // 
            // dlgChooseFolder
            // 
            this.dlgChooseFolder.Description = "Choose folder containing image databases...";
            this.dlgChooseFolder.ShowNewFolderButton = false;
            // 
            // mSynthFifoPropertyProvider
            // 
            this.mSynthFifoPropertyProvider.ElectricProvider = null;
            this.mSynthFifoPropertyProvider.EnableDelegateQueuing = false;
            this.mSynthFifoPropertyProvider.ErrorProvider = null;
            this.mSynthFifoPropertyProvider.Subject = null;
            this.mSynthFifoPropertyProvider.SubjectInUse = false;
            // 
            // numSyntheticFrameRate
            // 
            this.numSyntheticFrameRate.FormatString = "g5";
            this.numSyntheticFrameRate.Location = new System.Drawing.Point(367, 59);
            this.numSyntheticFrameRate.Maximum = 10000;
            this.numSyntheticFrameRate.MaximumInclusive = false;
            this.numSyntheticFrameRate.Minimum = 0.01;
            this.numSyntheticFrameRate.Name = "numSyntheticFrameRate";
            this.mSynthFifoPropertyProvider.SetPath(this.numSyntheticFrameRate, "StartFrameRate");
            this.numSyntheticFrameRate.Size = new System.Drawing.Size(75, 20);
            this.numSyntheticFrameRate.TabIndex = 19;
            this.numSyntheticFrameRate.Value = 0.01;
            this.numSyntheticFrameRate.ValueChanged += new System.EventHandler(this.numSyntheticFrameRate_ValueChanged);
            // 
            // grpIDB
            // 
            this.grpIDB.Controls.Add(this.panImageDatabase);
            this.grpIDB.Controls.Add(this.panCamera);
            this.grpIDB.Location = new System.Drawing.Point(10, 63);
            this.grpIDB.Name = "grpIDB";
            this.grpIDB.Size = new System.Drawing.Size(594, 382);
            this.grpIDB.TabIndex = 22;
            this.grpIDB.TabStop = false;
            this.grpIDB.Text = "Image database";
            // 
            // panImageDatabase
            // 
            this.panImageDatabase.Controls.Add(this.grpThumbnails);
            this.panImageDatabase.Controls.Add(this.btnChooseFolder);
            this.panImageDatabase.Controls.Add(this.btnChooseFile);
            this.panImageDatabase.Controls.Add(this.lblFilename);
            this.panImageDatabase.Controls.Add(this.numSyntheticFrameRate);
            this.panImageDatabase.Controls.Add(this.lblRate);
            this.panImageDatabase.Controls.Add(this.lblFps);
            this.panImageDatabase.Controls.Add(this.txtImageDBFilename);
            this.panImageDatabase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panImageDatabase.Location = new System.Drawing.Point(3, 16);
            this.panImageDatabase.Name = "panImageDatabase";
            this.panImageDatabase.Size = new System.Drawing.Size(588, 363);
            this.panImageDatabase.TabIndex = 0;
            // 
            // grpThumbnails
            // 
            this.grpThumbnails.Controls.Add(this.panThumbnails);
            this.grpThumbnails.Location = new System.Drawing.Point(21, 97);
            this.grpThumbnails.Name = "grpThumbnails";
            this.grpThumbnails.Size = new System.Drawing.Size(549, 228);
            this.grpThumbnails.TabIndex = 23;
            this.grpThumbnails.TabStop = false;
            this.grpThumbnails.Text = "~Thumbnail preview";
            // 
            // panThumbnails
            // 
            this.panThumbnails.Controls.Add(this.chkFollow);
            this.panThumbnails.Controls.Add(this.panel1);
            this.panThumbnails.Controls.Add(this.lblLastImage);
            this.panThumbnails.Controls.Add(this.panel2);
            this.panThumbnails.Controls.Add(this.lblNextImage);
            this.panThumbnails.Controls.Add(this.lblThumb6Size);
            this.panThumbnails.Controls.Add(this.lblThumb5Size);
            this.panThumbnails.Controls.Add(this.lblThumb4Size);
            this.panThumbnails.Controls.Add(this.lblThumb3Size);
            this.panThumbnails.Controls.Add(this.lblThumb2Size);
            this.panThumbnails.Controls.Add(this.lblThumb1Size);
            this.panThumbnails.Controls.Add(this.lblThumb6FileName);
            this.panThumbnails.Controls.Add(this.lblThumb5FileName);
            this.panThumbnails.Controls.Add(this.lblThumb4FileName);
            this.panThumbnails.Controls.Add(this.lblThumb3FileName);
            this.panThumbnails.Controls.Add(this.lblThumb2FileName);
            this.panThumbnails.Controls.Add(this.lblThumb1FileName);
            this.panThumbnails.Controls.Add(this.lblThumb6Index);
            this.panThumbnails.Controls.Add(this.lblThumb5Index);
            this.panThumbnails.Controls.Add(this.lblThumb4Index);
            this.panThumbnails.Controls.Add(this.lblThumb3Index);
            this.panThumbnails.Controls.Add(this.lblThumb2Index);
            this.panThumbnails.Controls.Add(this.lblThumb1Index);
            this.panThumbnails.Controls.Add(this.tbThumbnails);
            this.panThumbnails.Controls.Add(this.thumb6);
            this.panThumbnails.Controls.Add(this.thumb5);
            this.panThumbnails.Controls.Add(this.thumb4);
            this.panThumbnails.Controls.Add(this.thumb3);
            this.panThumbnails.Controls.Add(this.thumb2);
            this.panThumbnails.Controls.Add(this.thumb1);
            this.panThumbnails.Controls.Add(this.panLastImage);
            this.panThumbnails.Controls.Add(this.panNextImage);
            this.panThumbnails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panThumbnails.Location = new System.Drawing.Point(3, 16);
            this.panThumbnails.Name = "panThumbnails";
            this.panThumbnails.Size = new System.Drawing.Size(543, 209);
            this.panThumbnails.TabIndex = 27;
            // 
            // chkFollow
            // 
            this.chkFollow.AutoSize = true;
            this.chkFollow.Checked = true;
            this.chkFollow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkFollow.Location = new System.Drawing.Point(329, 8);
            this.chkFollow.Name = "chkFollow";
            this.chkFollow.Size = new System.Drawing.Size(121, 17);
            this.chkFollow.TabIndex = 31;
            this.chkFollow.Text = "~Update thumbnails";
            this.chkFollow.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Lime;
            this.panel1.Location = new System.Drawing.Point(14, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(27, 16);
            this.panel1.TabIndex = 27;
            // 
            // lblLastImage
            // 
            this.lblLastImage.AutoSize = true;
            this.lblLastImage.Location = new System.Drawing.Point(47, 9);
            this.lblLastImage.Name = "lblLastImage";
            this.lblLastImage.Size = new System.Drawing.Size(109, 13);
            this.lblLastImage.TabIndex = 29;
            this.lblLastImage.Text = "~Last acquired image";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Blue;
            this.panel2.Location = new System.Drawing.Point(197, 8);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(27, 16);
            this.panel2.TabIndex = 28;
            // 
            // lblNextImage
            // 
            this.lblNextImage.AutoSize = true;
            this.lblNextImage.Location = new System.Drawing.Point(230, 9);
            this.lblNextImage.Name = "lblNextImage";
            this.lblNextImage.Size = new System.Drawing.Size(67, 13);
            this.lblNextImage.TabIndex = 30;
            this.lblNextImage.Text = "~Next image";
            // 
            // lblThumb6Size
            // 
            this.lblThumb6Size.Location = new System.Drawing.Point(460, 144);
            this.lblThumb6Size.Name = "lblThumb6Size";
            this.lblThumb6Size.Size = new System.Drawing.Size(78, 19);
            this.lblThumb6Size.TabIndex = 51;
            this.lblThumb6Size.Text = "9999*9999";
            this.lblThumb6Size.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblThumb5Size
            // 
            this.lblThumb5Size.Location = new System.Drawing.Point(370, 144);
            this.lblThumb5Size.Name = "lblThumb5Size";
            this.lblThumb5Size.Size = new System.Drawing.Size(78, 19);
            this.lblThumb5Size.TabIndex = 50;
            this.lblThumb5Size.Text = "9999*9999";
            this.lblThumb5Size.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblThumb4Size
            // 
            this.lblThumb4Size.Location = new System.Drawing.Point(280, 144);
            this.lblThumb4Size.Name = "lblThumb4Size";
            this.lblThumb4Size.Size = new System.Drawing.Size(78, 19);
            this.lblThumb4Size.TabIndex = 49;
            this.lblThumb4Size.Text = "9999*9999";
            this.lblThumb4Size.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblThumb3Size
            // 
            this.lblThumb3Size.Location = new System.Drawing.Point(190, 144);
            this.lblThumb3Size.Name = "lblThumb3Size";
            this.lblThumb3Size.Size = new System.Drawing.Size(78, 19);
            this.lblThumb3Size.TabIndex = 48;
            this.lblThumb3Size.Text = "9999*9999";
            this.lblThumb3Size.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblThumb2Size
            // 
            this.lblThumb2Size.Location = new System.Drawing.Point(100, 144);
            this.lblThumb2Size.Name = "lblThumb2Size";
            this.lblThumb2Size.Size = new System.Drawing.Size(78, 19);
            this.lblThumb2Size.TabIndex = 47;
            this.lblThumb2Size.Text = "9999*9999";
            this.lblThumb2Size.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblThumb1Size
            // 
            this.lblThumb1Size.Location = new System.Drawing.Point(10, 144);
            this.lblThumb1Size.Name = "lblThumb1Size";
            this.lblThumb1Size.Size = new System.Drawing.Size(78, 19);
            this.lblThumb1Size.TabIndex = 46;
            this.lblThumb1Size.Text = "9999*9999";
            this.lblThumb1Size.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblThumb6FileName
            // 
            this.lblThumb6FileName.Location = new System.Drawing.Point(458, 120);
            this.lblThumb6FileName.Name = "lblThumb6FileName";
            this.lblThumb6FileName.Size = new System.Drawing.Size(82, 19);
            this.lblThumb6FileName.TabIndex = 45;
            this.lblThumb6FileName.Text = "filename***.abc";
            this.lblThumb6FileName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblThumb5FileName
            // 
            this.lblThumb5FileName.Location = new System.Drawing.Point(368, 120);
            this.lblThumb5FileName.Name = "lblThumb5FileName";
            this.lblThumb5FileName.Size = new System.Drawing.Size(82, 19);
            this.lblThumb5FileName.TabIndex = 44;
            this.lblThumb5FileName.Text = "filename***.abc";
            this.lblThumb5FileName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblThumb4FileName
            // 
            this.lblThumb4FileName.Location = new System.Drawing.Point(278, 120);
            this.lblThumb4FileName.Name = "lblThumb4FileName";
            this.lblThumb4FileName.Size = new System.Drawing.Size(82, 19);
            this.lblThumb4FileName.TabIndex = 43;
            this.lblThumb4FileName.Text = "filename***.abc";
            this.lblThumb4FileName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblThumb3FileName
            // 
            this.lblThumb3FileName.Location = new System.Drawing.Point(188, 120);
            this.lblThumb3FileName.Name = "lblThumb3FileName";
            this.lblThumb3FileName.Size = new System.Drawing.Size(82, 19);
            this.lblThumb3FileName.TabIndex = 42;
            this.lblThumb3FileName.Text = "filename***.abc";
            this.lblThumb3FileName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblThumb2FileName
            // 
            this.lblThumb2FileName.Location = new System.Drawing.Point(98, 120);
            this.lblThumb2FileName.Name = "lblThumb2FileName";
            this.lblThumb2FileName.Size = new System.Drawing.Size(82, 19);
            this.lblThumb2FileName.TabIndex = 41;
            this.lblThumb2FileName.Text = "filename***.abc";
            this.lblThumb2FileName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblThumb1FileName
            // 
            this.lblThumb1FileName.Location = new System.Drawing.Point(8, 120);
            this.lblThumb1FileName.Name = "lblThumb1FileName";
            this.lblThumb1FileName.Size = new System.Drawing.Size(82, 19);
            this.lblThumb1FileName.TabIndex = 40;
            this.lblThumb1FileName.Text = "filename***.abc";
            this.lblThumb1FileName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblThumb6Index
            // 
            this.lblThumb6Index.Location = new System.Drawing.Point(460, 101);
            this.lblThumb6Index.Name = "lblThumb6Index";
            this.lblThumb6Index.Size = new System.Drawing.Size(78, 19);
            this.lblThumb6Index.TabIndex = 33;
            this.lblThumb6Index.Text = "9999";
            this.lblThumb6Index.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblThumb5Index
            // 
            this.lblThumb5Index.Location = new System.Drawing.Point(370, 101);
            this.lblThumb5Index.Name = "lblThumb5Index";
            this.lblThumb5Index.Size = new System.Drawing.Size(78, 19);
            this.lblThumb5Index.TabIndex = 32;
            this.lblThumb5Index.Text = "9999";
            this.lblThumb5Index.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblThumb4Index
            // 
            this.lblThumb4Index.Location = new System.Drawing.Point(280, 101);
            this.lblThumb4Index.Name = "lblThumb4Index";
            this.lblThumb4Index.Size = new System.Drawing.Size(78, 19);
            this.lblThumb4Index.TabIndex = 31;
            this.lblThumb4Index.Text = "9999";
            this.lblThumb4Index.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblThumb3Index
            // 
            this.lblThumb3Index.Location = new System.Drawing.Point(190, 101);
            this.lblThumb3Index.Name = "lblThumb3Index";
            this.lblThumb3Index.Size = new System.Drawing.Size(78, 19);
            this.lblThumb3Index.TabIndex = 30;
            this.lblThumb3Index.Text = "9999";
            this.lblThumb3Index.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblThumb2Index
            // 
            this.lblThumb2Index.Location = new System.Drawing.Point(100, 101);
            this.lblThumb2Index.Name = "lblThumb2Index";
            this.lblThumb2Index.Size = new System.Drawing.Size(78, 19);
            this.lblThumb2Index.TabIndex = 29;
            this.lblThumb2Index.Text = "9999";
            this.lblThumb2Index.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lblThumb1Index
            // 
            this.lblThumb1Index.Location = new System.Drawing.Point(10, 101);
            this.lblThumb1Index.Name = "lblThumb1Index";
            this.lblThumb1Index.Size = new System.Drawing.Size(78, 19);
            this.lblThumb1Index.TabIndex = 28;
            this.lblThumb1Index.Text = "9999";
            this.lblThumb1Index.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tbThumbnails
            // 
            this.tbThumbnails.LargeChange = 6;
            this.tbThumbnails.Location = new System.Drawing.Point(2, 180);
            this.tbThumbnails.Maximum = 0;
            this.tbThumbnails.Name = "tbThumbnails";
            this.tbThumbnails.Size = new System.Drawing.Size(544, 45);
            this.tbThumbnails.TabIndex = 12;
            this.tbThumbnails.ValueChanged += new System.EventHandler(this.tbThumbnails_ValueChanged);
            // 
            // thumb6
            // 
            this.thumb6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.thumb6.Location = new System.Drawing.Point(467, 45);
            this.thumb6.Name = "thumb6";
            this.thumb6.Size = new System.Drawing.Size(64, 48);
            this.thumb6.TabIndex = 11;
            this.thumb6.TabStop = false;
            this.thumb6.Tag = "5";
            this.thumb6.DoubleClick += new System.EventHandler(this.thumbs_DoubleClick);
            // 
            // thumb5
            // 
            this.thumb5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.thumb5.Location = new System.Drawing.Point(377, 45);
            this.thumb5.Name = "thumb5";
            this.thumb5.Size = new System.Drawing.Size(64, 48);
            this.thumb5.TabIndex = 10;
            this.thumb5.TabStop = false;
            this.thumb5.Tag = "4";
            this.thumb5.DoubleClick += new System.EventHandler(this.thumbs_DoubleClick);
            // 
            // thumb4
            // 
            this.thumb4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.thumb4.Location = new System.Drawing.Point(287, 45);
            this.thumb4.Name = "thumb4";
            this.thumb4.Size = new System.Drawing.Size(64, 48);
            this.thumb4.TabIndex = 9;
            this.thumb4.TabStop = false;
            this.thumb4.Tag = "3";
            this.thumb4.DoubleClick += new System.EventHandler(this.thumbs_DoubleClick);
            // 
            // thumb3
            // 
            this.thumb3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.thumb3.Location = new System.Drawing.Point(197, 45);
            this.thumb3.Name = "thumb3";
            this.thumb3.Size = new System.Drawing.Size(64, 48);
            this.thumb3.TabIndex = 8;
            this.thumb3.TabStop = false;
            this.thumb3.Tag = "2";
            this.thumb3.DoubleClick += new System.EventHandler(this.thumbs_DoubleClick);
            // 
            // thumb2
            // 
            this.thumb2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.thumb2.Location = new System.Drawing.Point(107, 45);
            this.thumb2.Name = "thumb2";
            this.thumb2.Size = new System.Drawing.Size(64, 48);
            this.thumb2.TabIndex = 7;
            this.thumb2.TabStop = false;
            this.thumb2.Tag = "1";
            this.thumb2.DoubleClick += new System.EventHandler(this.thumbs_DoubleClick);
            // 
            // thumb1
            // 
            this.thumb1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.thumb1.Location = new System.Drawing.Point(17, 45);
            this.thumb1.Name = "thumb1";
            this.thumb1.Size = new System.Drawing.Size(64, 48);
            this.thumb1.TabIndex = 6;
            this.thumb1.TabStop = false;
            this.thumb1.Tag = "0";
            this.thumb1.DoubleClick += new System.EventHandler(this.thumbs_DoubleClick);
            // 
            // panLastImage
            // 
            this.panLastImage.BackColor = System.Drawing.Color.Lime;
            this.panLastImage.Location = new System.Drawing.Point(15, 42);
            this.panLastImage.Name = "panLastImage";
            this.panLastImage.Size = new System.Drawing.Size(69, 53);
            this.panLastImage.TabIndex = 27;
            // 
            // panNextImage
            // 
            this.panNextImage.BackColor = System.Drawing.Color.Blue;
            this.panNextImage.Location = new System.Drawing.Point(13, 40);
            this.panNextImage.Name = "panNextImage";
            this.panNextImage.Size = new System.Drawing.Size(73, 57);
            this.panNextImage.TabIndex = 28;
            // 
            // btnChooseFolder
            // 
            this.btnChooseFolder.Location = new System.Drawing.Point(21, 58);
            this.btnChooseFolder.Name = "btnChooseFolder";
            this.btnChooseFolder.Size = new System.Drawing.Size(132, 23);
            this.btnChooseFolder.TabIndex = 21;
            this.btnChooseFolder.Text = "Choose Folder...";
            this.btnChooseFolder.Click += new System.EventHandler(this.btnChooseFolder_Click);
            // 
            // btnChooseFile
            // 
            this.btnChooseFile.Location = new System.Drawing.Point(21, 29);
            this.btnChooseFile.Name = "btnChooseFile";
            this.btnChooseFile.Size = new System.Drawing.Size(132, 23);
            this.btnChooseFile.TabIndex = 6;
            this.btnChooseFile.Text = "Choose File...";
            this.btnChooseFile.Click += new System.EventHandler(this.btnChooseFile_Click);
            // 
            // lblFilename
            // 
            this.lblFilename.AutoSize = true;
            this.lblFilename.Location = new System.Drawing.Point(0, 2);
            this.lblFilename.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblFilename.Name = "lblFilename";
            this.lblFilename.Size = new System.Drawing.Size(198, 13);
            this.lblFilename.TabIndex = 22;
            this.lblFilename.Text = "(Press Enter to accept if entered directly)";
            this.lblFilename.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRate
            // 
            this.lblRate.Location = new System.Drawing.Point(168, 58);
            this.lblRate.Name = "lblRate";
            this.lblRate.Size = new System.Drawing.Size(193, 22);
            this.lblRate.TabIndex = 8;
            this.lblRate.Text = "Acquisition rate:";
            this.lblRate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblFps
            // 
            this.lblFps.Location = new System.Drawing.Point(447, 60);
            this.lblFps.Name = "lblFps";
            this.lblFps.Size = new System.Drawing.Size(138, 18);
            this.lblFps.TabIndex = 17;
            this.lblFps.Text = "frames per second";
            this.lblFps.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtImageDBFilename
            // 
            this.txtImageDBFilename.Location = new System.Drawing.Point(168, 31);
            this.txtImageDBFilename.Name = "txtImageDBFilename";
            this.txtImageDBFilename.Size = new System.Drawing.Size(402, 20);
            this.txtImageDBFilename.TabIndex = 20;
            this.txtImageDBFilename.WordWrap = false;
            this.txtImageDBFilename.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtImageDBFilename_KeyDown);
            this.txtImageDBFilename.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtImageDBFilename_KeyUp);
            // 
            // panCamera
            // 
            this.panCamera.Controls.Add(this.cogAcqFifoCtlV21);
            this.panCamera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panCamera.Location = new System.Drawing.Point(3, 16);
            this.panCamera.Name = "panCamera";
            this.panCamera.Size = new System.Drawing.Size(588, 363);
            this.panCamera.TabIndex = 27;
            this.panCamera.Visible = false;
            // 
            // chkIDB
            // 
            this.chkIDB.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkIDB.Checked = true;
            this.chkIDB.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIDB.Location = new System.Drawing.Point(10, 34);
            this.chkIDB.Name = "chkIDB";
            this.chkIDB.Size = new System.Drawing.Size(118, 23);
            this.chkIDB.TabIndex = 23;
            this.chkIDB.Text = "Image database";
            this.chkIDB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkIDB.UseVisualStyleBackColor = true;
            this.chkIDB.CheckedChanged += new System.EventHandler(this.chkIDB_CheckedChanged);
            this.chkIDB.Click += new System.EventHandler(this.chkIDB_Click);
            // 
            // chkCamera
            // 
            this.chkCamera.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkCamera.AutoSize = true;
            this.chkCamera.Location = new System.Drawing.Point(134, 34);
            this.chkCamera.Name = "chkCamera";
            this.chkCamera.Size = new System.Drawing.Size(53, 23);
            this.chkCamera.TabIndex = 24;
            this.chkCamera.Text = "Camera";
            this.chkCamera.UseVisualStyleBackColor = true;
            this.chkCamera.CheckedChanged += new System.EventHandler(this.chkCamera_CheckedChanged);
            this.chkCamera.Click += new System.EventHandler(this.chkCamera_Click);
            // 
            // CogAcqFifoCtl
            // 
            this.Controls.Add(this.chkCamera);
            this.Controls.Add(this.chkIDB);
            this.Controls.Add(this.grpIDB);
            this.Controls.Add(this.statusBar1);
            this.Controls.Add(this.toolBar1);
            this.Name = "CogAcqFifoCtl";
            this.Size = new System.Drawing.Size(615, 475);
            ((System.ComponentModel.ISupportInitialize)(this.statusBarPanelMessage)).EndInit();
            this.grpIDB.ResumeLayout(false);
            this.panImageDatabase.ResumeLayout(false);
            this.panImageDatabase.PerformLayout();
            this.grpThumbnails.ResumeLayout(false);
            this.panThumbnails.ResumeLayout(false);
            this.panThumbnails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbThumbnails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thumb6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thumb5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thumb4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thumb3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thumb2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thumb1)).EndInit();
            this.panCamera.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// The getter reads the subject held by the base class. The setter only forwards the value
        /// to the camera editor; the base subject changes when that editor raises SubjectChanged
        /// and cogAcqFifoCtlV21_SubjectChanged calls SetSubject.
        /// </summary>
        new public ICogAcqFifo Subject
		{
			get 
			{ 
                return (ICogAcqFifo)base.GetSubject();
			}
			set 
			{ 
                cogAcqFifoCtlV21.Subject = value;
			}
		}

		/// <summary>
		/// After the base initialization, refreshes the status bar and enables live display only
		/// when the subject is not in use and cogAcqFifoCtlV21.IsTrevistaDevice is false. The
		/// active source must also be usable: a camera subject with a frame grabber, or a non-null
		/// synthetic FIFO.
		/// </summary>
		protected override void InitializeFromSubject()
		{
			base.InitializeFromSubject();
            UpdateStatusBar();
            btnLiveDisplay.Enabled = !SubjectInUse && !cogAcqFifoCtlV21.IsTrevistaDevice && (AcquireFromCamera ? ((Subject != null) && (Subject.FrameGrabber != null)) : (SyntheticAcqFifo != null));

			RefreshLblImageDBFilenameToolTip();
		}

        /// <summary>
        /// Reads the FIFO held by mSynthFifoPropertyProvider. While the subject is in use, an
        /// assignment is queued on the provider's loop-safe delegate queue and runs later;
        /// otherwise it takes effect at once.
        /// </summary>
        internal ICogAcqFifo SyntheticAcqFifo
        {
            get { return (ICogAcqFifo)mSynthFifoPropertyProvider.Subject; }
            set
            {
                if (SubjectInUse)
                {
                    mSynthFifoPropertyProvider.LoopSafeDelegateQueue.Enqueue(new DelegateQueueItem(new SetSyntheticAcqFifoDelegate(SetSyntheticAcqFifo), new object[] { value }));
                }
                else
                {
                    SetSyntheticAcqFifo(value);
                }
            }
        }

        /// <summary>
        /// Lets SetSyntheticAcqFifo, with its argument, be queued as a DelegateQueueItem.
        /// </summary>
        delegate void SetSyntheticAcqFifoDelegate(ICogAcqFifo fifo);

        /// <summary>
        /// Swaps the synthetic FIFO: it moves event subscriptions from the old FIFO to the new one
        /// and fills the thumbnails from the new FIFO's file. Both FIFOs are cast to
        /// CogAcqFifoSynthetic, so any other ICogAcqFifo type throws InvalidCastException here.
        /// </summary>
        private void SetSyntheticAcqFifo(ICogAcqFifo fifo)
        {
            AssertSafe();
            ICogAcqFifo oldFifo = (ICogAcqFifo)mSynthFifoPropertyProvider.Subject;
            // Assigning the same FIFO again keeps the existing subscriptions; only a different
            // FIFO causes the old one to be detached.
            if (oldFifo != null && oldFifo != fifo)
            {
                if (mSubscribedFileChange)
                    ((CogAcqFifoSynthetic)oldFifo).FilesIndexChanged -= new EventHandler(CogAcqFifoCtl_FilesIndexChanged);
                if (mSubscribedReadDir)
                    ((CogAcqFifoSynthetic)oldFifo).ReadFileOrDirectory -= new EventHandler(CogAcqFifoCtl_ReadFileOrDirectory);
                // Clearing both flags lets RegisterFilesIndexChanged and RegisterReadDirectory
                // attach the handlers to the new FIFO.
                mSubscribedFileChange = false;
                mSubscribedReadDir = false;
            }
            mSynthFifoPropertyProvider.Subject = fifo;
            if (fifo != null)
            {
                CogAcqFifoSynthetic fifo2 = (CogAcqFifoSynthetic)fifo;
                // A FIFO without a filename keeps the current text box value and thumbnail list;
                // only the event handlers are attached.
                if (fifo2.Filename != null)
                {
                    statusBar1.Text = "";
                    txtImageDBFilename.Text = fifo2.Filename;
                    SetTextColor();
                    FillImageList(fifo2);
                }
                RegisterFilesIndexChanged();
                RegisterReadDirectory();
            }
            else
            {
                // With no synthetic FIFO the rate box falls back to 1 frame per second.
                numSyntheticFrameRate.Value = 1;
            }
        }

        /// <summary>
        /// Switches the control between camera and database mode. Setting the check boxes fires
        /// their CheckedChanged handlers, and calling the Click handler shows the matching panel.
        /// The file controls and rate box are then enabled for database mode only. Live display
        /// follows the same rule as InitializeFromSubject, judged for the mode being set.
        /// </summary>
        internal bool AcquireFromCamera
        {
            set
            {
                mAcquireFromCamera = value;
                if (mAcquireFromCamera)
                {
                    chkIDB.Checked = false;
                    chkCamera.Checked = true;
                    // Called directly because setting Checked in code does not raise Click, and
                    // Click is where the panels are swapped.
                    chkCamera_Click(null, null);

                    btnChooseFile.Enabled = false;
                    btnChooseFolder.Enabled = false;
                    txtImageDBFilename.Enabled = false;
                    mSynthFifoPropertyProvider.SetForceDisabled(numSyntheticFrameRate, true);
                    if ((Subject != null) && (Subject.FrameGrabber != null))
                        btnLiveDisplay.Enabled = !SubjectInUse && !cogAcqFifoCtlV21.IsTrevistaDevice;
                    else
                        btnLiveDisplay.Enabled = false; 
                }
                else
                {
                    chkIDB.Checked = true;
                    chkCamera.Checked = false;
                    chkIDB_Click(null, null);
                    
                    btnChooseFile.Enabled = true;
                    btnChooseFolder.Enabled = true;
                    txtImageDBFilename.Enabled = true;
                    mSynthFifoPropertyProvider.SetForceDisabled(numSyntheticFrameRate, false);
                    // The camera editor is kept disabled while the database source is active.
                    cogAcqFifoCtlV21.Enabled = false;
                    if (SyntheticAcqFifo != null)
                        btnLiveDisplay.Enabled = !SubjectInUse && !cogAcqFifoCtlV21.IsTrevistaDevice;
                    else
                        btnLiveDisplay.Enabled = false; 
                }
            }
            get { return mAcquireFromCamera; }
        }

        public ArrayList MasterFIFOs
        {
            get
            {
                return cogAcqFifoCtlV21.MasterFIFOs;
            }
        }

        public ToolBarButton LiveDisplayButton
        {
            get { return btnLiveDisplay; }
        }

        /// <summary>
        /// Enables or disables the source switch and the file controls here, and passes the same
        /// flag to the camera editor's FIFO controls.
        /// </summary>
        public void InitializeFIFOcontrols(bool enabled)
        {
            EnableImageSourceTypeRadioButtons(enabled);
            cogAcqFifoCtlV21.InitializeFIFOcontrols(enabled);
        }

        /// <summary>
        /// The file button, folder button and path box follow chkCamera: they are enabled only when
        /// state is true and the camera source is not selected.
        /// </summary>
        public void EnableImageSourceTypeRadioButtons(bool state)
        {
            chkIDB.Enabled = state;
            chkCamera.Enabled = state;
            btnChooseFile.Enabled = state && !chkCamera.Checked;
            btnChooseFolder.Enabled = btnChooseFile.Enabled;
            txtImageDBFilename.Enabled = btnChooseFile.Enabled;
        }

        #region Button Handlers

        /// <summary>
        /// Shows the localized "RkStatusBar1" message when the selected source has nothing
        /// configured, and clears the bar otherwise. In database mode that means no synthetic FIFO
        /// or no filename; in camera mode it means no Subject.
        /// </summary>
        private void UpdateStatusBar()
        {
            bool running;
            if (chkIDB.Checked)
            {
                CogAcqFifoSynthetic fifo = (CogAcqFifoSynthetic)SyntheticAcqFifo;
                running = (fifo == null || fifo.Filename == null);
            }
            else
            {
                running = (Subject == null);
            }

            statusBar1.Text = running ? CogLocalizer.GetString(typeof(Controls.Resources.CogResourceKeys), "RkStatusBar1") : string.Empty;
        }

        private void SetToolTip(Control ctl, string rkey)
        {
            mToolTips.SetToolTip(ctl, CogLocalizer.GetString(typeof(Controls.Resources.CogResourceKeys), rkey));
        }

        /// <summary>
        /// The path box tooltip always shows the full current path, because the TextChanged handler
        /// wired here rewrites it on every change.
        /// </summary>
        private void setupToolTips()
        {
            mToolTips.SetToolTip(txtImageDBFilename, txtImageDBFilename.Text);
            txtImageDBFilename.TextChanged += new EventHandler(lblImageDBFilename_TextChanged);

            SetToolTip(chkIDB, "RkRadioImageSource");
            SetToolTip(chkCamera, "RkRadioAcqSource");
            SetToolTip(numSyntheticFrameRate, "RkImageSourceFrameRate");
            SetToolTip(lblRate, "RkImageSourceFrameRate");
            SetToolTip(lblFps, "RkImageSourceFrameRate");
        }

        private void lblImageDBFilename_TextChanged(object sender, System.EventArgs e)
        {
            RefreshLblImageDBFilenameToolTip();
        }

        private void RefreshLblImageDBFilenameToolTip()
        {
            mToolTips.SetToolTip(txtImageDBFilename, txtImageDBFilename.Text);
        }

        /// <summary>
        /// Replaces the designer's placeholder texts with localized strings. Any lookup failure is
        /// reported and leaves the remaining texts unchanged.
        /// </summary>
        private void localizeGUI()
        {
            try
            {
                chkIDB.Text = CogLocalizer.GetString(typeof(Controls.Resources.CogResourceKeys), "RkAcqFromIdb");
                chkCamera.Text = CogLocalizer.GetString(typeof(Controls.Resources.CogResourceKeys), "RkAcqFromCamera");
                grpIDB.Text = CogLocalizer.GetString(typeof(Controls.Resources.CogResourceKeys), "RkAcqFromIdb");
                btnChooseFile.Text = CogLocalizer.GetString(typeof(Controls.Resources.CogResourceKeys), "RkChooseFile");
                btnChooseFolder.Text = CogLocalizer.GetString(typeof(Controls.Resources.CogResourceKeys), "RkChooseFolder");
                dlgChooseFolder.Description = CogLocalizer.GetString(typeof(Controls.Resources.CogResourceKeys), "RkChooseIdbFolder");
                lblRate.Text = CogLocalizer.GetString(typeof(Controls.Resources.CogResourceKeys), "RkAcqRate");
                lblFps.Text = CogLocalizer.GetString(typeof(Controls.Resources.CogResourceKeys), "RkFps");
                dlgChooseFile.Title = CogLocalizer.GetString(typeof(Controls.Resources.CogResourceKeys), "RkChooseIdbFile");
                lblFilename.Text = CogLocalizer.GetString(typeof(Controls.Resources.CogResourceKeys), "RkImageFileMsg");
                lblNextImage.Text = CogLocalizer.GetString(typeof(Controls.Resources.CogResourceKeys), "RkNextImage");
                lblLastImage.Text = CogLocalizer.GetString(typeof(Controls.Resources.CogResourceKeys), "RkLastImage");
                chkFollow.Text = CogLocalizer.GetString(typeof(Controls.Resources.CogResourceKeys), "RkChkUpdateThumbs");
                grpThumbnails.Text = CogLocalizer.GetString(typeof(Controls.Resources.CogResourceKeys), "RkThumbnailGroup");
                
            }
            catch (Exception exc)
            {
                displayMessage("localizeGUI : " + exc.Message);
            }
        }
        
        /// <summary>
        /// Runs both when the user checks the box and when AcquireFromCamera sets it. The
        /// AcquireFromCamera test tells the two apart: only a user switch changes the mode and
        /// raises NewAcqFifo, which gives one notification per switch.
        /// </summary>
        private void chkIDB_CheckedChanged(object sender, EventArgs e)
        {
            UpdateStatusBar();

            if (chkIDB.Checked)
            {
                grpIDB.Text = chkIDB.Text;
                toolBarButtonHideThumbs.Enabled = true;
                cogAcqFifoCtlV21.Enabled = false;
                
                if (AcquireFromCamera)
                {
                    AcquireFromCamera = false;
                    // Be consistent, notify the world via the new fifo delegate
                    if (NewAcqFifo != null)
                        NewAcqFifo(this, new System.EventArgs());
                }
            }
        }

        /// <summary>
        /// Mirror of chkIDB_CheckedChanged for the camera source. It enables the camera editor and
        /// disables the thumbnail toggle, since thumbnails only apply to the database source.
        /// </summary>
        private void chkCamera_CheckedChanged(object sender, EventArgs e)
        {
            UpdateStatusBar();

            if (chkCamera.Checked)
            {
                grpIDB.Text = chkCamera.Text;
                toolBarButtonHideThumbs.Enabled = false;
                cogAcqFifoCtlV21.Enabled = true;
                
                if (!AcquireFromCamera)
                {
                    AcquireFromCamera = true;
                    // Be consistent, notify the world via the new fifo delegate
                    if (NewAcqFifo != null)
                        NewAcqFifo(this, new System.EventArgs());
                }

            }
        }

        /// <summary>
        /// Points the synthetic FIFO at a file or folder path. An empty or null path clears the
        /// FIFO and the thumbnails and still raises NewAcqFifo. Otherwise it creates the FIFO on
        /// first use or changes the filename of the existing one, then rebuilds the thumbnail list.
        /// If creating the FIFO or setting its name throws, a message is shown and the method
        /// returns without raising NewAcqFifo.
        /// </summary>
        private void SetupSyntheticAcqFifo(string origFilename)
        {
            if (string.IsNullOrEmpty(origFilename))
            {
                SyntheticAcqFifo = null;
                btnLiveDisplay.Enabled = false;

                if (this.NewAcqFifo != null)
                    this.NewAcqFifo(this, new System.EventArgs());
                
                statusBar1.Text = CogLocalizer.GetString(typeof(Controls.Resources.CogResourceKeys), "RkStatusBar1");
                InitThumbnails();
            }
            else
            {
                if (SyntheticAcqFifo == null)
                {
                    try
                    {
                        SyntheticAcqFifo = new CogAcqFifoSynthetic();
                        // Subscribes before Filename is assigned, so any ReadFileOrDirectory
                        // notification raised by the assignment already reaches this control.
                        RegisterReadDirectory();
                        CogAcqFifoSynthetic synthFifo = SyntheticAcqFifo as CogAcqFifoSynthetic;
                        synthFifo.Filename = origFilename;
                        // A newly created database FIFO is set to the Auto trigger model.
                        synthFifo.OwnedTriggerParams.TriggerModel = CogAcqTriggerModelConstants.Auto;
                        statusBar1.Text = "";
                    }
                    catch (Exception exc)
                    {
                        displayMessage(CogLocalizer.GetString(typeof(Controls.Resources.CogResourceKeys), "RkNotCreateIdbFifo") + exc.Message);
                        return;
                    }
                }
                else
                {
                    RegisterReadDirectory();
                    try
                    {
                        // The name is reassigned only when it differs, so entering the same path
                        // again does not set Filename a second time.
                        if (((CogAcqFifoSynthetic)SyntheticAcqFifo).Filename != origFilename)
                            ((CogAcqFifoSynthetic)SyntheticAcqFifo).Filename = origFilename;
                    }
                    catch (Exception exc)
                    {
                        displayMessage(CogLocalizer.GetString(typeof(Controls.Resources.CogResourceKeys), "RkNotSetNewIdbFileName") + exc.Message);
                        return;
                    }
                }

                txtImageDBFilename.Text = origFilename;
                CogAcqFifoSynthetic synthFifo2 = SyntheticAcqFifo as CogAcqFifoSynthetic;
                if (synthFifo2 != null)
                {
                    FillImageList(synthFifo2);
                }
                RegisterFilesIndexChanged();
                btnLiveDisplay.Enabled = SyntheticAcqFifo != null && !SubjectInUse;

                if (this.NewAcqFifo != null)
                    this.NewAcqFifo(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Only an OK result changes the source; cancelling the dialog leaves the FIFO as it was.
        /// </summary>
        private void btnChooseFile_Click(object sender, EventArgs e)
        {
            DialogResult res = dlgChooseFile.ShowDialog();
            if (res == DialogResult.OK)
            {
                SetupSyntheticAcqFifo(dlgChooseFile.FileName);
            }
        }

        /// <summary>
        /// Preselects a folder in the dialog from the current source: the filename itself when it
        /// is a folder, otherwise its parent folder when that exists.
        /// </summary>
        private void btnChooseFolder_Click(object sender, EventArgs e)
        {
            if (SyntheticAcqFifo != null)
            {
                CogAcqFifoSynthetic synthFifo = (CogAcqFifoSynthetic)SyntheticAcqFifo;
                if (synthFifo != null && synthFifo.Filename != null)
                {
                    if (Directory.Exists(synthFifo.Filename))
                        dlgChooseFolder.SelectedPath = synthFifo.Filename;
                    else
                    {
                        string dirName = Path.GetDirectoryName(synthFifo.Filename);
                        if (Directory.Exists(dirName))
                            dlgChooseFolder.SelectedPath = dirName;
                    }
                }
            }

            DialogResult res = dlgChooseFolder.ShowDialog();
            if (res == DialogResult.OK)
            {
                SetupSyntheticAcqFifo(dlgChooseFolder.SelectedPath);
            }
        }

        /// <summary>
        /// Adopts the camera editor's new FIFO as this control's subject. Before that, it turns off
        /// triggering on a newly chosen valid FIFO if this control's subject is not in use. It then
        /// updates live display and forwards the change through NewAcqFifo.
        /// </summary>
        private void cogAcqFifoCtlV21_SubjectChanged(object sender, EventArgs e)
        {
            // base.SubjectInUse only reflects the state of this class and does not mean that the child control
            // whose subject is changing is in use.  Therefore, check explicitly in the following:
            if (!base.SubjectInUse && (this.Subject != cogAcqFifoCtlV21.Subject) && cogAcqFifoCtlV21.IsValidFifo && (cogAcqFifoCtlV21.Subject.OwnedTriggerParams != null) && cogAcqFifoCtlV21.Subject.OwnedTriggerParams.TriggerEnabled)
            {
                cogAcqFifoCtlV21.Subject.OwnedTriggerParams.TriggerEnabled = false;
            }

            this.SetSubject(cogAcqFifoCtlV21.Subject);

            UpdateStatusBar();
            bool validSubject = ((cogAcqFifoCtlV21.Subject != null) && (cogAcqFifoCtlV21.Subject.FrameGrabber != null));
            btnLiveDisplay.Enabled = validSubject && !this.SubjectInUse && !cogAcqFifoCtlV21.IsTrevistaDevice;

            // Delegate any subject change to the world.
            if (this.NewAcqFifo != null)
                this.NewAcqFifo(this, new System.EventArgs());
        }

        private void resetSyntheticAcqFifo()
        {
            SyntheticAcqFifo = null;
            txtImageDBFilename.Text = "";
        }

        /// <summary>
        /// Expands a leading environment variable or makes a leading-dot path absolute. For
        /// "%TEMP%\a.idb" the second '%' is at index 5, so "TEMP" is replaced by its value. For
        /// ".\a.idb" the current directory and a backslash are prepended. Other paths come back
        /// unchanged. The argument must not be null, because StartsWith is called on it.
        /// </summary>
        private static string ExpandFilename(string filename)
        {
            if (filename.StartsWith("%") && filename.Length > 2)
            {
                int ndx = filename.IndexOf('%', 1);
                if (ndx > 0)
                {
                    string envVariable = filename.Substring(1, filename.IndexOf('%', 1) - 1);
                    return filename.Replace("%" + envVariable + "%", Environment.GetEnvironmentVariable(envVariable));
                }
            }
            else if (filename.StartsWith(".") || filename.StartsWith(".."))
            {
                return Environment.CurrentDirectory + "\\" + filename;
            }
            return filename;
        }

        /// <summary>
        /// Tab, Enter and Escape commit the typed path. Any other key stores the text as it was
        /// before the key took effect in Tag, which SetTextColor compares against on KeyUp.
        /// </summary>
        private void txtImageDBFilename_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Tab:
                case Keys.Return:
                case Keys.Escape:
                    {
                        // Trim filename and copy back to textbox, and update in case user changed directly
                        txtImageDBFilename.Text = txtImageDBFilename.Text.Trim();
                        // Setup runs even for a path that does not exist; the existence check that
                        // follows only sets the colour or clears the thumbnails.
                        SetupSyntheticAcqFifo(txtImageDBFilename.Text);
                        if (File.Exists(ExpandFilename((txtImageDBFilename.Text))) || Directory.Exists(ExpandFilename((txtImageDBFilename.Text))))
                        {
                            txtImageDBFilename.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;
                            txtImageDBFilename.Tag = null;
                        }
                        else
                        {
                            InitThumbnails();
                        }
                        // An empty path resets to the normal window colour, overriding the colour
                        // chosen just above.
                        if (string.IsNullOrEmpty(txtImageDBFilename.Text))
                        {
                            txtImageDBFilename.BackColor = System.Drawing.SystemColors.Window;
                            txtImageDBFilename.Tag = null;
                        }
                    }
                    break;
                default:
                    txtImageDBFilename.Tag = txtImageDBFilename.Text;
                    break;
            }
        }

        bool IsFilenameValid
        {
            get
            {
                string fileSystemValue = ExpandFilename(txtImageDBFilename.Text);
                return File.Exists(fileSystemValue) || Directory.Exists(fileSystemValue);
            }
        }

        /// <summary>
        /// Colours the box only when the text differs from the value saved in Tag. An existing path
        /// gets the "changed but not written" colour and a missing one the error colour. Once a
        /// commit clears Tag, later calls leave the colour alone.
        /// </summary>
        void SetTextColor()
        {
            if (txtImageDBFilename.Tag != null && txtImageDBFilename.Text != (string)txtImageDBFilename.Tag)
            {
                txtImageDBFilename.BackColor = IsFilenameValid ? CogToolPropertyProvider.UserChangeNotWrittenBackColor : CogToolPropertyProvider.ErrorBackColor;
            }
        }

        private void txtImageDBFilename_KeyUp(object sender, KeyEventArgs e)
        {
            SetTextColor();
        }
        #endregion

        #region Delegates

        #region LiveDisplay

        /// <summary>
        /// Event carrying toolbar button presses (currently only live display) with the button id
        /// and its pushed state.
        /// </summary>
        public delegate void LiveDisplayDelegate(Object sender, CogJobEditToolbarEventArgs args);
        [Description("Event fired when a live display button is pressed.")]
        public event LiveDisplayDelegate ToolbarEvents;

        protected virtual void OnToolbarButtonMsg(CogJobEditToolbarEventArgs.ToolbarIDs button, bool pushed)
        {
            if (ToolbarEvents != null)
            {
                CogJobEditToolbarEventArgs cbArgs = new CogJobEditToolbarEventArgs(button, pushed);
                ToolbarEvents(this, cbArgs);
            }
        }

        /// <summary>
        /// Passes mBrowsigator by reference so the helper can store the browser instance it uses.
        /// The menu is anchored at the help button's lower-left corner.
        /// </summary>
        protected void ShowHelp(string helpFileName, string keyWord)
        {
            CogBrowsigator.ShowMenuHelper
                (
                this,
                ref mBrowsigator,
                new Point(toolBarButtonHelp.Rectangle.Left, toolBarButtonHelp.Rectangle.Bottom),
                "CogImageSource",
                CogLocalizer.GetString(typeof(Controls.Resources.CogResourceKeys), "RkBrowsigatorCogImageSource"),
                helpFileName,
                keyWord
                );
        }

        /// <summary>
        /// Dispatches on the Tag strings set on the toolbar buttons in InitializeComponent, so a
        /// button's Tag and its case here must match.
        /// </summary>
        private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            toolBar1.Focus();
            switch (e.Button.Tag.ToString())
            {
                case "LiveDisplay":
                    OnToolbarButtonMsg(CogJobEditToolbarEventArgs.ToolbarIDs.LivedisplayButton, e.Button.Pushed);
                    break;
                case "ToolTips":
                    ShowToolTips = e.Button.Pushed;
                    cogAcqFifoCtlV21.ShowToolTips = e.Button.Pushed;
                    // Button tooltips are filled only while tooltips are on and are blanked
                    // otherwise.
                    if (ShowToolTips)
                    {
                        btnLiveDisplay.ToolTipText = CogLocalizer.GetString(typeof(Controls.Resources.CogResourceKeys), "RkBtnLiveDisplay");
                        toolBarButtonShowToolTips.ToolTipText = CogLocalizer.GetString(typeof(Controls.Resources.CogResourceKeys), "RkToolBarButtonShowToolTips");
                        toolBarButtonHelp.ToolTipText = CogLocalizer.GetString(typeof(Controls.Resources.CogResourceKeys), "RkToolBarButtonHelp");
                        toolBarButtonHideThumbs.ToolTipText = CogLocalizer.GetString(typeof(Controls.Resources.CogResourceKeys), "RkToolBarButtonThumbs");
                    }
                    else
                    {
                        btnLiveDisplay.ToolTipText = string.Empty;
                        toolBarButtonShowToolTips.ToolTipText = string.Empty;
                        toolBarButtonHelp.ToolTipText = string.Empty;
                        toolBarButtonHideThumbs.ToolTipText = string.Empty;
                    }
                    break;
                case "Help":
                    ShowHelp("UsersGuide.chm", "QuickBuild.QuickBuild.Walkthrough.ImageSource.html");
                    break;
                case "HideThumbs":
                    // The button has no toggle style, so this flag holds the state. Image index 4
                    // is shown while thumbnails are visible and 3 while they are hidden.
                    mShowThumbnails = !mShowThumbnails;
                    if (mShowThumbnails)
                    {
                        this.toolBarButtonHideThumbs.ImageIndex = 4;
                    }
                    else
                    {
                        this.toolBarButtonHideThumbs.ImageIndex = 3;
                    }
                    UpdateThumnailView(mShowThumbnails);
                    break;
            }
        }
        #endregion

        private void displayMessage(string msg)
        {
            MessageBox.Show(this, msg, "Image Source");
        }
        #endregion

        #region thumbnails
        /// <summary>
        /// Enables the thumbnail group and hides both markers when thumbnails are turned off. It
        /// then reruns the slider handler, which returns early when thumbnails are hidden and
        /// redraws all six slots when they are shown again.
        /// </summary>
        private void UpdateThumnailView(bool enabled)
        {
            grpThumbnails.Enabled = enabled;
            if (!enabled)
            {
                panNextImage.Visible = false;
                panLastImage.Visible = false;
                panNextImage.Refresh();
                panLastImage.Refresh();
            }
            tbThumbnails_ValueChanged(null, null);
        }

        /// <summary>
        /// Finds the last acquired image in mThumbnailList from the FIFO's current file and image
        /// index, and sets the next image one past it. When Update thumbnails is checked, it
        /// scrolls so that image sits in the fourth slot.
        /// </summary>
        private void UpdateMarkers(CogAcqFifoSynthetic fifo)
        {
            if (!mShowThumbnails)
                return;
            mCurrentImage = -1;
            mNextImage = 0;
            KeyValuePair<FileInfo, int> search = new KeyValuePair<FileInfo,int>();
            
            string fileName = ExpandFilename(fifo.Filename);
            if (Directory.Exists(fileName))
            {
                // In folder mode a FIFO whose file index and image index are both zero has no last
                // image, so the search key stays null and the loop below stops at once.
                if (fifo.IdbCount == 0 && fifo.FilesIndex == 0)
                {
                    search = new KeyValuePair<FileInfo, int>(null, fifo.IdbCount);
                }
                else
                {
                    if (fifo.Files.Length > 0)
                    {
                        // The file taken is the one before FilesIndex, which UpdateMarkers treats
                        // as the file of the last acquired image.
                        search = new KeyValuePair<FileInfo, int>(fifo.Files[fifo.FilesIndex - 1], fifo.IdbCount);
                    }
                }
            }
            else if (File.Exists(fileName))
            {
                search = new KeyValuePair<FileInfo, int>(new FileInfo(fileName), fifo.IdbCount);
            }
            else
            {
                DrawMarkers();
                return;
            }

            for (int i = 0; i < mThumbnailList.Count; i++)
            {
                if (search.Key == null)
                    break;

                if (mThumbnailList[i].Key.FullName == search.Key.FullName)
                {
                    if (mThumbnailList[i].Value == search.Value)
                    {
                        mCurrentImage = i;
                        break;
                    }
                }
            }

            // With no match mCurrentImage is -1, so the next marker goes to entry 0.
            mNextImage = mCurrentImage + 1;

            // modify slider to show next grabbed image or follow the current image
            if (chkFollow.Checked)
            {
                // Scrolls so the current image lands in slot 3. With current 10 and first 2,
                // 10-2-3 is not 0, so the slider moves to 7 and entries 7 to 12 are shown. If the
                // current image is already in slot 3 the slider stays; a current of -1 gives -4,
                // clamped to 0.
                int nextPos = mFirstImageIndex;
                if (mCurrentImage - mFirstImageIndex - 3 != 0)
                {
                    nextPos = mCurrentImage - 3;
                }
                if (nextPos < 0)
                    nextPos = 0;
                // Values outside the slider range are skipped rather than clamped, so the window
                // stays put near the end of the list. Setting Value fires
                // tbThumbnails_ValueChanged, which reloads the slots.
                if (nextPos <= tbThumbnails.Maximum && nextPos >= tbThumbnails.Minimum)
                {
                    if (tbThumbnails.InvokeRequired)
                    {
                        tbThumbnails.Invoke(new MethodInvoker(delegate { tbThumbnails.Value = nextPos; }));
                    }
                    else
                    {
                        tbThumbnails.Value = nextPos;
                    }
                }
            }
            if (mNextImage >= mThumbnailList.Count)
                mNextImage = 0;
            DrawMarkers();
        }

        /// <summary>
        /// Rebuilds mThumbnailList from the FIFO. A folder contributes every file the FIFO lists,
        /// and a single path contributes that file. Each .CDB, .IDB or .TIF file is expanded into
        /// one entry per contained image. The slider then resets to the start, the slots are
        /// redrawn and the markers placed.
        /// </summary>
        private void FillImageList(CogAcqFifoSynthetic fifo)
        {
            mThumbnailList = new List<KeyValuePair<FileInfo, int>>();

            List<FileInfo> fileInfoList = new List<FileInfo>();

            if (Directory.Exists(ExpandFilename(fifo.Filename)) && (fifo.Files != null))
            {
                fileInfoList.AddRange(fifo.Files);
            }
            else if (!string.IsNullOrEmpty(fifo.Filename))
            {
                fileInfoList.Add(new FileInfo(ExpandFilename(fifo.Filename)));
            }
            
            foreach (FileInfo file in fileInfoList)
            {
                // A file that cannot be opened is reported and skipped; entries already added for
                // it stay in the list.
                try
                {
                    string fileExtension = file.Extension.ToUpper();
                    if (fileExtension == ".CDB" || fileExtension == ".IDB" || fileExtension == ".TIF")
                    {
                        ImageFile.CogImageFile idb = new Cognex.VisionPro.ImageFile.CogImageFile();
                        idb.Open(ExpandFilename(file.FullName), ImageFile.CogImageFileModeConstants.Read);

                        for (int i = 0; i < idb.Count; i++)
                        {
                            mThumbnailList.Add(new KeyValuePair<FileInfo, int>(file, i));
                        }

                        idb.Close();
                    }
                    else
                    {
                        mThumbnailList.Add(new KeyValuePair<FileInfo, int>(file, 0));
                    }
                }
                catch (Exception exc)
                {
                    displayMessage(exc.Message);
                }
            }

            // The slider's maximum keeps a full window of six inside the list: 20 entries give a
            // maximum of 14, so the last window is entries 14 to 19. Lists shorter than six keep
            // the slider at 0.
            if (mThumbnailList.Count < 6)
            {
                tbThumbnails.Maximum = 0;
            }
            else
            {
                tbThumbnails.Maximum = mThumbnailList.Count - 6;
            }
            tbThumbnails.Value = 0;
            tbThumbnails_ValueChanged(this, new EventArgs());
            UpdateMarkers(fifo);
        }

        /// <summary>
        /// Attaches the FilesIndexChanged handler to the current synthetic FIFO unless the flag
        /// says it is already attached; the FIFO must be non-null here.
        /// </summary>
        private void RegisterFilesIndexChanged()
        {
            if (!mSubscribedFileChange)
            {
                mSubscribedFileChange = true;
                ((CogAcqFifoSynthetic)SyntheticAcqFifo).FilesIndexChanged += new EventHandler(CogAcqFifoCtl_FilesIndexChanged);
            }
        }

        /// <summary>
        /// Attaches the ReadFileOrDirectory handler once per FIFO, guarded by mSubscribedReadDir;
        /// like RegisterFilesIndexChanged it requires a non-null FIFO.
        /// </summary>
        private void RegisterReadDirectory()
        {
            if (!mSubscribedReadDir)
            {
                mSubscribedReadDir = true;
                ((CogAcqFifoSynthetic)SyntheticAcqFifo).ReadFileOrDirectory += new EventHandler(CogAcqFifoCtl_ReadFileOrDirectory);
            }
        }

        /// <summary>
        /// Builds the four slot lists in the same thumb1 to thumb6 order as the PictureBox Tags,
        /// then blanks every slot and hides both markers. The lists are rebuilt on each call, so
        /// calling it again only resets the display.
        /// </summary>
        private void InitThumbnails()
        {
            mBoxes = new List<PictureBox>();
            mFilenames = new List<Label>();
            mDimensions = new List<Label>();
            mIndexes = new List<Label>();

            mBoxes.Add(thumb1);
            mBoxes.Add(thumb2);
            mBoxes.Add(thumb3);
            mBoxes.Add(thumb4);
            mBoxes.Add(thumb5);
            mBoxes.Add(thumb6);

            mFilenames.Add(lblThumb1FileName);
            mFilenames.Add(lblThumb2FileName);
            mFilenames.Add(lblThumb3FileName);
            mFilenames.Add(lblThumb4FileName);
            mFilenames.Add(lblThumb5FileName);
            mFilenames.Add(lblThumb6FileName);

            mDimensions.Add(lblThumb1Size);
            mDimensions.Add(lblThumb2Size);
            mDimensions.Add(lblThumb3Size);
            mDimensions.Add(lblThumb4Size);
            mDimensions.Add(lblThumb5Size);
            mDimensions.Add(lblThumb6Size);

            mIndexes.Add(lblThumb1Index);
            mIndexes.Add(lblThumb2Index);
            mIndexes.Add(lblThumb3Index);
            mIndexes.Add(lblThumb4Index);
            mIndexes.Add(lblThumb5Index);
            mIndexes.Add(lblThumb6Index);

            for (int i = 0; i < 6; i++)
            {
                mBoxes[i].Enabled = false;
                mBoxes[i].Image = null;
                mBoxes[i].Refresh();
                mIndexes[i].Text = string.Empty;
                mDimensions[i].Text = string.Empty;
                mFilenames[i].Text = string.Empty;
            }

            panLastImage.Visible = false;
            panNextImage.Visible = false;
        }

        /// <summary>
        /// Places both markers. Each is drawn through Invoke when the call comes from a thread
        /// other than the one owning the panel, such as from a FIFO event.
        /// </summary>
        private void DrawMarkers()
        {
            if (!mShowThumbnails)
                return;
            if (panNextImage.InvokeRequired)
            {
                panNextImage.Invoke(new MethodInvoker(DrawNextMarker));
            }
            else
            {
                DrawNextMarker();
            }

            if (panLastImage.InvokeRequired)
            {
                panLastImage.Invoke(new MethodInvoker(DrawLastMarker));
            }
            else
            {
                DrawLastMarker();
            }
        }

        /// <summary>
        /// Frames the next image with the blue panel 4 pixels up and left of its slot. That panel
        /// is 73 by 57 around a 64 by 48 thumbnail, so a border shows on every side. It is hidden
        /// when the next image lies outside the six visible entries.
        /// </summary>
        private void DrawNextMarker()
        {
            int temp = mNextImage - mFirstImageIndex;
            if (temp < 0 || temp > 5)
            {
                panNextImage.Visible = false;
                return;
            }
            panNextImage.Visible = mShowThumbnails;

            switch (temp)
            {
                case 0:
                    panNextImage.Location = new Point(thumb1.Location.X - 4, thumb1.Location.Y - 4);
                    break;
                case 1:
                    panNextImage.Location = new Point(thumb2.Location.X - 4, thumb2.Location.Y - 4);
                    break;
                case 2:
                    panNextImage.Location = new Point(thumb3.Location.X - 4, thumb3.Location.Y - 4);
                    break;
                case 3:
                    panNextImage.Location = new Point(thumb4.Location.X - 4, thumb4.Location.Y - 4);
                    break;
                case 4:
                    panNextImage.Location = new Point(thumb5.Location.X - 4, thumb5.Location.Y - 4);
                    break;
                case 5:
                    panNextImage.Location = new Point(thumb6.Location.X - 4, thumb6.Location.Y - 4);
                    break;
            }
        }

        /// <summary>
        /// Same as DrawNextMarker for the last acquired image, using the smaller green panel offset
        /// by 2 pixels. Because the green panel sits in front of the blue one, both borders show
        /// when they mark the same slot.
        /// </summary>
        private void DrawLastMarker()
        {
            int temp = mCurrentImage - mFirstImageIndex;
            if (temp < 0 || temp > 5)
            {
                panLastImage.Visible = false;
                return;
            }
            panLastImage.Visible = mShowThumbnails;

            switch (temp)
            {
                case 0:
                    panLastImage.Location = new Point(thumb1.Location.X - 2, thumb1.Location.Y - 2);
                    break;
                case 1:
                    panLastImage.Location = new Point(thumb2.Location.X - 2, thumb2.Location.Y - 2);
                    break;
                case 2:
                    panLastImage.Location = new Point(thumb3.Location.X - 2, thumb3.Location.Y - 2);
                    break;
                case 3:
                    panLastImage.Location = new Point(thumb4.Location.X - 2, thumb4.Location.Y - 2);
                    break;
                case 4:
                    panLastImage.Location = new Point(thumb5.Location.X - 2, thumb5.Location.Y - 2);
                    break;
                case 5:
                    panLastImage.Location = new Point(thumb6.Location.X - 2, thumb6.Location.Y - 2);
                    break;
            }
        }

        /// <summary>
        /// Makes the entry in the given slot the next image the FIFO delivers. It picks that
        /// entry's file by full path in the FIFO's file list, when there is one, and sets the image
        /// index within the file. The slot must hold an entry: an empty slot's index is past the
        /// list end and mThumbnailList throws.
        /// </summary>
        private void SetNextImage(int imageIndex)
        {
            mNextImage = mFirstImageIndex + imageIndex;
            KeyValuePair<FileInfo, int> search = new KeyValuePair<FileInfo,int>();
            search = mThumbnailList[mNextImage];
            if (((CogAcqFifoSynthetic)SyntheticAcqFifo).Files != null)
            {
                for (int i = 0; i < ((CogAcqFifoSynthetic)SyntheticAcqFifo).Files.Length; i++)
                {
                    if (((CogAcqFifoSynthetic)SyntheticAcqFifo).Files[i].FullName == search.Key.FullName)
                    {
                        ((CogAcqFifoSynthetic)SyntheticAcqFifo).FilesIndex = i;
                    }
                }
            }
            ((CogAcqFifoSynthetic)SyntheticAcqFifo).IdbCount = search.Value;
            DrawMarkers();
        }

        /// <summary>
        /// Fallback thumbnail the same 64 by 48 size as the slots, showing "Cannot Render" in two
        /// lines.
        /// </summary>
        private Bitmap DrawMsg()
        {
            Bitmap ret = new Bitmap(64, 48);
            Graphics graphics = Graphics.FromImage(ret);
            Font font = new Font("Times New Roman", 8);
            graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
            graphics.DrawString("Cannot", font, Brushes.Black, 5, 10);
            graphics.DrawString("Render", font, Brushes.Black, 5, 25);
            graphics.Dispose();
            return ret;
        }
        #endregion

        #region utility handlers
        #region Thumbnail events
        /// <summary>
        /// Reloads the six visible slots from the slider position. Each image file is opened and
        /// closed per slot to read the size and a scaled bitmap. The test i &lt;
        /// mThumbnailList.Count is enough because the slider maximum keeps first + 5 inside the
        /// list whenever it holds six or more entries.
        /// </summary>
        private void tbThumbnails_ValueChanged(object sender, EventArgs e)
        {
            if (!mShowThumbnails)
                return;
            if (mThumbnailList == null)
                return;

            // The slider value is read on its owning thread when this handler is reached from
            // another thread.
            if (tbThumbnails.InvokeRequired)
            {
                tbThumbnails.Invoke(new MethodInvoker( delegate { mFirstImageIndex = tbThumbnails.Value; }));
            }
            else
            {
                mFirstImageIndex = tbThumbnails.Value;
            }

            for (int i = 0; i < 6; i++)
            {
                if (i < mThumbnailList.Count)
                {
                    mBoxes[i].Enabled = true;

                    try
                    {
                        ImageFile.CogImageFile idb = new Cognex.VisionPro.ImageFile.CogImageFile();
                        try
                        {
                            idb.Open(ExpandFilename(mThumbnailList[mFirstImageIndex + i].Key.FullName), ImageFile.CogImageFileModeConstants.Read);
                            mDimensions[i].Text = string.Format("{0}x{1}", idb[mThumbnailList[mFirstImageIndex + i].Value].Width, idb[mThumbnailList[mFirstImageIndex + i].Value].Height);
                            mBoxes[i].Image = idb[mThumbnailList[mFirstImageIndex + i].Value].ScaleImage(mBoxes[i].Width, mBoxes[i].Height).ToBitmap();
                        }
                        finally
                        {
                            idb.Close();
                        }
                    }
                    catch (Exception)
                    {
                        mBoxes[i].Image = DrawMsg();
                    }
                    mIndexes[i].Text = (mFirstImageIndex + i).ToString();

                    string tempFileName = mThumbnailList[i + mFirstImageIndex].Key.Name;
                    string tempFullName = mThumbnailList[i + mFirstImageIndex].Key.FullName;
                    // Names longer than 11 characters are cut to 11 plus "..." and the full path
                    // goes into a tooltip; shorter names get no tooltip from here.
                    if (tempFileName.Length > 11)
                    {
                        mFilenames[i].Text = string.Format("{0}...", tempFileName.Substring(0, 11));
                        toolTip1.SetToolTip(mFilenames[i], tempFullName);
                    }
                    else
                    {
                        mFilenames[i].Text = tempFileName;
                    }
                }
                else
                {
                    mBoxes[i].Enabled = false;
                    mBoxes[i].Image = null;
                    mBoxes[i].Refresh();
                    mIndexes[i].Text = string.Empty;
                    mDimensions[i].Text = string.Empty;
                    mFilenames[i].Text = string.Empty;
                }
            }
            DrawMarkers();
            // Forces a collection after each reload, since every slot change creates new bitmaps.
            System.GC.Collect();
        }
        #endregion

        /// <summary>
        /// Raised by the synthetic FIFO as it moves through its files; only the markers and scroll
        /// position are updated, not the list.
        /// </summary>
        private void CogAcqFifoCtl_FilesIndexChanged(object sender, EventArgs e)
        {
            if (!mShowThumbnails)
                return;
            CogAcqFifoSynthetic synthFifo = sender as CogAcqFifoSynthetic;
            UpdateMarkers(synthFifo);
        }

        /// <summary>
        /// Raised when the FIFO reads its file or folder; the whole thumbnail list is rebuilt from
        /// the FIFO that sent it.
        /// </summary>
        private void CogAcqFifoCtl_ReadFileOrDirectory(object sender, EventArgs e)
        {
            if (!mShowThumbnails)
                return;
            CogAcqFifoSynthetic synthFifo = sender as CogAcqFifoSynthetic;
            FillImageList(synthFifo);
        }

        /// <summary>
        /// Clicking the already checked button would uncheck it, so the else branch checks it
        /// again; the two buttons therefore never end up both unchecked.
        /// </summary>
        private void chkIDB_Click(object sender, EventArgs e)
        {
            if (chkIDB.Checked)
            {
                chkCamera.Checked = false;
                panImageDatabase.Visible = true;
                panCamera.Visible = false;
            }
            else
                chkIDB.Checked = true;
        }

        /// <summary>
        /// Mirror of chkIDB_Click: clicking an already checked camera button re-checks it instead
        /// of leaving neither source selected.
        /// </summary>
        private void chkCamera_Click(object sender, EventArgs e)
        {
            if (chkCamera.Checked)
            {
                chkIDB.Checked = false;
                panImageDatabase.Visible = false;
                panCamera.Visible = true;
            }
            else
                chkCamera.Checked = true;
        }

        /// <summary>
        /// The PictureBox Tag holds its zero-based slot number, "0" for thumb1 to "5" for thumb6.
        /// </summary>
        private void thumbs_DoubleClick(object sender, EventArgs e)
        {
            SetNextImage(short.Parse(((PictureBox)sender).Tag.ToString()));
        }

        /// <summary>
        /// Sets the spin step to the largest power of ten from 0.01 to 1000 that is below the
        /// value. For 25 the last passing step is 10, so the step becomes 10. At 0.01 no step is
        /// below the value, so the step is left as it was.
        /// </summary>
        private void numSyntheticFrameRate_ValueChanged(object sender, EventArgs e)
        {
            for (double i = 0.01; i < 10000; i *= 10)
            {
                if (numSyntheticFrameRate.Value > i)
                    numSyntheticFrameRate.Increment = i;
            }
        }
        #endregion
        #endregion
	}

	#endregion 	 

}
