/*
 * Wait dialog showing a message and an optional Cancel button. Clicking Cancel sets Canceled,
 * which disables the button so it is pressed only once; setting Canceled back to false does not
 * re-enable it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.InSight.Controls.UI;
using Cognex.InSight.Controls.UI.Behavior;

namespace Cognex.InSight.Validation.Wizard
{
	public class PleaseWaitDialog : Dialog, IHaveLayoutConstraints
	{
		private IContainer components;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private Cognex.InSight.Controls.UI.Button btnCancel;

		public PleaseWaitDialog()
		{
			InitializeComponent();
		}

		public string Message
		{
			get { return lblMessage.Text; }
			set { lblMessage.Text = value; }
		}

		public bool CancelVisible
		{
			get { return btnCancel.Visible; }
			set { btnCancel.Visible = value; }
		}

		private bool mCanceled;
		public bool Canceled
		{
			get { return mCanceled; }
			set 
			{
				mCanceled = value;
				if(mCanceled)
					btnCancel.Enabled = false;
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Canceled = true;
		}

		protected override SpecificDialogOptions GetDialogOptions()
		{
			// Leaves out the base dialog's accept button and OK/Cancel panel, so btnCancel is the
			// cancel control.
			return new SpecificDialogOptions
			{
				ExcludeAcceptButton = true,
				ExcludeOkayCancelPanel = true
			};
		}

		LayoutConstraints IHaveLayoutConstraints.GetLayoutConstraints()
		{
			return new LayoutConstraints
			{
				ButtonsShouldAutosize = true
			};
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// The message spans three columns in row 0 and Cancel sits in row 1, column 1;
		/// CancelButton lets Esc trigger it.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(PleaseWaitDialog));
			this.lblMessage = new System.Windows.Forms.Label();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.btnCancel = new Cognex.InSight.Controls.UI.Button();
			this.tableLayoutPanel1.SuspendLayout();
			((ISupportInitialize)(this.btnCancel)).BeginInit();
			((ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			resources.ApplyResources(this.lblMessage, "lblMessage");
			this.tableLayoutPanel1.SetColumnSpan(this.lblMessage, 3);
			this.lblMessage.Name = "lblMessage";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.lblMessage, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.btnCancel, 1, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.RootElement.MinSize = new Size(74, 24);
			this.btnCancel.RootElement.Padding = ((Padding)(resources.GetObject("btnCancel.RootElement.Padding")));
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// PleaseWaitDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ControlBox = false;
			this.Controls.Add(this.tableLayoutPanel1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.Name = "PleaseWaitDialog";
			this.RootElement.ApplyShapeToControl = true;
			this.ShowInTaskbar = false;
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((ISupportInitialize)(this.btnCancel)).EndInit();
			((ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
