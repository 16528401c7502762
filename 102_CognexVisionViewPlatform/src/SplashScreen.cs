/*
 * Shows a borderless splash image on a background thread with its own message loop, and closes it
 * from another thread. ShowSplash starts the thread, which builds the form and publishes it in a
 * static field under a lock. CloseSplash sets a close flag and takes the form under the same lock,
 * then marshals the close onto the splash thread. The flag covers a close request that arrives
 * before the form is published.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using Cognex.Telvaren.Diagnostics;

namespace Cognex.VisionView.Platform
{
	public class SplashScreen : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.PictureBox _image = null;

		private static SplashScreen _frmSplash = null;
		private static Thread _thread = null;
		private static readonly object _sync = new object();
		private static bool _closeRequested = false;

		/// <summary>
		/// Centres the form on the primary screen's working area; a 1920 by 1040 area and a 492 by
		/// 369 image place it at 714, 335.
		/// </summary>
		public SplashScreen()
		{
			InitializeComponent();

		    using (Stream rs = this.GetType().Assembly.GetManifestResourceStream("Cognex.VisionView.Platform.Resources.Splash.png"))
		    {
		        // The image is copied into a second Bitmap so that it stays valid after the
		        // resource stream and the first bitmap are disposed, because GDI+ needs the source
		        // stream open for a bitmap read from it.
		        using (Bitmap bitmap = new Bitmap(rs))
		            _image.Image = new Bitmap(bitmap);
		    }

			//Center the form
			this.Location = new Point( (Screen.PrimaryScreen.WorkingArea.Width - _image.Width) / 2,
				(Screen.PrimaryScreen.WorkingArea.Height - _image.Height) / 2 );
		}

		#region Public methods

		/// <summary>
		/// This method will open the form
		/// </summary>
		public static void ShowSplash()
		{
			lock (_sync)
			{
				_closeRequested = false;
			}
			_thread = new Thread(ShowForm);
			// Marked as background so that a splash that is never closed does not keep the process
			// alive.
			_thread.IsBackground = true;
			_thread.Start();
		}

		/// <summary>
		/// This method will close SplashScreen
		/// </summary>
		public static void CloseSplash()
		{
            try
            {
                SplashScreen frm;
                lock (_sync)
                {
                    _closeRequested = true;
                    frm = _frmSplash;
                    _frmSplash = null;
                }
                if (frm == null)
                {
                    return;
                }
                // Invoke runs CloseIt on the splash thread that owns the form; closing ends
                // Application.Run there, and Join waits up to one second for that thread to
                // finish.
                frm.Invoke(new EventHandler(delegate { CloseIt(frm); }));
                _thread.Join(1000);
            }
            catch (Exception ex)
            {
                // Failures during close are logged rather than thrown, and the thread reference is
                // cleared in either case.
                TelvarenTrace.LogCriticalException("CloseSplash", ex);
            }
		    _thread = null;
		}

		private static void CloseIt(Form frm)
		{
			if (frm.Handle != IntPtr.Zero)
			{
				frm.Close();
				frm.Dispose();
			}
			else
			{
				_frmSplash.Invoke(new EventHandler(delegate { CloseIt(frm); }));		
			}
		}

		#endregion

		#region Private methods

		private static void ShowForm()
		{
			SplashScreen frm = new SplashScreen();
			// Reading Handle forces the window to be created here, so a later Invoke from
			// CloseSplash has a handle to post to.
			IntPtr handle = frm.Handle;
			lock (_sync)
			{
				// CloseSplash may already have run and found no form; discarding the form here
				// keeps the splash from appearing after a close request.
				if (_closeRequested)
				{
					frm.Dispose();
					return;
				}
				_frmSplash = frm;
			}
			Application.Run(frm);
		}

		#endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#endregion Dispose

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor
		/// </summary>
		private void InitializeComponent()
		{
            _image = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // _image
            // 
            this._image.Dock = System.Windows.Forms.DockStyle.Fill;
            this._image.Location = new System.Drawing.Point(0, 0);
            this._image.Name = "_image";
            this._image.Size = new System.Drawing.Size(492, 369);
            // 
            // SplashScreen
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(492, 369);
            this.ControlBox = false;
            this.Controls.Add(this._image);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplashScreen";
            this.TopMost = false;
            this.ResumeLayout(false);
		}
	
		#endregion Component Designer generated code
	}
}
