/*
 * Shows a modeless-style Find dialog whose controls collect the search text and options and hand
 * them to a FindController, which owns the search logic and pushes state back through the
 * write-only IFindView setters. The constructor builds the controls, fills the drop-downs, then
 * creates and initializes the controller, so the controller only ever sees populated lists. Each
 * UI callback casts a combo's SelectedIndex straight to an enum, so the order in which items are
 * added defines what each enum value means. The dialog also supplies its own tab order and layout
 * constraints to the base Dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using Cognex.InSight;
using Cognex.Common;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;
using Cognex.InSight.Controls.Internal;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class FindDialog : Dialog, IFindView, ITabOrderProvider, IHaveLayoutConstraints
    {
        /// <summary>
        /// Created once in the constructor; every property, setter and UI callback below forwards
        /// to it.
        /// </summary>
        private readonly FindController mController;
        /// <summary>
        /// Holds the title from before the first host name was applied, so setting InSight again
        /// rebuilds the title from the same base instead of wrapping the previous host-qualified
        /// title.
        /// </summary>
        private string mBaseTitle;

        /// <summary>
        /// components stays null in this class, so the guard skips disposal and only the base form
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places every control in tableLayoutPanel1 by (column, row), with the action buttons in
        /// column 3, rows 1 to 4. AcceptButton makes Enter run Find Next, and CancelButton makes
        /// Escape close the dialog. cboWithin's selection handler is not wired here;
        /// InitializeDropDowns wires it.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindDialog));
            this.lblFindWhat = new System.Windows.Forms.Label();
            this.cboFind = new Cognex.InSight.Controls.UI.DropDownList();
            this.btnFindNext = new Cognex.InSight.Controls.UI.Button();
            this.btnClose = new Cognex.InSight.Controls.UI.Button();
            this.lblSearch = new System.Windows.Forms.Label();
            this.lblLookIn = new System.Windows.Forms.Label();
            this.cboSearch = new Cognex.InSight.Controls.UI.DropDownList();
            this.cboLookIn = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblReplaceWith = new System.Windows.Forms.Label();
            this.chkMatchCase = new Cognex.InSight.Controls.UI.CheckBox();
            this.chkFindEntireCells = new Cognex.InSight.Controls.UI.CheckBox();
            this.btnReplaceAll = new Cognex.InSight.Controls.UI.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnReplace = new Cognex.InSight.Controls.UI.Button();
            this.cboReplace = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblWithin = new System.Windows.Forms.Label();
            this.cboWithin = new Cognex.InSight.Controls.UI.DropDownList();
            ((System.ComponentModel.ISupportInitialize)(this.cboFind)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFindNext)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSearch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboLookIn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMatchCase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFindEntireCells)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReplaceAll)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnReplace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboReplace)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboWithin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lblFindWhat
            // 
            resources.ApplyResources(this.lblFindWhat, "lblFindWhat");
            this.tableLayoutPanel1.SetColumnSpan(this.lblFindWhat, 3);
            this.lblFindWhat.Name = "lblFindWhat";
            // 
            // cboFind
            // 
            resources.ApplyResources(this.cboFind, "cboFind");
            this.tableLayoutPanel1.SetColumnSpan(this.cboFind, 3);
            this.cboFind.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDown;
            this.cboFind.Name = "cboFind";
            // 
            // 
            // 
            this.cboFind.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboFind.SelectedTextValue = null;
            this.cboFind.SuspendSelectionEvents = false;
            this.cboFind.TabStop = false;
            // 
            // btnFindNext
            // 
            resources.ApplyResources(this.btnFindNext, "btnFindNext");
            this.btnFindNext.Name = "btnFindNext";
            // 
            // 
            // 
            this.btnFindNext.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.btnFindNext.Click += new System.EventHandler(this.btnFindNext_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Name = "btnClose";
            // 
            // 
            // 
            this.btnClose.RootElement.MinSize = new System.Drawing.Size(0, 24);
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblSearch
            // 
            resources.ApplyResources(this.lblSearch, "lblSearch");
            this.lblSearch.Name = "lblSearch";
            // 
            // lblLookIn
            // 
            resources.ApplyResources(this.lblLookIn, "lblLookIn");
            this.lblLookIn.Name = "lblLookIn";
            // 
            // cboSearch
            // 
            resources.ApplyResources(this.cboSearch, "cboSearch");
            this.cboSearch.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDown;
            this.cboSearch.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboSearch.Name = "cboSearch";
            // 
            // 
            // 
            this.cboSearch.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboSearch.SelectedTextValue = null;
            this.cboSearch.SuspendSelectionEvents = false;
            this.cboSearch.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboSearch_SelectedIndexChanged);
            // 
            // cboLookIn
            // 
            resources.ApplyResources(this.cboLookIn, "cboLookIn");
            this.cboLookIn.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDown;
            this.cboLookIn.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboLookIn.Name = "cboLookIn";
            // 
            // 
            // 
            this.cboLookIn.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboLookIn.SelectedTextValue = null;
            this.cboLookIn.SuspendSelectionEvents = false;
            this.cboLookIn.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboLookIn_SelectedIndexChanged);
            // 
            // lblReplaceWith
            // 
            resources.ApplyResources(this.lblReplaceWith, "lblReplaceWith");
            this.tableLayoutPanel1.SetColumnSpan(this.lblReplaceWith, 3);
            this.lblReplaceWith.Name = "lblReplaceWith";
            // 
            // chkMatchCase
            // 
            resources.ApplyResources(this.chkMatchCase, "chkMatchCase");
            this.chkMatchCase.Name = "chkMatchCase";
            this.chkMatchCase.CheckedChanged += new System.EventHandler(this.chkMatchCase_CheckedChanged);
            // 
            // chkFindEntireCells
            // 
            resources.ApplyResources(this.chkFindEntireCells, "chkFindEntireCells");
            this.chkFindEntireCells.Name = "chkFindEntireCells";
            this.chkFindEntireCells.CheckedChanged += new System.EventHandler(this.chkFindEntireCells_CheckedChanged);
            // 
            // btnReplaceAll
            // 
            resources.ApplyResources(this.btnReplaceAll, "btnReplaceAll");
            this.btnReplaceAll.Name = "btnReplaceAll";
            // 
            // 
            // 
            this.btnReplaceAll.RootElement.MinSize = new System.Drawing.Size(0, 24);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnReplaceAll, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.btnFindNext, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnReplace, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnClose, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblFindWhat, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cboFind, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkFindEntireCells, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblReplaceWith, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkMatchCase, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.cboReplace, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cboLookIn, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblSearch, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.cboSearch, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblLookIn, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblWithin, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.cboWithin, 1, 6);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnReplace
            // 
            resources.ApplyResources(this.btnReplace, "btnReplace");
            this.btnReplace.Name = "btnReplace";
            // 
            // 
            // 
            this.btnReplace.RootElement.MinSize = new System.Drawing.Size(0, 24);
            // 
            // cboReplace
            // 
            resources.ApplyResources(this.cboReplace, "cboReplace");
            this.tableLayoutPanel1.SetColumnSpan(this.cboReplace, 3);
            this.cboReplace.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDown;
            this.cboReplace.Name = "cboReplace";
            // 
            // 
            // 
            this.cboReplace.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboReplace.SelectedTextValue = null;
            this.cboReplace.SuspendSelectionEvents = false;
            this.cboReplace.TabStop = false;
            // 
            // lblWithin
            // 
            resources.ApplyResources(this.lblWithin, "lblWithin");
            this.lblWithin.Name = "lblWithin";
            // 
            // cboWithin
            // 
            this.cboWithin.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDown;
            this.cboWithin.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            resources.ApplyResources(this.cboWithin, "cboWithin");
            this.cboWithin.Name = "cboWithin";
            // 
            // 
            // 
            this.cboWithin.RootElement.MinSize = new System.Drawing.Size(60, 20);
            this.cboWithin.SelectedTextValue = null;
            this.cboWithin.SuspendSelectionEvents = false;
            // 
            // FindDialog
            // 
            this.AcceptButton = this.btnFindNext;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.btnClose;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindDialog";
            this.RootElement.AccessibleDescription = resources.GetString("FindDialog.RootElement.AccessibleDescription");
            this.RootElement.AccessibleName = resources.GetString("FindDialog.RootElement.AccessibleName");
            this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("FindDialog.RootElement.Alignment")));
            this.RootElement.AngleTransform = ((float)(resources.GetObject("FindDialog.RootElement.AngleTransform")));
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.FlipText = ((bool)(resources.GetObject("FindDialog.RootElement.FlipText")));
            this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("FindDialog.RootElement.Margin")));
            this.RootElement.Text = resources.GetString("FindDialog.RootElement.Text");
            this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("FindDialog.RootElement.TextOrientation")));
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FindDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.cboFind)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnFindNext)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboSearch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboLookIn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMatchCase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFindEntireCells)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnReplaceAll)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnReplace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboReplace)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboWithin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label lblFindWhat;
        private Cognex.InSight.Controls.UI.DropDownList cboFind;
        private Cognex.InSight.Controls.UI.Button btnFindNext;
        private Cognex.InSight.Controls.UI.Button btnClose;
        private System.Windows.Forms.Label lblSearch;
        private System.Windows.Forms.Label lblLookIn;
        private Cognex.InSight.Controls.UI.DropDownList cboSearch;
        private System.Windows.Forms.Label lblReplaceWith;
        private Cognex.InSight.Controls.UI.DropDownList cboLookIn;
        private Cognex.InSight.Controls.UI.CheckBox chkMatchCase;
        private Cognex.InSight.Controls.UI.CheckBox chkFindEntireCells;
        private Cognex.InSight.Controls.UI.Button btnReplaceAll;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.InSight.Controls.UI.Button btnReplace;
        private Cognex.InSight.Controls.UI.DropDownList cboReplace;
        private System.Windows.Forms.Label lblWithin;
        private Cognex.InSight.Controls.UI.DropDownList cboWithin;

        /// <summary>
        /// The order matters. InitializeComponent must create the combos before InitializeDropDowns
        /// adds items to them. The scope row starts hidden until EnableSearchScope is set. The
        /// controller is built only after all lists are filled, so index setters called during Init
        /// have items to select. Autosizing runs last so it measures the final content.
        /// </summary>
        public FindDialog(IFindDisplay display)
        {
            InitializeComponent();

            InitializeDropDowns();
            lblWithin.Visible = false;
            cboWithin.Visible = false;

            // This entry is appended after the four standard entries, so it gets index 4 and
            // exists only when the license check passes. Any LookIn value that maps to that index
            // can only be selected in that case.
            if (SolmetorLicense.IsLicensePresent())
                cboLookIn.Items.Add(InSightDisplay.EasyBuilderTags);

            mController = new FindController(this, display);
            mController.Init();
            AutosizeToControl(tableLayoutPanel1);
        }

        /// <summary>
        /// Item order is the mapping to SearchBy, LookIn and SearchScope. For example, By_Columns
        /// at index 1 is what (SearchBy)1 yields, so reordering these lines changes the meaning of
        /// every cast in the callbacks.
        /// </summary>
        private void InitializeDropDowns()
        {
            // Populate the look in box.
            cboLookIn.Items.Add(InSightDisplay.Formulas);
            cboLookIn.Items.Add(InSightDisplay.Values);
            cboLookIn.Items.Add(InSightDisplay.Comments);
            cboLookIn.Items.Add(InSightDisplay.OPC);

            // Populate the search by box.
            cboSearch.Items.Add(InSightDisplay.By_Rows);
            cboSearch.Items.Add(InSightDisplay.By_Columns);

            // Populate the scope box.
            cboWithin.Items.Add(InSightDisplay.CurrentSheet);
            cboWithin.Items.Add(InSightDisplay.EntireJob);
            cboWithin.SelectedIndexChanged += new PositionChangedEventHandler(this.cboWithin_SelectedIndexChanged);
        }

        /// <summary>
        /// The controller always receives the value, including null. The title is only rebuilt for
        /// a non-null value, and any exception raised while reading the host name is logged,
        /// leaving the current title as it was.
        /// </summary>
        public SolmetorInSight InSight
        {
            get { return mController.InSight; }
            set
            {
                mController.InSight = value;
                if (value != null)
                {
                    try
                    {
                        string hostName = value.Sensor.HostName;

                        // The new title is built from the host name and the original Text.
                        if (mBaseTitle == null) mBaseTitle = Text;
                        Text = string.Format(InSightDisplay.FindDialogTitle, hostName, mBaseTitle);
                    }
                    catch (Exception e)
                    {
                        ExceptionHelper.Log(e);
                    }
                }
            }
        }

        public IFindDisplay Display
        {
            get { return mController.Display; }
            set { mController.Display = value; }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string[] FindHistory
        {
            set
            {
                // Replaces the whole history rather than appending to it. A non-empty array
                // selects its first entry; an empty one leaves nothing selected.
                cboFind.Items.SafeClear();
                cboFind.Items.AddRange(value);

                // If the history contained value, set the selected index to be the first one.
                if (value.Length != 0) cboFind.SelectedIndex = 0;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SearchBy Search
        {
            // Converts the enum back to a list position, relying on the same item order as
            // InitializeDropDowns.
            set { cboSearch.SelectedIndex = (int)value; }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public LookIn Look
        {
            set { cboLookIn.SelectedIndex = (int)value; }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SearchScope SearchScope
        {
            set { cboWithin.SelectedIndex = (int)value; }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool MatchCase
        {
            set { chkMatchCase.Checked = value; }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool FindEntireCells
        {
            set { chkFindEntireCells.Checked = value; }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public bool EnableSearchScope
        {
            // WinForms reports Visible as false while any parent is hidden, so this returns false
            // before the dialog is shown even after it has been set to true.
            get { return lblWithin.Visible && cboWithin.Visible; }
            set
            {
                lblWithin.Visible = value;
                cboWithin.Visible = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void NotFound()
        {
            // Shows a modal information box, so the search flow waits until the user dismisses it.
            SolmetorMessageBox.Show(InSightDisplay.FindDialogDataNotFound, InSightDisplay.GeneralIseCaption, SolmetorMessageBoxButtons.OK, SolmetorMessageBoxIcons.Information);
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string GetMatchText(int sheet, int row, int col, LookIn lookIn)
        {
            return null;
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public SolmetorCellLocation GetCurrentCell()
        {
            return SolmetorCellLocation.Invalid;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after base loading so the caret lands in the find text and the user can type at
            // once.
            cboFind.FocusTextBox();
        }

        #region UI Callbacks

        private void FindDialog_HelpRequested(object sender, HelpEventArgs helpEvent)
        {
            SolmetorHelpProvider.ShowHelp(helpEvent, InSightDisplay.FindDialogHelpTopic);
        }

        private void btnFindNext_Click(object sender, EventArgs e)
        {
            // Reads every option at click time and passes them in one call, so the search does not
            // depend on which change events fired earlier.
            mController.OnFindNext(
                cboFind.Text, (SearchBy)cboSearch.SelectedIndex, (LookIn)cboLookIn.SelectedIndex, (SearchScope)cboWithin.SelectedIndex,
                chkMatchCase.Checked, chkFindEntireCells.Checked);
        }

        private void cboSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Forwards each change immediately, including changes caused by the Search setter, so
            // the controller sees every selection change.
            mController.OnSearchByChanged((SearchBy)cboSearch.SelectedIndex);
        }

        private void cboLookIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            mController.OnLookInChanged((LookIn)cboLookIn.SelectedIndex);
        }

        private void cboWithin_SelectedIndexChanged(object sender, EventArgs e)
        {
            mController.OnWithinChanged((SearchScope)cboWithin.SelectedIndex);
        }

        private void chkMatchCase_CheckedChanged(object sender, EventArgs e)
        {
            mController.OnMatchCaseChanged(chkMatchCase.Checked);
        }

        private void chkFindEntireCells_CheckedChanged(object sender, EventArgs e)
        {
            mController.OnFindEntireCellsChanged(chkFindEntireCells.Checked);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Because btnClose is the CancelButton with DialogResult Cancel, Escape and this click
            // both end here.
            Close();
        }

        #endregion

        #region ITabOrderProvider Members

        /// <summary>
        /// Tab order is given in two levels: the form yields only the panel, and the panel yields
        /// an explicit list that follows the task flow rather than grid positions. Any other parent
        /// gets null.
        /// </summary>
        public Control[] GetChildrenInTabOrder(Control parentControl)
        {
            if (parentControl == this)
            {
                return new Control[]
                {
                    tableLayoutPanel1
                };
            }
            else if (parentControl == tableLayoutPanel1)
            {
                return new Control[]
                {
                    cboFind, btnFindNext, btnClose, cboReplace, btnReplace, btnReplaceAll, cboSearch, chkMatchCase, cboLookIn, chkFindEntireCells, cboWithin
                };
            }
            return null;
        }

        #endregion

        protected override SpecificDialogOptions GetDialogOptions()
        {
            // The dialog has its own Find Next and Close buttons, so the base OK/Cancel panel is
            // turned off.
            return SpecificDialogOptions.NoOkayCancelPanel;
        }
        
        #region IHaveLayoutConstraints Members

        LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
        {
            return new LayoutConstraints()
                {
                    // Some of Find's buttons have text longer than normal, so we need them to be a little bigger than normal.
                    ButtonsShouldAutosize = true
                };
        }

        #endregion
    }
}
