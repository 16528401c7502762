using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.Threading;
using Microsoft.Win32;
using System.ComponentModel;
namespace Cognex.VisionView.Platform
{
	/// <summary>
	/// SplashScreen
	/// </summary>
	public class SplashScreen : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;


		private System.Windows.Forms.PictureBox _image;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public SplashScreen()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            using (Stream stream = GetType().Assembly.GetManifestResourceStream("Cognex.VisionView.Platform.Resources.Splash.png"))
            {
                using (Bitmap bitmap = new Bitmap(stream))
                    _image.Image = new Bitmap(bitmap);
            }
            ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
		}

		static SplashScreen _frmSplash = null;
		static System.Threading.Thread _thread = null;
		static readonly System.Threading.ManualResetEvent StartedEvt = new System.Threading.ManualResetEvent(false);

		///<summary>Shows the splash screen window.</summary> 
        ///<remarks>This should only be called once per application instance.</remarks>
		public static void ShowSplash()
		{
			_thread = new System.Threading.Thread(ShowForm);
			_thread.IsBackground = true;
			_thread.Start();
		}

		/// <summary>Closes the splash screen window.</summary> 
		public static void CloseSplash()
		{
			try
			{
				// Waits up to 2000 ms for HandleCreated; on timeout the form is left alone and
				// only the join below runs.
				if (StartedEvt.WaitOne(2000, false)) // wait for the form to be created - it ensures that form is created even if Close is called on another thread before it happens
				{
					if (_frmSplash == null)
						return;
					SplashScreen frm;
					lock (_frmSplash)
					{
						if (_frmSplash == null)
							return;
						frm = _frmSplash;
						// Taking the form and clearing the field under the lock lets only one
						// caller close it; later calls return above.
						_frmSplash = null;
					}
					// Invoke runs CloseIt on the splash thread, which owns the window; closing
					// there ends Application.Run so that thread can finish.
					frm.Invoke(new EventHandler((o, e) => CloseIt(frm)));
				}
				// Waits at most 1000 ms; as a background thread it cannot keep the process alive.
				_thread.Join(1000);
			}
			catch (Exception ex)
			{
				Cognex.Telvaren.Diagnostics.TelvarenTrace.LogCriticalException("CloseSplash", ex);
			}
			_thread = null;
		}

		static void CloseIt(Form frm)
		{
			if (frm.Handle != IntPtr.Zero)
			{
				frm.Close();
				frm.Dispose();
			}
			else
				_frmSplash.Invoke(new EventHandler((o, e) => CloseIt(frm)));	// the form was started but has not gotten the handle yet - rare case!
		}

		static void ShowForm()
		{
			_frmSplash = new SplashScreen();
			// Subscribed before Application.Run creates the handle, so the event cannot be missed.
			_frmSplash.HandleCreated += new EventHandler((o, e) => StartedEvt.Set());
			System.Windows.Forms.Application.Run(_frmSplash);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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



		///
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		///
		private void InitializeComponent()
		{
			this._image = new System.Windows.Forms.PictureBox();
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
	}
}
