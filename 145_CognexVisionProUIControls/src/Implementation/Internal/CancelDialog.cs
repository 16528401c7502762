using System;
using System.Windows.Forms;
using System.Threading.Tasks;
using Vision = MivaNix;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
	/// <summary>
	/// A dialog box with a marquee progress bar and a cancel button.
	/// Used to wait on running tasks that can be canceled.
	/// </summary>
	public class CancelDialog : System.Windows.Forms.Form
	{
		private Vision.CancelToken _cancelToken;
		private Task _vtTask;

		/// <summary>
		/// Constructor for CancelDialog class.
		/// </summary>
		/// <param name="message">
		/// The message to diplay on this dialog box.
		/// </param>
		/// <param name="vtTask">
		/// The task the cancel dialog will be monitoring.
		/// </param>
		/// <param name="cancelToken">
		/// The cancel token.
		/// </param>
		public CancelDialog(string message, Task vtTask, Vision.CancelToken cancelToken)
		{
			InitializeComponent();
			_cancelToken = cancelToken;
			_vtTask = vtTask;
			this.lblOperation.Text = message;
		}

		/// <summary>
		/// Callback for the Dialog that is fired when the Cancel button is pressed.
		/// </summary>
		/// <param name="sender">Object which sent the message.</param>
		/// <param name="e">Arguments for the event.</param>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			// This only signals the token. The dialog stays open until the task itself completes.
			_cancelToken.Cancel();
		}

		/// <summary>
		/// Callback for when the dialog is loaded.
		/// </summary>
		private void CancelDialog_Load(object sender, EventArgs e)
		{
			// Registered in Load so the form already exists when Close is called. The continuation
			// runs whether the task succeeds, faults or is cancelled, and runs at once if the task
			// has already finished.
			_vtTask.ContinueWith(done => { Finished(); });
		}

		/// <summary>
		/// Close this dialog if we are finished.
		/// </summary>
		private void Finished()
		{
			// The continuation can run on another thread, so closing is marshalled to the UI
			// thread with a synchronous Invoke.
			if (this.InvokeRequired)
			{
				this.Invoke(new MethodInvoker(this.Finished));
			}
			else
			{
				this.Close();
			}
		}

		/// <summary>
		/// Dispose of managed and unmanaged data.
		/// </summary>
		/// <param name="disposing">
		/// Whether the managed and unmanaged data should be disposed (true) or not (false).
		/// </param>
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lblOperation = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(12, 25);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(257, 28);
			this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.progressBar1.TabIndex = 0;
			// 
			// btnCancel
			// 
			
			this.btnCancel.Location = new System.Drawing.Point(149, 59);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(120, 26);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// lblOperation
			// 
			this.lblOperation.AutoSize = true;
			this.lblOperation.Location = new System.Drawing.Point(9, 9);
			this.lblOperation.Name = "lblOperation";
			this.lblOperation.Size = new System.Drawing.Size(105, 13);
			this.lblOperation.TabIndex = 2;
			this.lblOperation.Text = "Running Operation...";
			// 
			// CancelDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(281, 92);
			this.Controls.Add(this.lblOperation);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.progressBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(281, 92);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(281, 92);
			this.Name = "CancelDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Please wait...";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.CancelDialog_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Progress bar displayed by the cancel dialog.
		/// </summary>
		private System.Windows.Forms.ProgressBar progressBar1;

		/// <summary>
		/// Cancel button displayed by the cancel dialog.
		/// </summary>
		private System.Windows.Forms.Button btnCancel;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The label for the current operation.
		/// </summary>
		private System.Windows.Forms.Label lblOperation;
	}
}
