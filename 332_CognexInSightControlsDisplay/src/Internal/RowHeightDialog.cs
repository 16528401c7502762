/*
 * A modal dialog that lets the user pick a table row height from 1 to 2000 and shows an optional
 * sensor name in its title. The public constructor first runs the private one, which builds the
 * designer controls and sets the numeric range. It then builds the title and loads the starting
 * value. The caller reads RowHeight after the dialog closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Cognex.InSight.Controls.Display.Resources;
using Cognex.InSight.Controls.UI;

namespace Cognex.InSight.Controls.Display.Internal
{
	/// <summary>
	/// Modal dialog used for setting the row height of table line data.
	/// </summary>
	internal class RowHeightDialog : Dialog
	{
        #region Public Methods

        /// <summary>
        /// Initializes the dialog with the initial row height and the sensor name shown in the title.
        /// </summary>
        public RowHeightDialog(int initialRowHeight, string sensorName) : this()
        {
            string insertString = "";
            // An empty sensor name leaves the designer title as it is.
            if (!sensorName.Equals("")) {
                // For a name "Cam1" and a title "Row Height", the result is "Cam1 - Row Height".
                insertString = sensorName + " - ";
            }
            Text = insertString + Text;
            // Only the upper end is clamped, so a request of 5000 shows as 2000. The private
            // constructor has already set Maximum before this line runs.
            numRowHeight.Value = Math.Min(initialRowHeight, numRowHeight.Maximum);
        }

        /// <summary>
        /// The row height that was entered.
        /// </summary>
        public int RowHeight
		{
            // The cast drops any fraction of the decimal control value.
            get { return (int)numRowHeight.Value; }		    
		}

		#endregion Public Methods

        #region Constructors & Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RowHeightDialog"/> class.
        /// </summary>
        private RowHeightDialog()
		{
			InitializeComponent();
			// Repeats the designer maximum so that the clamp in the public constructor uses 2000.
			numRowHeight.Maximum = 2000;
            AutosizeToControl(tableLayoutPanel1);
		}
        #endregion  

        #region Event Handlers

        /// <summary>
        /// Called when help is requested on the dialog.
        /// </summary>
        private void RowHeightDialog_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // Passes the dialog's help topic along with the request details.
            SolmetorHelpProvider.ShowHelp(hlpevent, InSightDisplay.RowHeightDialogHelpTopic);
        }

		#endregion Event Handlers

        #region Protected Methods

        /// <summary>
        /// Disposes this <see cref="RowHeightDialog"/>.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// The components container is disposed only when it has been created.
			if (disposing && components != null)
                components.Dispose();

			base.Dispose(disposing);
		}

		#endregion Protected Methods

        #region Fields

        // Required by the Visual Studio designer.
        private IContainer components;
		private NumericEdit numRowHeight;
		private System.Windows.Forms.Label lblRowHeight;
        private TableLayoutPanel tableLayoutPanel1;
        private OkayCancelPanel pnlOkayCancel;

		#endregion Fields

        #region Visual Studio Designer

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RowHeightDialog));
            this.numRowHeight = new Cognex.InSight.Controls.UI.NumericEdit();
            this.lblRowHeight = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pnlOkayCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            ((System.ComponentModel.ISupportInitialize)(this.numRowHeight)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // numRowHeight
            // 
            resources.ApplyResources(this.numRowHeight, "numRowHeight");
            this.numRowHeight.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.numRowHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numRowHeight.Name = "numRowHeight";
            this.numRowHeight.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblRowHeight
            // 
            resources.ApplyResources(this.lblRowHeight, "lblRowHeight");
            this.lblRowHeight.Name = "lblRowHeight";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblRowHeight, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.numRowHeight, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlOkayCancel, 0, 2);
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
            this.pnlOkayCancel.OkScalingUntil96 = 100;
            this.pnlOkayCancel.OkVisible = true;
            this.pnlOkayCancel.ShowCancelAsClose = false;
            // 
            // RowHeightDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RowHeightDialog";
            this.RootElement.ApplyShapeToControl = true;
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.RowHeightDialog_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.numRowHeight)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
