namespace Cognex.InSight.Controls.Display.Internal {
    partial class OmniFontTrainCtl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ImageList imageListTreeIcons;
        private UI.TabControl tabCategories;
        private Telerik.WinControls.UI.RadPageViewPage tabPageTraining;
        private Telerik.WinControls.UI.RadPageViewPage tabPageFontCharacters;
        private UI.GroupBox grpPolarity;
        private UI.RadioButton optLightOnDark;
        private UI.RadioButton optDarkOnLight;
        private UI.GroupBox grpTrainCharacters;
        private System.Windows.Forms.TextBox txtString;
        private System.Windows.Forms.Label lblString;
        private UI.Button btnRegion;
        private UI.Button btnAddToFont;
        private UI.Button btnSegment;
        private UI.GroupBox grpSegmentAdjustments;
        private UI.Button btnModify;
        private UI.Button btnDeleteSegment;
        private UI.Button btnRelabelSegment;
        private UI.TreeView treeCharacterLabels;
        private SolmetorImageEditor solmetorImageEditor1;
        private UI.ListView lstFontImages;
        private UI.GroupBox grpModelInstance;
        private UI.Button btnDeleteAll;
        private UI.Button btnDelete;
        private UI.Button btnRelabel;
        private Telerik.WinControls.UI.RadPageViewPage tabImageReference;
        private System.Windows.Forms.Label lblImageReferenceCell;
        private UI.Button btnSelectReferenceImage;
        private UI.Button btnOpenImage;
        private UI.Button btnStartStopLive;
        private UI.CheckBox chkEnable;
        private UI.Button btnEdit;
        private System.Windows.Forms.TextBox txtFontName;
        private System.Windows.Forms.Label lblFontName;
        private UI.Button btnRebuildModel;
        private System.Windows.Forms.Label lblModelImageEdited;
        private System.Windows.Forms.Label lblImageIsReadOnly;
        private UI.RadioButton optTrainAllChars;
        private UI.RadioButton optTrainNewCharsOnly;
        private System.Windows.Forms.Label lblWarningForSingleChar;
        private Telerik.WinControls.UI.RadPageViewPage tabConfusionMatrix;
        private UI.NumericEdit numConfusionThreshold;
        private System.Windows.Forms.Label lblConfustionThreshold;
        private UI.GroupBox grpSelectedConfusion;
        private System.Windows.Forms.PictureBox picSelectedChar1;
        private System.Windows.Forms.PictureBox picSelectedChar2;
        private System.Windows.Forms.Label lblScore;
        private UI.RadioButton optModeSpeed;
        private UI.RadioButton optModeAccuracy;
        private UI.GroupBox grpScoringMode;
        private System.Windows.Forms.TextBox txtSelectedConfusionScore;
        private System.Windows.Forms.TextBox txtSelectedConfusionLabel2;
        private System.Windows.Forms.TextBox txtSelectedConfusionLabel1;
        private System.Windows.Forms.Label lblChooseModelToEdit;
        private System.Windows.Forms.Label lblWarningCount;
        private System.Windows.Forms.TextBox txtWarningCountValue;
        private UI.DropDownList cboImageReference;
        private System.Windows.Forms.Label lblImageReference;
        private System.Windows.Forms.DataGridView gridConfusionMatrix;
        private Telerik.WinControls.UI.RadContextMenu contextMenuChar;
        private UI.ContextMenuManager contextMenuManager;
        private Telerik.WinControls.UI.RadContextMenu contextMenuInstance;
        private Telerik.WinControls.UI.RadMenuItem menuButtonDeleteInstance;
        private Telerik.WinControls.UI.RadMenuItem menuButtonRelabelInstance;
        private Telerik.WinControls.UI.RadMenuItem menuButtonEditFromImageList;
        private Telerik.WinControls.UI.RadMenuItem menuButtonItemDelete;
        private Telerik.WinControls.UI.RadMenuItem menuButtonItemRelabel;
        private Telerik.WinControls.UI.RadMenuItem menuButtonEditFromTree;
        private Telerik.WinControls.UI.RadMenuItem menuButtonRebuildModelFromTree;
        private System.Windows.Forms.TableLayoutPanel tblEditCharacter;
        private System.Windows.Forms.TableLayoutPanel tblConfusionMatrix;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tblFontCharacters;
        private System.Windows.Forms.TableLayoutPanel tblImageReference;
        private System.Windows.Forms.TableLayoutPanel tblImageReferenceData;
        private System.Windows.Forms.TableLayoutPanel tblTraining;
        private System.Windows.Forms.TableLayoutPanel tblSegmentAdjustments;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel14;
        private System.Windows.Forms.TableLayoutPanel tblTrainCharacters;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel18;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel16;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel15;

