/*
 * Modal dialog that shows a localized message above an editable job name. OK closes it with
 * DialogResult.Yes and Cancel with DialogResult.No, which are also the results of Enter and Esc
 * through AcceptButton and CancelButton. The caller reads the edited text through NewName.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.VisionPro.QuickBuild
{
	/// <summary>
	/// Summary description for CheckFileName.
	/// </summary>
	public class CheckFileName : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblMessage;
    private System.ComponentModel.Container components;

    #region Constructor, Dispose

		public CheckFileName()
		{
			InitializeComponent();
      // This must run after InitializeComponent, which creates lblMessage. Only the message is
      // loaded from localized resources; the other captions keep their fixed designer text.
      this.lblMessage.Text = Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkLblMessage");
    }  // public CheckFileName()

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #endregion

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
		{
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof (CheckFileName));
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.lblMessage = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(8, 56);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(420, 20);
			this.textBoxName.TabIndex = 0;
			this.textBoxName.Text = "name";
			this.textBoxName.WordWrap = false;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnOK.Location = new System.Drawing.Point(96, 90);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 32);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(8, 8);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(424, 23);
			this.lblMessage.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(216, 24);
			this.label2.TabIndex = 4;
			this.label2.Text = "Job Name:";
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btnCancel.Location = new System.Drawing.Point(256, 90);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 32);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			// 
			// CheckFileName
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(438, 134);
			this.ControlBox = false;
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.textBoxName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CheckFileName";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.ResumeLayout(false);

		}
    #endregion

    #region Properties

    /// <summary>
    /// Reads and writes the text box directly, so a value set before the dialog is shown becomes
    /// the editable default that the user starts from.
    /// </summary>
    public string NewName
		{
			get 
			{
				return this.textBoxName.Text;
			}
			set
			{
				this.textBoxName.Text = value;
			}
		}
		#endregion
	}  // public class CheckFileName : System.Windows.Forms.Form
}  // namespace Cognex.VisionPro.QuickBuild
