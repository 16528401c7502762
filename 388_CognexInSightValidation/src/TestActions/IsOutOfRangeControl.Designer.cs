namespace Cognex.InSight.Validation.TestActions
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using Label = System.Windows.Forms.Label;
    using ToolTip = System.Windows.Forms.ToolTip;

    using Cognex.Telvaren.JobValidation.TestActions;
    using Cognex.InSight.Controls.UI;
    using Cognex.InSight.Validation.Resources;

    public partial class IsOutOfRangeControl
    {
        #region Methods

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IsOutOfRangeControl));
            this.updMin = new Cognex.InSight.Controls.UI.NumericEdit();
            this.updMax = new Cognex.InSight.Controls.UI.NumericEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.cboTag = new Cognex.InSight.Controls.UI.DropDownList();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblCurrentValue = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.updMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTag)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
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
            this.updMin.TabStop = false;
            this.updMin.Value = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.updMin.ValueChanged += new System.EventHandler(this.updMin_ValueChanged);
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
            this.updMax.TabStop = false;
            this.updMax.Value = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
            this.updMax.ValueChanged += new System.EventHandler(this.updMax_ValueChanged);
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.cboTag, "cboTag");
            this.cboTag.DropDownSizingMode = Telerik.WinControls.UI.SizingMode.UpDownAndRightBottom;
            this.cboTag.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
            this.cboTag.Name = "cboTag";
            this.cboTag.SelectedTextValue = null;
            this.cboTag.SuspendSelectionEvents = false;
            this.cboTag.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboTag_KeyDown);
            this.cboTag.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboTag_SelectedIndexChanged);
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            resources.ApplyResources(this.lblCurrentValue, "lblCurrentValue");
            this.tableLayoutPanel1.SetColumnSpan(this.lblCurrentValue, 7);
            this.lblCurrentValue.Name = "lblCurrentValue";
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cboTag, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblCurrentValue, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.label3, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.updMax, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.updMin, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "IsOutOfRangeControl";
            ((System.ComponentModel.ISupportInitialize)(this.updMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTag)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region Fields

        private readonly TestTagController mController;

        private IsOutOfRange mOutOfRangeAssertion;

        private IContainer components;

        private ToolTip toolTip;

        private NumericEdit updMin;

        private NumericEdit updMax;

        private Label label2;

        private DropDownList cboTag;

        private Label label1;

        private Label label3;

        private Label lblCurrentValue;

        private TableLayoutPanel tableLayoutPanel1;
        #endregion
    }
}