        #region Component Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OmniFontTrainCtl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.imageListTreeIcons = new System.Windows.Forms.ImageList(this.components);
            this.contextMenuChar = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.menuButtonItemDelete = new Telerik.WinControls.UI.RadMenuItem();
            this.menuButtonItemRelabel = new Telerik.WinControls.UI.RadMenuItem();
            this.menuButtonEditFromTree = new Telerik.WinControls.UI.RadMenuItem();
            this.menuButtonRebuildModelFromTree = new Telerik.WinControls.UI.RadMenuItem();
            this.contextMenuManager = new Cognex.InSight.Controls.UI.ContextMenuManager(this.components);
            this.lstFontImages = new Cognex.InSight.Controls.UI.ListView();
            this.contextMenuInstance = new Telerik.WinControls.UI.RadContextMenu(this.components);
            this.menuButtonDeleteInstance = new Telerik.WinControls.UI.RadMenuItem();
            this.menuButtonRelabelInstance = new Telerik.WinControls.UI.RadMenuItem();
            this.menuButtonEditFromImageList = new Telerik.WinControls.UI.RadMenuItem();
            this.tabCategories = new Cognex.InSight.Controls.UI.TabControl();
            this.tabPageTraining = new Telerik.WinControls.UI.RadPageViewPage();
            this.tblTraining = new System.Windows.Forms.TableLayoutPanel();
            this.grpSegmentAdjustments = new Cognex.InSight.Controls.UI.GroupBox();
            this.tblSegmentAdjustments = new System.Windows.Forms.TableLayoutPanel();
            this.btnModify = new Cognex.InSight.Controls.UI.Button();
            this.btnDeleteSegment = new Cognex.InSight.Controls.UI.Button();
            this.btnRelabelSegment = new Cognex.InSight.Controls.UI.Button();
            this.tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
            this.txtFontName = new System.Windows.Forms.TextBox();
            this.lblFontName = new System.Windows.Forms.Label();
            this.grpTrainCharacters = new Cognex.InSight.Controls.UI.GroupBox();
            this.tblTrainCharacters = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel18 = new System.Windows.Forms.TableLayoutPanel();
            this.lblString = new System.Windows.Forms.Label();
            this.txtString = new System.Windows.Forms.TextBox();
            this.lblWarningForSingleChar = new System.Windows.Forms.Label();
            this.optTrainNewCharsOnly = new Cognex.InSight.Controls.UI.RadioButton();
            this.tableLayoutPanel16 = new System.Windows.Forms.TableLayoutPanel();
            this.btnRegion = new Cognex.InSight.Controls.UI.Button();
            this.btnSegment = new Cognex.InSight.Controls.UI.Button();
            this.btnAddToFont = new Cognex.InSight.Controls.UI.Button();
            this.optTrainAllChars = new Cognex.InSight.Controls.UI.RadioButton();
            this.grpPolarity = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel15 = new System.Windows.Forms.TableLayoutPanel();
            this.optLightOnDark = new Cognex.InSight.Controls.UI.RadioButton();
            this.optDarkOnLight = new Cognex.InSight.Controls.UI.RadioButton();
            this.tabImageReference = new Telerik.WinControls.UI.RadPageViewPage();
            this.tblImageReference = new System.Windows.Forms.TableLayoutPanel();
            this.lblImageReferenceCell = new System.Windows.Forms.Label();
            this.tblImageReferenceData = new System.Windows.Forms.TableLayoutPanel();
            this.cboImageReference = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblImageReference = new System.Windows.Forms.Label();
            this.btnStartStopLive = new Cognex.InSight.Controls.UI.Button();
            this.btnSelectReferenceImage = new Cognex.InSight.Controls.UI.Button();
            this.btnOpenImage = new Cognex.InSight.Controls.UI.Button();
            this.tabPageFontCharacters = new Telerik.WinControls.UI.RadPageViewPage();
            this.tblFontCharacters = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.lblModelImageEdited = new System.Windows.Forms.Label();
            this.lblImageIsReadOnly = new System.Windows.Forms.Label();
            this.lblChooseModelToEdit = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grpModelInstance = new Cognex.InSight.Controls.UI.GroupBox();
            this.tblEditCharacter = new System.Windows.Forms.TableLayoutPanel();
            this.btnRelabel = new Cognex.InSight.Controls.UI.Button();
            this.chkEnable = new Cognex.InSight.Controls.UI.CheckBox();
            this.btnRebuildModel = new Cognex.InSight.Controls.UI.Button();
            this.btnDeleteAll = new Cognex.InSight.Controls.UI.Button();
            this.btnDelete = new Cognex.InSight.Controls.UI.Button();
            this.btnEdit = new Cognex.InSight.Controls.UI.Button();
            this.treeCharacterLabels = new Cognex.InSight.Controls.UI.TreeView();
            this.tabConfusionMatrix = new Telerik.WinControls.UI.RadPageViewPage();
            this.tblConfusionMatrix = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.numConfusionThreshold = new Cognex.InSight.Controls.UI.NumericEdit();
            this.txtWarningCountValue = new System.Windows.Forms.TextBox();
            this.lblWarningCount = new System.Windows.Forms.Label();
            this.lblConfustionThreshold = new System.Windows.Forms.Label();
            this.grpScoringMode = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.optModeAccuracy = new Cognex.InSight.Controls.UI.RadioButton();
            this.optModeSpeed = new Cognex.InSight.Controls.UI.RadioButton();
            this.grpSelectedConfusion = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.lblScore = new System.Windows.Forms.Label();
            this.txtSelectedConfusionScore = new System.Windows.Forms.TextBox();
            this.picSelectedChar1 = new System.Windows.Forms.PictureBox();
            this.txtSelectedConfusionLabel2 = new System.Windows.Forms.TextBox();
            this.picSelectedChar2 = new System.Windows.Forms.PictureBox();
            this.txtSelectedConfusionLabel1 = new System.Windows.Forms.TextBox();
            this.gridConfusionMatrix = new System.Windows.Forms.DataGridView();
            this.solmetorImageEditor1 = new SolmetorImageEditor();
            ((System.ComponentModel.ISupportInitialize)(this.lstFontImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabCategories)).BeginInit();
            this.tabCategories.SuspendLayout();
            this.tabPageTraining.SuspendLayout();
            this.tblTraining.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpSegmentAdjustments)).BeginInit();
            this.grpSegmentAdjustments.SuspendLayout();
            this.tblSegmentAdjustments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnModify)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteSegment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRelabelSegment)).BeginInit();
            this.tableLayoutPanel14.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpTrainCharacters)).BeginInit();
            this.grpTrainCharacters.SuspendLayout();
            this.tblTrainCharacters.SuspendLayout();
            this.tableLayoutPanel18.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optTrainNewCharsOnly)).BeginInit();
            this.tableLayoutPanel16.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRegion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSegment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddToFont)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optTrainAllChars)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPolarity)).BeginInit();
            this.grpPolarity.SuspendLayout();
            this.tableLayoutPanel15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optLightOnDark)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optDarkOnLight)).BeginInit();
            this.tabImageReference.SuspendLayout();
            this.tblImageReference.SuspendLayout();
            this.tblImageReferenceData.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboImageReference)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStartStopLive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectReferenceImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenImage)).BeginInit();
            this.tabPageFontCharacters.SuspendLayout();
            this.tblFontCharacters.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpModelInstance)).BeginInit();
            this.grpModelInstance.SuspendLayout();
            this.tblEditCharacter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRelabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRebuildModel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteAll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeCharacterLabels)).BeginInit();
            this.tabConfusionMatrix.SuspendLayout();
            this.tblConfusionMatrix.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConfusionThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpScoringMode)).BeginInit();
            this.grpScoringMode.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optModeAccuracy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optModeSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSelectedConfusion)).BeginInit();
            this.grpSelectedConfusion.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSelectedChar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSelectedChar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridConfusionMatrix)).BeginInit();
            this.SuspendLayout();
            // 
            // imageListTreeIcons
            // 
            this.imageListTreeIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imageListTreeIcons, "imageListTreeIcons");
            this.imageListTreeIcons.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // contextMenuChar
            // 
            this.contextMenuChar.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.menuButtonItemDelete,
            this.menuButtonItemRelabel,
            this.menuButtonEditFromTree,
            this.menuButtonRebuildModelFromTree});
            // 
            // menuButtonItemDelete
            // 
            resources.ApplyResources(this.menuButtonItemDelete, "menuButtonItemDelete");
            this.menuButtonItemDelete.Name = "menuButtonItemDelete";
            this.menuButtonItemDelete.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // menuButtonItemRelabel
            // 
            resources.ApplyResources(this.menuButtonItemRelabel, "menuButtonItemRelabel");
            this.menuButtonItemRelabel.Name = "menuButtonItemRelabel";
            this.menuButtonItemRelabel.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // menuButtonEditFromTree
            // 
            resources.ApplyResources(this.menuButtonEditFromTree, "menuButtonEditFromTree");
            this.menuButtonEditFromTree.Name = "menuButtonEditFromTree";
            this.menuButtonEditFromTree.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // menuButtonRebuildModelFromTree
            // 
            resources.ApplyResources(this.menuButtonRebuildModelFromTree, "menuButtonRebuildModelFromTree");
            this.menuButtonRebuildModelFromTree.Name = "menuButtonRebuildModelFromTree";
            this.menuButtonRebuildModelFromTree.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // lstFontImages
            // 
            resources.ApplyResources(this.lstFontImages, "lstFontImages");
            this.lstFontImages.FullRowSelect = false;
            this.lstFontImages.ItemSize = new System.Drawing.Size(64, 64);
            this.lstFontImages.LargeImageList = null;
            this.lstFontImages.Name = "lstFontImages";
            this.contextMenuManager.SetRadContextMenu(this.lstFontImages, this.contextMenuInstance);
            // 
            // lstFontImages.RootElement
            // 
            this.lstFontImages.RootElement.AccessibleDescription = resources.GetString("lstFontImages.RootElement.AccessibleDescription");
            this.lstFontImages.RootElement.AccessibleName = resources.GetString("lstFontImages.RootElement.AccessibleName");
            this.lstFontImages.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("lstFontImages.RootElement.Alignment")));
            this.lstFontImages.RootElement.AngleTransform = ((float)(resources.GetObject("lstFontImages.RootElement.AngleTransform")));
            this.lstFontImages.RootElement.FlipText = ((bool)(resources.GetObject("lstFontImages.RootElement.FlipText")));
            this.lstFontImages.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("lstFontImages.RootElement.Margin")));
            this.lstFontImages.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("lstFontImages.RootElement.Padding")));
            this.lstFontImages.RootElement.Text = resources.GetString("lstFontImages.RootElement.Text");
            this.lstFontImages.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("lstFontImages.RootElement.TextOrientation")));
            this.lstFontImages.View = Cognex.InSight.Controls.UI.ViewMode.ImagesOnly;
            this.lstFontImages.AllowEdit = false;
            this.lstFontImages.SelectedIndexChanged += new System.EventHandler(this.lstFontImages_SelectedIndexChanged);
            this.lstFontImages.DoubleClick += new System.EventHandler(this.lstFontImages_DoubleClick);
            this.lstFontImages.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstFontImages_MouseDown);
            this.lstFontImages.CurrentItemChanged += new Telerik.WinControls.UI.ListViewItemEventHandler(this.lstFontImages_CurrentItemChanged);
            // 
            // contextMenuInstance
            // 
            this.contextMenuInstance.Items.AddRange(new Telerik.WinControls.RadItem[] {
            this.menuButtonDeleteInstance,
            this.menuButtonRelabelInstance,
            this.menuButtonEditFromImageList});
            // 
            // menuButtonDeleteInstance
            // 
            resources.ApplyResources(this.menuButtonDeleteInstance, "menuButtonDeleteInstance");
            this.menuButtonDeleteInstance.Name = "menuButtonDeleteInstance";
            this.menuButtonDeleteInstance.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // menuButtonRelabelInstance
            // 
            resources.ApplyResources(this.menuButtonRelabelInstance, "menuButtonRelabelInstance");
            this.menuButtonRelabelInstance.Name = "menuButtonRelabelInstance";
            this.menuButtonRelabelInstance.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // menuButtonEditFromImageList
            // 
            resources.ApplyResources(this.menuButtonEditFromImageList, "menuButtonEditFromImageList");
            this.menuButtonEditFromImageList.Name = "menuButtonEditFromImageList";
            this.menuButtonEditFromImageList.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tabCategories
            // 
            this.tabCategories.Controls.Add(this.tabPageTraining);
            this.tabCategories.Controls.Add(this.tabImageReference);
            this.tabCategories.Controls.Add(this.tabPageFontCharacters);
            this.tabCategories.Controls.Add(this.tabConfusionMatrix);
            resources.ApplyResources(this.tabCategories, "tabCategories");
            this.tabCategories.Name = "tabCategories";
            // 
            // tabCategories.RootElement
            // 
            this.tabCategories.RootElement.AccessibleDescription = resources.GetString("tabCategories.RootElement.AccessibleDescription");
            this.tabCategories.RootElement.AccessibleName = resources.GetString("tabCategories.RootElement.AccessibleName");
            this.tabCategories.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("tabCategories.RootElement.Alignment")));
            this.tabCategories.RootElement.AngleTransform = ((float)(resources.GetObject("tabCategories.RootElement.AngleTransform")));
            this.tabCategories.RootElement.FlipText = ((bool)(resources.GetObject("tabCategories.RootElement.FlipText")));
            this.tabCategories.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("tabCategories.RootElement.Margin")));
            this.tabCategories.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("tabCategories.RootElement.Padding")));
            this.tabCategories.RootElement.Text = resources.GetString("tabCategories.RootElement.Text");
            this.tabCategories.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("tabCategories.RootElement.TextOrientation")));
            this.tabCategories.SelectedPage = this.tabImageReference;
            this.tabCategories.StripButtons = unchecked((Telerik.WinControls.UI.StripViewButtons)(-1));
            this.tabCategories.SelectedPageChanged += new System.EventHandler(this.tabCategories_SelectedPageChanged);
            // 
            // tabPageTraining
            // 
            this.tabPageTraining.Controls.Add(this.tblTraining);
            resources.ApplyResources(this.tabPageTraining, "tabPageTraining");
            this.tabPageTraining.Name = "tabPageTraining";
            // 
            // tblTraining
            // 
            resources.ApplyResources(this.tblTraining, "tblTraining");
            this.tblTraining.Controls.Add(this.grpSegmentAdjustments, 0, 3);
            this.tblTraining.Controls.Add(this.tableLayoutPanel14, 0, 0);
            this.tblTraining.Controls.Add(this.grpTrainCharacters, 0, 2);
            this.tblTraining.Controls.Add(this.grpPolarity, 0, 1);
            this.tblTraining.Name = "tblTraining";
            // 
            // grpSegmentAdjustments
            // 
            this.grpSegmentAdjustments.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpSegmentAdjustments.Controls.Add(this.tblSegmentAdjustments);
            resources.ApplyResources(this.grpSegmentAdjustments, "grpSegmentAdjustments");
            this.grpSegmentAdjustments.Name = "grpSegmentAdjustments";
            // 
            // grpSegmentAdjustments.RootElement
            // 
            this.grpSegmentAdjustments.RootElement.AccessibleDescription = resources.GetString("grpSegmentAdjustments.RootElement.AccessibleDescription");
            this.grpSegmentAdjustments.RootElement.AccessibleName = resources.GetString("grpSegmentAdjustments.RootElement.AccessibleName");
            this.grpSegmentAdjustments.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("grpSegmentAdjustments.RootElement.Alignment")));
            this.grpSegmentAdjustments.RootElement.AngleTransform = ((float)(resources.GetObject("grpSegmentAdjustments.RootElement.AngleTransform")));
            this.grpSegmentAdjustments.RootElement.FlipText = ((bool)(resources.GetObject("grpSegmentAdjustments.RootElement.FlipText")));
            this.grpSegmentAdjustments.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("grpSegmentAdjustments.RootElement.Margin")));
            this.grpSegmentAdjustments.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpSegmentAdjustments.RootElement.Padding")));
            this.grpSegmentAdjustments.RootElement.Text = resources.GetString("grpSegmentAdjustments.RootElement.Text");
            this.grpSegmentAdjustments.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("grpSegmentAdjustments.RootElement.TextOrientation")));
            this.grpSegmentAdjustments.TabStop = false;
            // 
            // tblSegmentAdjustments
            // 
            resources.ApplyResources(this.tblSegmentAdjustments, "tblSegmentAdjustments");
            this.tblSegmentAdjustments.Controls.Add(this.btnModify, 1, 0);
            this.tblSegmentAdjustments.Controls.Add(this.btnDeleteSegment, 1, 2);
            this.tblSegmentAdjustments.Controls.Add(this.btnRelabelSegment, 1, 1);
            this.tblSegmentAdjustments.Name = "tblSegmentAdjustments";
            // 
            // btnModify
            // 
            resources.ApplyResources(this.btnModify, "btnModify");
            this.btnModify.Name = "btnModify";
            // 
            // btnModify.RootElement
            // 
            this.btnModify.RootElement.AccessibleDescription = resources.GetString("btnModify.RootElement.AccessibleDescription");
            this.btnModify.RootElement.AccessibleName = resources.GetString("btnModify.RootElement.AccessibleName");
            this.btnModify.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnModify.RootElement.Alignment")));
            this.btnModify.RootElement.AngleTransform = ((float)(resources.GetObject("btnModify.RootElement.AngleTransform")));
            this.btnModify.RootElement.FlipText = ((bool)(resources.GetObject("btnModify.RootElement.FlipText")));
            this.btnModify.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnModify.RootElement.Margin")));
            this.btnModify.RootElement.MinSize = new System.Drawing.Size(120, 24);
            this.btnModify.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnModify.RootElement.Padding")));
            this.btnModify.RootElement.Text = resources.GetString("btnModify.RootElement.Text");
            this.btnModify.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnModify.RootElement.TextOrientation")));
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // btnDeleteSegment
            // 
            resources.ApplyResources(this.btnDeleteSegment, "btnDeleteSegment");
            this.btnDeleteSegment.Name = "btnDeleteSegment";
            // 
            // btnDeleteSegment.RootElement
            // 
            this.btnDeleteSegment.RootElement.AccessibleDescription = resources.GetString("btnDeleteSegment.RootElement.AccessibleDescription");
            this.btnDeleteSegment.RootElement.AccessibleName = resources.GetString("btnDeleteSegment.RootElement.AccessibleName");
            this.btnDeleteSegment.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnDeleteSegment.RootElement.Alignment")));
            this.btnDeleteSegment.RootElement.AngleTransform = ((float)(resources.GetObject("btnDeleteSegment.RootElement.AngleTransform")));
            this.btnDeleteSegment.RootElement.FlipText = ((bool)(resources.GetObject("btnDeleteSegment.RootElement.FlipText")));
            this.btnDeleteSegment.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnDeleteSegment.RootElement.Margin")));
            this.btnDeleteSegment.RootElement.MinSize = new System.Drawing.Size(120, 24);
            this.btnDeleteSegment.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnDeleteSegment.RootElement.Padding")));
            this.btnDeleteSegment.RootElement.Text = resources.GetString("btnDeleteSegment.RootElement.Text");
            this.btnDeleteSegment.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnDeleteSegment.RootElement.TextOrientation")));
            this.btnDeleteSegment.Click += new System.EventHandler(this.btnDeleteSegment_Click);
            // 
            // btnRelabelSegment
            // 
            resources.ApplyResources(this.btnRelabelSegment, "btnRelabelSegment");
            this.btnRelabelSegment.Name = "btnRelabelSegment";
            // 
            // btnRelabelSegment.RootElement
            // 
            this.btnRelabelSegment.RootElement.AccessibleDescription = resources.GetString("btnRelabelSegment.RootElement.AccessibleDescription");
            this.btnRelabelSegment.RootElement.AccessibleName = resources.GetString("btnRelabelSegment.RootElement.AccessibleName");
            this.btnRelabelSegment.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRelabelSegment.RootElement.Alignment")));
            this.btnRelabelSegment.RootElement.AngleTransform = ((float)(resources.GetObject("btnRelabelSegment.RootElement.AngleTransform")));
            this.btnRelabelSegment.RootElement.FlipText = ((bool)(resources.GetObject("btnRelabelSegment.RootElement.FlipText")));
            this.btnRelabelSegment.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnRelabelSegment.RootElement.Margin")));
            this.btnRelabelSegment.RootElement.MinSize = new System.Drawing.Size(120, 24);
            this.btnRelabelSegment.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnRelabelSegment.RootElement.Padding")));
            this.btnRelabelSegment.RootElement.Text = resources.GetString("btnRelabelSegment.RootElement.Text");
            this.btnRelabelSegment.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnRelabelSegment.RootElement.TextOrientation")));
            this.btnRelabelSegment.Click += new System.EventHandler(this.btnRelabelSegment_Click);
            // 
            // tableLayoutPanel14
            // 
            resources.ApplyResources(this.tableLayoutPanel14, "tableLayoutPanel14");
            this.tableLayoutPanel14.Controls.Add(this.txtFontName, 3, 0);
            this.tableLayoutPanel14.Controls.Add(this.lblFontName, 1, 0);
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            // 
            // txtFontName
            // 
            resources.ApplyResources(this.txtFontName, "txtFontName");
            this.txtFontName.Name = "txtFontName";
            this.txtFontName.TextChanged += new System.EventHandler(this.txtFontName_TextChanged);
            this.txtFontName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFontName_KeyDown);
            this.txtFontName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFontName_KeyPress);
            // 
            // lblFontName
            // 
            resources.ApplyResources(this.lblFontName, "lblFontName");
            this.lblFontName.Name = "lblFontName";
            // 
            // grpTrainCharacters
            // 
            this.grpTrainCharacters.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpTrainCharacters.Controls.Add(this.tblTrainCharacters);
            resources.ApplyResources(this.grpTrainCharacters, "grpTrainCharacters");
            this.grpTrainCharacters.Name = "grpTrainCharacters";
            // 
            // grpTrainCharacters.RootElement
            // 
            this.grpTrainCharacters.RootElement.AccessibleDescription = resources.GetString("grpTrainCharacters.RootElement.AccessibleDescription");
            this.grpTrainCharacters.RootElement.AccessibleName = resources.GetString("grpTrainCharacters.RootElement.AccessibleName");
            this.grpTrainCharacters.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("grpTrainCharacters.RootElement.Alignment")));
            this.grpTrainCharacters.RootElement.AngleTransform = ((float)(resources.GetObject("grpTrainCharacters.RootElement.AngleTransform")));
            this.grpTrainCharacters.RootElement.FlipText = ((bool)(resources.GetObject("grpTrainCharacters.RootElement.FlipText")));
            this.grpTrainCharacters.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("grpTrainCharacters.RootElement.Margin")));
            this.grpTrainCharacters.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpTrainCharacters.RootElement.Padding")));
            this.grpTrainCharacters.RootElement.Text = resources.GetString("grpTrainCharacters.RootElement.Text");
            this.grpTrainCharacters.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("grpTrainCharacters.RootElement.TextOrientation")));
            this.grpTrainCharacters.TabStop = false;
            // 
            // tblTrainCharacters
            // 
            resources.ApplyResources(this.tblTrainCharacters, "tblTrainCharacters");
            this.tblTrainCharacters.Controls.Add(this.tableLayoutPanel18, 0, 0);
            this.tblTrainCharacters.Controls.Add(this.lblWarningForSingleChar, 0, 3);
            this.tblTrainCharacters.Controls.Add(this.optTrainNewCharsOnly, 0, 2);
            this.tblTrainCharacters.Controls.Add(this.tableLayoutPanel16, 1, 0);
            this.tblTrainCharacters.Controls.Add(this.optTrainAllChars, 0, 1);
            this.tblTrainCharacters.Name = "tblTrainCharacters";
            // 
            // tableLayoutPanel18
            // 
            resources.ApplyResources(this.tableLayoutPanel18, "tableLayoutPanel18");
            this.tableLayoutPanel18.Controls.Add(this.lblString, 0, 0);
            this.tableLayoutPanel18.Controls.Add(this.txtString, 2, 0);
            this.tableLayoutPanel18.Name = "tableLayoutPanel18";
            // 
            // lblString
            // 
            resources.ApplyResources(this.lblString, "lblString");
            this.lblString.Name = "lblString";
            // 
            // txtString
            // 
            resources.ApplyResources(this.txtString, "txtString");
            this.txtString.Name = "txtString";
            this.txtString.TextChanged += new System.EventHandler(this.txtString_TextChanged);
            this.txtString.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtString_KeyPress);
            // 
            // lblWarningForSingleChar
            // 
            this.lblWarningForSingleChar.BackColor = System.Drawing.Color.Red;
            this.lblWarningForSingleChar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tblTrainCharacters.SetColumnSpan(this.lblWarningForSingleChar, 2);
            resources.ApplyResources(this.lblWarningForSingleChar, "lblWarningForSingleChar");
            this.lblWarningForSingleChar.ForeColor = System.Drawing.Color.White;
            this.lblWarningForSingleChar.Name = "lblWarningForSingleChar";
            // 
            // optTrainNewCharsOnly
            // 
            resources.ApplyResources(this.optTrainNewCharsOnly, "optTrainNewCharsOnly");
            this.optTrainNewCharsOnly.Checked = false;
            this.optTrainNewCharsOnly.Name = "optTrainNewCharsOnly";
            // 
            // optTrainNewCharsOnly.RootElement
            // 
            this.optTrainNewCharsOnly.RootElement.AccessibleDescription = resources.GetString("optTrainNewCharsOnly.RootElement.AccessibleDescription");
            this.optTrainNewCharsOnly.RootElement.AccessibleName = resources.GetString("optTrainNewCharsOnly.RootElement.AccessibleName");
            this.optTrainNewCharsOnly.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("optTrainNewCharsOnly.RootElement.Alignment")));
            this.optTrainNewCharsOnly.RootElement.AngleTransform = ((float)(resources.GetObject("optTrainNewCharsOnly.RootElement.AngleTransform")));
            this.optTrainNewCharsOnly.RootElement.FlipText = ((bool)(resources.GetObject("optTrainNewCharsOnly.RootElement.FlipText")));
            this.optTrainNewCharsOnly.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("optTrainNewCharsOnly.RootElement.Margin")));
            this.optTrainNewCharsOnly.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("optTrainNewCharsOnly.RootElement.Padding")));
            this.optTrainNewCharsOnly.RootElement.Text = resources.GetString("optTrainNewCharsOnly.RootElement.Text");
            this.optTrainNewCharsOnly.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("optTrainNewCharsOnly.RootElement.TextOrientation")));
            this.optTrainNewCharsOnly.CheckedChanged += new System.EventHandler(this.optTrainNewCharsOnly_CheckedChanged);
            // 
            // tableLayoutPanel16
            // 
            resources.ApplyResources(this.tableLayoutPanel16, "tableLayoutPanel16");
            this.tableLayoutPanel16.Controls.Add(this.btnRegion, 0, 0);
            this.tableLayoutPanel16.Controls.Add(this.btnSegment, 0, 1);
            this.tableLayoutPanel16.Controls.Add(this.btnAddToFont, 0, 2);
            this.tableLayoutPanel16.Name = "tableLayoutPanel16";
            this.tblTrainCharacters.SetRowSpan(this.tableLayoutPanel16, 3);
            // 
            // btnRegion
            // 
            resources.ApplyResources(this.btnRegion, "btnRegion");
            this.btnRegion.Name = "btnRegion";
            // 
            // btnRegion.RootElement
            // 
            this.btnRegion.RootElement.AccessibleDescription = resources.GetString("btnRegion.RootElement.AccessibleDescription");
            this.btnRegion.RootElement.AccessibleName = resources.GetString("btnRegion.RootElement.AccessibleName");
            this.btnRegion.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRegion.RootElement.Alignment")));
            this.btnRegion.RootElement.AngleTransform = ((float)(resources.GetObject("btnRegion.RootElement.AngleTransform")));
            this.btnRegion.RootElement.FlipText = ((bool)(resources.GetObject("btnRegion.RootElement.FlipText")));
            this.btnRegion.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnRegion.RootElement.Margin")));
            this.btnRegion.RootElement.MinSize = new System.Drawing.Size(120, 24);
            this.btnRegion.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnRegion.RootElement.Padding")));
            this.btnRegion.RootElement.Text = resources.GetString("btnRegion.RootElement.Text");
            this.btnRegion.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnRegion.RootElement.TextOrientation")));
            this.btnRegion.Click += new System.EventHandler(this.btnRegion_Click);
            // 
            // btnSegment
            // 
            resources.ApplyResources(this.btnSegment, "btnSegment");
            this.btnSegment.Name = "btnSegment";
            // 
            // btnSegment.RootElement
            // 
            this.btnSegment.RootElement.AccessibleDescription = resources.GetString("btnSegment.RootElement.AccessibleDescription");
            this.btnSegment.RootElement.AccessibleName = resources.GetString("btnSegment.RootElement.AccessibleName");
            this.btnSegment.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSegment.RootElement.Alignment")));
            this.btnSegment.RootElement.AngleTransform = ((float)(resources.GetObject("btnSegment.RootElement.AngleTransform")));
            this.btnSegment.RootElement.FlipText = ((bool)(resources.GetObject("btnSegment.RootElement.FlipText")));
            this.btnSegment.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnSegment.RootElement.Margin")));
            this.btnSegment.RootElement.MinSize = new System.Drawing.Size(120, 24);
            this.btnSegment.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnSegment.RootElement.Padding")));
            this.btnSegment.RootElement.Text = resources.GetString("btnSegment.RootElement.Text");
            this.btnSegment.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnSegment.RootElement.TextOrientation")));
            this.btnSegment.Click += new System.EventHandler(this.btnSegment_Click);
            // 
            // btnAddToFont
            // 
            resources.ApplyResources(this.btnAddToFont, "btnAddToFont");
            this.btnAddToFont.Name = "btnAddToFont";
            // 
            // btnAddToFont.RootElement
            // 
            this.btnAddToFont.RootElement.AccessibleDescription = resources.GetString("btnAddToFont.RootElement.AccessibleDescription");
            this.btnAddToFont.RootElement.AccessibleName = resources.GetString("btnAddToFont.RootElement.AccessibleName");
            this.btnAddToFont.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnAddToFont.RootElement.Alignment")));
            this.btnAddToFont.RootElement.AngleTransform = ((float)(resources.GetObject("btnAddToFont.RootElement.AngleTransform")));
            this.btnAddToFont.RootElement.FlipText = ((bool)(resources.GetObject("btnAddToFont.RootElement.FlipText")));
            this.btnAddToFont.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnAddToFont.RootElement.Margin")));
            this.btnAddToFont.RootElement.MinSize = new System.Drawing.Size(120, 24);
            this.btnAddToFont.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnAddToFont.RootElement.Padding")));
            this.btnAddToFont.RootElement.Text = resources.GetString("btnAddToFont.RootElement.Text");
            this.btnAddToFont.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnAddToFont.RootElement.TextOrientation")));
            this.btnAddToFont.Click += new System.EventHandler(this.btnAddToFont_Click);
            // 
            // optTrainAllChars
            // 
            resources.ApplyResources(this.optTrainAllChars, "optTrainAllChars");
            this.optTrainAllChars.Checked = false;
            this.optTrainAllChars.Name = "optTrainAllChars";
            // 
            // optTrainAllChars.RootElement
            // 
            this.optTrainAllChars.RootElement.AccessibleDescription = resources.GetString("optTrainAllChars.RootElement.AccessibleDescription");
            this.optTrainAllChars.RootElement.AccessibleName = resources.GetString("optTrainAllChars.RootElement.AccessibleName");
            this.optTrainAllChars.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("optTrainAllChars.RootElement.Alignment")));
            this.optTrainAllChars.RootElement.AngleTransform = ((float)(resources.GetObject("optTrainAllChars.RootElement.AngleTransform")));
            this.optTrainAllChars.RootElement.FlipText = ((bool)(resources.GetObject("optTrainAllChars.RootElement.FlipText")));
            this.optTrainAllChars.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("optTrainAllChars.RootElement.Margin")));
            this.optTrainAllChars.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("optTrainAllChars.RootElement.Padding")));
            this.optTrainAllChars.RootElement.Text = resources.GetString("optTrainAllChars.RootElement.Text");
            this.optTrainAllChars.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("optTrainAllChars.RootElement.TextOrientation")));
            this.optTrainAllChars.CheckedChanged += new System.EventHandler(this.optTrainAllChars_CheckedChanged);
            // 
            // grpPolarity
            // 
            this.grpPolarity.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpPolarity.Controls.Add(this.tableLayoutPanel15);
            resources.ApplyResources(this.grpPolarity, "grpPolarity");
            this.grpPolarity.Name = "grpPolarity";
            // 
            // grpPolarity.RootElement
            // 
            this.grpPolarity.RootElement.AccessibleDescription = resources.GetString("grpPolarity.RootElement.AccessibleDescription");
            this.grpPolarity.RootElement.AccessibleName = resources.GetString("grpPolarity.RootElement.AccessibleName");
            this.grpPolarity.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("grpPolarity.RootElement.Alignment")));
            this.grpPolarity.RootElement.AngleTransform = ((float)(resources.GetObject("grpPolarity.RootElement.AngleTransform")));
            this.grpPolarity.RootElement.FlipText = ((bool)(resources.GetObject("grpPolarity.RootElement.FlipText")));
            this.grpPolarity.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("grpPolarity.RootElement.Margin")));
            this.grpPolarity.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpPolarity.RootElement.Padding")));
            this.grpPolarity.RootElement.Text = resources.GetString("grpPolarity.RootElement.Text");
            this.grpPolarity.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("grpPolarity.RootElement.TextOrientation")));
            this.grpPolarity.TabStop = false;
            // 
            // tableLayoutPanel15
            // 
            resources.ApplyResources(this.tableLayoutPanel15, "tableLayoutPanel15");
            this.tableLayoutPanel15.Controls.Add(this.optLightOnDark, 0, 1);
            this.tableLayoutPanel15.Controls.Add(this.optDarkOnLight, 0, 0);
            this.tableLayoutPanel15.Name = "tableLayoutPanel15";
            // 
            // optLightOnDark
            // 
            resources.ApplyResources(this.optLightOnDark, "optLightOnDark");
            this.optLightOnDark.Checked = false;
            this.optLightOnDark.Name = "optLightOnDark";
            // 
            // optLightOnDark.RootElement
            // 
            this.optLightOnDark.RootElement.AccessibleDescription = resources.GetString("optLightOnDark.RootElement.AccessibleDescription");
            this.optLightOnDark.RootElement.AccessibleName = resources.GetString("optLightOnDark.RootElement.AccessibleName");
            this.optLightOnDark.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("optLightOnDark.RootElement.Alignment")));
            this.optLightOnDark.RootElement.AngleTransform = ((float)(resources.GetObject("optLightOnDark.RootElement.AngleTransform")));
            this.optLightOnDark.RootElement.FlipText = ((bool)(resources.GetObject("optLightOnDark.RootElement.FlipText")));
            this.optLightOnDark.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("optLightOnDark.RootElement.Margin")));
            this.optLightOnDark.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("optLightOnDark.RootElement.Padding")));
            this.optLightOnDark.RootElement.Text = resources.GetString("optLightOnDark.RootElement.Text");
            this.optLightOnDark.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("optLightOnDark.RootElement.TextOrientation")));
            this.optLightOnDark.CheckedChanged += new System.EventHandler(this.optLightOnDark_CheckedChanged);
            // 
            // optDarkOnLight
            // 
            resources.ApplyResources(this.optDarkOnLight, "optDarkOnLight");
            this.optDarkOnLight.Checked = false;
            this.optDarkOnLight.Name = "optDarkOnLight";
            // 
            // optDarkOnLight.RootElement
            // 
            this.optDarkOnLight.RootElement.AccessibleDescription = resources.GetString("optDarkOnLight.RootElement.AccessibleDescription");
            this.optDarkOnLight.RootElement.AccessibleName = resources.GetString("optDarkOnLight.RootElement.AccessibleName");
            this.optDarkOnLight.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("optDarkOnLight.RootElement.Alignment")));
            this.optDarkOnLight.RootElement.AngleTransform = ((float)(resources.GetObject("optDarkOnLight.RootElement.AngleTransform")));
            this.optDarkOnLight.RootElement.FlipText = ((bool)(resources.GetObject("optDarkOnLight.RootElement.FlipText")));
            this.optDarkOnLight.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("optDarkOnLight.RootElement.Margin")));
            this.optDarkOnLight.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("optDarkOnLight.RootElement.Padding")));
            this.optDarkOnLight.RootElement.Text = resources.GetString("optDarkOnLight.RootElement.Text");
            this.optDarkOnLight.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("optDarkOnLight.RootElement.TextOrientation")));
            this.optDarkOnLight.CheckedChanged += new System.EventHandler(this.optDarkOnLight_CheckedChanged);
            // 
            // tabImageReference
            // 
            this.tabImageReference.Controls.Add(this.tblImageReference);
            resources.ApplyResources(this.tabImageReference, "tabImageReference");
            this.tabImageReference.Name = "tabImageReference";
            // 
            // tblImageReference
            // 
            resources.ApplyResources(this.tblImageReference, "tblImageReference");
            this.tblImageReference.Controls.Add(this.lblImageReferenceCell, 1, 8);
            this.tblImageReference.Controls.Add(this.tblImageReferenceData, 1, 7);
            this.tblImageReference.Controls.Add(this.btnStartStopLive, 1, 1);
            this.tblImageReference.Controls.Add(this.btnSelectReferenceImage, 1, 5);
            this.tblImageReference.Controls.Add(this.btnOpenImage, 1, 3);
            this.tblImageReference.Name = "tblImageReference";
            // 
            // lblImageReferenceCell
            // 
            resources.ApplyResources(this.lblImageReferenceCell, "lblImageReferenceCell");
            this.tblImageReference.SetColumnSpan(this.lblImageReferenceCell, 2);
            this.lblImageReferenceCell.Name = "lblImageReferenceCell";
            // 
            // tblImageReferenceData
            // 
            resources.ApplyResources(this.tblImageReferenceData, "tblImageReferenceData");
            this.tblImageReferenceData.Controls.Add(this.cboImageReference, 0, 1);
            this.tblImageReferenceData.Controls.Add(this.lblImageReference, 0, 0);
            this.tblImageReferenceData.Name = "tblImageReferenceData";
            // 
            // cboImageReference
            // 
            resources.ApplyResources(this.cboImageReference, "cboImageReference");
            this.cboImageReference.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboImageReference.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboImageReference.Name = "cboImageReference";
            // 
            // cboImageReference.RootElement
            // 
            this.cboImageReference.RootElement.AccessibleDescription = resources.GetString("cboImageReference.RootElement.AccessibleDescription");
            this.cboImageReference.RootElement.AccessibleName = resources.GetString("cboImageReference.RootElement.AccessibleName");
            this.cboImageReference.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("cboImageReference.RootElement.Alignment")));
            this.cboImageReference.RootElement.AngleTransform = ((float)(resources.GetObject("cboImageReference.RootElement.AngleTransform")));
            this.cboImageReference.RootElement.FlipText = ((bool)(resources.GetObject("cboImageReference.RootElement.FlipText")));
            this.cboImageReference.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("cboImageReference.RootElement.Margin")));
            this.cboImageReference.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboImageReference.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("cboImageReference.RootElement.Padding")));
            this.cboImageReference.RootElement.Text = resources.GetString("cboImageReference.RootElement.Text");
            this.cboImageReference.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("cboImageReference.RootElement.TextOrientation")));
            this.cboImageReference.SelectedTextValue = null;
            this.cboImageReference.SuspendSelectionEvents = false;
            this.cboImageReference.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboImageReference_SelectedIndexChanged);
            // 
            // lblImageReference
            // 
            resources.ApplyResources(this.lblImageReference, "lblImageReference");
            this.lblImageReference.Name = "lblImageReference";
            // 
            // btnStartStopLive
            // 
            resources.ApplyResources(this.btnStartStopLive, "btnStartStopLive");
            this.btnStartStopLive.Name = "btnStartStopLive";
            // 
            // btnStartStopLive.RootElement
            // 
            this.btnStartStopLive.RootElement.AccessibleDescription = resources.GetString("btnStartStopLive.RootElement.AccessibleDescription");
            this.btnStartStopLive.RootElement.AccessibleName = resources.GetString("btnStartStopLive.RootElement.AccessibleName");
            this.btnStartStopLive.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnStartStopLive.RootElement.Alignment")));
            this.btnStartStopLive.RootElement.AngleTransform = ((float)(resources.GetObject("btnStartStopLive.RootElement.AngleTransform")));
            this.btnStartStopLive.RootElement.FlipText = ((bool)(resources.GetObject("btnStartStopLive.RootElement.FlipText")));
            this.btnStartStopLive.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnStartStopLive.RootElement.Margin")));
            this.btnStartStopLive.RootElement.MinSize = new System.Drawing.Size(158, 24);
            this.btnStartStopLive.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnStartStopLive.RootElement.Padding")));
            this.btnStartStopLive.RootElement.Text = resources.GetString("btnStartStopLive.RootElement.Text");
            this.btnStartStopLive.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnStartStopLive.RootElement.TextOrientation")));
            this.btnStartStopLive.Click += new System.EventHandler(this.btnStartStopLive_Click);
            // 
            // btnSelectReferenceImage
            // 
            resources.ApplyResources(this.btnSelectReferenceImage, "btnSelectReferenceImage");
            this.btnSelectReferenceImage.Name = "btnSelectReferenceImage";
            // 
            // btnSelectReferenceImage.RootElement
            // 
            this.btnSelectReferenceImage.RootElement.AccessibleDescription = resources.GetString("btnSelectReferenceImage.RootElement.AccessibleDescription");
            this.btnSelectReferenceImage.RootElement.AccessibleName = resources.GetString("btnSelectReferenceImage.RootElement.AccessibleName");
            this.btnSelectReferenceImage.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSelectReferenceImage.RootElement.Alignment")));
            this.btnSelectReferenceImage.RootElement.AngleTransform = ((float)(resources.GetObject("btnSelectReferenceImage.RootElement.AngleTransform")));
            this.btnSelectReferenceImage.RootElement.FlipText = ((bool)(resources.GetObject("btnSelectReferenceImage.RootElement.FlipText")));
            this.btnSelectReferenceImage.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnSelectReferenceImage.RootElement.Margin")));
            this.btnSelectReferenceImage.RootElement.MinSize = new System.Drawing.Size(158, 24);
            this.btnSelectReferenceImage.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnSelectReferenceImage.RootElement.Padding")));
            this.btnSelectReferenceImage.RootElement.Text = resources.GetString("btnSelectReferenceImage.RootElement.Text");
            this.btnSelectReferenceImage.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnSelectReferenceImage.RootElement.TextOrientation")));
            this.btnSelectReferenceImage.Click += new System.EventHandler(this.btnSelectReferenceImage_Click);
            // 
            // btnOpenImage
            // 
            resources.ApplyResources(this.btnOpenImage, "btnOpenImage");
            this.btnOpenImage.Name = "btnOpenImage";
            // 
            // btnOpenImage.RootElement
            // 
            this.btnOpenImage.RootElement.AccessibleDescription = resources.GetString("btnOpenImage.RootElement.AccessibleDescription");
            this.btnOpenImage.RootElement.AccessibleName = resources.GetString("btnOpenImage.RootElement.AccessibleName");
            this.btnOpenImage.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOpenImage.RootElement.Alignment")));
            this.btnOpenImage.RootElement.AngleTransform = ((float)(resources.GetObject("btnOpenImage.RootElement.AngleTransform")));
            this.btnOpenImage.RootElement.FlipText = ((bool)(resources.GetObject("btnOpenImage.RootElement.FlipText")));
            this.btnOpenImage.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnOpenImage.RootElement.Margin")));
            this.btnOpenImage.RootElement.MinSize = new System.Drawing.Size(158, 24);
            this.btnOpenImage.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnOpenImage.RootElement.Padding")));
            this.btnOpenImage.RootElement.Text = resources.GetString("btnOpenImage.RootElement.Text");
            this.btnOpenImage.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnOpenImage.RootElement.TextOrientation")));
            this.btnOpenImage.Click += new System.EventHandler(this.btnOpenImage_Click);
            // 
            // tabPageFontCharacters
            // 
            this.tabPageFontCharacters.Controls.Add(this.tblFontCharacters);
            resources.ApplyResources(this.tabPageFontCharacters, "tabPageFontCharacters");
            this.tabPageFontCharacters.Name = "tabPageFontCharacters";
            // 
            // tblFontCharacters
            // 
            resources.ApplyResources(this.tblFontCharacters, "tblFontCharacters");
            this.tblFontCharacters.Controls.Add(this.tableLayoutPanel9, 1, 0);
            this.tblFontCharacters.Controls.Add(this.grpModelInstance, 0, 1);
            this.tblFontCharacters.Controls.Add(this.treeCharacterLabels, 0, 0);
            this.tblFontCharacters.Name = "tblFontCharacters";
            // 
            // tableLayoutPanel9
            // 
            resources.ApplyResources(this.tableLayoutPanel9, "tableLayoutPanel9");
            this.tableLayoutPanel9.Controls.Add(this.lblModelImageEdited, 0, 3);
            this.tableLayoutPanel9.Controls.Add(this.lblImageIsReadOnly, 0, 2);
            this.tableLayoutPanel9.Controls.Add(this.lblChooseModelToEdit, 0, 1);
            this.tableLayoutPanel9.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            this.tblFontCharacters.SetRowSpan(this.tableLayoutPanel9, 2);
            // 
            // lblModelImageEdited
            // 
            resources.ApplyResources(this.lblModelImageEdited, "lblModelImageEdited");
            this.lblModelImageEdited.Name = "lblModelImageEdited";
            // 
            // lblImageIsReadOnly
            // 
            resources.ApplyResources(this.lblImageIsReadOnly, "lblImageIsReadOnly");
            this.lblImageIsReadOnly.Name = "lblImageIsReadOnly";
            // 
            // lblChooseModelToEdit
            // 
            resources.ApplyResources(this.lblChooseModelToEdit, "lblChooseModelToEdit");
            this.lblChooseModelToEdit.Name = "lblChooseModelToEdit";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.solmetorImageEditor1);
            this.panel1.Controls.Add(this.lstFontImages);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // grpModelInstance
            // 
            this.grpModelInstance.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpModelInstance.Controls.Add(this.tblEditCharacter);
            resources.ApplyResources(this.grpModelInstance, "grpModelInstance");
            this.grpModelInstance.Name = "grpModelInstance";
            // 
            // grpModelInstance.RootElement
            // 
            this.grpModelInstance.RootElement.AccessibleDescription = resources.GetString("grpModelInstance.RootElement.AccessibleDescription");
            this.grpModelInstance.RootElement.AccessibleName = resources.GetString("grpModelInstance.RootElement.AccessibleName");
            this.grpModelInstance.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("grpModelInstance.RootElement.Alignment")));
            this.grpModelInstance.RootElement.AngleTransform = ((float)(resources.GetObject("grpModelInstance.RootElement.AngleTransform")));
            this.grpModelInstance.RootElement.FlipText = ((bool)(resources.GetObject("grpModelInstance.RootElement.FlipText")));
            this.grpModelInstance.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("grpModelInstance.RootElement.Margin")));
            this.grpModelInstance.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpModelInstance.RootElement.Padding")));
            this.grpModelInstance.RootElement.Text = resources.GetString("grpModelInstance.RootElement.Text");
            this.grpModelInstance.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("grpModelInstance.RootElement.TextOrientation")));
            this.grpModelInstance.TabStop = false;
            // 
            // tblEditCharacter
            // 
            resources.ApplyResources(this.tblEditCharacter, "tblEditCharacter");
            this.tblEditCharacter.Controls.Add(this.btnRelabel, 1, 1);
            this.tblEditCharacter.Controls.Add(this.chkEnable, 0, 0);
            this.tblEditCharacter.Controls.Add(this.btnRebuildModel, 1, 4);
            this.tblEditCharacter.Controls.Add(this.btnDeleteAll, 1, 5);
            this.tblEditCharacter.Controls.Add(this.btnDelete, 1, 2);
            this.tblEditCharacter.Controls.Add(this.btnEdit, 1, 3);
            this.tblEditCharacter.Name = "tblEditCharacter";
            // 
            // btnRelabel
            // 
            resources.ApplyResources(this.btnRelabel, "btnRelabel");
            this.btnRelabel.Name = "btnRelabel";
            // 
            // btnRelabel.RootElement
            // 
            this.btnRelabel.RootElement.AccessibleDescription = resources.GetString("btnRelabel.RootElement.AccessibleDescription");
            this.btnRelabel.RootElement.AccessibleName = resources.GetString("btnRelabel.RootElement.AccessibleName");
            this.btnRelabel.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRelabel.RootElement.Alignment")));
            this.btnRelabel.RootElement.AngleTransform = ((float)(resources.GetObject("btnRelabel.RootElement.AngleTransform")));
            this.btnRelabel.RootElement.FlipText = ((bool)(resources.GetObject("btnRelabel.RootElement.FlipText")));
            this.btnRelabel.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnRelabel.RootElement.Margin")));
            this.btnRelabel.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnRelabel.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnRelabel.RootElement.Padding")));
            this.btnRelabel.RootElement.Text = resources.GetString("btnRelabel.RootElement.Text");
            this.btnRelabel.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnRelabel.RootElement.TextOrientation")));
            this.btnRelabel.Click += new System.EventHandler(this.btnRelabel_Click);
            // 
            // chkEnable
            // 
            resources.ApplyResources(this.chkEnable, "chkEnable");
            this.tblEditCharacter.SetColumnSpan(this.chkEnable, 3);
            this.chkEnable.Name = "chkEnable";
            // 
            // chkEnable.RootElement
            // 
            this.chkEnable.RootElement.AccessibleDescription = resources.GetString("chkEnable.RootElement.AccessibleDescription");
            this.chkEnable.RootElement.AccessibleName = resources.GetString("chkEnable.RootElement.AccessibleName");
            this.chkEnable.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("chkEnable.RootElement.Alignment")));
            this.chkEnable.RootElement.AngleTransform = ((float)(resources.GetObject("chkEnable.RootElement.AngleTransform")));
            this.chkEnable.RootElement.FlipText = ((bool)(resources.GetObject("chkEnable.RootElement.FlipText")));
            this.chkEnable.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("chkEnable.RootElement.Margin")));
            this.chkEnable.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("chkEnable.RootElement.Padding")));
            this.chkEnable.RootElement.Text = resources.GetString("chkEnable.RootElement.Text");
            this.chkEnable.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("chkEnable.RootElement.TextOrientation")));
            this.chkEnable.CheckedChanged += new System.EventHandler(this.chkEnable_CheckedChanged);
            // 
            // btnRebuildModel
            // 
            resources.ApplyResources(this.btnRebuildModel, "btnRebuildModel");
            this.btnRebuildModel.Name = "btnRebuildModel";
            // 
            // btnRebuildModel.RootElement
            // 
            this.btnRebuildModel.RootElement.AccessibleDescription = resources.GetString("btnRebuildModel.RootElement.AccessibleDescription");
            this.btnRebuildModel.RootElement.AccessibleName = resources.GetString("btnRebuildModel.RootElement.AccessibleName");
            this.btnRebuildModel.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnRebuildModel.RootElement.Alignment")));
            this.btnRebuildModel.RootElement.AngleTransform = ((float)(resources.GetObject("btnRebuildModel.RootElement.AngleTransform")));
            this.btnRebuildModel.RootElement.FlipText = ((bool)(resources.GetObject("btnRebuildModel.RootElement.FlipText")));
            this.btnRebuildModel.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnRebuildModel.RootElement.Margin")));
            this.btnRebuildModel.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnRebuildModel.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnRebuildModel.RootElement.Padding")));
            this.btnRebuildModel.RootElement.Text = resources.GetString("btnRebuildModel.RootElement.Text");
            this.btnRebuildModel.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnRebuildModel.RootElement.TextOrientation")));
            this.btnRebuildModel.Click += new System.EventHandler(this.btnRebuildModel_Click);
            // 
            // btnDeleteAll
            // 
            resources.ApplyResources(this.btnDeleteAll, "btnDeleteAll");
            this.btnDeleteAll.Name = "btnDeleteAll";
            // 
            // btnDeleteAll.RootElement
            // 
            this.btnDeleteAll.RootElement.AccessibleDescription = resources.GetString("btnDeleteAll.RootElement.AccessibleDescription");
            this.btnDeleteAll.RootElement.AccessibleName = resources.GetString("btnDeleteAll.RootElement.AccessibleName");
            this.btnDeleteAll.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnDeleteAll.RootElement.Alignment")));
            this.btnDeleteAll.RootElement.AngleTransform = ((float)(resources.GetObject("btnDeleteAll.RootElement.AngleTransform")));
            this.btnDeleteAll.RootElement.FlipText = ((bool)(resources.GetObject("btnDeleteAll.RootElement.FlipText")));
            this.btnDeleteAll.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnDeleteAll.RootElement.Margin")));
            this.btnDeleteAll.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnDeleteAll.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnDeleteAll.RootElement.Padding")));
            this.btnDeleteAll.RootElement.Text = resources.GetString("btnDeleteAll.RootElement.Text");
            this.btnDeleteAll.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnDeleteAll.RootElement.TextOrientation")));
            this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            // 
            // btnDelete.RootElement
            // 
            this.btnDelete.RootElement.AccessibleDescription = resources.GetString("btnDelete.RootElement.AccessibleDescription");
            this.btnDelete.RootElement.AccessibleName = resources.GetString("btnDelete.RootElement.AccessibleName");
            this.btnDelete.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnDelete.RootElement.Alignment")));
            this.btnDelete.RootElement.AngleTransform = ((float)(resources.GetObject("btnDelete.RootElement.AngleTransform")));
            this.btnDelete.RootElement.FlipText = ((bool)(resources.GetObject("btnDelete.RootElement.FlipText")));
            this.btnDelete.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnDelete.RootElement.Margin")));
            this.btnDelete.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnDelete.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnDelete.RootElement.Padding")));
            this.btnDelete.RootElement.Text = resources.GetString("btnDelete.RootElement.Text");
            this.btnDelete.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnDelete.RootElement.TextOrientation")));
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            // 
            // btnEdit.RootElement
            // 
            this.btnEdit.RootElement.AccessibleDescription = resources.GetString("btnEdit.RootElement.AccessibleDescription");
            this.btnEdit.RootElement.AccessibleName = resources.GetString("btnEdit.RootElement.AccessibleName");
            this.btnEdit.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnEdit.RootElement.Alignment")));
            this.btnEdit.RootElement.AngleTransform = ((float)(resources.GetObject("btnEdit.RootElement.AngleTransform")));
            this.btnEdit.RootElement.FlipText = ((bool)(resources.GetObject("btnEdit.RootElement.FlipText")));
            this.btnEdit.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnEdit.RootElement.Margin")));
            this.btnEdit.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnEdit.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnEdit.RootElement.Padding")));
            this.btnEdit.RootElement.Text = resources.GetString("btnEdit.RootElement.Text");
            this.btnEdit.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnEdit.RootElement.TextOrientation")));
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // treeCharacterLabels
            // 
            resources.ApplyResources(this.treeCharacterLabels, "treeCharacterLabels");
            this.treeCharacterLabels.HideSelection = false;
            this.treeCharacterLabels.ImageIndex = 0;
            this.treeCharacterLabels.ImageList = this.imageListTreeIcons;
            this.treeCharacterLabels.ItemHeight = 16;
            this.treeCharacterLabels.Name = "treeCharacterLabels";
            // 
            // treeCharacterLabels.RootElement
            // 
            this.treeCharacterLabels.RootElement.AccessibleDescription = resources.GetString("treeCharacterLabels.RootElement.AccessibleDescription");
            this.treeCharacterLabels.RootElement.AccessibleName = resources.GetString("treeCharacterLabels.RootElement.AccessibleName");
            this.treeCharacterLabels.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("treeCharacterLabels.RootElement.Alignment")));
            this.treeCharacterLabels.RootElement.AngleTransform = ((float)(resources.GetObject("treeCharacterLabels.RootElement.AngleTransform")));
            this.treeCharacterLabels.RootElement.FlipText = ((bool)(resources.GetObject("treeCharacterLabels.RootElement.FlipText")));
            this.treeCharacterLabels.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("treeCharacterLabels.RootElement.Margin")));
            this.treeCharacterLabels.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("treeCharacterLabels.RootElement.Padding")));
            this.treeCharacterLabels.RootElement.Text = resources.GetString("treeCharacterLabels.RootElement.Text");
            this.treeCharacterLabels.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("treeCharacterLabels.RootElement.TextOrientation")));
            this.treeCharacterLabels.SpacingBetweenNodes = -1;
            this.treeCharacterLabels.Editing += new Telerik.WinControls.UI.TreeNodeEditingEventHandler(this.treeCharacterLabels_Editing);
            this.treeCharacterLabels.ValueChanging += new Telerik.WinControls.UI.TreeNodeValueChangingEventHandler(this.treeCharacterLabels_ValueChanging);
            this.treeCharacterLabels.SelectedNodeChanging += new Telerik.WinControls.UI.RadTreeView.RadTreeViewCancelEventHandler(this.treeCharacterLabels_SelectedNodeChanging);
            this.treeCharacterLabels.SelectedNodeChanged += new Telerik.WinControls.UI.RadTreeView.RadTreeViewEventHandler(this.treeCharacterLabels_SelectedNodeChanged);
            this.treeCharacterLabels.DoubleClick += new System.EventHandler(this.treeCharacterLabels_DoubleClick);
            this.treeCharacterLabels.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeCharacterLabels_KeyDown);
            // 
            // tabConfusionMatrix
            // 
            this.tabConfusionMatrix.Controls.Add(this.tblConfusionMatrix);
            resources.ApplyResources(this.tabConfusionMatrix, "tabConfusionMatrix");
            this.tabConfusionMatrix.Name = "tabConfusionMatrix";
            // 
            // tblConfusionMatrix
            // 
            resources.ApplyResources(this.tblConfusionMatrix, "tblConfusionMatrix");
            this.tblConfusionMatrix.Controls.Add(this.tableLayoutPanel3, 0, 1);
            this.tblConfusionMatrix.Controls.Add(this.gridConfusionMatrix, 0, 0);
            this.tblConfusionMatrix.Name = "tblConfusionMatrix";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel4, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.grpSelectedConfusion, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel5, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.grpScoringMode, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.numConfusionThreshold, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.txtWarningCountValue, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.lblWarningCount, 0, 1);
            this.tableLayoutPanel5.Controls.Add(this.lblConfustionThreshold, 0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // numConfusionThreshold
            // 
            resources.ApplyResources(this.numConfusionThreshold, "numConfusionThreshold");
            this.numConfusionThreshold.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numConfusionThreshold.Name = "numConfusionThreshold";
            // 
            // numConfusionThreshold.RootElement
            // 
            this.numConfusionThreshold.RootElement.AccessibleDescription = resources.GetString("numConfusionThreshold.RootElement.AccessibleDescription");
            this.numConfusionThreshold.RootElement.AccessibleName = resources.GetString("numConfusionThreshold.RootElement.AccessibleName");
            this.numConfusionThreshold.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("numConfusionThreshold.RootElement.Alignment")));
            this.numConfusionThreshold.RootElement.AngleTransform = ((float)(resources.GetObject("numConfusionThreshold.RootElement.AngleTransform")));
            this.numConfusionThreshold.RootElement.FlipText = ((bool)(resources.GetObject("numConfusionThreshold.RootElement.FlipText")));
            this.numConfusionThreshold.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("numConfusionThreshold.RootElement.Margin")));
            this.numConfusionThreshold.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("numConfusionThreshold.RootElement.Padding")));
            this.numConfusionThreshold.RootElement.Text = resources.GetString("numConfusionThreshold.RootElement.Text");
            this.numConfusionThreshold.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("numConfusionThreshold.RootElement.TextOrientation")));
            this.numConfusionThreshold.TabStop = false;
            this.numConfusionThreshold.ValueChanged += new System.EventHandler(this.numConfusionThreshold_ValueChanged);
            // 
            // txtWarningCountValue
            // 
            resources.ApplyResources(this.txtWarningCountValue, "txtWarningCountValue");
            this.txtWarningCountValue.Name = "txtWarningCountValue";
            this.txtWarningCountValue.ReadOnly = true;
            // 
            // lblWarningCount
            // 
            resources.ApplyResources(this.lblWarningCount, "lblWarningCount");
            this.lblWarningCount.Name = "lblWarningCount";
            // 
            // lblConfustionThreshold
            // 
            resources.ApplyResources(this.lblConfustionThreshold, "lblConfustionThreshold");
            this.lblConfustionThreshold.Name = "lblConfustionThreshold";
            // 
            // grpScoringMode
            // 
            this.grpScoringMode.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpScoringMode.Controls.Add(this.tableLayoutPanel8);
            resources.ApplyResources(this.grpScoringMode, "grpScoringMode");
            this.grpScoringMode.Name = "grpScoringMode";
            // 
            // grpScoringMode.RootElement
            // 
            this.grpScoringMode.RootElement.AccessibleDescription = resources.GetString("grpScoringMode.RootElement.AccessibleDescription");
            this.grpScoringMode.RootElement.AccessibleName = resources.GetString("grpScoringMode.RootElement.AccessibleName");
            this.grpScoringMode.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("grpScoringMode.RootElement.Alignment")));
            this.grpScoringMode.RootElement.AngleTransform = ((float)(resources.GetObject("grpScoringMode.RootElement.AngleTransform")));
            this.grpScoringMode.RootElement.FlipText = ((bool)(resources.GetObject("grpScoringMode.RootElement.FlipText")));
            this.grpScoringMode.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("grpScoringMode.RootElement.Margin")));
            this.grpScoringMode.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpScoringMode.RootElement.Padding")));
            this.grpScoringMode.RootElement.Text = resources.GetString("grpScoringMode.RootElement.Text");
            this.grpScoringMode.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("grpScoringMode.RootElement.TextOrientation")));
            this.grpScoringMode.TabStop = false;
            // 
            // tableLayoutPanel8
            // 
            resources.ApplyResources(this.tableLayoutPanel8, "tableLayoutPanel8");
            this.tableLayoutPanel8.Controls.Add(this.optModeAccuracy, 0, 2);
            this.tableLayoutPanel8.Controls.Add(this.optModeSpeed, 0, 1);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            // 
            // optModeAccuracy
            // 
            resources.ApplyResources(this.optModeAccuracy, "optModeAccuracy");
            this.optModeAccuracy.Checked = false;
            this.optModeAccuracy.Name = "optModeAccuracy";
            // 
            // optModeAccuracy.RootElement
            // 
            this.optModeAccuracy.RootElement.AccessibleDescription = resources.GetString("optModeAccuracy.RootElement.AccessibleDescription");
            this.optModeAccuracy.RootElement.AccessibleName = resources.GetString("optModeAccuracy.RootElement.AccessibleName");
            this.optModeAccuracy.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("optModeAccuracy.RootElement.Alignment")));
            this.optModeAccuracy.RootElement.AngleTransform = ((float)(resources.GetObject("optModeAccuracy.RootElement.AngleTransform")));
            this.optModeAccuracy.RootElement.FlipText = ((bool)(resources.GetObject("optModeAccuracy.RootElement.FlipText")));
            this.optModeAccuracy.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("optModeAccuracy.RootElement.Margin")));
            this.optModeAccuracy.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("optModeAccuracy.RootElement.Padding")));
            this.optModeAccuracy.RootElement.Text = resources.GetString("optModeAccuracy.RootElement.Text");
            this.optModeAccuracy.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("optModeAccuracy.RootElement.TextOrientation")));
            this.optModeAccuracy.CheckedChanged += new System.EventHandler(this.optModeAccuracy_CheckedChanged);
            // 
            // optModeSpeed
            // 
            resources.ApplyResources(this.optModeSpeed, "optModeSpeed");
            this.optModeSpeed.Checked = false;
            this.optModeSpeed.Name = "optModeSpeed";
            // 
            // optModeSpeed.RootElement
            // 
            this.optModeSpeed.RootElement.AccessibleDescription = resources.GetString("optModeSpeed.RootElement.AccessibleDescription");
            this.optModeSpeed.RootElement.AccessibleName = resources.GetString("optModeSpeed.RootElement.AccessibleName");
            this.optModeSpeed.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("optModeSpeed.RootElement.Alignment")));
            this.optModeSpeed.RootElement.AngleTransform = ((float)(resources.GetObject("optModeSpeed.RootElement.AngleTransform")));
            this.optModeSpeed.RootElement.FlipText = ((bool)(resources.GetObject("optModeSpeed.RootElement.FlipText")));
            this.optModeSpeed.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("optModeSpeed.RootElement.Margin")));
            this.optModeSpeed.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("optModeSpeed.RootElement.Padding")));
            this.optModeSpeed.RootElement.Text = resources.GetString("optModeSpeed.RootElement.Text");
            this.optModeSpeed.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("optModeSpeed.RootElement.TextOrientation")));
            this.optModeSpeed.CheckedChanged += new System.EventHandler(this.optModeSpeed_CheckedChanged);
            // 
            // grpSelectedConfusion
            // 
            this.grpSelectedConfusion.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpSelectedConfusion.Controls.Add(this.tableLayoutPanel6);
            resources.ApplyResources(this.grpSelectedConfusion, "grpSelectedConfusion");
            this.grpSelectedConfusion.Name = "grpSelectedConfusion";
            // 
            // grpSelectedConfusion.RootElement
            // 
            this.grpSelectedConfusion.RootElement.AccessibleDescription = resources.GetString("grpSelectedConfusion.RootElement.AccessibleDescription");
            this.grpSelectedConfusion.RootElement.AccessibleName = resources.GetString("grpSelectedConfusion.RootElement.AccessibleName");
            this.grpSelectedConfusion.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("grpSelectedConfusion.RootElement.Alignment")));
            this.grpSelectedConfusion.RootElement.AngleTransform = ((float)(resources.GetObject("grpSelectedConfusion.RootElement.AngleTransform")));
            this.grpSelectedConfusion.RootElement.FlipText = ((bool)(resources.GetObject("grpSelectedConfusion.RootElement.FlipText")));
            this.grpSelectedConfusion.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("grpSelectedConfusion.RootElement.Margin")));
            this.grpSelectedConfusion.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpSelectedConfusion.RootElement.Padding")));
            this.grpSelectedConfusion.RootElement.Text = resources.GetString("grpSelectedConfusion.RootElement.Text");
            this.grpSelectedConfusion.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("grpSelectedConfusion.RootElement.TextOrientation")));
            this.grpSelectedConfusion.TabStop = false;
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel7, 0, 3);
            this.tableLayoutPanel6.Controls.Add(this.picSelectedChar1, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.txtSelectedConfusionLabel2, 2, 1);
            this.tableLayoutPanel6.Controls.Add(this.picSelectedChar2, 2, 0);
            this.tableLayoutPanel6.Controls.Add(this.txtSelectedConfusionLabel1, 0, 1);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel6.SetColumnSpan(this.tableLayoutPanel7, 3);
            this.tableLayoutPanel7.Controls.Add(this.lblScore, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.txtSelectedConfusionScore, 2, 0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // lblScore
            // 
            resources.ApplyResources(this.lblScore, "lblScore");
            this.lblScore.Name = "lblScore";
            // 
            // txtSelectedConfusionScore
            // 
            resources.ApplyResources(this.txtSelectedConfusionScore, "txtSelectedConfusionScore");
            this.txtSelectedConfusionScore.Name = "txtSelectedConfusionScore";
            this.txtSelectedConfusionScore.ReadOnly = true;
            // 
            // picSelectedChar1
            // 
            this.picSelectedChar1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.picSelectedChar1, "picSelectedChar1");
            this.picSelectedChar1.Name = "picSelectedChar1";
            this.picSelectedChar1.TabStop = false;
            // 
            // txtSelectedConfusionLabel2
            // 
            resources.ApplyResources(this.txtSelectedConfusionLabel2, "txtSelectedConfusionLabel2");
            this.txtSelectedConfusionLabel2.Name = "txtSelectedConfusionLabel2";
            this.txtSelectedConfusionLabel2.ReadOnly = true;
            // 
            // picSelectedChar2
            // 
            this.picSelectedChar2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.picSelectedChar2, "picSelectedChar2");
            this.picSelectedChar2.Name = "picSelectedChar2";
            this.picSelectedChar2.TabStop = false;
            // 
            // txtSelectedConfusionLabel1
            // 
            resources.ApplyResources(this.txtSelectedConfusionLabel1, "txtSelectedConfusionLabel1");
            this.txtSelectedConfusionLabel1.Name = "txtSelectedConfusionLabel1";
            this.txtSelectedConfusionLabel1.ReadOnly = true;
            // 
            // gridConfusionMatrix
            // 
            this.gridConfusionMatrix.AllowUserToAddRows = false;
            this.gridConfusionMatrix.AllowUserToDeleteRows = false;
            this.gridConfusionMatrix.AllowUserToResizeColumns = false;
            this.gridConfusionMatrix.AllowUserToResizeRows = false;
            this.gridConfusionMatrix.BackgroundColor = System.Drawing.SystemColors.Control;
            this.gridConfusionMatrix.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridConfusionMatrix.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridConfusionMatrix.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.HotTrack;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridConfusionMatrix.DefaultCellStyle = dataGridViewCellStyle2;
            resources.ApplyResources(this.gridConfusionMatrix, "gridConfusionMatrix");
            this.gridConfusionMatrix.MultiSelect = false;
            this.gridConfusionMatrix.Name = "gridConfusionMatrix";
            this.gridConfusionMatrix.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridConfusionMatrix.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.gridConfusionMatrix.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.gridConfusionMatrix.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridConfusionMatrix.ShowCellErrors = false;
            this.gridConfusionMatrix.ShowCellToolTips = false;
            this.gridConfusionMatrix.ShowEditingIcon = false;
            this.gridConfusionMatrix.ShowRowErrors = false;
            this.gridConfusionMatrix.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.gridConfusionMatrix_RowPostPaint);
            this.gridConfusionMatrix.SelectionChanged += new System.EventHandler(this.gridConfusionMatrix_SelectionChanged);
            // 
            // solmetorImageEditor1
            // 
            this.solmetorImageEditor1.AllowBinaryDrawingOnly = true;
            this.solmetorImageEditor1.CurrentImage = null;
            this.solmetorImageEditor1.CurrentOcvSpecificCharacterObject = null;
            resources.ApplyResources(this.solmetorImageEditor1, "solmetorImageEditor1");
            this.solmetorImageEditor1.ImageIsReadOnly = true;
            this.solmetorImageEditor1.Name = "solmetorImageEditor1";
            this.solmetorImageEditor1.OverrideSaveChangesPrompt = false;
            // 
            // OmniFontTrainCtl
            // 
            this.Controls.Add(this.tabCategories);
            this.Name = "OmniFontTrainCtl";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.lstFontImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabCategories)).EndInit();
            this.tabCategories.ResumeLayout(false);
            this.tabPageTraining.ResumeLayout(false);
            this.tblTraining.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpSegmentAdjustments)).EndInit();
            this.grpSegmentAdjustments.ResumeLayout(false);
            this.tblSegmentAdjustments.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnModify)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteSegment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRelabelSegment)).EndInit();
            this.tableLayoutPanel14.ResumeLayout(false);
            this.tableLayoutPanel14.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpTrainCharacters)).EndInit();
            this.grpTrainCharacters.ResumeLayout(false);
            this.tblTrainCharacters.ResumeLayout(false);
            this.tblTrainCharacters.PerformLayout();
            this.tableLayoutPanel18.ResumeLayout(false);
            this.tableLayoutPanel18.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optTrainNewCharsOnly)).EndInit();
            this.tableLayoutPanel16.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnRegion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSegment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAddToFont)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optTrainAllChars)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPolarity)).EndInit();
            this.grpPolarity.ResumeLayout(false);
            this.tableLayoutPanel15.ResumeLayout(false);
            this.tableLayoutPanel15.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optLightOnDark)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optDarkOnLight)).EndInit();
            this.tabImageReference.ResumeLayout(false);
            this.tblImageReference.ResumeLayout(false);
            this.tblImageReference.PerformLayout();
            this.tblImageReferenceData.ResumeLayout(false);
            this.tblImageReferenceData.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboImageReference)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnStartStopLive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSelectReferenceImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnOpenImage)).EndInit();
            this.tabPageFontCharacters.ResumeLayout(false);
            this.tblFontCharacters.ResumeLayout(false);
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel9.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpModelInstance)).EndInit();
            this.grpModelInstance.ResumeLayout(false);
            this.tblEditCharacter.ResumeLayout(false);
            this.tblEditCharacter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRelabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEnable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnRebuildModel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDeleteAll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeCharacterLabels)).EndInit();
            this.tabConfusionMatrix.ResumeLayout(false);
            this.tblConfusionMatrix.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numConfusionThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpScoringMode)).EndInit();
            this.grpScoringMode.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.optModeAccuracy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optModeSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSelectedConfusion)).EndInit();
            this.grpSelectedConfusion.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSelectedChar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSelectedChar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridConfusionMatrix)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
