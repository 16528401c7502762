using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Display.Internal
{
    partial class ActiveCellsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private Container components = null;

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActiveCellsControl));
            this.pnlSlider = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblCellsLimit = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.sliderActiveCells = new System.Windows.Forms.TrackBar();
            this.lblActiveCellLimitMax = new System.Windows.Forms.Label();
            this.lblActiveCellsLimitMin = new System.Windows.Forms.Label();
            this.pnlSlider.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sliderActiveCells)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSlider
            // 
            this.pnlSlider.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlSlider.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.pnlSlider, "pnlSlider");
            this.pnlSlider.Name = "pnlSlider";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblCellsLimit, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblCellsLimit
            // 
            resources.ApplyResources(this.lblCellsLimit, "lblCellsLimit");
            this.lblCellsLimit.Name = "lblCellsLimit";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.sliderActiveCells, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblActiveCellLimitMax, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblActiveCellsLimitMin, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // sliderActiveCells
            // 
            resources.ApplyResources(this.sliderActiveCells, "sliderActiveCells");
            this.sliderActiveCells.LargeChange = 1;
            this.sliderActiveCells.Maximum = 6;
            this.sliderActiveCells.Name = "sliderActiveCells";
            // 
            // lblActiveCellLimitMax
            // 
            resources.ApplyResources(this.lblActiveCellLimitMax, "lblActiveCellLimitMax");
            this.lblActiveCellLimitMax.Name = "lblActiveCellLimitMax";
            // 
            // lblActiveCellsLimitMin
            // 
            resources.ApplyResources(this.lblActiveCellsLimitMin, "lblActiveCellsLimitMin");
            this.lblActiveCellsLimitMin.Name = "lblActiveCellsLimitMin";
            // 
            // ActiveCellsControl
            // 
            this.Controls.Add(this.pnlSlider);
            this.Name = "ActiveCellsControl";
            resources.ApplyResources(this, "$this");
            this.pnlSlider.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sliderActiveCells)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private Panel pnlSlider;
        private Label lblActiveCellsLimitMin;
        private TrackBar sliderActiveCells;
        private Label lblActiveCellLimitMax;
        private Label lblCellsLimit;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;

    }
}
