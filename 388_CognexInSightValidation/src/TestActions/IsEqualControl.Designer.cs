namespace Cognex.InSight.Validation.TestActions
{
    partial class IsEqualControl
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IsEqualControl));
            this.txtExpectedString = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.updExpectedInteger = new Cognex.InSight.Controls.UI.NumericEdit();
            this.updExpectedFloat = new Cognex.InSight.Controls.UI.NumericEdit();
            this.cboExpectedEnum = new Cognex.InSight.Controls.UI.DropDownList();
            this.cboTag = new Cognex.InSight.Controls.UI.DropDownList();
            this.cboBool = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblCurrentValue = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.updExpectedInteger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updExpectedFloat)).BeginInit();
            this.SuspendLayout();
            // 
            // txtExpectedString
            // 
            resources.ApplyResources(this.txtExpectedString, "txtExpectedString");
            this.txtExpectedString.Name = "txtExpectedString";
            this.txtExpectedString.TextChanged += new System.EventHandler(this.txtExpectedString_TextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // updExpectedInteger
            // 
            resources.ApplyResources(this.updExpectedInteger, "updExpectedInteger");
            this.updExpectedInteger.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.updExpectedInteger.Minimum = new decimal(new int[] {
            9999999,
            0,
            0,
            -2147483648});
            this.updExpectedInteger.Name = "updExpectedInteger";
            this.updExpectedInteger.ValueChanged += new System.EventHandler(this.updExpectedInteger_ValueChanged);
            // 
            // updExpectedFloat
            // 
            this.updExpectedFloat.DecimalPlaces = 3;
            resources.ApplyResources(this.updExpectedFloat, "updExpectedFloat");
            this.updExpectedFloat.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.updExpectedFloat.Minimum = new decimal(new int[] {
            9999999,
            0,
            0,
            -2147483648});
            this.updExpectedFloat.Name = "updExpectedFloat";
            this.updExpectedFloat.ValueChanged += new System.EventHandler(this.updExpectedFloat_ValueChanged);
            // 
            // cboExpectedEnum
            // 
            this.cboExpectedEnum.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboExpectedEnum.FormattingEnabled = true;
            resources.ApplyResources(this.cboExpectedEnum, "cboExpectedEnum");
            this.cboExpectedEnum.Name = "cboExpectedEnum";
            this.cboExpectedEnum.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboExpectedEnum_SelectedIndexChanged);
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
            // cboBool
            // 
            this.cboBool.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboBool.FormattingEnabled = true;
            resources.ApplyResources(this.cboBool, "cboBool");
            this.cboBool.Name = "cboBool";
            // 
            // lblCurrentValue
            // 
            resources.ApplyResources(this.lblCurrentValue, "lblCurrentValue");
            this.lblCurrentValue.Name = "lblCurrentValue";
            // 
            // IsEqualControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblCurrentValue);
            this.Controls.Add(this.cboBool);
            this.Controls.Add(this.cboTag);
            this.Controls.Add(this.cboExpectedEnum);
            this.Controls.Add(this.updExpectedFloat);
            this.Controls.Add(this.updExpectedInteger);
            this.Controls.Add(this.txtExpectedString);
            this.Controls.Add(this.label2);
            this.Name = "IsEqualControl";
            ((System.ComponentModel.ISupportInitialize)(this.updExpectedInteger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updExpectedFloat)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtExpectedString;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolTip toolTip;
        private Cognex.InSight.Controls.UI.NumericEdit updExpectedInteger;
        private Cognex.InSight.Controls.UI.NumericEdit updExpectedFloat;
        private Cognex.InSight.Controls.UI.DropDownList cboExpectedEnum;
        private Cognex.InSight.Controls.UI.DropDownList cboTag;
        private Cognex.InSight.Controls.UI.DropDownList cboBool;
        private System.Windows.Forms.Label lblCurrentValue;
    }
}
