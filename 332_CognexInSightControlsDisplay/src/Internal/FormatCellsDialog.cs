/*
 * Provides the modal dialog that edits formatting for the selected cells of a display: decimal
 * places, a cell picture, font and colors, alignment, lock and password protection, and line width
 * and text scale mode. The dialog is a passive view. Each control event is forwarded to
 * FormatCellsController, and the controller writes values back through the public properties. Most
 * of those setters unhook the control's handler while writing, so the write does not echo back to
 * the controller. Assigning Display collects the selection state and calls the controller's Init.
 * Closing with OK asks the controller to validate, and the close is cancelled if it refuses.
 */
#nullable disable warnings
using Cognex.InSight.Cell;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Internal;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.Display.Internal {
    /// <summary>
    /// The panel containing the user's full control of pretty and
    /// protection formatting.
    /// </summary>
    /// <remarks>
    /// This class handles all of its operations via its controller class. This
    /// ensures that nothing too functional gets mixed into the user interface.
    /// </remarks>
    /// <seealso cref="FormatCellsController"/>
    internal class FormatCellsDialog : Cognex.InSight.Controls.UI.Dialog, IFormatCellsView,
        Cognex.InSight.Controls.UI.Behavior.ITabOrderProvider, Cognex.InSight.Controls.UI.Behavior.IHaveLayoutConstraints {
        /// <summary>
        /// the controller for this user interface
        /// </summary>
        /// <remarks>
        /// This must be readonly so that the compiler can prevent us
        /// from assigning to this variable outside the constructor.
        /// </remarks>
        readonly FormatCellsController mController;

        /// <summary>
        /// Display whose selected range is being formatted. It is set through the Display property,
        /// and ApplyFormats reads it again, so it must be assigned before formats are applied.
        /// </summary>
        private SolmetorInSightDisplay mDisplay;

        /// <summary>
        /// Container that owns toolTip1 and errorProvider, which are created with it in
        /// InitializeComponent. Disposing it disposes both.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Cognex.InSight.Controls.UI.TabControl tabControl;
        private Telerik.WinControls.UI.RadPageViewPage tabNumber;
        private Telerik.WinControls.UI.RadPageViewPage tabAlignment;
        private Telerik.WinControls.UI.RadPageViewPage tabFont;
        private Telerik.WinControls.UI.RadPageViewPage tabProtection;
        private System.Windows.Forms.TextBox txtFontStyle;
        private System.Windows.Forms.TextBox txtFont;
        private System.Windows.Forms.Label lblFontStyle;
        private System.Windows.Forms.Label lblFont;
        private System.Windows.Forms.ListBox lstFonts;
        private System.Windows.Forms.ListBox lstFontStyles;
        private Cognex.InSight.Controls.UI.GroupBox grpPreview;
        private System.Windows.Forms.Label lblPreview;
        private Cognex.InSight.Controls.UI.DropDownList cboForeColor;
        private System.Windows.Forms.Label lblForeColor;
        private System.Windows.Forms.Label lblBackColor;
        private Cognex.InSight.Controls.UI.DropDownList cboBackColor;
        private Cognex.InSight.Controls.UI.CheckBox chkDefaultFont;
        private Cognex.InSight.Controls.UI.CheckBox chkLocked;
        private System.Windows.Forms.Label lblProtectionHelp;
        private Cognex.InSight.Controls.UI.GroupBox grpTextAlignment;
        private System.Windows.Forms.Label lblHorizontalAlignment;
        private Cognex.InSight.Controls.UI.DropDownList cboHorizontalAlignment;
        private Cognex.InSight.Controls.UI.NumericEdit updDecimalPlaces;
        private System.Windows.Forms.Label lblDecimalPlaces;
        private System.Windows.Forms.ListBox lstFontSizes;
        private System.Windows.Forms.TextBox txtFontSize;
        private System.Windows.Forms.Label lblFontSize;
        private System.Windows.Forms.ToolTip toolTip1;
        private Telerik.WinControls.UI.RadPageViewPage tabPicture;
        private System.Windows.Forms.OpenFileDialog openPictureDialog;
        private System.Windows.Forms.Label lblVerticalAlignment;
        private Cognex.InSight.Controls.UI.DropDownList cboVerticalAlignment;
        private System.Windows.Forms.Label lblPictureScale;
        private System.Windows.Forms.Panel pnlPicture;
        private System.Windows.Forms.TextBox txtPictureUri;
        private Cognex.InSight.Controls.UI.Button btnPictureDelete;
        private Cognex.InSight.Controls.UI.Button btnPictureLink;
        private Cognex.InSight.Controls.UI.Button btnPictureOpen;
        private System.Windows.Forms.Label lblPictureScalePercent;
        private Cognex.InSight.Controls.UI.NumericEdit numPictureScale;
        private System.Windows.Forms.Label lblPictureSize;
        private System.Windows.Forms.Label lblPictureScaledSize;
        private Telerik.WinControls.UI.RadPageViewPage tabGraphics;
        private System.Windows.Forms.Label lblLineWidth;
        private Cognex.InSight.Controls.UI.NumericEdit updLineWidth;
        private Cognex.InSight.Controls.UI.GroupBox grpIPProtection;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtVerifyPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblVerifyPassword;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Label lblTextScaleMode;
        private Cognex.InSight.Controls.UI.DropDownList cboTextScaleMode;
        private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkCancel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel14;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel15;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                // openPictureDialog is not registered with components, so it has to be disposed
                // here separately or it would outlive the form.
                if (openPictureDialog != null) {
                    openPictureDialog.Dispose();
                }
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree, applies localized layout and text from resources, and wires the
        /// event handlers. The order of the pages added to tabControl fixes the indices used by
        /// CurrentTab and OnTabChanged: Number 0, Picture 1, Font 2, Alignment 3, Protection 4,
        /// Graphics 5.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormatCellsDialog));
            this.tabControl = new Cognex.InSight.Controls.UI.TabControl();
            this.tabNumber = new Telerik.WinControls.UI.RadPageViewPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.lblDecimalPlaces = new System.Windows.Forms.Label();
            this.updDecimalPlaces = new Cognex.InSight.Controls.UI.NumericEdit();
            this.tabPicture = new Telerik.WinControls.UI.RadPageViewPage();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.txtPictureUri = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.btnPictureOpen = new Cognex.InSight.Controls.UI.Button();
            this.btnPictureLink = new Cognex.InSight.Controls.UI.Button();
            this.btnPictureDelete = new Cognex.InSight.Controls.UI.Button();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.lblPictureScale = new System.Windows.Forms.Label();
            this.numPictureScale = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblPictureScalePercent = new System.Windows.Forms.Label();
            this.pnlPicture = new System.Windows.Forms.Panel();
            this.lblPictureScaledSize = new System.Windows.Forms.Label();
            this.lblPictureSize = new System.Windows.Forms.Label();
            this.tabFont = new Telerik.WinControls.UI.RadPageViewPage();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel9 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.lblForeColor = new System.Windows.Forms.Label();
            this.cboForeColor = new Cognex.InSight.Controls.UI.DropDownList();
            this.cboBackColor = new Cognex.InSight.Controls.UI.DropDownList();
            this.chkDefaultFont = new Cognex.InSight.Controls.UI.CheckBox();
            this.lblBackColor = new System.Windows.Forms.Label();
            this.grpPreview = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.lblPreview = new System.Windows.Forms.Label();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.lblFont = new System.Windows.Forms.Label();
            this.lblFontStyle = new System.Windows.Forms.Label();
            this.lblFontSize = new System.Windows.Forms.Label();
            this.txtFontSize = new System.Windows.Forms.TextBox();
            this.lstFontSizes = new System.Windows.Forms.ListBox();
            this.txtFontStyle = new System.Windows.Forms.TextBox();
            this.lstFontStyles = new System.Windows.Forms.ListBox();
            this.lstFonts = new System.Windows.Forms.ListBox();
            this.txtFont = new System.Windows.Forms.TextBox();
            this.tabAlignment = new Telerik.WinControls.UI.RadPageViewPage();
            this.tableLayoutPanel11 = new System.Windows.Forms.TableLayoutPanel();
            this.grpTextAlignment = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel12 = new System.Windows.Forms.TableLayoutPanel();
            this.cboVerticalAlignment = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblVerticalAlignment = new System.Windows.Forms.Label();
            this.lblHorizontalAlignment = new System.Windows.Forms.Label();
            this.cboHorizontalAlignment = new Cognex.InSight.Controls.UI.DropDownList();
            this.tabProtection = new Telerik.WinControls.UI.RadPageViewPage();
            this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
            this.chkLocked = new Cognex.InSight.Controls.UI.CheckBox();
            this.grpIPProtection = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel14 = new System.Windows.Forms.TableLayoutPanel();
            this.txtVerifyPassword = new System.Windows.Forms.TextBox();
            this.lblVerifyPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblProtectionHelp = new System.Windows.Forms.Label();
            this.tabGraphics = new Telerik.WinControls.UI.RadPageViewPage();
            this.tableLayoutPanel15 = new System.Windows.Forms.TableLayoutPanel();
            this.lblLineWidth = new System.Windows.Forms.Label();
            this.cboTextScaleMode = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblTextScaleMode = new System.Windows.Forms.Label();
            this.updLineWidth = new Cognex.InSight.Controls.UI.NumericEdit();
            this.openPictureDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabNumber.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updDecimalPlaces)).BeginInit();
            this.tabPicture.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPictureOpen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPictureLink)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPictureDelete)).BeginInit();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPictureScale)).BeginInit();
            this.tabFont.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanel9.SuspendLayout();
            this.tableLayoutPanel8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboForeColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBackColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDefaultFont)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPreview)).BeginInit();
            this.grpPreview.SuspendLayout();
            this.tableLayoutPanel10.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.tabAlignment.SuspendLayout();
            this.tableLayoutPanel11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpTextAlignment)).BeginInit();
            this.grpTextAlignment.SuspendLayout();
            this.tableLayoutPanel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboVerticalAlignment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboHorizontalAlignment)).BeginInit();
            this.tabProtection.SuspendLayout();
            this.tableLayoutPanel13.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkLocked)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpIPProtection)).BeginInit();
            this.grpIPProtection.SuspendLayout();
            this.tableLayoutPanel14.SuspendLayout();
            this.tabGraphics.SuspendLayout();
            this.tableLayoutPanel15.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboTextScaleMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updLineWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabNumber);
            this.tabControl.Controls.Add(this.tabPicture);
            this.tabControl.Controls.Add(this.tabFont);
            this.tabControl.Controls.Add(this.tabAlignment);
            this.tabControl.Controls.Add(this.tabProtection);
            this.tabControl.Controls.Add(this.tabGraphics);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedPage = this.tabProtection;
            this.tabControl.StripButtons = ~Telerik.WinControls.UI.StripViewButtons.None;
            this.tabControl.SelectedPageChanged += new System.EventHandler(this.tabControl_SelectedPageChanged);
            // 
            // tabNumber
            // 
            this.tabNumber.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.tabNumber, "tabNumber");
            this.tabNumber.Name = "tabNumber";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.lblDecimalPlaces, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.updDecimalPlaces, 2, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // lblDecimalPlaces
            // 
            resources.ApplyResources(this.lblDecimalPlaces, "lblDecimalPlaces");
            this.lblDecimalPlaces.Name = "lblDecimalPlaces";
            // 
            // updDecimalPlaces
            // 
            resources.ApplyResources(this.updDecimalPlaces, "updDecimalPlaces");
            this.updDecimalPlaces.Maximum = new decimal(new int[] { 6, 0, 0, 0 });
            this.updDecimalPlaces.Name = "updDecimalPlaces";
            this.updDecimalPlaces.TabStop = false;
            this.updDecimalPlaces.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.updDecimalPlaces.ValueChanged += new System.EventHandler(this.updDecimalPlaces_ValueChanged);
            this.updDecimalPlaces.Leave += new System.EventHandler(this.updDecimalPlaces_Leave);
            // 
            // tabPicture
            // 
            this.tabPicture.Controls.Add(this.tableLayoutPanel3);
            this.tabPicture.Controls.Add(this.lblPictureScaledSize);
            this.tabPicture.Controls.Add(this.lblPictureSize);
            resources.ApplyResources(this.tabPicture, "tabPicture");
            this.tabPicture.Name = "tabPicture";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.txtPictureUri, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel4, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel5, 0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // txtPictureUri
            // 
            resources.ApplyResources(this.txtPictureUri, "txtPictureUri");
            this.txtPictureUri.BackColor = System.Drawing.SystemColors.Window;
            this.txtPictureUri.Name = "txtPictureUri";
            this.txtPictureUri.TextChanged += new System.EventHandler(this.txtPictureUri_TextChanged);
            this.txtPictureUri.Leave += new System.EventHandler(this.txtPictureUri_Leave);
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.btnPictureOpen, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.btnPictureLink, 2, 0);
            this.tableLayoutPanel4.Controls.Add(this.btnPictureDelete, 3, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // btnPictureOpen
            // 
            resources.ApplyResources(this.btnPictureOpen, "btnPictureOpen");
            this.btnPictureOpen.Name = "btnPictureOpen";
            this.btnPictureOpen.RootElement.MaxSize = new System.Drawing.Size(74, 24);
            this.btnPictureOpen.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnPictureOpen.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnPictureOpen.RootElement.Padding")));
            this.btnPictureOpen.Click += new System.EventHandler(this.btnPictureOpen_Click);
            // 
            // btnPictureLink
            // 
            resources.ApplyResources(this.btnPictureLink, "btnPictureLink");
            this.btnPictureLink.Name = "btnPictureLink";
            this.btnPictureLink.RootElement.MaxSize = new System.Drawing.Size(74, 24);
            this.btnPictureLink.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnPictureLink.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnPictureLink.RootElement.Padding")));
            this.btnPictureLink.Click += new System.EventHandler(this.btnPictureLink_Click);
            // 
            // btnPictureDelete
            // 
            resources.ApplyResources(this.btnPictureDelete, "btnPictureDelete");
            this.btnPictureDelete.Name = "btnPictureDelete";
            this.btnPictureDelete.RootElement.MaxSize = new System.Drawing.Size(74, 24);
            this.btnPictureDelete.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnPictureDelete.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("btnPictureDelete.RootElement.Padding")));
            this.btnPictureDelete.Click += new System.EventHandler(this.btnPictureDelete_Click);
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.lblPictureScale, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.numPictureScale, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.lblPictureScalePercent, 2, 1);
            this.tableLayoutPanel5.Controls.Add(this.pnlPicture, 0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // lblPictureScale
            // 
            resources.ApplyResources(this.lblPictureScale, "lblPictureScale");
            this.lblPictureScale.Name = "lblPictureScale";
            // 
            // numPictureScale
            // 
            resources.ApplyResources(this.numPictureScale, "numPictureScale");
            this.numPictureScale.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.numPictureScale.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numPictureScale.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numPictureScale.Name = "numPictureScale";
            this.numPictureScale.RootElement.MaxSize = new System.Drawing.Size(64, 20);
            this.numPictureScale.RootElement.MinSize = new System.Drawing.Size(64, 20);
            this.numPictureScale.TabStop = false;
            this.numPictureScale.Value = new decimal(new int[] { 100, 0, 0, 0 });
            // 
            // lblPictureScalePercent
            // 
            resources.ApplyResources(this.lblPictureScalePercent, "lblPictureScalePercent");
            this.lblPictureScalePercent.Name = "lblPictureScalePercent";
            // 
            // pnlPicture
            // 
            resources.ApplyResources(this.pnlPicture, "pnlPicture");
            this.pnlPicture.Name = "pnlPicture";
            this.tableLayoutPanel5.SetRowSpan(this.pnlPicture, 3);
            this.pnlPicture.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPicture_Paint);
            // 
            // lblPictureScaledSize
            // 
            resources.ApplyResources(this.lblPictureScaledSize, "lblPictureScaledSize");
            this.lblPictureScaledSize.Name = "lblPictureScaledSize";
            // 
            // lblPictureSize
            // 
            resources.ApplyResources(this.lblPictureSize, "lblPictureSize");
            this.lblPictureSize.Name = "lblPictureSize";
            // 
            // tabFont
            // 
            this.tabFont.Controls.Add(this.tableLayoutPanel6);
            resources.ApplyResources(this.tabFont, "tabFont");
            this.tabFont.Name = "tabFont";
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel9, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.tableLayoutPanel7, 0, 0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // tableLayoutPanel9
            // 
            resources.ApplyResources(this.tableLayoutPanel9, "tableLayoutPanel9");
            this.tableLayoutPanel9.Controls.Add(this.tableLayoutPanel8, 0, 0);
            this.tableLayoutPanel9.Controls.Add(this.grpPreview, 1, 0);
            this.tableLayoutPanel9.Name = "tableLayoutPanel9";
            // 
            // tableLayoutPanel8
            // 
            resources.ApplyResources(this.tableLayoutPanel8, "tableLayoutPanel8");
            this.tableLayoutPanel8.Controls.Add(this.lblForeColor, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.cboForeColor, 0, 1);
            this.tableLayoutPanel8.Controls.Add(this.cboBackColor, 0, 4);
            this.tableLayoutPanel8.Controls.Add(this.chkDefaultFont, 0, 5);
            this.tableLayoutPanel8.Controls.Add(this.lblBackColor, 0, 3);
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            // 
            // lblForeColor
            // 
            resources.ApplyResources(this.lblForeColor, "lblForeColor");
            this.lblForeColor.Name = "lblForeColor";
            // 
            // cboForeColor
            // 
            resources.ApplyResources(this.cboForeColor, "cboForeColor");
            this.cboForeColor.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboForeColor.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboForeColor.Name = "cboForeColor";
            this.cboForeColor.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboForeColor.SelectedTextValue = null;
            this.cboForeColor.SuspendSelectionEvents = false;
            this.cboForeColor.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboForeColor_SelectedIndexChanged);
            // 
            // cboBackColor
            // 
            resources.ApplyResources(this.cboBackColor, "cboBackColor");
            this.cboBackColor.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboBackColor.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboBackColor.Name = "cboBackColor";
            this.cboBackColor.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboBackColor.SelectedTextValue = null;
            this.cboBackColor.SuspendSelectionEvents = false;
            this.cboBackColor.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboBackColor_SelectedIndexChanged);
            // 
            // chkDefaultFont
            // 
            resources.ApplyResources(this.chkDefaultFont, "chkDefaultFont");
            this.chkDefaultFont.CausesValidation = false;
            this.chkDefaultFont.Name = "chkDefaultFont";
            this.chkDefaultFont.ToggleState = Telerik.WinControls.Enumerations.ToggleState.On;
            this.chkDefaultFont.CheckedChanged += new System.EventHandler(this.chkNormalFont_CheckedChanged);
            // 
            // lblBackColor
            // 
            resources.ApplyResources(this.lblBackColor, "lblBackColor");
            this.lblBackColor.Name = "lblBackColor";
            // 
            // grpPreview
            // 
            this.grpPreview.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpPreview.Controls.Add(this.tableLayoutPanel10);
            resources.ApplyResources(this.grpPreview, "grpPreview");
            this.grpPreview.Name = "grpPreview";
            this.grpPreview.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpPreview.RootElement.Padding")));
            this.grpPreview.TabStop = false;
            // 
            // tableLayoutPanel10
            // 
            resources.ApplyResources(this.tableLayoutPanel10, "tableLayoutPanel10");
            this.tableLayoutPanel10.Controls.Add(this.lblPreview, 0, 0);
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            // 
            // lblPreview
            // 
            this.lblPreview.BackColor = System.Drawing.SystemColors.Window;
            this.lblPreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblPreview, "lblPreview");
            this.lblPreview.Name = "lblPreview";
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.Controls.Add(this.lblFont, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.lblFontStyle, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.lblFontSize, 2, 0);
            this.tableLayoutPanel7.Controls.Add(this.txtFontSize, 2, 1);
            this.tableLayoutPanel7.Controls.Add(this.lstFontSizes, 2, 2);
            this.tableLayoutPanel7.Controls.Add(this.txtFontStyle, 1, 1);
            this.tableLayoutPanel7.Controls.Add(this.lstFontStyles, 1, 2);
            this.tableLayoutPanel7.Controls.Add(this.lstFonts, 0, 2);
            this.tableLayoutPanel7.Controls.Add(this.txtFont, 0, 1);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // lblFont
            // 
            resources.ApplyResources(this.lblFont, "lblFont");
            this.lblFont.Name = "lblFont";
            // 
            // lblFontStyle
            // 
            resources.ApplyResources(this.lblFontStyle, "lblFontStyle");
            this.lblFontStyle.Name = "lblFontStyle";
            // 
            // lblFontSize
            // 
            resources.ApplyResources(this.lblFontSize, "lblFontSize");
            this.lblFontSize.Name = "lblFontSize";
            // 
            // txtFontSize
            // 
            resources.ApplyResources(this.txtFontSize, "txtFontSize");
            this.txtFontSize.Name = "txtFontSize";
            this.txtFontSize.TextChanged += new System.EventHandler(this.txtFontSize_TextChanged);
            this.txtFontSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFontSize_KeyPress);
            // 
            // lstFontSizes
            // 
            this.lstFontSizes.CausesValidation = false;
            resources.ApplyResources(this.lstFontSizes, "lstFontSizes");
            this.lstFontSizes.Name = "lstFontSizes";
            this.lstFontSizes.SelectedIndexChanged += new System.EventHandler(this.lstFontSizes_SelectedIndexChanged);
            // 
            // txtFontStyle
            // 
            resources.ApplyResources(this.txtFontStyle, "txtFontStyle");
            this.txtFontStyle.Name = "txtFontStyle";
            this.txtFontStyle.TextChanged += new System.EventHandler(this.txtFontStyle_TextChanged);
            // 
            // lstFontStyles
            // 
            this.lstFontStyles.CausesValidation = false;
            resources.ApplyResources(this.lstFontStyles, "lstFontStyles");
            this.lstFontStyles.Name = "lstFontStyles";
            this.lstFontStyles.SelectedIndexChanged += new System.EventHandler(this.lstFontStyles_SelectedIndexChanged);
            // 
            // lstFonts
            // 
            this.lstFonts.CausesValidation = false;
            resources.ApplyResources(this.lstFonts, "lstFonts");
            this.lstFonts.Name = "lstFonts";
            this.lstFonts.SelectedIndexChanged += new System.EventHandler(this.lstFonts_SelectedIndexChanged);
            // 
            // txtFont
            // 
            resources.ApplyResources(this.txtFont, "txtFont");
            this.txtFont.Name = "txtFont";
            this.txtFont.TextChanged += new System.EventHandler(this.txtFont_TextChanged);
            // 
            // tabAlignment
            // 
            this.tabAlignment.Controls.Add(this.tableLayoutPanel11);
            resources.ApplyResources(this.tabAlignment, "tabAlignment");
            this.tabAlignment.Name = "tabAlignment";
            // 
            // tableLayoutPanel11
            // 
            resources.ApplyResources(this.tableLayoutPanel11, "tableLayoutPanel11");
            this.tableLayoutPanel11.Controls.Add(this.grpTextAlignment, 0, 0);
            this.tableLayoutPanel11.Name = "tableLayoutPanel11";
            // 
            // grpTextAlignment
            // 
            this.grpTextAlignment.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpTextAlignment.Controls.Add(this.tableLayoutPanel12);
            resources.ApplyResources(this.grpTextAlignment, "grpTextAlignment");
            this.grpTextAlignment.Name = "grpTextAlignment";
            this.grpTextAlignment.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpTextAlignment.RootElement.Padding")));
            this.grpTextAlignment.TabStop = false;
            // 
            // tableLayoutPanel12
            // 
            resources.ApplyResources(this.tableLayoutPanel12, "tableLayoutPanel12");
            this.tableLayoutPanel12.Controls.Add(this.cboVerticalAlignment, 0, 4);
            this.tableLayoutPanel12.Controls.Add(this.lblVerticalAlignment, 0, 3);
            this.tableLayoutPanel12.Controls.Add(this.lblHorizontalAlignment, 0, 0);
            this.tableLayoutPanel12.Controls.Add(this.cboHorizontalAlignment, 0, 1);
            this.tableLayoutPanel12.Name = "tableLayoutPanel12";
            // 
            // cboVerticalAlignment
            // 
            resources.ApplyResources(this.cboVerticalAlignment, "cboVerticalAlignment");
            this.cboVerticalAlignment.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboVerticalAlignment.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboVerticalAlignment.Name = "cboVerticalAlignment";
            this.cboVerticalAlignment.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboVerticalAlignment.SelectedTextValue = null;
            this.cboVerticalAlignment.SuspendSelectionEvents = false;
            // 
            // lblVerticalAlignment
            // 
            resources.ApplyResources(this.lblVerticalAlignment, "lblVerticalAlignment");
            this.lblVerticalAlignment.Name = "lblVerticalAlignment";
            // 
            // lblHorizontalAlignment
            // 
            resources.ApplyResources(this.lblHorizontalAlignment, "lblHorizontalAlignment");
            this.lblHorizontalAlignment.Name = "lblHorizontalAlignment";
            // 
            // cboHorizontalAlignment
            // 
            resources.ApplyResources(this.cboHorizontalAlignment, "cboHorizontalAlignment");
            this.cboHorizontalAlignment.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboHorizontalAlignment.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboHorizontalAlignment.Name = "cboHorizontalAlignment";
            this.cboHorizontalAlignment.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboHorizontalAlignment.SelectedTextValue = null;
            this.cboHorizontalAlignment.SuspendSelectionEvents = false;
            // 
            // tabProtection
            // 
            this.tabProtection.Controls.Add(this.tableLayoutPanel13);
            resources.ApplyResources(this.tabProtection, "tabProtection");
            this.tabProtection.Name = "tabProtection";
            // 
            // tableLayoutPanel13
            // 
            resources.ApplyResources(this.tableLayoutPanel13, "tableLayoutPanel13");
            this.tableLayoutPanel13.Controls.Add(this.chkLocked, 0, 1);
            this.tableLayoutPanel13.Controls.Add(this.grpIPProtection, 0, 5);
            this.tableLayoutPanel13.Controls.Add(this.lblProtectionHelp, 0, 3);
            this.tableLayoutPanel13.Name = "tableLayoutPanel13";
            // 
            // chkLocked
            // 
            resources.ApplyResources(this.chkLocked, "chkLocked");
            this.chkLocked.IsThreeState = true;
            this.chkLocked.Name = "chkLocked";
            this.chkLocked.CheckedChanged += new System.EventHandler(this.chkLocked_CheckedChanged);
            // 
            // grpIPProtection
            // 
            this.grpIPProtection.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpIPProtection.Controls.Add(this.tableLayoutPanel14);
            resources.ApplyResources(this.grpIPProtection, "grpIPProtection");
            this.grpIPProtection.Name = "grpIPProtection";
            this.grpIPProtection.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpIPProtection.RootElement.Padding")));
            this.grpIPProtection.TabStop = false;
            // 
            // tableLayoutPanel14
            // 
            resources.ApplyResources(this.tableLayoutPanel14, "tableLayoutPanel14");
            this.tableLayoutPanel14.Controls.Add(this.txtVerifyPassword, 2, 2);
            this.tableLayoutPanel14.Controls.Add(this.lblVerifyPassword, 0, 2);
            this.tableLayoutPanel14.Controls.Add(this.txtPassword, 2, 1);
            this.tableLayoutPanel14.Controls.Add(this.lblPassword, 0, 1);
            this.tableLayoutPanel14.Name = "tableLayoutPanel14";
            // 
            // txtVerifyPassword
            // 
            resources.ApplyResources(this.txtVerifyPassword, "txtVerifyPassword");
            this.txtVerifyPassword.Name = "txtVerifyPassword";
            this.txtVerifyPassword.UseSystemPasswordChar = true;
            this.txtVerifyPassword.TextChanged += new System.EventHandler(this.txtLicensingKey_TextChanged);
            // 
            // lblVerifyPassword
            // 
            resources.ApplyResources(this.lblVerifyPassword, "lblVerifyPassword");
            this.lblVerifyPassword.Name = "lblVerifyPassword";
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.TextChanged += new System.EventHandler(this.txtLicensingKey_TextChanged);
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // lblProtectionHelp
            // 
            resources.ApplyResources(this.lblProtectionHelp, "lblProtectionHelp");
            this.lblProtectionHelp.Name = "lblProtectionHelp";
            // 
            // tabGraphics
            // 
            this.tabGraphics.Controls.Add(this.tableLayoutPanel15);
            resources.ApplyResources(this.tabGraphics, "tabGraphics");
            this.tabGraphics.Name = "tabGraphics";
            // 
            // tableLayoutPanel15
            // 
            resources.ApplyResources(this.tableLayoutPanel15, "tableLayoutPanel15");
            this.tableLayoutPanel15.Controls.Add(this.lblLineWidth, 1, 1);
            this.tableLayoutPanel15.Controls.Add(this.cboTextScaleMode, 3, 3);
            this.tableLayoutPanel15.Controls.Add(this.lblTextScaleMode, 1, 3);
            this.tableLayoutPanel15.Controls.Add(this.updLineWidth, 3, 1);
            this.tableLayoutPanel15.Name = "tableLayoutPanel15";
            // 
            // lblLineWidth
            // 
            resources.ApplyResources(this.lblLineWidth, "lblLineWidth");
            this.lblLineWidth.Name = "lblLineWidth";
            // 
            // cboTextScaleMode
            // 
            resources.ApplyResources(this.cboTextScaleMode, "cboTextScaleMode");
            this.cboTextScaleMode.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboTextScaleMode.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboTextScaleMode.Name = "cboTextScaleMode";
            this.cboTextScaleMode.RootElement.MaxSize = new System.Drawing.Size(0, 20);
            this.cboTextScaleMode.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboTextScaleMode.SelectedTextValue = null;
            this.cboTextScaleMode.SuspendSelectionEvents = false;
            // 
            // lblTextScaleMode
            // 
            resources.ApplyResources(this.lblTextScaleMode, "lblTextScaleMode");
            this.lblTextScaleMode.Name = "lblTextScaleMode";
            // 
            // updLineWidth
            // 
            resources.ApplyResources(this.updLineWidth, "updLineWidth");
            this.updLineWidth.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.updLineWidth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.updLineWidth.Name = "updLineWidth";
            this.updLineWidth.RootElement.MaxSize = new System.Drawing.Size(0, 20);
            this.updLineWidth.RootElement.MinSize = new System.Drawing.Size(0, 20);
            this.updLineWidth.TabStop = false;
            this.updLineWidth.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.updLineWidth.ValueChanged += new System.EventHandler(this.updLineWidth_ValueChanged);
            this.updLineWidth.Leave += new System.EventHandler(this.updLineWidth_Leave);
            // 
            // openPictureDialog
            // 
            this.openPictureDialog.AddExtension = false;
            resources.ApplyResources(this.openPictureDialog, "openPictureDialog");
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // pnlOkCancel
            // 
            resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.OkayErrorProviderMessage = "";
            this.pnlOkCancel.OkayWarningProviderMessage = "";
            this.pnlOkCancel.OkErrorProviderMessage = "";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pnlOkCancel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tabControl, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // FormatCellsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormatCellsDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FormatCellsDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabNumber.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updDecimalPlaces)).EndInit();
            this.tabPicture.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnPictureOpen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPictureLink)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnPictureDelete)).EndInit();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPictureScale)).EndInit();
            this.tabFont.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel9.ResumeLayout(false);
            this.tableLayoutPanel8.ResumeLayout(false);
            this.tableLayoutPanel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboForeColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboBackColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkDefaultFont)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpPreview)).EndInit();
            this.grpPreview.ResumeLayout(false);
            this.tableLayoutPanel10.ResumeLayout(false);
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.tabAlignment.ResumeLayout(false);
            this.tableLayoutPanel11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grpTextAlignment)).EndInit();
            this.grpTextAlignment.ResumeLayout(false);
            this.tableLayoutPanel12.ResumeLayout(false);
            this.tableLayoutPanel12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboVerticalAlignment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboHorizontalAlignment)).EndInit();
            this.tabProtection.ResumeLayout(false);
            this.tableLayoutPanel13.ResumeLayout(false);
            this.tableLayoutPanel13.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkLocked)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpIPProtection)).EndInit();
            this.grpIPProtection.ResumeLayout(false);
            this.tableLayoutPanel14.ResumeLayout(false);
            this.tableLayoutPanel14.PerformLayout();
            this.tabGraphics.ResumeLayout(false);
            this.tableLayoutPanel15.ResumeLayout(false);
            this.tableLayoutPanel15.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboTextScaleMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updLineWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Shared setup, reached only through the public constructor via this(). mController is
        /// still null while this runs, so any handler that can fire during construction must check
        /// for null.
        /// </summary>
        private FormatCellsDialog() {
            InitializeComponent();

            InitializeDropDowns();
            // Widens the picture scale range set in the designer (1 to 10000 percent) to 1 to
            // 1,000,000,000 percent. Clamp reads these bounds.
            numPictureScale.Minimum = 1;
            numPictureScale.Maximum = 1000000000;
            // These handlers are attached after InitializeComponent, so the designer's initial
            // Value of 100 does not raise them.
            numPictureScale.ValueChanged += numPictureScale_ValueChanged;
            numPictureScale.Validating += numPictureScale_Validating;

            // Both color lists show a swatch image, built by CreateItem, in front of each color
            // name.
            cboForeColor.MoveImageAwayFromLeftEdge = true;
            cboBackColor.MoveImageAwayFromLeftEdge = true;
        }

        /// <summary>
        /// Fills the three drop-downs whose item positions are the indices exchanged with the
        /// controller. For example, horizontal alignment uses 0 General, 1 Left, 2 Center, 3 Right,
        /// and text scale mode uses 0 General, 1 Scale with Image, 2 Shrink Only, 3 Fixed. Each
        /// handler is attached only after its list is filled.
        /// </summary>
        private void InitializeDropDowns() {
            // cboHorizontalAlignment
            cboHorizontalAlignment.Items.Add(InSightDisplay.General);
            cboHorizontalAlignment.Items.Add(InSightDisplay.Left);
            cboHorizontalAlignment.Items.Add(InSightDisplay.Center);
            cboHorizontalAlignment.Items.Add(InSightDisplay.Right);
            cboHorizontalAlignment.SelectedIndexChanged += cboHorizontalAlignment_SelectedIndexChanged;

            // cboTextScaleMode
            cboTextScaleMode.Items.Add(InSightDisplay.General);
            cboTextScaleMode.Items.Add(InSightDisplay.Scale_with_Image);
            cboTextScaleMode.Items.Add(InSightDisplay.Shrink_Only);
            cboTextScaleMode.Items.Add(InSightDisplay.Fixed);
            cboTextScaleMode.SelectedIndexChanged += cboTextScaleMode_SelectedIndexChanged;

            // cboVerticalAlignment
            cboVerticalAlignment.Items.Add(InSightDisplay.General);
            cboVerticalAlignment.Items.Add(InSightDisplay.Top);
            cboVerticalAlignment.Items.Add(InSightDisplay.Center);
            cboVerticalAlignment.Items.Add(InSightDisplay.Bottom);
            cboVerticalAlignment.SelectedIndexChanged += cboVerticalAlignment_SelectedIndexChanged;
        }

        /// <summary>
        /// Keeps a percent value inside numPictureScale's bounds, so assigning Value cannot go out
        /// of range. For example, a factor of 0.004 becomes 0.4 percent and is raised to 1.
        /// </summary>
        private decimal Clamp(decimal scale) {
            return Math.Max(numPictureScale.Minimum, Math.Min(scale, numPictureScale.Maximum));
        }

        /// <summary>
        /// Precondition: sensorName must not be null, because Equals is called on it. "Cam1"
        /// produces the title "Cam1 - " followed by the resource title, and an empty name leaves
        /// the title unchanged.
        /// </summary>
        public FormatCellsDialog(string sensorName)
          : this() {
            string name = "";

            if (!sensorName.Equals("")) {
                name = sensorName + " - ";
            }

            this.Text = name + this.Text;

            // The controller is created last, once every control exists, and receives this dialog
            // as its view.
            mController = new FormatCellsController(this);
        }

        /// <summary>
        /// Builds a drop-down item labeled with the color name and showing a 15x15 swatch. The
        /// swatch is filled with Color.FromName, which gives a transparent fill for an unrecognized
        /// name. It is outlined by a black rectangle from 0 to 14 so the border fits inside the
        /// bitmap. The bitmap is handed to the item and is not disposed here.
        /// </summary>
        private RadListDataItem CreateItem(string colorName) {
            RadListDataItem item = new RadListDataItem(colorName);
            Color color = Color.FromName(colorName);
            Bitmap bmp = new Bitmap(15, 15);
            using (Graphics gr = Graphics.FromImage(bmp)) {
                gr.Clear(color);
                gr.DrawRectangle(Pens.Black, 0, 0, 14, 14);
            }

            item.Image = bmp;
            return item;
        }

        /// <summary>
        /// Overrides <c>Form.OnClosing</c> to short-circuit the closing of this
        /// dialog when things go awry.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e) {
            // Only an OK close is checked. If the controller's OnOk returns false, the close is
            // cancelled and the dialog stays open with the user's edits. Any other result closes
            // without consulting the controller.
            if (this.DialogResult == System.Windows.Forms.DialogResult.OK) {
                if (!mController.OnOk()) {
                    e.Cancel = true;
                }
            }

            base.OnClosing(e);
        }

        /// <summary>
        /// Assign the display that contains the selected cells to edit.
        /// </summary>
        /// <remarks>
        /// This will also set all the UI state for the format dialog.
        /// </remarks>
        public SolmetorInSightDisplay Display {
            get { return mDisplay; }
            // Reads everything the controller needs from the display and hands it to Init in one
            // call. A null value is stored but triggers no initialization.
            set {
                mDisplay = value;

                if (mDisplay != null) {
                    Size unscaledSize = mDisplay.GetUnscaledCellSize(mDisplay.CurrentCell);

                    //
                    // only enable the protection editing if
                    // all the cells are job-protection-mutable
                    //
                    bool anyMutableJobProtected = false;
                    SolmetorInSight sensor = mDisplay.InSightInternal;
                    if (sensor != null) {
                        // Protection can be edited only when the sensor supports licensing and no
                        // selected cell is already Licensed or in TemporaryEdit. Without licensing
                        // support the flag stays false.
                        if (sensor.Sensor.LicensingSupported) {
                            anyMutableJobProtected = true;
                            // selected cells cannot be changed to individually protected
                            // cells 
                            SolmetorCellLocation location = mDisplay.SelectedRange.Location;
                            // Walks every cell of the rectangular selection row by row. The inner
                            // break ends only the current row. The outer loop then stops because
                            // its condition also tests anyMutableJobProtected. For example, in a
                            // 3x3 selection where cell (1,0) is Licensed, rows 2 and beyond are
                            // never visited.
                            for (location.Row = mDisplay.SelectedRange.Row;
                              location.Row <= mDisplay.SelectedRange.LastRow && anyMutableJobProtected; location.Row++) {
                                for (location.Column = mDisplay.SelectedRange.Column;
                                  location.Column <= mDisplay.SelectedRange.LastColumn; location.Column++) {
                                    SolmetorCell cell = sensor.Results.Cells[location];
                                    // Empty cells have no entry, so they never block protection
                                    // editing.
                                    if (cell != null) {
                                        if ((cell.ProtectionState == SolmetorCellIPProtection.Licensed)
                                            || (cell.ProtectionState == SolmetorCellIPProtection.TemporaryEdit)) {
                                            anyMutableJobProtected = false;
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        // Init runs only when the display has a sensor. Without one, the
                        // controller is never initialized for this dialog.
                        mController.Init(mDisplay.SelectedRange,
                          new SolmetorCellTagCollection(mDisplay.SelectionTags),
                          (float)mDisplay.GridScale, unscaledSize, anyMutableJobProtected, sensor.Results.Cells);
                    }

                    // actions on a protected job should not be allowed
                    chkLocked.Enabled = !mDisplay.JobIsProtected;
                }
            }
        }

        private void cboForeColor_SelectedIndexChanged(object sender, EventArgs e) {
            // The selected color's name is passed to the controller, not its index.
            mController.OnForeColorChanged(cboForeColor.SelectedText);
        }

        private void cboBackColor_SelectedIndexChanged(object sender, EventArgs e) {
            mController.OnBackColorChanged(cboBackColor.SelectedText);
        }

        private void lstFonts_SelectedIndexChanged(object sender, EventArgs e) {
            // SelectedIndex can be -1 when the list has no selection. The controller receives it
            // unchanged.
            mController.OnFontChanged(lstFonts.SelectedIndex);
        }

        private void lstFontStyles_SelectedIndexChanged(object sender, EventArgs e) {
            mController.OnFontStyleChanged(lstFontStyles.SelectedIndex);
        }

        private void lstFontSizes_SelectedIndexChanged(object sender, EventArgs e) {
            mController.OnFontSizeChanged(lstFontSizes.SelectedIndex);
        }

        private void chkNormalFont_CheckedChanged(object sender, EventArgs e) {
            // Also fires when the controller sets DefaultFontChecked, because that setter keeps
            // this handler attached.
            mController.OnDefaultFontChecked(chkDefaultFont.Checked);
        }

        private void txtFont_TextChanged(object sender, EventArgs e) {
            mController.OnFontTextChanged(txtFont.Text);
        }

        private void txtFontStyle_TextChanged(object sender, EventArgs e) {
            mController.OnFontStyleTextChanged(txtFontStyle.Text);
        }

        private void txtFontSize_TextChanged(object sender, EventArgs e) {
            mController.OnFontSizeTextChanged(txtFontSize.Text);
        }

        //
        // disallow non-numeric characters in the font size edit box.
        //
        private void txtFontSize_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
            // Drops Enter, Return and Escape characters, and any other character that is not a
            // digit, a control character or '.'. For example, "12.5" and backspace get through,
            // but "a" or "," do not. Text placed in the box without a key press does not pass
            // through this filter.
            switch (e.KeyChar) {
                case '\n':
                case '\r':
                    e.Handled = true;
                    break;
                case '\u001b':
                    e.Handled = true;
                    break;
                default:
                    if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar) && (e.KeyChar != '.')) {
                        e.Handled = true;
                    }
                    break;
            }
        }

        //
        // Public access in the IFormatCellsView interface
        //

        public int CurrentTab {
            set {
              // Unhooked so a page change ordered by the controller is not reported back as
              // OnTabChanged. The index follows the page order set in InitializeComponent.
              tabControl.SelectedPageChanged -= tabControl_SelectedPageChanged;
                tabControl.SelectedPage = tabControl.Pages[value];
              tabControl.SelectedPageChanged += tabControl_SelectedPageChanged;
            }
        }
        
        //
        // TextPage
        //

        public string FontText {
            get {
                return txtFont.Text;
            }
            set {
                // Same pattern as the other text and index setters: the handler is removed for the
                // write and restored afterwards, so only user typing reaches OnFontTextChanged.
                txtFont.TextChanged -= txtFont_TextChanged;
                txtFont.Text = value;
                txtFont.TextChanged += txtFont_TextChanged;
            }
        }

        public string[] FontItems {
            set {
                // Replaces the whole list. The selection is set separately through
                // FontSelectedIndex, using positions in this array.
                lstFonts.Items.Clear();
                lstFonts.Items.AddRange(value);
            }
        }

        public int FontSelectedIndex {
            set {
                lstFonts.SelectedIndexChanged -= lstFonts_SelectedIndexChanged;
                // -1 means no selection, and ClearSelected is used for that instead of assigning
                // -1 to the index.
                if (value == -1) {
                    lstFonts.ClearSelected();
                }
                else {
                    lstFonts.SelectedIndex = value;
                }
                lstFonts.SelectedIndexChanged += lstFonts_SelectedIndexChanged;
            }
        }

        public string FontStyleText {
            get {
                return txtFontStyle.Text;
            }
            set {
                txtFontStyle.TextChanged -= txtFontStyle_TextChanged;
                txtFontStyle.Text = value;
                txtFontStyle.TextChanged += txtFontStyle_TextChanged;
            }
        }

        public string[] FontStyleItems {
            set {
                lstFontStyles.Items.Clear();
                lstFontStyles.Items.AddRange(value);
            }
        }

        public int FontStyleSelectedIndex {
            set {
                lstFontStyles.SelectedIndexChanged -= lstFontStyles_SelectedIndexChanged;
                if (value == -1) {
                    lstFontStyles.ClearSelected();
                }
                else {
                    lstFontStyles.SelectedIndex = value;
                }
                lstFontStyles.SelectedIndexChanged += lstFontStyles_SelectedIndexChanged;
            }
        }

        public string FontSizeText {
            get {
                return txtFontSize.Text;
            }
            set {
                txtFontSize.TextChanged -= txtFontSize_TextChanged;
                txtFontSize.Text = value;
                txtFontSize.TextChanged += txtFontSize_TextChanged;
            }
        }

        public string[] FontSizeItems {
            set {
                lstFontSizes.Items.Clear();
                lstFontSizes.Items.AddRange(value);
            }
        }

        public int FontSizeSelectedIndex {
            set {
                lstFontSizes.SelectedIndexChanged -= lstFontSizes_SelectedIndexChanged;
                if (value == -1) {
                    lstFontSizes.ClearSelected();
                }
                else {
                    lstFontSizes.SelectedIndex = value;
                }
                lstFontSizes.SelectedIndexChanged += lstFontSizes_SelectedIndexChanged;
            }
        }

        public string[] ForeColorItems {
            set {
                cboForeColor.Items.SafeClear(); 
                // One swatch item is built per name, so item positions match positions in the
                // array. ForeColorSelectedIndex uses those positions.
                cboForeColor.Items.AddRange(value.Select(v => CreateItem(v)));
            }
        }
        public int ForeColorSelectedIndex {
            get {
                return cboForeColor.SelectedIndex;
            }
            set {
                cboForeColor.SelectedIndexChanged -= cboForeColor_SelectedIndexChanged;
                cboForeColor.SelectedIndex = value;
                cboForeColor.SelectedIndexChanged += cboForeColor_SelectedIndexChanged;
            }
        }
        
        public string[] BackColorItems {
            set {
                cboBackColor.Items.SafeClear();                
                // Same as ForeColorItems, but for the background list, whose positions are used by
                // BackColorSelectedIndex.
                cboBackColor.Items.AddRange(value.Select(v => CreateItem(v)));
            }
        }
        public int BackColorSelectedIndex {
            get {
                return cboBackColor.SelectedIndex;
            }
            set {
                cboBackColor.SelectedIndexChanged -= cboBackColor_SelectedIndexChanged;
                cboBackColor.SelectedIndex = value;
                cboBackColor.SelectedIndexChanged += cboBackColor_SelectedIndexChanged;
            }
        }

        public bool DefaultFontChecked {
            set {
                // Unlike most setters, the handler stays attached here. A change of state made by
                // the controller is therefore reported back through OnDefaultFontChecked, just
                // like a user click.
                chkDefaultFont.Checked = value;
            }
        }

        public System.Drawing.Font PreviewFont {
            set {
                lblPreview.Font = value;
            }
        }

        public System.Drawing.Color PreviewForeColor {
            set {
                lblPreview.ForeColor = value;
            }
        }

        public System.Drawing.Color PreviewBackColor {
            set {
                lblPreview.BackColor = value;
            }
        }

        //
        // Alignment tab 
        //
        public int HorizontalAlignmentSelectedIndex {
            set {
                // The handler stays attached, so changing the index here calls
                // OnHorizontalAlignmentChanged. The index follows the item order in
                // InitializeDropDowns.
                cboHorizontalAlignment.SelectedIndex = value;
            }
        }

        public int VerticalAlignmentSelectedIndex {
            set {
                // The handler stays attached, so changing the index calls
                // OnVerticalAlignmentChanged. The order is 0 General, 1 Top, 2 Center, 3 Bottom.
                cboVerticalAlignment.SelectedIndex = value;
            }
        }

        public int DecimalPlaces {
            set {
                updDecimalPlaces.ValueChanged -= updDecimalPlaces_ValueChanged;
                // Assigning Value without the handler means the controller's own value is not
                // reported back to it.
                updDecimalPlaces.Value = value;
                updDecimalPlaces.ValueChanged += updDecimalPlaces_ValueChanged;
            }
        }

        /// <summary>
        /// Normalizes the typed text when focus leaves the box. "9" is clamped to the designer
        /// maximum of 6. "2.5" or "abc" make Convert.ToInt32 throw a FormatException, and the catch
        /// restores the stored Value. Assignments made here keep ValueChanged attached, so a
        /// changed value reaches OnDecimalPlacesChanged.
        /// </summary>
        public void DecimalPlacesLeave() {

            // if the textbox does not contain a valid number
            // then just re-set it to the previous value.
            // NOTE: This is because we do not have a mask that
            // assures us of user input being a valid number.
            try {
                int val = Convert.ToInt32(updDecimalPlaces.Text, CultureInfo.CurrentCulture);
                int min = Convert.ToInt32(updDecimalPlaces.Minimum);
                int max = Convert.ToInt32(updDecimalPlaces.Maximum);

                // clamp the value to edit box bounds
                val = Math.Min(max, Math.Max(min, val));

                updDecimalPlaces.Value = val;
            }
            catch {
                // re-set it to the old value.
                updDecimalPlaces.Value = updDecimalPlaces.Value;
            }

        }

        public int LineWidth {
            set {
                updLineWidth.ValueChanged -= updLineWidth_ValueChanged;
                updLineWidth.Value = value;
                updLineWidth.ValueChanged += updLineWidth_ValueChanged;
            }
        }

        /// <summary>
        /// Same normalization as DecimalPlacesLeave, for the 1 to 5 range set in the designer. For
        /// example, "8" becomes 5, "0" becomes 1, and non-numeric text restores the stored width.
        /// </summary>
        public void LineWidthLeave() {

            // if the textbox does not contain a valid number
            // then just re-set it to the previous value.
            // NOTE: This is because we do not have a mask that
            // assures us of user input being a valid number.
            try {
                int val = Convert.ToInt32(updLineWidth.Text, CultureInfo.CurrentCulture);
                int min = Convert.ToInt32(updLineWidth.Minimum);
                int max = Convert.ToInt32(updLineWidth.Maximum);

                // clamp the value to edit box bounds
                val = Math.Min(max, Math.Max(min, val));

                updLineWidth.Value = val;
            }
            catch {
                // re-set it to the old value.
                updLineWidth.Value = updLineWidth.Value;
            }

        }

        public CheckState LockedCheckState {
            set {
                chkLocked.CheckedChanged -= chkLocked_CheckedChanged;
                // The finally block re-attaches the handler even if the assignment throws, so user
                // clicks keep reaching the controller.
                try {
                    chkLocked.CheckState = value;
                }
                finally {
                    chkLocked.CheckedChanged += chkLocked_CheckedChanged;
                }
            }
        }

        public bool LockedThreeState {
            set {
                chkLocked.CheckedChanged -= chkLocked_CheckedChanged;
                try {
                    // Toggling the indeterminate state can change the check state, so the handler
                    // is unhooked here too.
                    chkLocked.IsThreeState = value;
                }
                finally {
                    chkLocked.CheckedChanged += chkLocked_CheckedChanged;
                }
            }
        }

        //
        // cheap wrapper around this class so IWin32Proxy implementors can
        // call MessageBox.Show() from non-UIProcess "tiers"
        //
        public SolmetorDialogResult ShowMessageBox(string text, string caption, SolmetorMessageBoxButtons buttons, SolmetorMessageBoxIcons icons) {
            return SolmetorMessageBox.Show(text, caption, buttons, icons);
        }

        public void FontFocus() {
            // Selecting the page here leaves SelectedPageChanged attached, so the controller also
            // receives OnTabChanged(2) before the focus moves.
            tabControl.SelectedPage = tabFont;
            txtFont.Focus();
        }

        public void FontStyleFocus() {
            tabControl.SelectedPage = tabFont;
            txtFontStyle.Focus();
        }

        public void FontSizeFocus() {
            tabControl.SelectedPage = tabFont;
            txtFontSize.Focus();
        }
        
        //
        // picture tab
        //
        
        public string PictureUri {
            get {
                return txtPictureUri.Text;
            }
            set {
                // No handler is removed here, so setting the text raises TextChanged and, through
                // it, OnPictureUriChanged.
                txtPictureUri.Text = value;
            }
        }
        
        public bool PictureUriReadOnly {
            get {
                return txtPictureUri.ReadOnly;
            }
            set {
                txtPictureUri.ReadOnly = value;
                // A read-only box is drawn with the control background, and an editable one with
                // the window background.
                txtPictureUri.BackColor = value ? SystemColors.Control : SystemColors.Window;
            }
        }
        
        public string PictureScaledSize {
            get {
                return lblPictureScaledSize.Text;
            }
            set {
                lblPictureScaledSize.Text = value;
            }
        }
        
        public string PictureSize {
            get {
                return lblPictureSize.Text;
            }
            set {
                lblPictureSize.Text = value;
            }
        }

        /// <summary>
        /// True while the URI text holds an edit that has not been committed. ProcessCmdKey reads
        /// it to decide whether Enter and Escape belong to the URI box.
        /// </summary>
        bool mPictureUriEdited;

        public bool PictureUriEdited {
            get {
                return mPictureUriEdited;
            }
            set {
                mPictureUriEdited = value;
                if (value) {
                    // Tints the box with RGB 255,200,200 to mark text that has not been committed.
                    // Clearing the flag restores the window background.
                    txtPictureUri.BackColor = Color.FromArgb(0xff, 0xc8, 0xc8);
                }
                else {
                    txtPictureUri.BackColor = SystemColors.Window;
                }
            }
        }

        public bool PictureDeleteEnabled {
            get {
                return btnPictureDelete.Enabled;
            }
            set {
                btnPictureDelete.Enabled = value;
            }
        }

        public bool PictureCreateEnabled {
            get {
                // Reports only the Open button's state. The setter always sets Open, Link and the
                // URI box together.
                return btnPictureOpen.Enabled;
            }
            set {
                btnPictureOpen.Enabled = value;
                btnPictureLink.Enabled = value;
                txtPictureUri.Enabled = value;
            }
        }

        public bool PictureScaleEnabled {
            get { return numPictureScale.Enabled; }
            set {
                numPictureScale.Enabled = value;
                lblPictureScale.Enabled = value;
                lblPictureScalePercent.Enabled = value;
            }
        }

        public float PictureScale {
            // The control holds a percentage and the property works in factors. 150 reads as 1.5,
            // and setting 0.25 stores 25, clamped to the control's range. The setter raises
            // ValueChanged, so OnPictureScaleChanged runs too once the controller exists.
            get { return (float)numPictureScale.Value / 100; }
            set {
                numPictureScale.Value = Clamp((decimal)(value * 100));
                pnlPicture.Invalidate();
            }
        }

        /// <summary>
        /// Opaque to the dialog. Only the controller interprets it, when pnlPicture_Paint calls
        /// DrawPicture.
        /// </summary>
        object mPicture;

        public object Picture {
            get { return mPicture; }
            set {
                mPicture = value;
                // Repaints the preview panel so the new picture is drawn through the controller.
                pnlPicture.Invalidate();
            }
        }

        /// <summary>
        /// Applies the given tags and password to the display's current selection through the
        /// sensor's UndoHandler, not by writing the cells directly. Requires Display to have been
        /// set.
        /// </summary>
        public void ApplyFormats(SolmetorCellTagCollection tags, string password) {
            SolmetorInSight sensor = mDisplay.InSightInternal;
            sensor.GetInternalIsp().UndoHandler.DoFormatCells(mDisplay.SelectedRange, tags, password);
        }

        public string LicensingPassword {
            get { return txtPassword.Text; }
            set {
                // Unhooked so a value set by the controller does not trigger
                // OnLicensingKeyTextChanged.
                txtPassword.TextChanged -= txtLicensingKey_TextChanged;
                txtPassword.Text = value;
                txtPassword.TextChanged += txtLicensingKey_TextChanged;
            }
        }

        public bool LicensingPasswordEnabled {
            get { return txtPassword.Enabled; }
            set {
                txtPassword.Enabled = value;
            }
        }

        public string LicensingPasswordErrorInfo {
            set {
                // An empty string removes the error icon from the password box, and any other text
                // shows it as the message.
                errorProvider.SetError(txtPassword, value);
            }
        }

        public void VerifyLicensingPasswordFocus() {
            // Switches to the Protection page, index 4, before focusing, so the verify box is
            // visible when it gets focus.
            tabControl.SelectedPage = tabProtection;
            txtVerifyPassword.Focus();
        }

        public string VerifyLicensingPassword {
            get { return txtVerifyPassword.Text; }
            set {
                txtVerifyPassword.TextChanged -= txtLicensingKey_TextChanged;
                txtVerifyPassword.Text = value;
                txtVerifyPassword.TextChanged += txtLicensingKey_TextChanged;
            }

        }

        public string VerifyLicensingPasswordErrorInfo {
            set { errorProvider.SetError(txtVerifyPassword, value); }
        }

        public bool VerifyLicensingPasswordEnabled {
            get { return txtVerifyPassword.Enabled; }
            set {
                txtVerifyPassword.Enabled = value;
            }
        }

        public int TextScaleMode {
            // The handler stays attached, so setting the index calls OnTextScaleModeChanged. The
            // order is set in InitializeDropDowns.
            set { cboTextScaleMode.SelectedIndex = value; }
        }

        //
        // Basic UI control callbacks
        //

        private void cboHorizontalAlignment_SelectedIndexChanged(object sender, EventArgs e) {
            mController.OnHorizontalAlignmentChanged(cboHorizontalAlignment.SelectedIndex);
        }

        private void cboVerticalAlignment_SelectedIndexChanged(object sender, EventArgs e) {
            mController.OnVerticalAlignmentChanged(cboVerticalAlignment.SelectedIndex);
        }

        private void updDecimalPlaces_ValueChanged(object sender, EventArgs e) {
            // Fires on every committed value change, including those made by DecimalPlacesLeave.
            mController.OnDecimalPlacesChanged((int)updDecimalPlaces.Value);
        }

        private void updDecimalPlaces_Leave(object sender, EventArgs e) {
            // the value could be partially entered, for example "1" instead of "100", we do not want
            // to keep checking the user's entry until the user is completely done editing.
            // OnLeave guarantees this behavior. 
            this.DecimalPlacesLeave();
        }

        private void updLineWidth_ValueChanged(object sender, EventArgs e) {
            // Fires on every value change except those made through the LineWidth setter.
            mController.OnLineWidthChanged((int)updLineWidth.Value);
        }

        private void updLineWidth_Leave(object sender, EventArgs e) {
            // the value could be partially entered, for example "1" instead of "100", we do not want
            // to keep checking the user's entry until the user is completely done editing.
            // OnLeave guarantees this behavior. 
            this.LineWidthLeave();
        }

        private void chkLocked_CheckedChanged(object sender, EventArgs e) {
            // Passes only Checked, not the three-state CheckState.
            mController.OnLockedChanged(chkLocked.Checked);
        }

        private void tabControl_SelectedPageChanged(object sender, EventArgs e) {
            // Turns the selected page back into its position, 0 to 5, in the order set in
            // InitializeComponent.
            int i = tabControl.Pages.IndexOf(tabControl.SelectedPage);
            mController.OnTabChanged(i);
        }

        private void btnPictureOpen_Click(object sender, EventArgs e) {
            // Both picture buttons start browsing from the folder of the current URI, when that
            // folder exists.
            SetOpenPictureDirectory();
            if (openPictureDialog.ShowDialog(this) == DialogResult.OK) {
                // False makes the controller open the file; btnPictureLink passes true for the
                // same file to link it instead.
                mController.OpenPicture(openPictureDialog.FileName, false);
            }
        }

        private void btnPictureLink_Click(object sender, EventArgs e) {
            SetOpenPictureDirectory();
            if (openPictureDialog.ShowDialog(this) == DialogResult.OK) {
                mController.OpenPicture(openPictureDialog.FileName, true);
            }
        }

        /// <summary>
        /// Sets the file dialog's start folder to the directory part of the current URI. A
        /// directory that does not exist is ignored. Path errors, such as invalid characters, are
        /// logged and swallowed, leaving the previous start folder unchanged.
        /// </summary>
        private void SetOpenPictureDirectory() {
            try {
                string dir = Path.GetDirectoryName(PictureUri);
                if (Directory.Exists(dir)) {
                    openPictureDialog.InitialDirectory = dir;
                }
            } catch (Exception ex) {
                Cognex.Common.ExceptionHelper.Log(ex);
            }
        }

        private void btnPictureDelete_Click(object sender, EventArgs e) {
            mController.DeletePicture();
        }

        private void txtPictureUri_TextChanged(object sender, EventArgs e) {
            // Raised on every keystroke and whenever PictureUri is assigned, so the controller can
            // mark the text as edited.
            mController.OnPictureUriChanged();
        }

        private void txtPictureUri_Leave(object sender, EventArgs e) {
            // Leaving the box commits the typed URI. Enter does the same through ProcessCmdKey.
            mController.AcceptEditedPictureUri();
        }

        /// <summary>
        /// While a URI edit is pending, Escape reverts it and Enter commits it. Returning true
        /// consumes the key, so the dialog's own Enter and Escape handling does not run for it.
        /// With no pending edit, keys are handled normally.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            if (mPictureUriEdited) {
                if (keyData == Keys.Escape) {
                    mController.CancelEditedPictureUri();
                    return true;
                }
                if (keyData == Keys.Return) {
                    mController.AcceptEditedPictureUri();
                    return true;
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void pnlPicture_Paint(object sender, PaintEventArgs e) {
            // The controller draws into the panel's full client area, from the origin to the
            // panel's size.
            mController.DrawPicture(e.Graphics, new Rectangle(Point.Empty, pnlPicture.Size));
        }

        private void numPictureScale_ValueChanged(object sender, EventArgs e) {
          // This can fire while mController is still null, because the Minimum and Maximum
          // assignments in the private constructor may change Value before the public constructor
          // creates the controller.
          if (mController != null)
            {
                mController.OnPictureScaleChanged();
                pnlPicture.Invalidate();
            }
        }
        
        private void numPictureScale_Validating(object sender, CancelEventArgs e) {
          // Runs the same update as ValueChanged when focus leaves the scale box, so a typed value
          // is also applied and the preview repainted.
          if (mController != null)
            {
                mController.OnPictureScaleChanged();
                pnlPicture.Invalidate();
            }
        }

        private void FormatCellsDialog_HelpRequested(object sender, HelpEventArgs hlpevent) {
            SolmetorHelpProvider.ShowHelp(hlpevent, InSightDisplay.FormatCellsDialogHelpTopic);
        }

        //
        // callback for either text field of the licensing page.
        //
        private void txtLicensingKey_TextChanged(object sender, EventArgs e) {
            // Both password boxes share this handler, and the controller always receives both
            // texts so it can compare them.
            mController.OnLicensingKeyTextChanged(txtPassword.Text, txtVerifyPassword.Text);
        }

        private void cboTextScaleMode_SelectedIndexChanged(object sender, EventArgs e) {
            mController.OnTextScaleModeChanged(cboTextScaleMode.SelectedIndex);
        }

        /// <summary>
        /// Supplies a custom tab order for the picture page and for tableLayoutPanel7, and returns
        /// null for any other parent.
        /// </summary>
        public Control[] GetChildrenInTabOrder(Control parentControl) {
            if (parentControl == tabPicture) {
                return new Control[] {
                    btnPictureOpen, btnPictureLink, btnPictureDelete, 
                    txtPictureUri, numPictureScale, pnlPicture };
            }
            else if (parentControl == tableLayoutPanel7) {
                return new Control[] {
                    txtFont, lstFonts, txtFontStyle, lstFontStyles, 
                    txtFontSize, lstFontSizes, cboForeColor, cboBackColor, 
                    chkDefaultFont, grpPreview};
            }
            return null;
        }

        /// <summary>
        /// Determines how each child control will be stretched.
        /// </summary>
        /// <returns>The object that defines how to stretch each child control of
        /// this one.</returns>
        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints() {
            // Asks the layout to size the dialog's buttons to their content.
            return new LayoutConstraints
            {
                ButtonsShouldAutosize = true,
            };
        }
    }
}
