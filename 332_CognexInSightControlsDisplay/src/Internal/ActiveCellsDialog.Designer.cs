using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
    /// <summary>
    /// Dialog for changing the active cell count.
    /// </summary>
    partial class ActiveCellsDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components;

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActiveCellsDialog));
            this.pnlOkCancel = new Cognex.InSight.Controls.UI.OkayCancelPanel();
            this.ctlActiveCells = new Cognex.InSight.Controls.Display.Internal.ActiveCellsControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlOkCancel
            // 
            resources.ApplyResources(this.pnlOkCancel, "pnlOkCancel");
            this.pnlOkCancel.Name = "pnlOkCancel";
            this.pnlOkCancel.OkayErrorProviderMessage = "";
            this.pnlOkCancel.OkayWarningProviderMessage = "";
            this.pnlOkCancel.OkEnabled = true;
            this.pnlOkCancel.OkErrorProviderMessage = "";
            this.pnlOkCancel.OkVisible = true;
            // 
            // ctlActiveCells
            // 
            resources.ApplyResources(this.ctlActiveCells, "ctlActiveCells");
            this.ctlActiveCells.Name = "ctlActiveCells";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.ctlActiveCells, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlOkCancel, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // ActiveCellsDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActiveCellsDialog";
            this.RootElement.AccessibleDescription = resources.GetString("ActiveCellsDialog.RootElement.AccessibleDescription");
            this.RootElement.AccessibleName = resources.GetString("ActiveCellsDialog.RootElement.AccessibleName");
            this.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("ActiveCellsDialog.RootElement.Alignment")));
            this.RootElement.AngleTransform = ((float)(resources.GetObject("ActiveCellsDialog.RootElement.AngleTransform")));
            this.RootElement.ApplyShapeToControl = true;
            this.RootElement.FlipText = ((bool)(resources.GetObject("ActiveCellsDialog.RootElement.FlipText")));
            this.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("ActiveCellsDialog.RootElement.Margin")));
            this.RootElement.Padding = ((System.Windows.Forms.Padding)(resources.GetObject("ActiveCellsDialog.RootElement.Padding")));
            this.RootElement.Text = resources.GetString("ActiveCellsDialog.RootElement.Text");
            this.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("ActiveCellsDialog.RootElement.TextOrientation")));
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ActiveCellsDialog_HelpRequested);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private Cognex.InSight.Controls.UI.OkayCancelPanel pnlOkCancel;
        private ActiveCellsControl ctlActiveCells;
        private TableLayoutPanel tableLayoutPanel1;
    }
}
