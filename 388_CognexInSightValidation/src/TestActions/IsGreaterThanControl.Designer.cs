namespace Cognex.InSight.Validation.TestActions
{
    partial class IsGreaterThanControl
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IsGreaterThanControl));
            this.label2 = new System.Windows.Forms.Label();
            this.updMax = new Cognex.InSight.Controls.UI.NumericEdit();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.cboTag = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblCurrentValue = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.updMax)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // updMax
            // 
            this.updMax.DecimalPlaces = 3;
            resources.ApplyResources(this.updMax, "updMax");
            this.updMax.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            196608});
            this.updMax.Minimum = new decimal(new int[] {
            1410065407,
            2,
            0,
            -2147287040});
            this.updMax.Name = "updMax";
            this.updMax.Value = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.updMax.ValueChanged += new System.EventHandler(this.updMax_ValueChanged);
            // 
            // cboTag
            // 
            this.cboTag.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboTag.FormattingEnabled = true;
            resources.ApplyResources(this.cboTag, "cboTag");
            this.cboTag.Name = "cboTag";
            this.cboTag.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboTag_SelectedIndexChanged);
            this.cboTag.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboTag_KeyDown);
            // 
            // lblCurrentValue
            // 
            resources.ApplyResources(this.lblCurrentValue, "lblCurrentValue");
            this.lblCurrentValue.Name = "lblCurrentValue";
            // 
            // IsGreaterThanControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblCurrentValue);
            this.Controls.Add(this.cboTag);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.updMax);
            this.Name = "IsGreaterThanControl";
            ((System.ComponentModel.ISupportInitialize)(this.updMax)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private Cognex.InSight.Controls.UI.NumericEdit updMax;
        private System.Windows.Forms.ToolTip toolTip;
        private Cognex.InSight.Controls.UI.DropDownList cboTag;
        private System.Windows.Forms.Label lblCurrentValue;
    }
}
