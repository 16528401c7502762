//	LEAVE THESE USINGS (and remove ones that VS may add)
//	Leaving these usings here allows us to switch from 
//	the shared sources to DLLs at any time, without 
//	changing code.
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Reflection;
using System.IO;

namespace Cognex.Explorer
{
	public class SearchingPanel : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private int mPosition;
		bool mEnabled = true;
		System.Drawing.Image mImage;
		private System.Windows.Forms.Timer updateTimer;
		private System.Windows.Forms.ImageList image;

		public SearchingPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// The embedded PNG is copied into a new Bitmap so that the stream and the decoded
			// image can both be disposed here; the copy in mImage is released in Dispose.
			using( System.IO.Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream( "Cognex.Explorer.Resources.magnifyingglass32.png" ) )
			using( System.Drawing.Image loaded = global::System.Drawing.Image.FromStream( s, true ) )
			{
				mImage = new System.Drawing.Bitmap( loaded );
			}

		}      

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			if( disposing && mImage != null )
			{
				mImage.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchingPanel));
			this.updateTimer = new System.Windows.Forms.Timer(this.components);
			this.image = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// updateTimer
			// 
			this.updateTimer.Enabled = true;
			this.updateTimer.Interval = 500;
			this.updateTimer.Tick += new System.EventHandler(this.updateTimer_Tick);
			// 
			// image
			// 
			this.image.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("image.ImageStream")));
			this.image.TransparentColor = System.Drawing.Color.Transparent;
			this.image.Images.SetKeyName(0, "magnifyingglass32.png");
			// 
			// SearchingPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Name = "SearchingPanel";
			this.Size = new System.Drawing.Size(48, 48);
			this.ResumeLayout(false);

		}
		#endregion
		#region class overrides
		private void updateTimer_Tick(object sender, System.EventArgs e)
		{
			// The timer ticks every 500 ms, as set in InitializeComponent, and steps the position
			// 0, 1, 2, 3, 0; Invalidate makes OnPaint redraw at the new spot.
			mPosition = (mPosition + 1)%4;
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (mEnabled)
			{
				int x;
				int y;

				switch (mPosition)
				{
					// Default shares case 0 so that x and y are always assigned.
					default:
					case 0:
					{
						x = 8;
						y = 0;
						break;
					}
					case 1:
					{
						x = 16;
						y = 8;
						break;
					}
					case 2: 
					{
						x = 8;
						y = 16;
						break;
					}
					case 3:
					{
						x = 0;
						y = 8;
						break;
					}
				}
				// The 32×32 image circles the 48×48 panel: top (8,0), right (16,8), bottom (8,16),
				// left (0,8). Each position fits, since 16 + 32 = 48.
				e.Graphics.DrawImage(mImage, x, y, 32, 32);
			}
		}
		#endregion

		public bool Searching
		{
			get
			{
				return mEnabled;
			}
			set
			{
				// Turning searching off stops the timer, and the invalidate clears the image on
				// the next paint, since OnPaint draws only while searching; setting the same value
				// does nothing.
				if (mEnabled != value)
				{
					mEnabled = value;
					updateTimer.Enabled = value;
					Invalidate();
				}
			}
		}

	}
}
