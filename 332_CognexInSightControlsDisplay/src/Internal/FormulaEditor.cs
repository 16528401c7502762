/*
 * Shows a dialog for editing the formula of a display's current cell, with the cell name, an
 * expression box, a category tree, a function list and a help pane. The dialog creates a
 * FormulaController with itself as the view: control events are passed to the controller, and the
 * controller updates the controls through the IFormulaView members. Each time the expression box
 * reports new results, its cell references are copied to the display as reference ranges. The two
 * toolbar buttons are bound to the display's insert-reference commands in the constructor and
 * unbound in OnClosed, and closing with OK hands the expression to the undo handler.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Internal;
using QWhale.Editor;
using TreeView = Cognex.InSight.Controls.UI.TreeView;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// The controller and display are set only when the public constructor receives a non-null
    /// display, so the handlers below that use them assume the dialog was built with one.
    /// </summary>
    internal class FormulaEditor : Dialog, IFormulaView
    {
        private System.ComponentModel.IContainer components;
        private OkayCancelPanel pnlOkCancel;
        private System.Windows.Forms.ImageList imgsToolBar;
        private TreeView treeCategories;
        private Cognex.InSight.Controls.UI.GroupBox grpHelp;
        private SolmetorFormulaTextBox txtExpression;
        private System.Windows.Forms.Label lblCell;
        private Cognex.InSight.Controls.UI.ListBox lstFunctions;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.RichTextBox txtHelp;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private CommandBar radCommandBar1;
        private Telerik.WinControls.UI.CommandBarRowElement commandBarRowElement1;
        private Telerik.WinControls.UI.CommandBarStripElement commandBarStripElement1;
        private Telerik.WinControls.UI.CommandBarButton tbbInsertAbsoluteReference;
        private Telerik.WinControls.UI.CommandBarButton tbbInsertRelativeReference;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;

        /// <summary>
        /// Holds the display from construction until OnClosed sets it back to null;
        /// UpdateReferenceRanges checks for null, while the other users call it directly.
        /// </summary>
        private SolmetorInSightDisplay m_Display;
        /// <summary>
        /// This is assigned only in the public constructor. Expression and every event handler
        /// reach the controller through it.
        /// </summary>
        private readonly FormulaController m_Controller;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormulaEditor));
            this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.imgsToolBar = new System.Windows.Forms.ImageList(this.components);
            this.tbbInsertAbsoluteReference = new Telerik.WinControls.UI.CommandBarButton();
            this.tbbInsertRelativeReference = new Telerik.WinControls.UI.CommandBarButton();
            this.treeCategories = new Cognex.InSight.Controls.UI.TreeView();
            this.grpHelp = new Cognex.InSight.Controls.UI.GroupBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.txtHelp = new System.Windows.Forms.RichTextBox();
            this.txtExpression = new Cognex.InSight.Controls.Display.Internal.SolmetorFormulaTextBox();
            this.lblCell = new System.Windows.Forms.Label();
            this.lstFunctions = new Cognex.InSight.Controls.UI.ListBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.radCommandBar1 = new Cognex.InSight.Controls.UI.CommandBar();
            this.commandBarRowElement1 = new Telerik.WinControls.UI.CommandBarRowElement();
            this.commandBarStripElement1 = new Telerik.WinControls.UI.CommandBarStripElement();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.treeCategories)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpHelp)).BeginInit();
            this.grpHelp.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstFunctions)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radCommandBar1)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlOkCancel
            // 
            this.pnlOkCancel.CancelEnabled = true;
            this.pnlOkCancel.CancelVisible = true;
            resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.OkEnabled = true;
            this.pnlOkCancel.OkErrorProviderMessage = "";
            this.pnlOkCancel.OkVisible = true;
            // 
            // imgsToolBar
            // 
            this.imgsToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgsToolBar.ImageStream")));
            this.imgsToolBar.TransparentColor = System.Drawing.Color.Magenta;
            this.imgsToolBar.Images.SetKeyName(0, "");
            this.imgsToolBar.Images.SetKeyName(1, "");
            this.imgsToolBar.Images.SetKeyName(2, "");
            this.imgsToolBar.Images.SetKeyName(3, "");
            this.imgsToolBar.Images.SetKeyName(4, "");
            this.imgsToolBar.Images.SetKeyName(5, "");
            this.imgsToolBar.Images.SetKeyName(6, "");
            this.imgsToolBar.Images.SetKeyName(7, "");
            this.imgsToolBar.Images.SetKeyName(8, "");
            this.imgsToolBar.Images.SetKeyName(9, "");
            this.imgsToolBar.Images.SetKeyName(10, "");
            this.imgsToolBar.Images.SetKeyName(11, "");
            this.imgsToolBar.Images.SetKeyName(12, "");
            this.imgsToolBar.Images.SetKeyName(13, "");
            this.imgsToolBar.Images.SetKeyName(14, "");
            this.imgsToolBar.Images.SetKeyName(15, "");
            this.imgsToolBar.Images.SetKeyName(16, "");
            this.imgsToolBar.Images.SetKeyName(17, "");
            this.imgsToolBar.Images.SetKeyName(18, "");
            this.imgsToolBar.Images.SetKeyName(19, "");
            this.imgsToolBar.Images.SetKeyName(20, "");
            this.imgsToolBar.Images.SetKeyName(21, "");
            this.imgsToolBar.Images.SetKeyName(22, "");
            this.imgsToolBar.Images.SetKeyName(23, "");
            this.imgsToolBar.Images.SetKeyName(24, "");
            this.imgsToolBar.Images.SetKeyName(25, "");
            this.imgsToolBar.Images.SetKeyName(26, "");
            this.imgsToolBar.Images.SetKeyName(27, "");
            this.imgsToolBar.Images.SetKeyName(28, "");
            this.imgsToolBar.Images.SetKeyName(29, "");
            this.imgsToolBar.Images.SetKeyName(30, "");
            this.imgsToolBar.Images.SetKeyName(31, "");
            this.imgsToolBar.Images.SetKeyName(32, "");
            this.imgsToolBar.Images.SetKeyName(33, "");
            this.imgsToolBar.Images.SetKeyName(34, "");
            this.imgsToolBar.Images.SetKeyName(35, "");
            this.imgsToolBar.Images.SetKeyName(36, "");
            this.imgsToolBar.Images.SetKeyName(37, "");
            this.imgsToolBar.Images.SetKeyName(38, "");
            this.imgsToolBar.Images.SetKeyName(39, "");
            this.imgsToolBar.Images.SetKeyName(40, "");
            this.imgsToolBar.Images.SetKeyName(41, "");
            this.imgsToolBar.Images.SetKeyName(42, "");
            this.imgsToolBar.Images.SetKeyName(43, "");
            this.imgsToolBar.Images.SetKeyName(44, "");
            this.imgsToolBar.Images.SetKeyName(45, "");
            this.imgsToolBar.Images.SetKeyName(46, "");
            this.imgsToolBar.Images.SetKeyName(47, "");
            this.imgsToolBar.Images.SetKeyName(48, "");
            this.imgsToolBar.Images.SetKeyName(49, "");
            this.imgsToolBar.Images.SetKeyName(50, "");
            this.imgsToolBar.Images.SetKeyName(51, "");
            this.imgsToolBar.Images.SetKeyName(52, "");
            this.imgsToolBar.Images.SetKeyName(53, "");
            this.imgsToolBar.Images.SetKeyName(54, "");
            this.imgsToolBar.Images.SetKeyName(55, "");
            this.imgsToolBar.Images.SetKeyName(56, "");
            this.imgsToolBar.Images.SetKeyName(57, "");
            this.imgsToolBar.Images.SetKeyName(58, "");
            this.imgsToolBar.Images.SetKeyName(59, "");
            this.imgsToolBar.Images.SetKeyName(60, "");
            this.imgsToolBar.Images.SetKeyName(61, "");
            this.imgsToolBar.Images.SetKeyName(62, "");
            this.imgsToolBar.Images.SetKeyName(63, "");
            this.imgsToolBar.Images.SetKeyName(64, "");
            this.imgsToolBar.Images.SetKeyName(65, "");
            this.imgsToolBar.Images.SetKeyName(66, "");
            this.imgsToolBar.Images.SetKeyName(67, "");
            this.imgsToolBar.Images.SetKeyName(68, "");
            this.imgsToolBar.Images.SetKeyName(69, "");
            this.imgsToolBar.Images.SetKeyName(70, "");
            this.imgsToolBar.Images.SetKeyName(71, "");
            this.imgsToolBar.Images.SetKeyName(72, "");
            this.imgsToolBar.Images.SetKeyName(73, "");
            this.imgsToolBar.Images.SetKeyName(74, "");
            this.imgsToolBar.Images.SetKeyName(75, "");
            this.imgsToolBar.Images.SetKeyName(76, "");
            this.imgsToolBar.Images.SetKeyName(77, "");
            this.imgsToolBar.Images.SetKeyName(78, "");
            this.imgsToolBar.Images.SetKeyName(79, "");
            this.imgsToolBar.Images.SetKeyName(80, "");
            this.imgsToolBar.Images.SetKeyName(81, "");
            this.imgsToolBar.Images.SetKeyName(82, "");
            this.imgsToolBar.Images.SetKeyName(83, "");
            this.imgsToolBar.Images.SetKeyName(84, "");
            this.imgsToolBar.Images.SetKeyName(85, "");
            this.imgsToolBar.Images.SetKeyName(86, "");
            this.imgsToolBar.Images.SetKeyName(87, "");
            this.imgsToolBar.Images.SetKeyName(88, "");
            this.imgsToolBar.Images.SetKeyName(89, "");
            this.imgsToolBar.Images.SetKeyName(90, "");
            this.imgsToolBar.Images.SetKeyName(91, "");
            this.imgsToolBar.Images.SetKeyName(92, "");
            this.imgsToolBar.Images.SetKeyName(93, "");
            this.imgsToolBar.Images.SetKeyName(94, "");
            this.imgsToolBar.Images.SetKeyName(95, "");
            this.imgsToolBar.Images.SetKeyName(96, "");
            this.imgsToolBar.Images.SetKeyName(97, "");
            this.imgsToolBar.Images.SetKeyName(98, "");
            this.imgsToolBar.Images.SetKeyName(99, "");
            this.imgsToolBar.Images.SetKeyName(100, "");
            this.imgsToolBar.Images.SetKeyName(101, "");
            this.imgsToolBar.Images.SetKeyName(102, "");
            this.imgsToolBar.Images.SetKeyName(103, "");
            this.imgsToolBar.Images.SetKeyName(104, "");
            this.imgsToolBar.Images.SetKeyName(105, "");
            this.imgsToolBar.Images.SetKeyName(106, "");
            this.imgsToolBar.Images.SetKeyName(107, "");
            this.imgsToolBar.Images.SetKeyName(108, "");
            this.imgsToolBar.Images.SetKeyName(109, "");
            this.imgsToolBar.Images.SetKeyName(110, "");
            this.imgsToolBar.Images.SetKeyName(111, "");
            this.imgsToolBar.Images.SetKeyName(112, "");
            this.imgsToolBar.Images.SetKeyName(113, "");
            this.imgsToolBar.Images.SetKeyName(114, "");
            this.imgsToolBar.Images.SetKeyName(115, "");
            this.imgsToolBar.Images.SetKeyName(116, "");
            this.imgsToolBar.Images.SetKeyName(117, "");
            this.imgsToolBar.Images.SetKeyName(118, "");
            this.imgsToolBar.Images.SetKeyName(119, "");
            this.imgsToolBar.Images.SetKeyName(120, "");
            this.imgsToolBar.Images.SetKeyName(121, "");
            this.imgsToolBar.Images.SetKeyName(122, "");
            this.imgsToolBar.Images.SetKeyName(123, "");
            this.imgsToolBar.Images.SetKeyName(124, "");
            this.imgsToolBar.Images.SetKeyName(125, "");
            this.imgsToolBar.Images.SetKeyName(126, "");
            this.imgsToolBar.Images.SetKeyName(127, "");
            this.imgsToolBar.Images.SetKeyName(128, "");
            this.imgsToolBar.Images.SetKeyName(129, "");
            this.imgsToolBar.Images.SetKeyName(130, "");
            this.imgsToolBar.Images.SetKeyName(131, "");
            this.imgsToolBar.Images.SetKeyName(132, "");
            this.imgsToolBar.Images.SetKeyName(133, "");
            this.imgsToolBar.Images.SetKeyName(134, "");
            this.imgsToolBar.Images.SetKeyName(135, "");
            this.imgsToolBar.Images.SetKeyName(136, "");
            this.imgsToolBar.Images.SetKeyName(137, "");
            this.imgsToolBar.Images.SetKeyName(138, "");
            this.imgsToolBar.Images.SetKeyName(139, "");
            this.imgsToolBar.Images.SetKeyName(140, "");
            this.imgsToolBar.Images.SetKeyName(141, "");
            this.imgsToolBar.Images.SetKeyName(142, "");
            this.imgsToolBar.Images.SetKeyName(143, "");
            this.imgsToolBar.Images.SetKeyName(144, "");
            this.imgsToolBar.Images.SetKeyName(145, "");
            this.imgsToolBar.Images.SetKeyName(146, "");
            this.imgsToolBar.Images.SetKeyName(147, "");
            this.imgsToolBar.Images.SetKeyName(148, "");
            this.imgsToolBar.Images.SetKeyName(149, "");
            this.imgsToolBar.Images.SetKeyName(150, "");
            this.imgsToolBar.Images.SetKeyName(151, "");
            this.imgsToolBar.Images.SetKeyName(152, "");
            this.imgsToolBar.Images.SetKeyName(153, "");
            this.imgsToolBar.Images.SetKeyName(154, "");
            this.imgsToolBar.Images.SetKeyName(155, "");
            this.imgsToolBar.Images.SetKeyName(156, "");
            this.imgsToolBar.Images.SetKeyName(157, "");
            this.imgsToolBar.Images.SetKeyName(158, "");
            this.imgsToolBar.Images.SetKeyName(159, "");
            this.imgsToolBar.Images.SetKeyName(160, "");
            this.imgsToolBar.Images.SetKeyName(161, "");
            this.imgsToolBar.Images.SetKeyName(162, "");
            this.imgsToolBar.Images.SetKeyName(163, "");
            this.imgsToolBar.Images.SetKeyName(164, "");
            this.imgsToolBar.Images.SetKeyName(165, "");
            this.imgsToolBar.Images.SetKeyName(166, "");
            this.imgsToolBar.Images.SetKeyName(167, "");
            this.imgsToolBar.Images.SetKeyName(168, "");
            this.imgsToolBar.Images.SetKeyName(169, "");
            this.imgsToolBar.Images.SetKeyName(170, "");
            this.imgsToolBar.Images.SetKeyName(171, "");
            this.imgsToolBar.Images.SetKeyName(172, "");
            this.imgsToolBar.Images.SetKeyName(173, "");
            this.imgsToolBar.Images.SetKeyName(174, "");
            this.imgsToolBar.Images.SetKeyName(175, "");
            this.imgsToolBar.Images.SetKeyName(176, "");
            this.imgsToolBar.Images.SetKeyName(177, "");
            this.imgsToolBar.Images.SetKeyName(178, "");
            this.imgsToolBar.Images.SetKeyName(179, "");
            this.imgsToolBar.Images.SetKeyName(180, "");
            this.imgsToolBar.Images.SetKeyName(181, "");
            this.imgsToolBar.Images.SetKeyName(182, "");
            this.imgsToolBar.Images.SetKeyName(183, "");
            this.imgsToolBar.Images.SetKeyName(184, "");
            this.imgsToolBar.Images.SetKeyName(185, "");
            this.imgsToolBar.Images.SetKeyName(186, "");
            this.imgsToolBar.Images.SetKeyName(187, "");
            this.imgsToolBar.Images.SetKeyName(188, "");
            this.imgsToolBar.Images.SetKeyName(189, "");
            this.imgsToolBar.Images.SetKeyName(190, "");
            this.imgsToolBar.Images.SetKeyName(191, "");
            this.imgsToolBar.Images.SetKeyName(192, "");
            this.imgsToolBar.Images.SetKeyName(193, "");
            this.imgsToolBar.Images.SetKeyName(194, "");
            this.imgsToolBar.Images.SetKeyName(195, "");
            // 
            // tbbInsertAbsoluteReference
            // 
            this.tbbInsertAbsoluteReference.Image = ((System.Drawing.Image)(resources.GetObject("tbbInsertAbsoluteReference.Image")));
            this.tbbInsertAbsoluteReference.ImageIndex = 45;
            this.tbbInsertAbsoluteReference.Name = "tbbInsertAbsoluteReference";
            resources.ApplyResources(this.tbbInsertAbsoluteReference, "tbbInsertAbsoluteReference");
            this.tbbInsertAbsoluteReference.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // tbbInsertRelativeReference
            // 
            this.tbbInsertRelativeReference.Image = ((System.Drawing.Image)(resources.GetObject("tbbInsertRelativeReference.Image")));
            this.tbbInsertRelativeReference.ImageIndex = 51;
            this.tbbInsertRelativeReference.Name = "tbbInsertRelativeReference";
            resources.ApplyResources(this.tbbInsertRelativeReference, "tbbInsertRelativeReference");
            this.tbbInsertRelativeReference.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            // 
            // treeCategories
            // 
            resources.ApplyResources(this.treeCategories, "treeCategories");
            this.treeCategories.HideSelection = false;
            this.treeCategories.ItemHeight = 16;
            this.treeCategories.Name = "treeCategories";
            this.treeCategories.SpacingBetweenNodes = -1;
            this.treeCategories.SelectedNodeChanging += new Telerik.WinControls.UI.RadTreeView.RadTreeViewCancelEventHandler(this.treeCategories_SelectedNodeChanging);
            this.treeCategories.SelectedNodeChanged += new Telerik.WinControls.UI.RadTreeView.RadTreeViewEventHandler(this.treeCategories_SelectedNodeChanged);
            this.treeCategories.NodeExpandedChanging += new Telerik.WinControls.UI.RadTreeView.RadTreeViewCancelEventHandler(this.treeCategories_NodeExpandedChanging);
            // 
            // grpHelp
            // 
            this.grpHelp.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpHelp.Controls.Add(this.tableLayoutPanel4);
            resources.ApplyResources(this.grpHelp, "grpHelp");
            this.grpHelp.Name = "grpHelp";
            this.grpHelp.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpHelp.RootElement.Padding")));
            this.grpHelp.TabStop = false;
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.txtHelp, 0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // txtHelp
            // 
            this.txtHelp.BackColor = System.Drawing.SystemColors.Control;
            this.txtHelp.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.txtHelp, "txtHelp");
            this.txtHelp.Name = "txtHelp";
            this.txtHelp.ReadOnly = true;
            this.txtHelp.TabStop = false;
            // 
            // txtExpression
            // 
            this.txtExpression.AcceptsTab = true;
            resources.ApplyResources(this.txtExpression, "txtExpression");
            this.txtExpression.ColorEnabled = false;
            this.txtExpression.Display = null;
            this.txtExpression.FunctionListEnabled = true;
            this.txtExpression.HideSelection = false;
            this.txtExpression.InFormulaEditor = true;
            this.txtExpression.Name = "txtExpression";
            this.txtExpression.ToolTipHelpEnabled = false;
            this.txtExpression.UseInternalParser = false;
            this.txtExpression.ResultsChanged += new System.EventHandler(this.txtExpression_ResultsChanged);
            this.txtExpression.ChangesAccepted += new System.EventHandler(this.txtExpression_ChangesAccepted);
            this.txtExpression.ChangesCancelled += new System.EventHandler(this.txtExpression_ChangesCancelled);
            this.txtExpression.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtExpression_KeyDown);
            this.txtExpression.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtExpression_KeyPress);
            // 
            // lblCell
            // 
            resources.ApplyResources(this.lblCell, "lblCell");
            this.lblCell.Name = "lblCell";
            // 
            // lstFunctions
            // 
            resources.ApplyResources(this.lstFunctions, "lstFunctions");
            this.lstFunctions.Name = "lstFunctions";
            this.lstFunctions.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.lstFunctions_SelectedIndexChanged);
            this.lstFunctions.DoubleClick += new System.EventHandler(this.lstFunctions_DoubleClick);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlOkCancel, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.grpHelp, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.radCommandBar1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblCell, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.txtExpression, 2, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // radCommandBar1
            // 
            resources.ApplyResources(this.radCommandBar1, "radCommandBar1");
            this.radCommandBar1.ImageList = this.imgsToolBar;
            this.radCommandBar1.Name = "radCommandBar1";
            this.radCommandBar1.Rows.AddRange(new Telerik.WinControls.UI.CommandBarRowElement[] {
            this.commandBarRowElement1});
            this.commandBarRowElement1.MinSize = new System.Drawing.Size(25, 25);
            this.commandBarRowElement1.Strips.AddRange(new Telerik.WinControls.UI.CommandBarStripElement[] {
            this.commandBarStripElement1});
            // 
            // commandBarStripElement1
            // 
            this.commandBarStripElement1.DisplayName = "commandBarStripElement1";
            this.commandBarStripElement1.Items.AddRange(new Telerik.WinControls.UI.RadCommandBarBaseItem[] {
            this.tbbInsertAbsoluteReference,
            this.tbbInsertRelativeReference});
            this.commandBarStripElement1.Name = "commandBarStripElement1";
            this.commandBarStripElement1.StretchHorizontally = true;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.treeCategories, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.lstFunctions, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // FormulaEditor
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormulaEditor";
            this.RootElement.ApplyShapeToControl = true;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FormulaEditor_HelpRequested);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormulaEditor_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.treeCategories)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpHelp)).EndInit();
            this.grpHelp.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstFunctions)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radCommandBar1)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Keep the help topic key for context sensitive help
        /// </summary>
        private string mHelpKeyword = (string)Resources.InSightDisplay.FormulaEditorHelpTopic;

        /// <summary>
        /// Builds the controls only; the public constructor chains here so the controls exist
        /// before it configures them.
        /// </summary>
        private FormulaEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates a <c>FormulaEditor</c> dialog.
        /// </summary>
        /// <param name="display">The display upon which to perform the editing.</param>
        public FormulaEditor(SolmetorInSightDisplay display, string sensorName)
            : this()
        {
            // Prefixes the title with the sensor name, so a name "Cam1" and a title "Formula" give
            // "Cam1 - Formula", while an empty name leaves the title unchanged; sensorName must
            // not be null because Equals is called on it.
            string txt = "";
            if (!sensorName.Equals(""))
                txt = sensorName + " - ";
            Text = txt + Text;

            if (display != null)
            {
                m_Display = display;
                // The label shows the current cell followed by " = ", so the row reads like the
                // left side of the formula.
                lblCell.Text = display.CurrentCell.ToString() + " = ";

                // The controller is created and set up before the text box is initialized, so it
                // exists if Init raises ResultsChanged, whose handler calls the controller.
                m_Controller = new FormulaController(this);
                m_Controller.Init(false);
                m_Controller.InSight = display.InSightInternal;

                txtExpression.Display = display;
                // The last argument is true only when the display has a dialog range, that is,
                // when the range is not SolmetorCellRange.Empty.
                txtExpression.Init(display.CurrentCellExpression, display.CurrentCell, display.DialogRange != SolmetorCellRange.Empty);
                txtExpression.InSight = display.InSightInternal;

                // Binds each button to its display command; OnClosed makes the matching Unbind
                // calls.
                display.Edit.InsertRelativeReference.Bind(tbbInsertRelativeReference);
                display.Edit.InsertAbsoluteReference.Bind(tbbInsertAbsoluteReference);

                // Highlights the references in the expression loaded for the cell before the user
                // types anything.
                UpdateReferenceRanges();
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // The expression is passed to the undo handler only on OK; a cancelled dialog leaves
            // the cell unchanged here.
            if (DialogResult == DialogResult.OK)
            {
                m_Display.InSightInternal.GetInternalIsp().UndoHandler.DoExpressionChange(m_Display.CurrentCell, Expression);
            }
            base.OnClosing(e);
        }

        /// <summary>
        /// Unbinds the buttons and clears the text box's display and InSight links so they do not
        /// stay attached after the dialog closes.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            if (m_Display != null)
            {
                m_Display.Edit.InsertRelativeReference.Unbind(tbbInsertRelativeReference);
                m_Display.Edit.InsertAbsoluteReference.Unbind(tbbInsertAbsoluteReference);
                m_Display = null;
            }
            txtExpression.Display = null;
            txtExpression.InSight = null;
            base.OnClosed(e);
        }

        #region IFormulaView Members

        /// <summary>
        /// Returns the current expression of the editor.
        /// </summary>
		/// <internalonly/>
        public string Expression
        {
            // The value comes from the controller rather than from the text box text.
            get {return m_Controller.Expression;}
        }

        /// <summary>
        /// Sets the enabled state of the Ok button.
        /// </summary>
        ///<internalonly/>
        public bool OkEnabled
        {
            set {pnlOkCancel.OkEnabled = value;}
        }

        /// <summary>
        /// Adds the provided root node to the tree. This method is ordinarily called by the
        /// controller.
        /// </summary>
		/// <internalonly/>
		public void InitTree(Telerik.WinControls.UI.RadTreeNode root, Telerik.WinControls.UI.RadTreeNode selected)
        {
            // The root is added as a top-level node and then selected, and that selection goes
            // through the SelectedNodeChanging handler, which refuses gray group nodes.
            this.treeCategories.Nodes.Add(root);
            this.treeCategories.SelectedNode = selected;
        }

        /// <summary>
        /// Sets the items to be displayed in the 'Functions' list box.
        /// The items are expected to be SolmetorFunction objects which
        /// are then converted into strings via the ToString() method.
        /// </summary>
		/// <internalonly/>
        public SolmetorFunction[] ListItems
        {
            set
            {
                // The list is cleared before the new items are added, so each assignment replaces
                // the items instead of appending to them.
                this.lstFunctions.Items.Clear();
                this.lstFunctions.Items.AddRange(value);
            }
        }

        /// <summary>
        /// Sets the selected index of the 'Functions' list box.
        /// </summary>
		/// <internalonly/>
        public int SelectedItemIndex
        {
            set
            {
                if (value == -1)
                {
                    this.lstFunctions.SelectedIndex = -1;
                }
                else
                {
                    this.lstFunctions.SelectedIndex = value;
                }
            }
        }

        /// <summary>
        /// Replaces text in the editor.
        /// </summary>
        /// <param name="expr">the expression to be set into the text box.</param>
        /// <param name="cursor">the position of the cursor within the text box.</param>
        /// <param name="propertySheetEdit"></param>
		/// <internalonly/>
		public void SetText(string expr, int cursor, bool propertySheetEdit)
        {
            int selStart = this.txtExpression.SelectionStart;
            int selLen = this.txtExpression.SelectionLength;

            // Replaces the whole text, then puts the caret at cursor with nothing selected and
            // focuses the box so typing continues there; a cursor of 4 puts the caret after the
            // fourth character.
            this.txtExpression.Text = expr;
            this.txtExpression.Select(cursor, 0);
            this.txtExpression.Focus();

            // If we are in code edit mode and the user manually enters text
            // in the expression box, we need to fire the property sheet.
            if (propertySheetEdit)
            {
                txtExpression.FirePropertySheet();
            }
        }

        /// <summary>Sets the help text in the help window.</summary>
        /// <param name="help">the help text.</param>
        /// <param name="argStart">the start of 'argument' text (to be highlighted in a different color).</param>
        /// <param name="argLen">the length of the 'argument' text.</param>
        /// <param name="helpKeyword">the help topic key corresponding to the help text</param>
		/// <internalonly/>
		public void SetHelp(string help, int argStart, int argLen, string helpKeyword)
        {
            // The whole text is first set to black so that the blue range from an earlier call
            // does not remain; help must not be null because its Length is read.
            this.txtHelp.Text = help;
            this.txtHelp.Select(0, help.Length);
            this.txtHelp.SelectionColor = System.Drawing.Color.Black;

            // An argStart of -1 means there is no argument to highlight. For help "SUM(Value)"
            // with argStart 4 and argLen 5, only "Value" turns blue.
            if (argStart != -1)
            {
                this.txtHelp.Select(argStart, argLen);
                this.txtHelp.SelectionColor = System.Drawing.Color.Blue;
            }
            // Kept for the F1 handler, so context help follows the function whose help is
            // currently shown.
            mHelpKeyword = helpKeyword;
        }

        /// <summary>
        /// Moves the focus to the next or previous control on the form.
        /// </summary>
        /// <param name="shift">true if shift is down.</param>
		/// <internalonly/>
		public void TransferFocus(bool shift)
        {
            // Moves forward from the expression box, or backward when shift is down, stopping only
            // on tab stops, searching nested controls and wrapping at the end.
            FindForm().SelectNextControl(txtExpression, !shift, true, true, true);
        }

        #endregion

        #region Event Handlers

        private void txtExpression_ResultsChanged(object sender, EventArgs e)
        {
            // The controller gets the new results first, and then the display's reference ranges
            // are refreshed from the same text box.
            m_Controller.OnResultsChanged(txtExpression.Results);
            UpdateReferenceRanges();
        }

        private void UpdateReferenceRanges()
        {
            if (m_Display != null)
            {
                // The null check covers calls after OnClosed has cleared the display.
                m_Display.ReferenceRanges = txtExpression.CellReferences;
            }
        }

        private void lstFunctions_SelectedIndexChanged(object sender, Telerik.WinControls.UI.Data.PositionChangedEventArgs e)
        {
            // The selected index is passed on unchanged, including any value the list uses when no
            // item is selected.
            m_Controller.OnSelectedFunctionChanged(GetSelectedIndex());
        }

        private void treeCategories_SelectedNodeChanged(object sender, Telerik.WinControls.UI.RadTreeViewEventArgs e)
        {
            // The node is read back from the tree rather than from the event arguments.
            m_Controller.OnSelectedCategoryChanged(treeCategories.SelectedNode);

        }

        private void treeCategories_SelectedNodeChanging(object sender, Telerik.WinControls.UI.RadTreeViewCancelEventArgs e)
        {
            // Do not allow the selection of the group name node, which is drawn
            // in the gray text color.
            if (e.Node != null && e.Node.ForeColor == System.Drawing.SystemColors.GrayText)
            {
                e.Cancel = true;
            }
        }

        private void treeCategories_NodeExpandedChanging(object sender, Telerik.WinControls.UI.RadTreeViewCancelEventArgs e)
        {
            // Do not allow the group name node, which is drawn in the gray text
            // color, to be expanded or collapsed.
            if (e.Node != null && e.Node.ForeColor == System.Drawing.SystemColors.GrayText)
            {
                e.Cancel = true;
            }
        }

        private void lstFunctions_DoubleClick(object sender, EventArgs e)
        {
            m_Controller.OnFunctionActivated(GetSelectedIndex());
        }

        /// <summary>
        /// Reads the list's selected index, so both the selection-change and double-click handlers
        /// send the controller the same value.
        /// </summary>
        private int GetSelectedIndex()
        {
            int index = this.lstFunctions.SelectedIndex;
            return index;
        }

        private void txtExpression_KeyDown(object sender, KeyEventArgs e)
        {
            // Up and Down go to the controller and are marked handled so the text box does not
            // treat them itself. Return runs the accept command only when an enabled accept button
            // exists, and is marked handled whether or not it runs.
            switch (e.KeyCode)
            {
                case Keys.Down:
                    m_Controller.OnDownArrow();
                    e.Handled = true;
                    break;

                case Keys.Up:
                    m_Controller.OnUpArrow();
                    e.Handled = true;
                    break;

                case Keys.Return:
                    // If AcceptButton is not set or is not a Control, Return does nothing except
                    // being marked handled.
                    Control acceptBtn = this.AcceptButton as Control;
                    if (acceptBtn != null && acceptBtn.Enabled)
                    {
                        m_Display.Edit.AcceptChanges.Execute();
                    }
                    e.Handled = true;
                    break;
            }
        }

        private bool IsShiftDown()
        {
            // ModifierKeys reads the keyboard state at the moment of the key press, not a value
            // stored with the event.
            return (ModifierKeys & Keys.Shift) != 0;
        }

        private void txtExpression_KeyPress(object sender, KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            switch (c)
            {
                // AcceptsTab is set on the expression box, so Tab reaches this handler; the
                // controller receives it along with the shift state.
                case '\t':
                    m_Controller.OnTabPress(IsShiftDown());
                    e.Handled = true;
                    break;
            }
        }

        private void txtExpression_ChangesAccepted(object sender, EventArgs e)
        {
            // An accept raised by the text box runs the same display command that Return runs.
            m_Display.Edit.AcceptChanges.Execute();
        }

        private void txtExpression_ChangesCancelled(object sender, EventArgs e)
        {
            // A cancel raised by the text box runs the display's cancel command.
            m_Display.Edit.CancelChanges.Execute();
        }

        /// <summary>
        /// Handles the shortcuts for inserting cell references.
        /// </summary>
        private void FormulaEditor_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form sees Ctrl+Shift+A and Ctrl+Shift+R before the focused
            // control. Each shortcut runs only while its button is enabled, and is otherwise left
            // unhandled.
            switch (e.KeyData)
            {
                case Keys.A | Keys.Control | Keys.Shift:
                    if (this.tbbInsertAbsoluteReference.Enabled)
                    {
                        m_Display.Edit.InsertAbsoluteReference.Execute();
                        e.Handled = true;
                    }
                    break;
                case Keys.R | Keys.Control | Keys.Shift:
                    if (this.tbbInsertRelativeReference.Enabled)
                    {
                        m_Display.Edit.InsertRelativeReference.Execute();
                        e.Handled = true;
                    }
                    break;
            }
        }
            private void FormulaEditor_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Uses the keyword from the last SetHelp call, or the form's default help topic if
            // SetHelp has not been called.
            SolmetorHelpProvider.ShowHelp(hlpevent, mHelpKeyword);
        }
        #endregion
    }
}
