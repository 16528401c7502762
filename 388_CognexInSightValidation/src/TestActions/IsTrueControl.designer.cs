namespace Cognex.InSight.Validation.TestActions
{
	public partial class IsTrueControl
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
				this.InSight = null;
				this.Display = null;
				this.IsTrueAssertion = null;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IsTrueControl));
			this.label2 = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.cboTag = new Cognex.InSight.Controls.UI.DropDownList();
			this.lblCurrentValue = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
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
			// IsTrueControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblCurrentValue);
			this.Controls.Add(this.cboTag);
			this.Controls.Add(this.label2);
			this.Name = "IsTrueControl";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ToolTip toolTip;
		private Cognex.InSight.Controls.UI.DropDownList cboTag;
		private System.Windows.Forms.Label lblCurrentValue;
	}
}
