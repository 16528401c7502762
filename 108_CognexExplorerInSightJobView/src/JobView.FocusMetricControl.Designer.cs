namespace Cognex.Explorer.InSight.JobView
{
    partial class FocusMetricControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DoDispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FocusMetricControl));
            this.lblMinLabel = new System.Windows.Forms.Label();
            this.lblMin = new System.Windows.Forms.Label();
            this.lblValueLabel = new System.Windows.Forms.Label();
            this.lblValue = new System.Windows.Forms.Label();
            this.lblMaxLabel = new System.Windows.Forms.Label();
            this.lblMax = new System.Windows.Forms.Label();
            this.pnlGradient = new Telerik.WinControls.UI.RadPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.graph = new Cognex.Explorer.InSight.JobView.FocusMetricGraph();
            this.pnlAutoFocus = new System.Windows.Forms.TableLayoutPanel();
            this.lblFocusPosition = new System.Windows.Forms.Label();
            this.btnSaveFocus = new Cognex.InSight.Controls.UI.Button();
            this.lblFocusPositionLabel = new System.Windows.Forms.Label();
            this.trackPosition = new Cognex.InSight.Controls.UI.TrackBar();
            this.btnAutoFocus = new Cognex.InSight.Controls.UI.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pnlGradient)).BeginInit();
            this.pnlGradient.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.pnlAutoFocus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveFocus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackPosition)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAutoFocus)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMinLabel
            // 
            resources.ApplyResources(this.lblMinLabel, "lblMinLabel");
            this.lblMinLabel.Name = "lblMinLabel";
            // 
            // lblMin
            // 
            resources.ApplyResources(this.lblMin, "lblMin");
            this.lblMin.Name = "lblMin";
            // 
            // lblValueLabel
            // 
            resources.ApplyResources(this.lblValueLabel, "lblValueLabel");
            this.lblValueLabel.Name = "lblValueLabel";
            // 
            // lblValue
            // 
            resources.ApplyResources(this.lblValue, "lblValue");
            this.lblValue.Name = "lblValue";
            // 
            // lblMaxLabel
            // 
            resources.ApplyResources(this.lblMaxLabel, "lblMaxLabel");
            this.lblMaxLabel.Name = "lblMaxLabel";
            // 
            // lblMax
            // 
            resources.ApplyResources(this.lblMax, "lblMax");
            this.lblMax.Name = "lblMax";
            // 
            // pnlGradient
            // 
            this.pnlGradient.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.pnlGradient, "pnlGradient");
            this.pnlGradient.Name = "pnlGradient";
            // 
            // 
            // 
            this.pnlGradient.RootElement.AccessibleDescription = resources.GetString("pnlGradient.RootElement.AccessibleDescription");
            this.pnlGradient.RootElement.AccessibleName = resources.GetString("pnlGradient.RootElement.AccessibleName");
            this.pnlGradient.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("pnlGradient.RootElement.Alignment")));
            this.pnlGradient.RootElement.AngleTransform = ((float)(resources.GetObject("pnlGradient.RootElement.AngleTransform")));
            this.pnlGradient.RootElement.FlipText = ((bool)(resources.GetObject("pnlGradient.RootElement.FlipText")));
            this.pnlGradient.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("pnlGradient.RootElement.Margin")));
            this.pnlGradient.RootElement.Text = resources.GetString("pnlGradient.RootElement.Text");
            this.pnlGradient.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("pnlGradient.RootElement.TextOrientation")));
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.graph, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblValue, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblMax, 7, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblValueLabel, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblMinLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblMaxLabel, 6, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblMin, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.pnlAutoFocus, 8, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // graph
            // 
            resources.ApplyResources(this.graph, "graph");
            this.graph.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.SetColumnSpan(this.graph, 8);
            this.graph.FocusMetric = 0;
            this.graph.Maximum = 30;
            this.graph.Minimum = 0;
            this.graph.Name = "graph";
            // 
            // pnlAutoFocus
            // 
            resources.ApplyResources(this.pnlAutoFocus, "pnlAutoFocus");
            this.pnlAutoFocus.Controls.Add(this.lblFocusPosition, 2, 0);
            this.pnlAutoFocus.Controls.Add(this.btnSaveFocus, 1, 2);
            this.pnlAutoFocus.Controls.Add(this.lblFocusPositionLabel, 0, 0);
            this.pnlAutoFocus.Controls.Add(this.trackPosition, 0, 1);
            this.pnlAutoFocus.Controls.Add(this.btnAutoFocus, 0, 2);
            this.pnlAutoFocus.Name = "pnlAutoFocus";
            this.tableLayoutPanel1.SetRowSpan(this.pnlAutoFocus, 2);
            // 
            // lblFocusPosition
            // 
            resources.ApplyResources(this.lblFocusPosition, "lblFocusPosition");
            this.lblFocusPosition.Name = "lblFocusPosition";
            // 
            // btnSaveFocus
            // 
            this.btnSaveFocus.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnSaveFocus, "btnSaveFocus");
            this.pnlAutoFocus.SetColumnSpan(this.btnSaveFocus, 2);
            this.btnSaveFocus.Name = "btnSaveFocus";
            // 
            // 
            // 
            this.btnSaveFocus.RootElement.AccessibleDescription = resources.GetString("btnSaveFocus.RootElement.AccessibleDescription");
            this.btnSaveFocus.RootElement.AccessibleName = resources.GetString("btnSaveFocus.RootElement.AccessibleName");
            this.btnSaveFocus.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSaveFocus.RootElement.Alignment")));
            this.btnSaveFocus.RootElement.AngleTransform = ((float)(resources.GetObject("btnSaveFocus.RootElement.AngleTransform")));
            this.btnSaveFocus.RootElement.FlipText = ((bool)(resources.GetObject("btnSaveFocus.RootElement.FlipText")));
            this.btnSaveFocus.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnSaveFocus.RootElement.Margin")));
            this.btnSaveFocus.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnSaveFocus.RootElement.Text = resources.GetString("btnSaveFocus.RootElement.Text");
            this.btnSaveFocus.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnSaveFocus.RootElement.TextOrientation")));
            this.btnSaveFocus.Click += new System.EventHandler(this.btnSaveFocus_Click);
            // 
            // lblFocusPositionLabel
            // 
            resources.ApplyResources(this.lblFocusPositionLabel, "lblFocusPositionLabel");
            this.lblFocusPositionLabel.CausesValidation = false;
            this.pnlAutoFocus.SetColumnSpan(this.lblFocusPositionLabel, 2);
            this.lblFocusPositionLabel.Name = "lblFocusPositionLabel";
            // 
            // trackPosition
            // 
            this.pnlAutoFocus.SetColumnSpan(this.trackPosition, 3);
            resources.ApplyResources(this.trackPosition, "trackPosition");
            this.trackPosition.Name = "trackPosition";
            // 
            // 
            // 
            this.trackPosition.RootElement.AccessibleDescription = resources.GetString("trackPosition.RootElement.AccessibleDescription");
            this.trackPosition.RootElement.AccessibleName = resources.GetString("trackPosition.RootElement.AccessibleName");
            this.trackPosition.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("trackPosition.RootElement.Alignment")));
            this.trackPosition.RootElement.AngleTransform = ((float)(resources.GetObject("trackPosition.RootElement.AngleTransform")));
            this.trackPosition.RootElement.FlipText = ((bool)(resources.GetObject("trackPosition.RootElement.FlipText")));
            this.trackPosition.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("trackPosition.RootElement.Margin")));
            this.trackPosition.RootElement.Text = resources.GetString("trackPosition.RootElement.Text");
            this.trackPosition.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("trackPosition.RootElement.TextOrientation")));
            this.trackPosition.TickStyle = Telerik.WinControls.Enumerations.TickStyles.TopLeft;
            this.trackPosition.ValueChanged += new System.EventHandler(this.trackPosition_ValueChanged);
            // 
            // btnAutoFocus
            // 
            this.btnAutoFocus.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnAutoFocus, "btnAutoFocus");
            this.btnAutoFocus.Name = "btnAutoFocus";
            // 
            // 
            // 
            this.btnAutoFocus.RootElement.AccessibleDescription = resources.GetString("btnAutoFocus.RootElement.AccessibleDescription");
            this.btnAutoFocus.RootElement.AccessibleName = resources.GetString("btnAutoFocus.RootElement.AccessibleName");
            this.btnAutoFocus.RootElement.Alignment = ((System.Drawing.ContentAlignment)(resources.GetObject("btnAutoFocus.RootElement.Alignment")));
            this.btnAutoFocus.RootElement.AngleTransform = ((float)(resources.GetObject("btnAutoFocus.RootElement.AngleTransform")));
            this.btnAutoFocus.RootElement.FlipText = ((bool)(resources.GetObject("btnAutoFocus.RootElement.FlipText")));
            this.btnAutoFocus.RootElement.Margin = ((System.Windows.Forms.Padding)(resources.GetObject("btnAutoFocus.RootElement.Margin")));
            this.btnAutoFocus.RootElement.MinSize = new System.Drawing.Size(74, 24);
            this.btnAutoFocus.RootElement.Text = resources.GetString("btnAutoFocus.RootElement.Text");
            this.btnAutoFocus.RootElement.TextOrientation = ((System.Windows.Forms.Orientation)(resources.GetObject("btnAutoFocus.RootElement.TextOrientation")));
            this.btnAutoFocus.Click += new System.EventHandler(this.btnAutoFocus_Click);
            // 
            // FocusMetricControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlGradient);
            this.Name = "FocusMetricControl";
            ((System.ComponentModel.ISupportInitialize)(this.pnlGradient)).EndInit();
            this.pnlGradient.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pnlAutoFocus.ResumeLayout(false);
            this.pnlAutoFocus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaveFocus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackPosition)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnAutoFocus)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblMinLabel;
        private System.Windows.Forms.Label lblMin;
        private System.Windows.Forms.Label lblValueLabel;
        private System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.Label lblMaxLabel;
        private System.Windows.Forms.Label lblMax;
        private Telerik.WinControls.UI.RadPanel pnlGradient;
        private FocusMetricGraph graph;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel pnlAutoFocus;
        private System.Windows.Forms.Label lblFocusPositionLabel;
        private Cognex.InSight.Controls.UI.TrackBar trackPosition;
        private Cognex.InSight.Controls.UI.Button btnAutoFocus;
        private Cognex.InSight.Controls.UI.Button btnSaveFocus;
        private System.Windows.Forms.Label lblFocusPosition;
    }
}
