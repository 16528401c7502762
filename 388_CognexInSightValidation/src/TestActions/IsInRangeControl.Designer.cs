namespace Cognex.InSight.Validation.TestActions
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using Label = System.Windows.Forms.Label;
    using ToolTip = System.Windows.Forms.ToolTip;

    using Cognex.Telvaren.JobValidation.TestActions;
    using Cognex.InSight.Controls.UI;
    using Cognex.InSight.Validation.Resources;

    public partial class IsInRangeControl
    {
        #region Methods

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IsInRangeControl));
            this.updMin = new Cognex.InSight.Controls.UI.NumericEdit();
            this.updMax = new Cognex.InSight.Controls.UI.NumericEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.cboTag = new Cognex.InSight.Controls.UI.DropDownList();
            this.lblCurrentValue = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.updMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updMax)).BeginInit();
            this.SuspendLayout();
            this.updMin.DecimalPlaces = 3;
            resources.ApplyResources(this.updMin, "updMin");
            this.updMin.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            196608});
            this.updMin.Minimum = new decimal(new int[] {
            1410065407,
            2,
            0,
            -2147287040});
            this.updMin.Name = "updMin";
            this.updMin.Value = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.updMin.ValueChanged += new System.EventHandler(this.updMin_ValueChanged);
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
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            this.cboTag.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboTag.FormattingEnabled = true;
            resources.ApplyResources(this.cboTag, "cboTag");
            this.cboTag.Name = "cboTag";
            this.cboTag.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboTag_SelectedIndexChanged);
            this.cboTag.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboTag_KeyDown);
            resources.ApplyResources(this.lblCurrentValue, "lblCurrentValue");
            this.lblCurrentValue.Name = "lblCurrentValue";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblCurrentValue);
            this.Controls.Add(this.cboTag);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.updMax);
            this.Controls.Add(this.updMin);
            this.Name = "IsInRangeControl";
            ((System.ComponentModel.ISupportInitialize)(this.updMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updMax)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        #region Fields

        private readonly TestTagController mController;

        private IsInRange mInRangeAssertion;

        private IContainer components;

        private NumericEdit updMin;

        private NumericEdit updMax;

        private Label label1;

        private Label label2;

        private ToolTip toolTip;

        private DropDownList cboTag;

        private Label lblCurrentValue;
        #endregion
    }
}
