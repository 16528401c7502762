/*
 * Lets the user pick a function from a category tree and a function list, then inserts it into the
 * display's expression parser. The dialog is the view for a FormulaController. The controller
 * fills the tree, the list, the selection and the help text through the IFormulaView members, and
 * the dialog's tree and list events report selections back to it. A double-click on a list item,
 * or pressing OK, closes the dialog with OK, and OnClosed then inserts the chosen function's name.
 * Tree nodes drawn in GrayText can be neither selected nor expanded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.Common;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Internal;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class InsertFunctionDialog : Dialog, IFormulaView
    {
        private System.ComponentModel.IContainer components;
        private OkayCancelPanel pnlOkCancel;
        private Cognex.InSight.Controls.UI.TreeView treeCategories;
        private Cognex.InSight.Controls.UI.GroupBox grpHelp;
        private System.Windows.Forms.RichTextBox txtHelp;
        private Cognex.InSight.Controls.UI.ListBox lstFunctions;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// This is the help topic shown when help is requested; it starts as the formula editor
        /// topic and is replaced by the keyword passed to each SetHelp call.
        /// </summary>
        private string mHelpKeyword = InSightDisplay.FormulaEditorHelpTopic;
        private readonly FormulaController mController;
        private readonly SolmetorInSightDisplay mDisplay;
        private readonly ExpressionParser mParser;

        #region Initialization

        public InsertFunctionDialog(SolmetorInSightDisplay display)
        {
            InitializeComponent();

            // If the host name lookup throws, the exception is logged and the title is shown
            // without the "host - " prefix.
            string hostName = "";

            try
            {
                hostName = display.InSightInternal.Sensor.HostName + " - ";
            }
            catch (Exception e)
            {
                ExceptionHelper.Log(e);
            }

            // Cancel is the default, so any way of closing other than AcceptInsert or OK skips the
            // insertion in OnClosed.
            DialogResult = DialogResult.Cancel;
            Text = hostName + Text;
            mDisplay = display;
            mParser = mDisplay.Parser;
            // The controller is built with this dialog as its view and initialized before it is
            // given the sensor, so its InitTree and ListItems calls reach controls that already
            // exist.
            mController = new FormulaController(this);
            mController.Init(false);
            mController.InSight = mDisplay.InSightInternal;
            if (mParser.Results != null)
            {
                // Synch the initial results.  We do this becuase if we construct the tree before registering the
                // the events, the initial results will not be displayed.
                if (treeCategories.Nodes.Count > 0)
                {
                    // The first root node is reported as the selected category before the results
                    // arrive, so the list is filled for that category.
                    mController.OnSelectedCategoryChanged(treeCategories.Nodes[0]);
                }
                mController.OnResultsChanged(mParser.Results);
            }
            this.lstFunctions.MouseDoubleClick += new MouseEventHandler(lstFunctions_MouseDoubleClick);
        }
        #endregion


        #region Dispose, InitializeComponent

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(InsertFunctionDialog));
            pnlOkCancel = new OkayCancelPanel();
            treeCategories = new Cognex.InSight.Controls.UI.TreeView();
            grpHelp = new Cognex.InSight.Controls.UI.GroupBox();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            txtHelp = new System.Windows.Forms.RichTextBox();
            lstFunctions = new Cognex.InSight.Controls.UI.ListBox();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.treeCategories)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpHelp)).BeginInit();
            this.grpHelp.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lstFunctions)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlOkCancel
            // 
            resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
            this.tableLayoutPanel1.SetColumnSpan(this.pnlOkCancel, 2);
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.OkayErrorProviderMessage = "";
            this.pnlOkCancel.OkayWarningProviderMessage = "";
            this.pnlOkCancel.OkayWarningProviderSeverity = Cognex.InSight.Controls.UI.IconSeverities.None;
            this.pnlOkCancel.OkEnabled = true;
            this.pnlOkCancel.OkErrorProviderMessage = "";
            this.pnlOkCancel.OkErrorProviderSeverity = Cognex.InSight.Controls.UI.IconSeverities.None;
            this.pnlOkCancel.OkVisible = true;
            this.pnlOkCancel.ShowCancelAsClose = false;
            // 
            // treeCategories
            // 
            resources.ApplyResources(this.treeCategories, "treeCategories");
            this.treeCategories.HideSelection = false;
            this.treeCategories.ItemHeight = 16;
            this.treeCategories.Name = "treeCategories";
            this.treeCategories.SpacingBetweenNodes = -1;
            this.treeCategories.SelectedNodeChanging += TreeCategoriesSelectedNodeChanging;
            this.treeCategories.SelectedNodeChanged += TreeCategoriesSelectedNodeChanged;
            this.treeCategories.NodeExpandedChanging += TreeCategoriesNodeExpandedChanging;
            // 
            // grpHelp
            // 
            this.grpHelp.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.tableLayoutPanel1.SetColumnSpan(this.grpHelp, 2);
            this.grpHelp.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.grpHelp, "grpHelp");
            this.grpHelp.Name = "grpHelp";
            this.grpHelp.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("grpHelp.RootElement.Padding")));
            this.grpHelp.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.txtHelp, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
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
            // lstFunctions
            // 
            resources.ApplyResources(this.lstFunctions, "lstFunctions");
            this.lstFunctions.Name = "lstFunctions";
            this.lstFunctions.SelectedIndexChanged += LstFunctionsSelectedIndexChanged;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.treeCategories, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlOkCancel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.grpHelp, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lstFunctions, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // InsertFunctionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InsertFunctionDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.InsertFunctionDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.treeCategories)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpHelp)).EndInit();
            this.grpHelp.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lstFunctions)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        protected override void OnClosed(EventArgs e)
        {
            // Insertion runs after base.OnClosed, so the dialog has finished closing before the
            // text reaches the parser. For a non-operator function named F the inserted text is
            // "F("; an operator is inserted as its name alone.
            base.OnClosed(e);
            if (DialogResult == DialogResult.OK)
            {
                SolmetorFunction f = lstFunctions.SelectedValue as SolmetorFunction;
                if (f != null)
                {
                    string s = f.Name;
                    if (!f.Operator)
                        s += "(";
                    mParser.InsertText(s);

                    // For functions edited through a property sheet, the sheet is opened for the
                    // display's current cell with the inserted text. A failure is only logged, so
                    // the text that was already inserted remains.
                    if (f.PropertySheetEdit)
                    {
                        try
                        {
                            mDisplay.OpenPropertySheet(mDisplay.CurrentCell, s);
                        }
                        catch (Exception ex)
                        {
                            ExceptionHelper.LogAndDebug(ex);
                        }
                    }
                }
            }
        }

        #region Properties

        public bool OkEnabled
        {
            set { pnlOkCancel.OkEnabled = value; }
        }

        #endregion

        #region IFormulaView Members

        public void InitTree(RadTreeNode root, RadTreeNode selected)
        {
            treeCategories.Nodes.Add(root);
            treeCategories.SelectedNode = selected;
        }


        public SolmetorFunction[] ListItems
        {
            set
            {
                lstFunctions.Items.Clear();
                lstFunctions.Items.AddRange(value);
                // OK is disabled each time the list contents are replaced; only a later OkEnabled
                // assignment turns it back on.
                pnlOkCancel.OkEnabled = false;
            }
        }

        public int SelectedItemIndex
        {
            set { this.lstFunctions.SelectedIndex = value; }
        }

        public void SetText(string expr, int cursor, bool propertySheetEdit)
        {
            // Not using the Text property any more.
        }

        public void SetHelp(string help, int argStart, int argLen, string helpKeyword)
        {
            txtHelp.Text = help;
            // The whole help text is reset to black first, so highlighting from an earlier call
            // does not carry over.
            txtHelp.Select(0, help.Length);
            txtHelp.SelectionColor = Color.Black;
            // An argStart of -1 means no argument is highlighted. Otherwise argLen characters are
            // colored blue from argStart; for example, argStart 4 and argLen 3 color characters 4
            // to 6.
            if (argStart != -1)
            {
                txtHelp.Select(argStart, argLen);
                txtHelp.SelectionColor = Color.Blue;
            }

            mHelpKeyword = helpKeyword;
        }

        public void TransferFocus(bool shift)
        {
            // no need for this because we don't have to "take" the insertion as
            // a function anyway
        }

        #endregion

        #region Events

        private void AcceptInsert()
        {
            this.DialogResult = DialogResult.OK;
            // Close is queued with BeginInvoke, so it runs after the current mouse event has been
            // handled rather than inside it.
            BeginInvoke(new EventHandler(CloseForm));
        }

        void lstFunctions_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            RadListVisualItem item = this.lstFunctions.ElementTree.GetElementAtPoint(e.Location) as RadListVisualItem;
            // Only a double-click that hits a list item while something is selected accepts; a
            // double-click on empty list space does nothing.
            if (item != null && this.lstFunctions.SelectedIndex > -1)
            {
                AcceptInsert();
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // A double-click on the form itself accepts only when OK is enabled and a function is
            // selected.
            if (pnlOkCancel.OkEnabled && this.lstFunctions.SelectedIndex > -1)
                AcceptInsert();
        }

        private void CloseForm(object sender, EventArgs e)
        {
            Close();
        }

        private void LstFunctionsSelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            // Sends the list's selected index to the controller; the index is -1 when nothing is
            // selected.
            mController.OnSelectedFunctionChanged(GetSelectedIndex());
        }

        private void TreeCategoriesSelectedNodeChanged(object sender, RadTreeViewEventArgs e)
        {
            mController.OnSelectedCategoryChanged(treeCategories.SelectedNode);
        }

        private void TreeCategoriesSelectedNodeChanging(object sender, RadTreeViewCancelEventArgs e)
        {
            // Cancelling keeps the current selection, so a GrayText node can never become the
            // selected category.
            if (e.Node != null && e.Node.ForeColor == SystemColors.GrayText)
            {
                e.Cancel = true;
            }
        }

        /// <summary> Prevent collapse/expansion of gray nodes </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event args</param>
        private void TreeCategoriesNodeExpandedChanging(object sender, RadTreeViewCancelEventArgs e)
        {
            if (e.Node != null && e.Node.ForeColor == SystemColors.GrayText)
            {
                e.Cancel = true;
            }
        }

        #endregion

        private int GetSelectedIndex()
        {
            return lstFunctions.SelectedIndex;
        }

        private void InsertFunctionDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Uses the keyword from the most recent SetHelp call, so the help opened matches the
            // function whose help is shown.
            SolmetorHelpProvider.ShowHelp(hlpevent, mHelpKeyword);
        }
    }
}
