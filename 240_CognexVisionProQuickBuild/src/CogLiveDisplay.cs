/*
 * Shows the latest image of one job in a form that follows whichever job it is given. Assigning
 * Subject detaches the ImageAvailable and Changed handlers from the previous job, stores the new
 * job, sets the title from its name and attaches the handlers to it. When an image arrives, the
 * handler copies the job's current image into the display, moving to the UI thread with a blocking
 * Invoke when needed. Name changes refresh the title through a queued BeginInvoke. Dispose clears
 * Subject so the job keeps no handler pointing at the closed form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Cognex.VisionPro.Display; 

namespace Cognex.VisionPro.QuickBuild
{
	/// <summary>
	/// Form that shows the latest image of a job.
	/// </summary>
	public class CogLiveDisplay : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;

		// job whose image we're displaying
		private CogJob mCogJob;


		private Cognex.VisionPro.Display.CogDisplay cogDisplay1;
		public CogLiveDisplay()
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
				// Clearing Subject before disposing the display detaches the job's handlers, so a
				// later image event cannot reach a disposed display.
				Subject = null;
				cogDisplay1.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CogLiveDisplay));
			this.cogDisplay1 = new Cognex.VisionPro.Display.CogDisplay();
			((System.ComponentModel.ISupportInitialize)(this.cogDisplay1)).BeginInit();
			this.SuspendLayout();
			// 
			// cogDisplay1
			// 
			this.cogDisplay1.AccessibleDescription = resources.GetString("cogDisplay1.AccessibleDescription");
			this.cogDisplay1.AccessibleName = resources.GetString("cogDisplay1.AccessibleName");
			this.cogDisplay1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cogDisplay1.Anchor")));
			this.cogDisplay1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cogDisplay1.BackgroundImage")));
			this.cogDisplay1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cogDisplay1.Dock")));
			this.cogDisplay1.Font = ((System.Drawing.Font)(resources.GetObject("cogDisplay1.Font")));
			this.cogDisplay1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cogDisplay1.ImeMode")));
			this.cogDisplay1.Location = ((System.Drawing.Point)(resources.GetObject("cogDisplay1.Location")));
			this.cogDisplay1.Name = "cogDisplay1";
			this.cogDisplay1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("cogDisplay1.OcxState")));
			this.cogDisplay1.RightToLeft = ((bool)(resources.GetObject("cogDisplay1.RightToLeft")));
			this.cogDisplay1.Size = ((System.Drawing.Size)(resources.GetObject("cogDisplay1.Size")));
			this.cogDisplay1.TabIndex = ((int)(resources.GetObject("cogDisplay1.TabIndex")));
			this.cogDisplay1.Text = resources.GetString("cogDisplay1.Text");
			this.cogDisplay1.Visible = ((bool)(resources.GetObject("cogDisplay1.Visible")));
			// 
			// CogLiveDisplay
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.cogDisplay1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "CogLiveDisplay";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			((System.ComponentModel.ISupportInitialize)(this.cogDisplay1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// gets/sets the job
		/// </summary>
		public CogJob Subject
		{
			get
			{
				return mCogJob;
			}

			set
			{
				// unhook old job events
				if (mCogJob != null)
				{
					mCogJob.ImageAvailable -= new CogJob.CogImageAvailableEventHandler(mCogJob_ImageAvailable);
					mCogJob.Changed -= new CogChangedEventHandler(this.mCogJob_Changed);
				}

				// keep track of current job
				mCogJob = value;

				// With null, the handlers stay detached and the title keeps its previous text.
				if (value == null)
				{
					return;
				}

				updateTitle();

				// hook up new job events
				mCogJob.ImageAvailable += new CogJob.CogImageAvailableEventHandler(mCogJob_ImageAvailable);
				mCogJob.Changed += new Cognex.VisionPro.CogChangedEventHandler(this.mCogJob_Changed);
			}
		}

		private void updateImage()
		{
			cogDisplay1.Image = mCogJob.Image();
		}

		private void mCogJob_ImageAvailable(object sender, Cognex.VisionPro.QuickBuild.CogJobActionEventArgs e)
		{
			try
			{
				if (mCogJob == null)
				{
					return;
				}

				// Invoke blocks the raising thread until the display holds the image, unlike the
				// title update, which is only queued with BeginInvoke.
				if (this.InvokeRequired == true)
				{
					// if not invoked, invoke
					this.Invoke(new MethodInvoker(this.updateImage));
				}
				else
				{	
					// get image from job and display
					cogDisplay1.Image = mCogJob.Image();
				}
			}
			catch (System.Exception ex)
			{
			}
		}

		private void updateTitle()
		{
			if (mCogJob == null)
			{
				return;
			}

			try
			{
				if (this.InvokeRequired == true)
				{
					// if not invoked, invoke
					this.BeginInvoke(new MethodInvoker(this.updateTitle));
				}
				else
				{	
					this.Text = string.Format(Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkUpdateTitleCogLiveDisplay"), mCogJob.Name);

				}
			}
			catch (System.Exception ex)
			{
			}
		}

		private void mCogJob_Changed(object sender, Cognex.VisionPro.CogChangedEventArgs e)
		{

			try{               
				// we allow name changes, which need to be propagated to the form
				if ((e.StateFlags & 4L) != 0)
				{
					updateTitle ();
				}
			}
			catch (System.Exception ex)
			{
                // An error is reported only while a job is still attached; once Subject has been
                // cleared it is dropped without a message.
                if (mCogJob == null)
                    return;
                MessageBox.Show(this, 
					string.Format((Cognex.VisionPro.CogLocalizer.GetString(typeof(Cognex.VisionPro.QuickBuild.Controls.Resources.CogResourceKeys), "RkMCogJob_ChangedCogLiveDisplay")), ex.Message), this.Text);
			}
		}
	}
}
