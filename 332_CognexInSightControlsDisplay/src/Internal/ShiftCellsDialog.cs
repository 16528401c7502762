/*
 * A fixed-size form that serves as the IShiftCellsView for a ShiftCellsController. Its write-only
 * properties set the title, the option text and each option's check and enable state. Each
 * option's CheckedChanged handler forwards the new state to the controller. The public constructor
 * builds the controls first, then creates the controller and calls Init, so the controls exist
 * before they are set. The chosen ShiftCells value is read back from the controller.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Controls.Display.Internal
{
    internal class ShiftCellsDialog : Dialog, IShiftCellsView
    {
        /// <summary>
        /// Mode passed to the constructor, kept only so callers can read it back through
        /// ShiftCellsMode.
        /// </summary>
        readonly ShiftCellsMode mShiftCellsMode;

        readonly ShiftCellsController m_Controller;

        #region Public methods

        /// <summary>
        /// Used only through the public constructor's this() chain; on its own it would leave
        /// m_Controller null.
        /// </summary>
        ShiftCellsDialog()
        {
            this.InitializeComponent();
        }

        public ShiftCellsDialog(ShiftCellsMode mode, ShiftCells shift, SolmetorCellRange selectedRange, string sensorName) :
            this()
        {
            mShiftCellsMode = mode;
            // The controller is assigned before Init because Init sets Checked on the option
            // buttons, raising CheckedChanged handlers that call into m_Controller.
            m_Controller = new ShiftCellsController(this);
            m_Controller.Init(mode, shift, selectedRange, sensorName);
        }

        public ShiftCellsMode ShiftCellsMode
        {
            get
            {
                return mShiftCellsMode;
            }
        }

        /// <summary>
        /// Reports the controller's current choice rather than reading the buttons, so it reflects
        /// the last option that became checked.
        /// </summary>
        public ShiftCells ShiftCells
        {
            get
            {
                return m_Controller.ShiftCells;
            }
        }
        #endregion

        /// <summary>
        /// Each handler passes the button's new Checked state; the controller ignores false, so
        /// only the button becoming checked changes the choice.
        /// </summary>
        void optShiftCellsHorizontally_CheckedChanged(object sender, EventArgs e)
        {
            m_Controller.OnShiftHorizontallyChecked(optShiftCellsHorizontally.Checked);
        }

        void optShiftCellsVertically_CheckedChanged(object sender, EventArgs e)
        {
            m_Controller.OnShiftVerticallyChecked(optShiftCellsVertically.Checked);
        }

        void optEntireRow_CheckedChanged(object sender, EventArgs e)
        {
            m_Controller.OnEntireRowChecked(optEntireRow.Checked);
        }

        void optEntireColumn_CheckedChanged(object sender, EventArgs e)
        {
            m_Controller.OnEntireColumnChecked(optEntireColumn.Checked);
        }

        /// <summary>
        /// These write-only properties exist for the controller; with no getters, state is read
        /// only through the controller.
        /// </summary>
        public string Title
        {
            set { this.Text = value; }
        }

        public string ShiftHorizontalText
        {
            set { this.optShiftCellsHorizontally.Text = value; }
        }

        public string ShiftVerticalText
        {
            set { this.optShiftCellsVertically.Text = value; }
        }

        public bool ShiftHorizontalChecked
        {
            set { this.optShiftCellsHorizontally.Checked = value; }
        }

        public bool ShiftVerticalChecked
        {
            set { this.optShiftCellsVertically.Checked = value; }
        }

        public bool EntireRowEnabled
        {
            set { this.optEntireRow.Enabled = value; }
        }

        public bool EntireRowChecked
        {
            set { this.optEntireRow.Checked = value; }
        }

        public bool EntireColumnEnabled
        {
            set { this.optEntireColumn.Enabled = value; }
        }

        public bool EntireColumnChecked
        {
            set { this.optEntireColumn.Checked = value; }
        }

        /// <summary>
        /// Pressing F1 in the dialog raises HelpRequested, which shows ShiftCellsDialogHelpTopic
        /// through SolmetorHelpProvider.
        /// </summary>
        private void ShiftCellsDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            SolmetorHelpProvider.ShowHelp(hlpevent, global::Cognex.InSight.Controls.Display.Resources.InSightDisplay.ShiftCellsDialogHelpTopic);
        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShiftCellsDialog));
            this.optShiftCellsHorizontally = new Cognex.InSight.Controls.UI.RadioButton();
            this.optShiftCellsVertically = new Cognex.InSight.Controls.UI.RadioButton();
            this.optEntireRow = new Cognex.InSight.Controls.UI.RadioButton();
            this.optEntireColumn = new Cognex.InSight.Controls.UI.RadioButton();
            this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.optShiftCellsHorizontally)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optShiftCellsVertically)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optEntireRow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optEntireColumn)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // optShiftCellsHorizontally
            // 
            resources.ApplyResources(this.optShiftCellsHorizontally, "optShiftCellsHorizontally");
            this.optShiftCellsHorizontally.Checked = false;
            this.optShiftCellsHorizontally.Name = "optShiftCellsHorizontally";
            this.optShiftCellsHorizontally.CheckedChanged += new System.EventHandler(this.optShiftCellsHorizontally_CheckedChanged);
            // 
            // optShiftCellsVertically
            // 
            resources.ApplyResources(this.optShiftCellsVertically, "optShiftCellsVertically");
            this.optShiftCellsVertically.Checked = false;
            this.optShiftCellsVertically.Name = "optShiftCellsVertically";
            this.optShiftCellsVertically.CheckedChanged += new System.EventHandler(this.optShiftCellsVertically_CheckedChanged);
            // 
            // optEntireRow
            // 
            resources.ApplyResources(this.optEntireRow, "optEntireRow");
            this.optEntireRow.Checked = false;
            this.optEntireRow.Name = "optEntireRow";
            this.optEntireRow.CheckedChanged += new System.EventHandler(this.optEntireRow_CheckedChanged);
            // 
            // optEntireColumn
            // 
            resources.ApplyResources(this.optEntireColumn, "optEntireColumn");
            this.optEntireColumn.Checked = false;
            this.optEntireColumn.Name = "optEntireColumn";
            this.optEntireColumn.CheckedChanged += new System.EventHandler(this.optEntireColumn_CheckedChanged);
            // 
            // pnlOkCancel
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.pnlOkCancel, 4);
            resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.OkayErrorProviderMessage = "";
            this.pnlOkCancel.OkayWarningProviderMessage = "";
            this.pnlOkCancel.OkEnabled = true;
            this.pnlOkCancel.OkErrorProviderMessage = "";
            this.pnlOkCancel.OkVisible = true;
            this.pnlOkCancel.ShowCancelAsClose = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.pnlOkCancel, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.optEntireColumn, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.optShiftCellsHorizontally, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.optEntireRow, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.optShiftCellsVertically, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // ShiftCellsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ShiftCellsDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ShiftCellsDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.optShiftCellsHorizontally)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optShiftCellsVertically)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optEntireRow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optEntireColumn)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Private Components
        private System.ComponentModel.Container components;
        /// <summary>
        /// The four option buttons get their CheckedChanged handlers in InitializeComponent only
        /// after Checked is set to false, so no handler runs before m_Controller exists.
        /// </summary>
        private Cognex.InSight.Controls.UI.RadioButton optShiftCellsHorizontally;
        private Cognex.InSight.Controls.UI.RadioButton optShiftCellsVertically;
        private OkayCancelPanel pnlOkCancel;
        private Cognex.InSight.Controls.UI.RadioButton optEntireRow;
        private Cognex.InSight.Controls.UI.RadioButton optEntireColumn;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        #endregion
    }
}
