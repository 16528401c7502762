/*
 * Fills a color subject from the image pixel under a point marker. Whenever the marker raises
 * Changed, the handler moves onto the UI thread and, if a subject and image are set, runs the
 * worker. The worker maps the marker position through a transform supplied by the image for the
 * marker's selected space, reads the three planes of that pixel, and converts them between HSI and
 * RGB when the image and subject spaces differ. The planes are written inside one suspended
 * change. A failure to get the transform or to read the pixel ends the update silently.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using MivaNix;

namespace Cognex.VisionProUI.Controls
{
	/// <summary>
	/// Summary description for SimpleColorFromPointEdit.
	/// </summary>
	[System.ComponentModel.ToolboxItem(true)]
	[System.Drawing.ToolboxBitmap(typeof(Cognex.VisionProUI.Controls.SimpleColorFromPointEdit),"Bitmaps.PointMarkerEdit.bmp")]
	public class SimpleColorFromPointEdit : Cognex.VisionProUI.Controls.SimpleColorEdit
    {
		#region Member Data...
		
		private MivaNix.Image24PlanarColor mImage;
		private MivaNix.PointMarker mPointMarker;
		private System.ComponentModel.IContainer components;
		
		#endregion Member Data...
		
		#region Construction...
		public SimpleColorFromPointEdit() : this (false, false) {}
		public SimpleColorFromPointEdit(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
		{
			SubjectInUse = subjectInUse;
		}
		#endregion Construction...
		
		#region Public Properties...
		/// <summary>
		/// Assigning an image does not trigger an update; the next marker change or explicit call
		/// uses it.
		/// </summary>
		public MivaNix.Image24PlanarColor Image
		{
			get {return mImage;}
			set {mImage = value;}
		}

		public MivaNix.PointMarker PointMarker
		{
			get { return mPointMarker; }
			set
			{
				// Moves the Changed subscription from the old marker to the new one, so only the
				// current marker drives updates; assigning null just unsubscribes, which Dispose
				// relies on.
				if ( mPointMarker != null )
				{
					mPointMarker.Changed -= new EventHandler<MivaNix.ChangedEventArgs>(mPointMarker_Changed);
				}
				mPointMarker = value;
				if ( mPointMarker != null )
				{
					mPointMarker.Changed += new EventHandler<MivaNix.ChangedEventArgs>(mPointMarker_Changed);
				}
			}
		}

		#endregion Public Properties...
		
		#region Public Operations...
		/// <summary>
		/// Reads the pixel under the current marker on demand; returns without change if the
		/// marker, subject or image is missing.
		/// </summary>
		public void InputViaPointMarker()	// OVERLOAD
		{
			InputViaPointMarker(mPointMarker);
		}
					
		#endregion Public Operations...
		
		#region Private Helpers...
		void mPointMarker_Changed(object sender, MivaNix.ChangedEventArgs e)
		{
			// Marker changes may arrive on another thread; Invoke reruns this handler
			// synchronously on the control's thread before the subject is touched.
			if (this.InvokeRequired)
			{
				Invoke(
					new EventHandler<MivaNix.ChangedEventArgs>(mPointMarker_Changed), 
					new Object[] {sender, e});
				return;
			}
		
			
			if (Subject == null || mImage == null)
				return;
				
			InputViaPointMarker(mPointMarker);
		}

		private void InputViaPointMarker(MivaNix.PointMarker ptMarker)	// WORKER
		{
			if ( ptMarker == null || Subject == null || mImage == null )
			{
				return;
			}
			
			string sTo = ptMarker.SelectedSpaceName;

			double x = ptMarker.X;
			double y = ptMarker.Y;

			ITransform2D xForm = null;
			try
			{
				// If the image cannot supply the transform, the update is dropped without an
				// error.
				xForm = mImage.GetTransform("#", sTo);
			}
			catch
			{
				return;
			}

			double resultX = 0, resultY=0;
			xForm.MapPoint(x,y, out resultX, out resultY);
			// Flooring maps 12.7 to 12 and -0.5 to -1, so points just left of or above the image
			// fall outside the valid index range.
			int ix = (int)Math.Floor(resultX);
			int iy = (int)Math.Floor(resultY);

			// Accepts only 0 <= ix < Width and 0 <= iy < Height; for a 640-wide image, ix 640 or
			// -1 is rejected, and an image with zero width or height rejects every point.
			if (!Enumerable.Contains(Enumerable.Range(0, mImage.Width), ix) ||
				!Enumerable.Contains(Enumerable.Range(0, mImage.Height), iy))
			{
				return;
			}

			byte pixVal0;
			byte pixVal1;
			byte pixVal2;
			try
			{
				mImage.GetPixel(ix,iy,out pixVal0,out pixVal1,out pixVal2);
			}
			catch
			{
				return;
			}
			double dPlane0 = pixVal0;
			double dPlane1 = pixVal1;
			double dPlane2 = pixVal2;
			// Only Hsi-to-Rgb and Rgb-to-Hsi are converted; when the spaces match, or for any
			// other pair, the raw byte values 0..255 are written unchanged.
			ImageColorSpaceConstants iSourceSpace = mImage.ColorSpace;
			ImageColorSpaceConstants iTargetSpace = Subject.ColorSpace;

			if ( (iSourceSpace == ImageColorSpaceConstants.Hsi) && (iTargetSpace == ImageColorSpaceConstants.Rgb) )
			{
				SimpleColor Color = MivaNix.ImageProcessing.ImageUtils.GetRGBColor(new SimpleColor(ImageColorSpaceConstants.Hsi,dPlane0,dPlane1,dPlane2));
				dPlane0 = Color.Plane0;
				dPlane1 = Color.Plane1;
				dPlane2 = Color.Plane2;

			}
			else if ( (iSourceSpace == ImageColorSpaceConstants.Rgb) && (iTargetSpace == ImageColorSpaceConstants.Hsi) )
			{
				var spSource = new SimpleColor(ImageColorSpaceConstants.Rgb, dPlane0, dPlane1, dPlane2);
				SimpleColor hsiColor = MivaNix.ImageProcessing.ImageUtils.GetHSIColor(spSource);
				dPlane0 = hsiColor.Plane0;
				dPlane1 = hsiColor.Plane1;
				dPlane2 = hsiColor.Plane2;
			}
 

			// Suspending events makes the three plane assignments reach listeners as one change
			// instead of three.
			Subject.SuspendChangedEvent();
			Subject.Plane0 = dPlane0;
			Subject.Plane1 = dPlane1;
			Subject.Plane2 = dPlane2;
			Subject.ResumeAndRaiseChangedEvent();
		}

		#endregion Private Helpers...

		#region Component Designer generated code...
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Assigning null detaches the Changed handler from the marker before the control
				// goes away.
				PointMarker = null;
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// SimpleColorFromPointEdit
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SimpleColorFromPointEdit";
			this.Size = new System.Drawing.Size(170, 160);
            this.ResumeLayout(false);

		}
		#endregion Component Designer generated code...
	}
}
