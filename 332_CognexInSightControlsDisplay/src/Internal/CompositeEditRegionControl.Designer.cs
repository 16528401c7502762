namespace Cognex.InSight.Controls.Display.Internal
{
  partial class CompositeEditRegionControl
  {
    private System.ComponentModel.IContainer components = null;
    private Cognex.InSight.Controls.UI.NumericEdit mSpinY;
    private System.Windows.Forms.Label mLabelX;
    private System.Windows.Forms.Label mLabelY;
    private Cognex.InSight.Controls.UI.NumericEdit mSpinX;
    private System.Windows.Forms.Label mLabelWidth;
    private Cognex.InSight.Controls.UI.NumericEdit mSpinWidth;
    private System.Windows.Forms.Label mLabelHeight;
    private Cognex.InSight.Controls.UI.NumericEdit mSpinHeight;
    private System.Windows.Forms.Label mLabelRotation;
    private Cognex.InSight.Controls.UI.NumericEdit mSpinRotation;
    private System.Windows.Forms.Label mLabelCurve;
    private Cognex.InSight.Controls.UI.NumericEdit mSpinCurve;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Label mLabelOperation;
    private Cognex.InSight.Controls.UI.DropDownList mComboOperation;
    private System.Windows.Forms.Label labelTitle;

    #region Component Designer generated code

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompositeEditRegionControl));
      this.mSpinY = new Cognex.InSight.Controls.UI.NumericEdit();
      this.mLabelX = new System.Windows.Forms.Label();
      this.mLabelY = new System.Windows.Forms.Label();
      this.mSpinX = new Cognex.InSight.Controls.UI.NumericEdit();
      this.mLabelWidth = new System.Windows.Forms.Label();
      this.mSpinWidth = new Cognex.InSight.Controls.UI.NumericEdit();
      this.mLabelHeight = new System.Windows.Forms.Label();
      this.mSpinHeight = new Cognex.InSight.Controls.UI.NumericEdit();
      this.mLabelRotation = new System.Windows.Forms.Label();
      this.mSpinRotation = new Cognex.InSight.Controls.UI.NumericEdit();
      this.mLabelCurve = new System.Windows.Forms.Label();
      this.mSpinCurve = new Cognex.InSight.Controls.UI.NumericEdit();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.labelTitle = new System.Windows.Forms.Label();
      this.mLabelOperation = new System.Windows.Forms.Label();
      this.mComboOperation = new Cognex.InSight.Controls.UI.DropDownList();
      ((System.ComponentModel.ISupportInitialize)(this.mSpinY)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mSpinX)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mSpinWidth)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mSpinHeight)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mSpinRotation)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.mSpinCurve)).BeginInit();
      this.tableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // mSpinY
      // 
      this.mSpinY.ShowBorder = true;
      this.mSpinY.DecimalPlaces = 3;
      resources.ApplyResources(this.mSpinY, "mSpinY");
      this.mSpinY.Maximum = new decimal(new int[] { 65000, 0, 0, 0 });
      this.mSpinY.Minimum = new decimal(new int[] { 65000, 0, 0, -2147483648 });
      this.mSpinY.Name = "mSpinY";
      this.mSpinY.ValueChanged += new System.EventHandler(this.Spin_RegionModified);
      // 
      // mLabelX
      // 
      resources.ApplyResources(this.mLabelX, "mLabelX");
      this.mLabelX.Name = "mLabelX";
      // 
      // mLabelY
      // 
      resources.ApplyResources(this.mLabelY, "mLabelY");
      this.mLabelY.Name = "mLabelY";
      // 
      // mSpinX
      // 
      this.mSpinX.ShowBorder = true;
      this.mSpinX.DecimalPlaces = 3;
      resources.ApplyResources(this.mSpinX, "mSpinX");
      this.mSpinX.Maximum = new decimal(new int[] { 65000, 0, 0, 0 });
      this.mSpinX.Minimum = new decimal(new int[] { 65000, 0, 0, -2147483648 });
      this.mSpinX.Name = "mSpinX";
      this.mSpinX.ValueChanged += new System.EventHandler(this.Spin_RegionModified);
      // 
      // mLabelWidth
      // 
      resources.ApplyResources(this.mLabelWidth, "mLabelWidth");
      this.mLabelWidth.Name = "mLabelWidth";
      // 
      // mSpinWidth
      // 
      this.mSpinWidth.ShowBorder = true;
      this.mSpinWidth.DecimalPlaces = 3;
      resources.ApplyResources(this.mSpinWidth, "mSpinWidth");
      this.mSpinWidth.Maximum = new decimal(new int[] { 65000, 0, 0, 0 });
      this.mSpinWidth.Minimum = new decimal(new int[] { 65000, 0, 0, -2147483648 });
      this.mSpinWidth.Name = "mSpinWidth";
      this.mSpinWidth.ValueChanged += new System.EventHandler(this.Spin_RegionModified);
      // 
      // mLabelHeight
      // 
      resources.ApplyResources(this.mLabelHeight, "mLabelHeight");
      this.mLabelHeight.Name = "mLabelHeight";
      // 
      // mSpinHeight
      // 
      this.mSpinHeight.ShowBorder = true;
      this.mSpinHeight.DecimalPlaces = 3;
      resources.ApplyResources(this.mSpinHeight, "mSpinHeight");
      this.mSpinHeight.Maximum = new decimal(new int[] { 65000, 0, 0, 0 });
      this.mSpinHeight.Minimum = new decimal(new int[] { 65000, 0, 0, -2147483648 });
      this.mSpinHeight.Name = "mSpinHeight";
      this.mSpinHeight.ValueChanged += new System.EventHandler(this.Spin_RegionModified);
      // 
      // mLabelRotation
      // 
      resources.ApplyResources(this.mLabelRotation, "mLabelRotation");
      this.mLabelRotation.Name = "mLabelRotation";
      // 
      // mSpinRotation
      // 
      this.mSpinRotation.ShowBorder = true;
      this.mSpinRotation.DecimalPlaces = 3;
      resources.ApplyResources(this.mSpinRotation, "mSpinRotation");
      this.mSpinRotation.Maximum = new decimal(new int[] { 65000, 0, 0, 0 });
      this.mSpinRotation.Minimum = new decimal(new int[] { 65000, 0, 0, -2147483648 });
      this.mSpinRotation.Name = "mSpinRotation";
      this.mSpinRotation.ValueChanged += new System.EventHandler(this.Spin_RegionModified);
      // 
      // mLabelCurve
      // 
      resources.ApplyResources(this.mLabelCurve, "mLabelCurve");
      this.mLabelCurve.Name = "mLabelCurve";
      // 
      // mSpinCurve
      // 
      this.mSpinCurve.ShowBorder = true;
      this.mSpinCurve.DecimalPlaces = 3;
      resources.ApplyResources(this.mSpinCurve, "mSpinCurve");
      this.mSpinCurve.Maximum = new decimal(new int[] { 65000, 0, 0, 0 });
      this.mSpinCurve.Minimum = new decimal(new int[] { 65000, 0, 0, -2147483648 });
      this.mSpinCurve.Name = "mSpinCurve";
      this.mSpinCurve.ValueChanged += new System.EventHandler(this.Spin_RegionModified);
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
      this.tableLayoutPanel1.Controls.Add(this.mLabelHeight, 0, 3);
      this.tableLayoutPanel1.Controls.Add(this.mSpinHeight, 1, 3);
      this.tableLayoutPanel1.Controls.Add(this.mLabelWidth, 0, 4);
      this.tableLayoutPanel1.Controls.Add(this.mSpinWidth, 1, 4);
      this.tableLayoutPanel1.Controls.Add(this.mLabelRotation, 0, 5);
      this.tableLayoutPanel1.Controls.Add(this.mSpinRotation, 1, 5);
      this.tableLayoutPanel1.Controls.Add(this.mLabelCurve, 0, 6);
      this.tableLayoutPanel1.Controls.Add(this.mSpinCurve, 1, 6);
      this.tableLayoutPanel1.Controls.Add(this.mLabelOperation, 0, 7);
      this.tableLayoutPanel1.Controls.Add(this.mComboOperation, 1, 7);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // labelTitle
      // 
      resources.ApplyResources(this.labelTitle, "labelTitle");
      this.tableLayoutPanel1.SetColumnSpan(this.labelTitle, 2);
      this.labelTitle.Name = "labelTitle";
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
      // CompositeEditRegionControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tableLayoutPanel1);
      this.Name = "CompositeEditRegionControl";
      ((System.ComponentModel.ISupportInitialize)(this.mSpinY)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mSpinX)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mSpinWidth)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mSpinHeight)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mSpinRotation)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.mSpinCurve)).EndInit();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}
