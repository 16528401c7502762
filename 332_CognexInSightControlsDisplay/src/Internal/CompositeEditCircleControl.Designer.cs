namespace Cognex.InSight.Controls.Display.Internal
{
    partial class CompositeEditCircleControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompositeEditCircleControl));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.labelTitle = new System.Windows.Forms.Label();
            this.mLabelX = new System.Windows.Forms.Label();
            this.mSpinX = new Cognex.InSight.Controls.UI.NumericEdit();
            this.mLabelY = new System.Windows.Forms.Label();
            this.mSpinY = new Cognex.InSight.Controls.UI.NumericEdit();
            this.mLabelRadius = new System.Windows.Forms.Label();
            this.mSpinRadius = new Cognex.InSight.Controls.UI.NumericEdit();
            this.mLabelOperation = new System.Windows.Forms.Label();
            this.mComboOperation = new Cognex.InSight.Controls.UI.DropDownList();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSpinX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSpinY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSpinRadius)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel1.Controls.Add(this.labelTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.mLabelX, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.mSpinX, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.mLabelY, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.mSpinY, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.mLabelRadius, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.mSpinRadius, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.mLabelOperation, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.mComboOperation, 1, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelTitle
            // 
            resources.ApplyResources(this.labelTitle, "labelTitle");
            this.tableLayoutPanel1.SetColumnSpan(this.labelTitle, 2);
            this.labelTitle.Name = "labelTitle";
            // 
            // mLabelX
            // 
            resources.ApplyResources(this.mLabelX, "mLabelX");
            this.mLabelX.Name = "mLabelX";
            // 
            // mSpinX
            // 
            this.mSpinX.ShowBorder = true;
            this.mSpinX.DecimalPlaces = 3;
            resources.ApplyResources(this.mSpinX, "mSpinX");
            this.mSpinX.Maximum = new decimal(new int[] {
            65000,
            0,
            0,
            0});
            this.mSpinX.Minimum = new decimal(new int[] {
            65000,
            0,
            0,
            -2147483648});
            this.mSpinX.Name = "mSpinX";
            this.mSpinX.ValueChanged += new System.EventHandler(this.Spin_RegionModified);
            // 
            // mLabelY
            // 
            resources.ApplyResources(this.mLabelY, "mLabelY");
            this.mLabelY.Name = "mLabelY";
            // 
            // mSpinY
            // 
            this.mSpinY.ShowBorder = true;
            this.mSpinY.DecimalPlaces = 3;
            resources.ApplyResources(this.mSpinY, "mSpinY");
            this.mSpinY.Maximum = new decimal(new int[] {
            65000,
            0,
            0,
            0});
            this.mSpinY.Minimum = new decimal(new int[] {
            65000,
            0,
            0,
            -2147483648});
            this.mSpinY.Name = "mSpinY";
            this.mSpinY.ValueChanged += new System.EventHandler(this.Spin_RegionModified);
            // 
            // mLabelRadius
            // 
            resources.ApplyResources(this.mLabelRadius, "mLabelRadius");
            this.mLabelRadius.Name = "mLabelRadius";
            // 
            // mSpinRadius
            // 
            this.mSpinRadius.DecimalPlaces = 3;
            resources.ApplyResources(this.mSpinRadius, "mSpinRadius");
            this.mSpinRadius.Maximum = new decimal(new int[] {
            65000,
            0,
            0,
            0});
            this.mSpinRadius.Minimum = new decimal(new int[] {
            65000,
            0,
            0,
            -2147483648});
            this.mSpinRadius.Name = "mSpinRadius";
            this.mSpinRadius.ValueChanged += new System.EventHandler(this.Spin_RegionModified);
            // 
            // mLabelOperation
            // 
            resources.ApplyResources(this.mLabelOperation, "mLabelOperation");
            this.mLabelOperation.Name = "mLabelOperation";
            // 
            // mComboOperation
            // 
            resources.ApplyResources(this.mComboOperation, "mComboOperation");
            this.mComboOperation.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.mComboOperation.FormattingEnabled = true;
            this.mComboOperation.Name = "mComboOperation";
            this.mComboOperation.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.mComboOperation_SelectedIndexChanged);
            // 
            // CompositeEditCircleControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CompositeEditCircleControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSpinX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSpinY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSpinRadius)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private UI.NumericEdit mSpinY;
        private UI.NumericEdit mSpinX;
        private UI.NumericEdit mSpinRadius;
        private System.Windows.Forms.Label mLabelRadius;
        private System.Windows.Forms.Label mLabelY;
        private System.Windows.Forms.Label mLabelX;
        private UI.DropDownList mComboOperation;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.Label mLabelOperation;
    }
}
