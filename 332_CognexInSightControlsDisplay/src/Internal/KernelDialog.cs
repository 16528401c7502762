/*
 * A dialog for editing a kernel's size and integer coefficients through a fixed 10 by 10 grid of
 * numeric boxes. The constructor builds the grid, and assigning Kernel copies the model's values
 * into the controls and shows only the centered block that matches the row and column counts. Each
 * later edit writes straight back to the same kernel object, calls its Update, and raises
 * KernelChanged. Kernel must be assigned before the user edits anything, because the change
 * handlers use mKernel without checking it for null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight;
using Cognex.InSight.Internal;
using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.UI;
using Telerik.WinControls.UI;



namespace Cognex.InSight.Controls.Display.Internal
{
    public class KernelDialog : Dialog
    {
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// These are our own Coefficient display edit boxes.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel pnlNumerics;
        private Cognex.InSight.Controls.UI.NumericEdit updNumberOfRows;
        private Cognex.InSight.Controls.UI.NumericEdit updNumberOfColumns;
        private System.Windows.Forms.Label lblNumberofRows;
        private System.Windows.Forms.Label lblNumberOfColumns;
        private Cognex.InSight.Controls.UI.GroupBox grpKernel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkayCancel;

        /// <summary>
        /// The list of 100 numeric edit boxes for possible coefficients.
        /// </summary>
        private readonly List<NumericEdit> mList;

        /// <summary>
        /// The data model that drives this dialog.
        /// </summary>
        private SolmetorKernel mKernel;

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KernelDialog));
            this.updNumberOfRows = new Cognex.InSight.Controls.UI.NumericEdit();
            this.updNumberOfColumns = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblNumberofRows = new System.Windows.Forms.Label();
            this.lblNumberOfColumns = new System.Windows.Forms.Label();
            this.grpKernel = new Cognex.InSight.Controls.UI.GroupBox();
            this.pnlNumerics = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            ((System.ComponentModel.ISupportInitialize)(this.updNumberOfRows)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updNumberOfColumns)).BeginInit();
            this.grpKernel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // updNumberOfRows
            // 
            resources.ApplyResources(this.updNumberOfRows, "updNumberOfRows");
            this.updNumberOfRows.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.updNumberOfRows.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updNumberOfRows.Name = "updNumberOfRows";
            this.updNumberOfRows.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.updNumberOfRows.ValueChanged += new System.EventHandler(this.updNumberOfRows_ValueChanged);
            // 
            // updNumberOfColumns
            // 
            resources.ApplyResources(this.updNumberOfColumns, "updNumberOfColumns");
            this.updNumberOfColumns.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.updNumberOfColumns.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updNumberOfColumns.Name = "updNumberOfColumns";
            this.updNumberOfColumns.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.updNumberOfColumns.ValueChanged += new System.EventHandler(this.updNumberOfColumns_ValueChanged);
            // 
            // lblNumberofRows
            // 
            resources.ApplyResources(this.lblNumberofRows, "lblNumberofRows");
            this.lblNumberofRows.Name = "lblNumberofRows";
            // 
            // lblNumberOfColumns
            // 
            resources.ApplyResources(this.lblNumberOfColumns, "lblNumberOfColumns");
            this.lblNumberOfColumns.Name = "lblNumberOfColumns";
            // 
            // grpKernel
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.grpKernel, 3);
            this.grpKernel.Controls.Add(this.pnlNumerics);
            resources.ApplyResources(this.grpKernel, "grpKernel");
            this.grpKernel.Name = "grpKernel";
            this.grpKernel.TabStop = false;
            // 
            // pnlNumerics
            // 
            resources.ApplyResources(this.pnlNumerics, "pnlNumerics");
            this.pnlNumerics.Name = "pnlNumerics";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblNumberofRows, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.grpKernel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblNumberOfColumns, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.updNumberOfColumns, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.updNumberOfRows, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlOkayCancel, 0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // pnlOkayCancel
            // 
            resources.ApplyResources(this.pnlOkayCancel, "pnlOkayCancel");
            this.tableLayoutPanel1.SetColumnSpan(this.pnlOkayCancel, 3);
            this.pnlOkayCancel.Name = "pnlOkayCancel";
            this.pnlOkayCancel.OkayErrorProviderMessage = "";
            this.pnlOkayCancel.OkayWarningProviderMessage = "";
            this.pnlOkayCancel.OkEnabled = true;
            this.pnlOkayCancel.OkErrorProviderMessage = "";
            this.pnlOkayCancel.OkVisible = true;
            this.pnlOkayCancel.ShowCancelAsClose = false;
            // 
            // KernelDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KernelDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.KernelDialog_HelpRequested);

            ((System.ComponentModel.ISupportInitialize)(this.updNumberOfRows)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updNumberOfColumns)).EndInit();
            this.grpKernel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// A Kernel changed event is generated each time a coefficient or size parameter changes.
        /// </summary>
        public event EventHandler KernelChanged;

        /// <summary>
        /// Constructor for a KernelDialog screen. 
        /// </summary>
        public KernelDialog()
        {
            InitializeComponent();

           
            // Initialize our list of numeric box widgets for the coefficient.
            mList = new List<NumericEdit>();
            // Box i sits at row i / 10 and column i % 10, so box 23 lands at row 2, column 3. This
            // row-major order matches the coefficient array's indexing, which the other handlers
            // rely on.
            for (int i = 0; i < 100; i++)
            {
                NumericEdit numUpDown = new NumericEdit()
                                            {
                                                Minimum = -255,
                                                Maximum = 255,
                                                TextAlignment = HorizontalAlignment.Right,
                                                Margin = new Padding(1),
                                                Dock = DockStyle.Fill
                                            };
                // One shared handler serves all 100 boxes and finds which coefficient changed from
                // the sender's position in mList.
                numUpDown.ValueChanged += updCoefficient_ValueChanged;
                numUpDown.Leave += updCoefficient_Leave;
                numUpDown.Name = "numUpDown" + i.ToString();

                // Boxes are added in index order, so a box's position in mList equals its
                // coefficient index.
                mList.Add(numUpDown);
                int row = i / 10;
                int col = i % 10;
                pnlNumerics.Controls.Add(numUpDown, col, row);
            }

            // Highlight the center coefficient of the kernel.
            mList[44].BackColor = Color.Cyan;

        }

        /// <summary>
        /// The Kernel data model that this dialog is associated with. Any values
        /// entered by the user will change the values in the Kernel object itself.
        /// </summary>
        internal SolmetorKernel Kernel
        {
            get { return mKernel; }
            set
            {
                // The field is set before any control value changes, so a change handler that runs
                // during this copy works on the new kernel.
                mKernel = value;

                // Update the user interface with the content of the kernel.
                if (mKernel != null)
                {
                    updNumberOfRows.Value = mKernel.NumberOfRows;
                    updNumberOfColumns.Value = mKernel.NumberOfColumns;

                    // The coefficient count drives this loop and indexes mList, so the kernel must
                    // hold at most 100 coefficients.
                    for (int i = 0; i < mKernel.Coefficients.Length; i++)
                    {
                        NumericEdit numUpDown = mList[i];
                        numUpDown.Value = mKernel.Coefficients[i];
                    }
                    // Visibility is set last, after the sizes and values are in place.
                    UpdateCoefficientVisibility();
                }
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Shows the boxes in a block centered on grid index 4 in each direction and hides the
        /// rest. For 3 rows, firstRow = 5 - 1 - 1 = 3 and lastRow = 5, so rows 3 to 5 are shown.
        /// For 4 rows, firstRow = 5 - 2 - 0 = 3 and lastRow = 6, so even sizes reach one extra row
        /// down. For 10 rows, rows 0 to 9 are shown. Columns follow the same rule.
        /// </summary>
        private void UpdateCoefficientVisibility()
        {
            // Figure out the offset of the row and column for the first visible editbox.
            int firstRow = (5 - mKernel.NumberOfRows / 2) - (mKernel.NumberOfRows % 2);
            int firstCol = (5 - mKernel.NumberOfColumns / 2) - (mKernel.NumberOfColumns % 2);

            int lastRow = firstRow + mKernel.NumberOfRows - 1;
            int lastCol = firstCol + mKernel.NumberOfColumns - 1;

            // Now step through all the possible editboxes and show and hide them based
            // on whether they fall in the range indicated by the kernel values.
            for (int i = 0; i < mKernel.Coefficients.Length; i++)
            {
                var row = i / 10;
                var col = i % 10;

                NumericEdit numUpDown = mList[i];
                numUpDown.Visible =
                    (row >= firstRow && row <= lastRow && col >= firstCol && col <= lastCol);
            }

        }


        private void updCoefficient_ValueChanged(object sender, EventArgs e)
        {
            NumericEdit elem = sender as NumericEdit;
            if (null != elem)
            {
                int index = mList.IndexOf(elem);
                // The decimal is cast to int here; the range of -255 to 255 set in the constructor
                // keeps it whole and in bounds.
                mKernel.Coefficients[index] = (int)elem.Value;
                mKernel.Update();

                // Generate a kernel changed event.
                if (KernelChanged != null)
                    KernelChanged(this, EventArgs.Empty);
            }
        }

        private void updNumberOfRows_ValueChanged(object sender, EventArgs e)
        {
            // The designer limits this box to 1 through 10, so the byte cast cannot overflow.
            // Visibility is refreshed before Update so the grid matches the new size.
            mKernel.NumberOfRows = (byte)updNumberOfRows.Value;
            UpdateCoefficientVisibility();
            mKernel.Update();

            // Generate a kernel changed event.
            if (KernelChanged != null)
                KernelChanged(this, EventArgs.Empty);

        }

        private void updNumberOfColumns_ValueChanged(object sender, EventArgs e)
        {
            // Same as the row handler: the range of 1 to 10 keeps the byte cast valid, and the
            // visible block widens or narrows around column 4.
            mKernel.NumberOfColumns = (byte)updNumberOfColumns.Value;
            UpdateCoefficientVisibility();
            mKernel.Update();

            // Generate a kernel changed event.
            if (KernelChanged != null)
                KernelChanged(this, EventArgs.Empty);
        }


        private void updCoefficient_Leave(object sender, EventArgs e)
        {
             NumericEdit elem = sender as NumericEdit;
       }

        /// <summary>
        /// Opens the help topic for this dialog when the user asks for help, for example by
        /// pressing F1.
        /// </summary>
        private void KernelDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            SolmetorHelpProvider.ShowHelp(hlpevent, InSightDisplay.KernelDialogHelpTopic);
        }
    }
}
