namespace Cognex.InSight.Validation.TestActions
{
	public partial class IsRegularExpressionMatchControl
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
				InSight = null;
				Display = null;
				IsRegularExpressionMatchAssertion = null;
				if (components != null) {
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IsRegularExpressionMatchControl));
			this.label2 = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.cboTag = new Cognex.InSight.Controls.UI.DropDownList();
			this.txtRegularExpression = new System.Windows.Forms.TextBox();
			this.lblCurrentValue = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Font = null;
			this.label2.Name = "label2";
			this.toolTip.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
			// 
			// cboTag
			// 
			this.cboTag.AccessibleDescription = null;
			this.cboTag.AccessibleName = null;
			resources.ApplyResources(this.cboTag, "cboTag");
			this.cboTag.BackgroundImage = null;
			this.cboTag.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
			this.cboTag.Font = null;
			this.cboTag.FormattingEnabled = true;
			this.cboTag.Name = "cboTag";
			this.toolTip.SetToolTip(this.cboTag, resources.GetString("cboTag.ToolTip"));
			this.cboTag.SelectedIndexChanged += new Telerik.WinControls.UI.Data.PositionChangedEventHandler(this.cboTag_SelectedIndexChanged);
			this.cboTag.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboTag_KeyDown);
			// 
			// txtRegularExpression
			// 
			this.txtRegularExpression.AccessibleDescription = null;
			this.txtRegularExpression.AccessibleName = null;
			resources.ApplyResources(this.txtRegularExpression, "txtRegularExpression");
			this.txtRegularExpression.BackgroundImage = null;
			this.txtRegularExpression.Font = null;
			this.txtRegularExpression.Name = "txtRegularExpression";
			this.toolTip.SetToolTip(this.txtRegularExpression, resources.GetString("txtRegularExpression.ToolTip"));
			this.txtRegularExpression.TextChanged += new System.EventHandler(this.txtRegularExpression_TextChanged);
			// 
			// lblCurrentValue
			// 
			this.lblCurrentValue.AccessibleDescription = null;
			this.lblCurrentValue.AccessibleName = null;
			resources.ApplyResources(this.lblCurrentValue, "lblCurrentValue");
			this.lblCurrentValue.Font = null;
			this.lblCurrentValue.Name = "lblCurrentValue";
			this.toolTip.SetToolTip(this.lblCurrentValue, resources.GetString("lblCurrentValue.ToolTip"));
			// 
			// IsRegularExpressionMatchControl
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.lblCurrentValue);
			this.Controls.Add(this.txtRegularExpression);
			this.Controls.Add(this.cboTag);
			this.Controls.Add(this.label2);
			this.Font = null;
			this.Name = "IsRegularExpressionMatchControl";
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ToolTip toolTip;
		private Cognex.InSight.Controls.UI.DropDownList cboTag;
		private System.Windows.Forms.TextBox txtRegularExpression;
		private System.Windows.Forms.Label lblCurrentValue;
	}
}
