/*
 * Sets a color subject to the mean color of an image within a region. Assigning a region, or any
 * Changed event from it, recomputes the color, and events are marshalled to the UI thread first.
 * The no-throw path catches any failure of the computation and asks the user in a yes/no message
 * box whether to fit the region to the image center; a Yes answer moves the region.
 */
#region Using directives...
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using MivaNix;
using MivaNix.Color;
using MivaNix.ImageProcessing;
using Cognex.VisionProUI.Controls.Properties;
#endregion Using directives...

namespace Cognex.VisionProUI.Controls
{
	/// <summary>
	/// Summary description for SimpleColorFromRegionEdit.
	/// </summary>
	[System.ComponentModel.ToolboxItem(true)]
	[System.Drawing.ToolboxBitmap(typeof(Cognex.VisionProUI.Controls.SimpleColorFromRegionEdit),"Bitmaps.ToolRegion.bmp")]
	public class SimpleColorFromRegionEdit : Cognex.VisionProUI.Controls.SimpleColorEdit
	{
		
		#region Data/Constuction...
		
		 private System.ComponentModel.IContainer components;
		
		private MivaNix.Image24PlanarColor mImage;		
        private MivaNix.IRegion mRegion;
		
		public SimpleColorFromRegionEdit() : this (false,false){}
		
		public SimpleColorFromRegionEdit(bool subjectInUse, bool enableDelegateQueuing) : base(false, enableDelegateQueuing)
		{
			SubjectInUse = subjectInUse;
		}
		#endregion Data/Constuction...

        #region Properties...
		/// <summary>
		/// Assigning an image does not recompute the color; the next region assignment, region
		/// change or explicit call uses it.
		/// </summary>
		public MivaNix.Image24PlanarColor Image
		{
			get {return mImage;}
			set 
			{
				if (value == mImage) return;
				mImage = value;
			}
		}

		public MivaNix.IRegion ImageRegion
		{
            get { return mRegion; }
            set
            {
                // Moves the Changed subscription to the new region and recomputes at once on every
                // assignment, null included, reporting errors through the message box rather than
                // throwing.
                if (mRegion != null)
                    mRegion.Changed -= new EventHandler<MivaNix.ChangedEventArgs>(mRegion_Changed);
                mRegion = value;
                if (mRegion != null)
                    mRegion.Changed += new EventHandler<MivaNix.ChangedEventArgs>(mRegion_Changed);
                InputViaRegionNoThrow();
            }
		}
		#endregion Properties...
		
		
		#region Public Operations...

		/// <summary>
		/// Throwing variant: exceptions from the mean-color computation reach the caller.
		/// </summary>
		public void InputViaRegion()	// OVERLOAD
		{
			InputViaRegion(mRegion);
		}

		public void InputViaRegionNoThrow()	// OVERLOAD
		{
			InputViaRegionNoThrow(mRegion);
		}

		#endregion Public Operations...
		
		#region Private Helpers...

        private void InputViaRegion(MivaNix.IRegion theRegion) // WORKER
		{
			// Preconditions:
			if (Subject == null || mImage == null)
                return;
			// A null mean color leaves the subject unchanged.
			var sourceColor = SimpleColorUtils.CreateMeanColor1(mImage, theRegion);
            if (sourceColor == null)
                return;
			// The mean color takes the subject's space before SetFromSimpleColor copies it into
			// the subject.
			sourceColor.ColorSpace = Subject.ColorSpace;
			Subject.SetFromSimpleColor(sourceColor);
		}

        /// <summary>  
        /// Move the region to center it in the image
        /// </summary>
        private void CenterRegionInImage(MivaNix.IRegion theRegion, MivaNix.IImage theImage)
        {
            if (theRegion == null || theImage == null)
                return;
            theRegion.FitToImage(theImage, 0.5, 0.5);
        }

        private void InputViaRegionNoThrow(MivaNix.IRegion theRegion)	// DELEGATE FOR EXCEPTION HANDLING
		{
            try
            {
                InputViaRegion(theRegion);
            }
            catch
            {
                // Any exception from the computation lands here; only a Yes answer moves the
                // region, and No leaves both subject and region as they were.
                if (MessageBox.Show(Cognex.VisionProUI.Controls.Properties.Resources.RkSimpleColorFromRegionCouldNotUpdate,
                    Cognex.VisionProUI.Controls.Properties.Resources.RkSimpleColorFromRegionError, MessageBoxButtons.YesNo, MessageBoxIcon.Error)
                    == DialogResult.Yes)
                {
                    CenterRegionInImage(theRegion, mImage);
                }
            }
		}
		
        private void mRegion_Changed(object sender, MivaNix.ChangedEventArgs e)
		{
			// The region may change on another thread; Invoke reruns this handler synchronously on
			// the control's thread.
			if (this.InvokeRequired)
			{
				Invoke(
					new EventHandler<MivaNix.ChangedEventArgs>(mRegion_Changed), 
					new Object[] {sender, e});
				return;
			}	
			
			
			if (Subject == null || mImage == null)
				return;
				
            // An event whose StateFlags equal exactly 128 is ignored; a value that combines 128
            // with other bits still triggers a recompute.
            if (e.StateFlags == 128L)
                return;
		
			InputViaRegionNoThrow();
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
				if(components != null)
				{
					components.Dispose();
				}
				// Detaches from the region so that it stops calling into the disposed control.
				if (mRegion != null)
					mRegion.Changed -= new EventHandler<MivaNix.ChangedEventArgs>(mRegion_Changed);
			}
			base.Dispose( disposing );
		}


		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font; 
        }
		#endregion Component Designer generated code...
	}
}
