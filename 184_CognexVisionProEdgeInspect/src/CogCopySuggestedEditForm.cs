using System;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;
using Cognex.VisionPro.EdgeInspect.Controls.Resources;

namespace Cognex.VisionPro.EdgeInspect
{
	/// <summary>
	/// The CogCopySuggestedEditForm form contains a CogCopySuggestedEditV2 control.
	/// </summary>
	public class CogCopySuggestedEditForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private CogCopySuggestedEditV2 mCogCopySuggestedEditV2;
		private System.Windows.Forms.Button mCloseButton;
		private System.Windows.Forms.ToolTip mToolTips;

		#region Public Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="CogCopySuggestedEditForm"/> class.
		/// Constructor.
		/// </summary>
		public CogCopySuggestedEditForm()
		{
			this.InitializeComponent();
			this.LocalizeStrings();

			// The dialog is opened by a user action, so the panel is marked not in use. While it
			// is in use, the Copy button stays disabled.
			mCogCopySuggestedEditV2.SubjectInUse = false;

			// The form's own ToolTip, which covers the Close button, follows the panel's
			// ShowToolTips setting. The panel announces changes to that setting through this
			// event.
			mCogCopySuggestedEditV2.ShowToolTipsHasChanged += (e, r) =>
			{
				mToolTips.Active = mCogCopySuggestedEditV2.ShowToolTips;
			};
		}

		#endregion Public Constructors and Destructors

		#region Public Properties

		/// <summary>
		/// Gets or sets the <see cref="CogBeadInspectTool"/> instance that this V2 control object will view and edit.
		/// </summary>
		/// <value>
		/// The Subject CogBeadInspectTool of this CogCopySuggestedEditForm.
		/// </value>
		/// <remarks>
		/// This property Gets or Sets the <see cref="CogBeadInspectTool"/> instance that the contained V2 control will view/edit.
		/// </remarks>
		public CogBeadInspectTool Subject
		{
			get
			{
				return mCogCopySuggestedEditV2.Subject;
			}

			set
			{
				mCogCopySuggestedEditV2.Subject = value;
				// Read again here, as well as in the change handler, so the form's tooltips match
				// the panel's setting when the subject is assigned.
				mToolTips.Active = mCogCopySuggestedEditV2.ShowToolTips;                
			}
		}

		#endregion Public Properties

		#region Internal Properties

		/// <summary>
		/// Gets the control, which we can then register as a sub component of.
		/// </summary>
		/// <value>
		/// The <see cref="ICogMultithreadedComponent"/> to register.
		/// </value>
		internal ICogMultithreadedComponent SubcontrolToRegister
		{
			get
			{
				return mCogCopySuggestedEditV2;
			}
		}

		#endregion Internal Properties

		#region Private Methods

		private void mCloseButton_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		private void LocalizeStrings()
		{
			this.Text = LocalizeString("RkCopySRPTitle");
			mCloseButton.Text = LocalizeString("RkCloseButton");
			ToolTipSet(mCloseButton, "RkCloseButtonToolTip");
		}

		private static string LocalizeString(string key)
		{
			return CogLocalizer.GetString(typeof(CogResourceKeys), key);
		}

		private static string WrapLocalizeString(string key)
		{
			return CogHandy.WrapText(LocalizeString(key), 100);
		}
		/// <summary>
		/// Tooltip text is passed through CogHandy.WrapText with a width of 100 before it is shown.
		/// </summary>
		private void ToolTipSet(Control target, string key)
		{
			this.mToolTips.SetToolTip(target, CogHandy.WrapText(CogLocalizer.GetString(typeof(CogResourceKeys), key), 100));
		}

		#endregion Private Methods

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components owns mToolTips. The embedded panel is a child control, so base.Dispose
			// releases it.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogCopySuggestedEditForm));
			this.mCogCopySuggestedEditV2 = new CogCopySuggestedEditV2();
			this.mCloseButton = new System.Windows.Forms.Button();
			this.mToolTips = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			//
			// mCogCopySuggestedEditV2
			//
			this.mCogCopySuggestedEditV2.AutoSize = true;
			this.mCogCopySuggestedEditV2.Location = new System.Drawing.Point(0, 0);
			this.mCogCopySuggestedEditV2.Name = "mCogCopySuggestedEditV2";
			this.mCogCopySuggestedEditV2.Size = new System.Drawing.Size(629, 435);
			this.mCogCopySuggestedEditV2.TabIndex = 0;
			//
			// mCloseButton
			//
			this.mCloseButton.Location = new System.Drawing.Point(18, 330);
			this.mCloseButton.Name = "mCloseButton";
			this.mCloseButton.Size = new System.Drawing.Size(110, 36);
			this.mCloseButton.TabIndex = 1;
			this.mCloseButton.Text = "~Close";
			this.mCloseButton.UseVisualStyleBackColor = true;
			this.mCloseButton.Click += new System.EventHandler(this.mCloseButton_Click);
			//
			// CogCopySuggestedEditForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(629, 378);
			this.Controls.Add(this.mCloseButton);
			this.Controls.Add(this.mCogCopySuggestedEditV2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "CogCopySuggestedEditForm";
			this.Text = "~Copy selected Suggested Run Params to the current Run Params";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
