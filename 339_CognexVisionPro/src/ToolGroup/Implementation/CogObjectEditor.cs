using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Cognex.VisionPro.ToolGroup.Implementation
{
	/// <summary>
	/// Simple form that allows a subject to be set, and then edited in a property grid.
	/// </summary>
	public class CogObjectEditor : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
		private Cognex.VisionPro.ToolGroup.Implementation.CogObjectEditorBase cogObjectEditorBase;

		/// <summary>
		/// Creates a new CogObjectEditor form.
		/// </summary>
		public CogObjectEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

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

		#region Properties

		/// <summary>
		/// Gets or sets the subject of the editor.
		/// </summary>
		public object Subject
		{
			get
			{
				return cogObjectEditorBase.Subject;
			}
			set
			{
				// The title follows the subject's type, for example a CogImage8Grey subject gives
				// "CogImage8Grey Object Editor". A null subject restores the generic title.
				if ( value == null )
				{
					this.Text = "Object Editor";
				}
				else
				{
					this.Text = string.Format("{0} Object Editor", value.GetType().Name);
				}
				cogObjectEditorBase.Subject = value;
			}
		}

		/// <summary>
		/// Gets or sets the synchronization object. 
		/// </summary>
		public Cognex.VisionPro.Implementation.CogSyncObject SyncObject
		{
			get
			{
				// Passes straight through to the inner control, whose Refresh button honours this
				// lock.
				return ( cogObjectEditorBase.SyncObject );
			}
			set
			{
				cogObjectEditorBase.SyncObject = value;
			}
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cogObjectEditorBase = new CogObjectEditorBase();
			this.SuspendLayout();
			// 
			// cogObjectEditorBase
			// 
			this.cogObjectEditorBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cogObjectEditorBase.Location = new System.Drawing.Point(0, 0);
			this.cogObjectEditorBase.Name = "cogObjectEditorBase";
			this.cogObjectEditorBase.Size = new System.Drawing.Size(520, 366);
			this.cogObjectEditorBase.Subject = null;
			this.cogObjectEditorBase.TabIndex = 0;
			// 
			// CogObjectEditor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(520, 366);
			this.Controls.Add(this.cogObjectEditorBase);
			this.Name = "CogObjectEditor";
			this.Text = "CogObjectEditor";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
