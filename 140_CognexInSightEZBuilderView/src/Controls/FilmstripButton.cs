/*
 * Wraps a single docked toggle button in a user control and exposes it through IFilmstripButton.
 * Text, font, image, tooltip, checked state, toggle-on-click and click subscriptions go to the
 * inner button, while tag, enabled state, position, size and visibility go to the host control.
 * Toggle changes on the inner button are re-raised as the interface's CheckedChanged event.
 * SyncButtonChecked does not write the check state at once: it defers the write by one
 * message-loop turn, and a counter makes sure only the latest pending request is applied.
 */
using Cognex.Common;
using Cognex.InSight.Controls.Display.Internal;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Cognex.InSight.EZBuilderView.Controls
{
	/// <summary>
	/// A more efficient implementation of UserControl to be used in Filmstrips that
	/// eliminates many features of a normal button.
	/// </summary>
	public class FilmstripButton : UserControl, IFilmstripButton
	{
		/// <summary>
		/// Raised by one for each deferred check-state request, so a pending request can tell
		/// whether a newer one was made while it waited.
		/// </summary>
		private int mUpdateId;
		private Image mDisabledImage;

		public FilmstripButton()
		{
			this.InitializeComponent();

			// Replaces the font the designer code leaves on the inner button. A caller can still
			// change it through IFilmstripButton.Font.
			mButton.Font = new Font("Arial", 12, FontStyle.Bold);
			mButton.ToggleStateChanged += new Telerik.WinControls.UI.StateChangedEventHandler(mButton_ToggleStateChanged);
			mButton.ImageAlignment = System.Drawing.ContentAlignment.MiddleCenter;
		}

		private void mButton_ToggleStateChanged(object sender, Telerik.WinControls.UI.StateChangedEventArgs args)
		{
			// Needs no null check because mCheckChanged starts out holding an empty delegate.
			mCheckChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Only the most recent call takes effect. For example, SyncButtonChecked(true) then
		/// SyncButtonChecked(false) in the same turn take ids 1 and 2. After the yield the first
		/// call sees 2 and returns, and only false is applied. Because the method is async void,
		/// its exceptions are caught and logged here rather than returned to the caller.
		/// </summary>
		private async void DeferUpdateCheckState(bool expectedCheckState)
		{
			var id = ++mUpdateId;
			// On the UI thread the continuation is posted back through the synchronization
			// context, so the write happens after the current handler has returned.
			await Task.Yield();
			if (id != mUpdateId)
				return;

			try
			{
				// Assigns only when the state differs, which avoids a redundant write to Checked.
				if (mButton.Checked != expectedCheckState)
					mButton.Checked = expectedCheckState;
			}
			catch (Exception ex)
			{
				ExceptionHelper.LogAndDebug(ex);
			}
		}

		#region IFilmstripButton Members

		string IFilmstripButton.Text
		{
			get { return mButton.Text; }
			set { mButton.Text = value; }
		}

		Font IFilmstripButton.Font
		{
			get { return mButton.Font; }
			set { mButton.Font = value; }
		}

		object IFilmstripButton.Tag
		{
			get { return this.Tag; }
			set { this.Tag = value; }
		}

		bool IFilmstripButton.Enabled
		{
			get { return this.Enabled; }
			set { this.Enabled = value; }
		}

		event EventHandler IFilmstripButton.Click
		{
			add { mButton.Click += value; }
			remove { mButton.Click -= value; }
		}

		void IFilmstripButton.SyncButtonChecked(bool expectedCheckState)
		{
			// A request made before the window handle exists is dropped, not queued.
			if (!this.IsHandleCreated)
				return;

			DeferUpdateCheckState(expectedCheckState);
		}

		Image IFilmstripButton.Image
		{
			get { return mButton.Image; }
			set { mButton.Image = value; }
		}

		Image IFilmstripButton.DisabledImage
		{
			get { return mDisabledImage; }
			set { mDisabledImage = value; }
		}

		void IFilmstripButton.Dispose()
		{
			this.Dispose();
		}

		#endregion

		#region IFilmstripButton Members

		bool IFilmstripButton.CheckOnClick
		{
			get { return mButton.ToggleOnClick; }
			set { mButton.ToggleOnClick = value; }
		}

		string IFilmstripButton.Tooltip
		{
			get { return this.mButton.ButtonElement.ToolTipText; }
			set { this.mButton.ButtonElement.ToolTipText = value; }
		}

		bool IFilmstripButton.Checked
		{
			get { return this.mButton.IsChecked; }
			set { this.mButton.IsChecked = value; }
		}

		bool IFilmstripButton.Toggle
		{
			get
			{
				// Always reports true and ignores writes. Whether a click toggles the button is
				// controlled by CheckOnClick.
				return true;
			}
			set
			{
			}
		}

		/// <summary>
		/// The empty initial delegate keeps the invocation list non-null even after every
		/// subscriber is removed.
		/// </summary>
		private event EventHandler mCheckChanged = delegate { };

        event EventHandler IFilmstripButton.CheckedChanged
		{
			add { mCheckChanged = mCheckChanged + value; }
			remove { mCheckChanged -= value; }
		}

		void IFilmstripButton.UpdateImage()
		{
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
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
			this.mButton = new Cognex.InSight.Controls.UI.ToggleButton();
			this.SuspendLayout();
			// 
			// mButton
			// 
			this.mButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.mButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mButton.Location = new System.Drawing.Point(0, 0);
			this.mButton.Name = "mButton";
			this.mButton.Size = new System.Drawing.Size(110, 41);
			this.mButton.TabIndex = 0;
			// 
			// FilmstripButton
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mButton);
			this.Name = "FilmstripButton";
			this.Size = new System.Drawing.Size(110, 41);
			this.ResumeLayout(false);

		}
		#endregion

        #region IFilmstripButton Members

        int IFilmstripButton.Top
        {
            get { return this.Top; }
            set { this.Top = value; }
        }

        int IFilmstripButton.Bottom
        {
            get { return this.Bottom; }
        }

        int IFilmstripButton.Left
        {
            get { return this.Left; }
            set { this.Left = value; }
        }

        int IFilmstripButton.Right
        {
            get { return this.Right; }
        }

        int IFilmstripButton.Width
        {
            get { return this.Width; }
            set { this.Width = value; }
        }

        int IFilmstripButton.Height
        {
            get { return this.Height; }
            set { this.Height = value; }
        }

        bool IFilmstripButton.Visible
        {
            get { return this.Visible; }
            set { this.Visible = value; }
        }

        #endregion

        private System.ComponentModel.IContainer components;
		Cognex.InSight.Controls.UI.ToggleButton mButton;
	}
}
