/*
 * A fixed-size window that hosts a single CogBlobPixelMapEditV2 filling its client area, set to
 * the PreMap map type. The constructors build the control and then pass the subject-in-use and
 * delegate-queuing flags to it. The control is exposed through BlobPixelMapEditControl. When the
 * form closes, it calls EndEdit on the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.VisionPro.Blob
{
	public class CogBlobPixelMapEditFormV2 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private CogBlobPixelMapEditV2 cogBlobPixelMapEditV21;

		/// <summary>
		/// Only the components container is disposed here. The hosted control is in Controls, so
		/// base.Dispose handles it.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent ( )
		{
			this.cogBlobPixelMapEditV21 = new CogBlobPixelMapEditV2();
			// Layout stays suspended while the control and form properties are set.
			// ResumeLayout(false) then resumes it without forcing an immediate layout pass.
			this.SuspendLayout();
			// 
			// cogBlobPixelMapEditV21
			// 
			this.cogBlobPixelMapEditV21.Dock = DockStyle.Fill;
			this.cogBlobPixelMapEditV21.Location = new Point(0, 0);
			this.cogBlobPixelMapEditV21.MapType = CogBlobPixelMapEditV2.MapTypeConstants.PreMap;
			this.cogBlobPixelMapEditV21.Name = "cogBlobPixelMapEditV21";
			this.cogBlobPixelMapEditV21.Size = new Size(225, 478);
			this.cogBlobPixelMapEditV21.TabIndex = 0;
			this.AutoScaleDimensions  = new System.Drawing.SizeF( 6, 13 );
			this.AutoScaleMode  = AutoScaleMode.Font;
			this.ClientSize  = new System.Drawing.Size( 225, 478 );
			this.Controls.Add( this.cogBlobPixelMapEditV21 );
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name  = "CogBlobPixelMapEditFormV2";
			this.ShowIcon = false;
			this.Text  = "~Map";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.CogBlobPixelMapEditFormV2_FormClosing );
			this.ResumeLayout( false );

		}

		/// <summary>
		/// Creates a pixel map edit form.
		/// </summary>
		public CogBlobPixelMapEditFormV2 ( ) : this(false, false)
		{
		}

		/// <summary>
		/// Creates a pixel map edit form.
		/// </summary>
		public CogBlobPixelMapEditFormV2(Boolean subjectInUse, Boolean enableDelegateQueuing)
		{
			// This must run first, because BlobPixelMapEditControl returns the field created here
			// and is null before it.
			InitializeComponent();
			this.BlobPixelMapEditControl.EnableDelegateQueuing = enableDelegateQueuing;
			this.BlobPixelMapEditControl.SubjectInUse = subjectInUse;
		}

		/// <summary>
		/// Returns the pixel map edit form's pixel map edit control
		/// </summary>
		public CogBlobPixelMapEditV2 BlobPixelMapEditControl
		{
			get
			{
				return this.cogBlobPixelMapEditV21;
			}
		}

		private void CogBlobPixelMapEditFormV2_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Closing by any route ends the control's edit before the form goes away.
			this.cogBlobPixelMapEditV21.EndEdit();
		}
	}
}
