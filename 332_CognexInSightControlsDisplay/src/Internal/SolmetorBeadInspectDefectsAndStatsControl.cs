/*
 * Stacks a bead-inspection statistics view above a defect list, each in its own group box, and
 * forwards setup and options to them. Initialize passes the sensor and cell location to the
 * statistics view first, then passes them with the display and expression editor to the defect
 * list. PropertySheetUpdateProcessor, ZoomToDefectOnClick and
 * RestoreZoomAndClearSelectedDefectEdges act only on the defect list.
 */
namespace Cognex.InSight.Controls.Display.Internal
{
using Cognex.InSight;
using Cognex.InSight.Internal;
using System.ComponentModel;
using System.Windows.Forms;

	internal class SolmetorBeadInspectDefectsAndStatsControl : UserControl
	{
		private IContainer components;
		private SolmetorBeadInspectDefectListControl solmetorBeadInspectDefectListControl1;
        private Cognex.Controls.GroupBox groupBoxDefectList;
        private Cognex.Controls.GroupBox groupBoxStatistics;
        private SolmetorBeadInspectStatisticsControl solmetorBeadInspectStatisticsControl1;
        private TableLayoutPanel tableLayoutPanel1;

        public SolmetorBeadInspectDefectsAndStatsControl()
		{
			InitializeComponent();
		}

        internal void Initialize(SolmetorInSight insight, SolmetorInSightDisplay display, SolmetorCellLocation cellLocation, ISolmetorBeadInspectExpressionEditor expressionEditor)
        {
            solmetorBeadInspectStatisticsControl1.Initialize(insight, cellLocation);
            solmetorBeadInspectDefectListControl1.Initialize(insight, display, cellLocation, expressionEditor);
        }

        internal IProcessPropertySheetUpdates PropertySheetUpdateProcessor
        {
            get { return solmetorBeadInspectDefectListControl1.PropertySheetUpdateProcessor; }
            set { solmetorBeadInspectDefectListControl1.PropertySheetUpdateProcessor = value; }
        }

        public bool ZoomToDefectOnClick
        {
            get { return solmetorBeadInspectDefectListControl1.ZoomToDefectOnClick; }
            set { solmetorBeadInspectDefectListControl1.ZoomToDefectOnClick = value; }
        }

        public void RestoreZoomAndClearSelectedDefectEdges()
        {
            solmetorBeadInspectDefectListControl1.RestoreZoomAndClearSelectedDefectEdges();
        }

        protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Places the statistics group in row 0 and the defect list group in row 1 of the table;
		/// zoom-on-click starts disabled.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SolmetorBeadInspectDefectsAndStatsControl));
            this.groupBoxStatistics = new Cognex.Controls.GroupBox();
            this.solmetorBeadInspectStatisticsControl1 = new Cognex.InSight.Controls.Display.Internal.SolmetorBeadInspectStatisticsControl();
            this.groupBoxDefectList = new Cognex.Controls.GroupBox();
            this.solmetorBeadInspectDefectListControl1 = new Cognex.InSight.Controls.Display.Internal.SolmetorBeadInspectDefectListControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxStatistics.SuspendLayout();
            this.groupBoxDefectList.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxStatistics
            // 
            resources.ApplyResources(this.groupBoxStatistics, "groupBoxStatistics");
            this.groupBoxStatistics.Controls.Add(this.solmetorBeadInspectStatisticsControl1);
            this.groupBoxStatistics.Name = "groupBoxStatistics";
            this.groupBoxStatistics.TabStop = false;
            // 
            // solmetorBeadInspectStatisticsControl1
            // 
            resources.ApplyResources(this.solmetorBeadInspectStatisticsControl1, "solmetorBeadInspectStatisticsControl1");
            this.solmetorBeadInspectStatisticsControl1.Name = "solmetorBeadInspectStatisticsControl1";
            // 
            // groupBoxDefectList
            // 
            this.groupBoxDefectList.Controls.Add(this.solmetorBeadInspectDefectListControl1);
            resources.ApplyResources(this.groupBoxDefectList, "groupBoxDefectList");
            this.groupBoxDefectList.Name = "groupBoxDefectList";
            this.groupBoxDefectList.ShowHeaderLine = false;
            this.groupBoxDefectList.TabStop = false;
            // 
            // solmetorBeadInspectDefectListControl1
            // 
            resources.ApplyResources(this.solmetorBeadInspectDefectListControl1, "solmetorBeadInspectDefectListControl1");
            this.solmetorBeadInspectDefectListControl1.Name = "solmetorBeadInspectDefectListControl1";
            this.solmetorBeadInspectDefectListControl1.ZoomToDefectOnClick = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.groupBoxStatistics, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxDefectList, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // SolmetorBeadInspectDefectsAndStatsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SolmetorBeadInspectDefectsAndStatsControl";
            this.groupBoxStatistics.ResumeLayout(false);
            this.groupBoxStatistics.PerformLayout();
            this.groupBoxDefectList.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

		}
	}
}
