using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.PMRedLine
{
	/// <summary>
	/// An image/mask editor dialog box to use with the Cognex.VisionPro.PMRedLine.Controls.
	/// </summary>
	/// <exclude/>
	public class CogPMRedLineIMEForm : CogImageMaskEditorForm
	{
		/// <summary>
		/// Handlers are attached to exactly the current mSubject and mPattern. AttachHandlers is
		/// only ever called right after DetachHandlers, so each object holds at most one
		/// subscription.
		/// </summary>
		private CogPMRedLineTool mSubject;    // has value only sometimes
		private CogPMRedLinePattern mPattern; // mSubject.Pattern, or null

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Initializes the dialog.
		/// </summary>
		public CogPMRedLineIMEForm()
			: base(new CogImageMaskEditorForm.CogImageMaskEditorArgs())
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			imeControl.SetColorAndTransparencyMap(255, CogColorConstants.Yellow, CogMaskGraphicTransparencyConstants.Transparent); // Mask == 255
			imeControl.SetColorAndTransparencyMap(0, CogColorConstants.DarkRed, CogMaskGraphicTransparencyConstants.SemiTransparent); // Mask == 0
			return;
		}

		/// <summary>
		/// Sets the subject and initializes the dialog.
		/// </summary>
		/// <param name="subject"></param>
		public void SetSubjectAndInitialize(CogPMRedLineTool subject)
		{
			// Detach must run before the fields are reassigned, because DetachHandlers
			// unsubscribes whatever mSubject and mPattern hold at that moment. Otherwise the old
			// tool and pattern would keep raising events into this form.
			DetachHandlers();
			mSubject = subject;
			mPattern = (mSubject != null) ? mSubject.Pattern : null;

			// set the image editor up
			Args.SetToolName((mSubject != null) ? mSubject.Name : typeof(CogPMRedLineTool).Name);
			Args.SetImage((mPattern != null) ? mPattern.TrainImage : null);
			Args.SetMask((mPattern != null) ? mPattern.TrainImageMask : null);
			// With no pattern the offset falls back to (0, 0), so the editor always receives a
			// point.
			int maskOffsetX = (mPattern != null) ? mPattern.TrainImageMaskOffsetX : 0;
			int maskOffsetY = (mPattern != null) ? mPattern.TrainImageMaskOffsetY : 0;
			Args.SetMaskOffset(new Point(maskOffsetX, maskOffsetY));
			AttachHandlers();
			return;
		}

		protected override void SetShowToolTips(bool showToolTips) 
		{
			Args.SetShowToolTips(showToolTips);
			return;
		}

		private void mSubject_Changed(Object sender, CogChangedEventArgs e)
		{
			// has Name property changed
			if ((e.StateFlags & 8L) != 0)
			{
				Args.SetToolName((mSubject != null) ? mSubject.Name : typeof(CogPMRedLineTool).Name);
			}
			// has Pattern property changed
			if ((e.StateFlags & 256L) != 0)
			{
				// The pattern object itself was replaced, so the old pattern is unsubscribed
				// before mPattern is reread. Detach and Attach also cycle the subject handler,
				// which still nets one subscription.
				DetachHandlers();
				mPattern = (mSubject != null) ? mSubject.Pattern : null;
				AttachHandlers();
				// A new pattern may differ in image, mask and offsets, so all three are reloaded,
				// not just the flagged ones.
				Args.SetImage((mPattern != null) ? mPattern.TrainImage : null);
				Args.SetMask((mPattern != null) ? mPattern.TrainImageMask : null);
				int maskOffsetX = (mPattern != null) ? mPattern.TrainImageMaskOffsetX : 0;
				int maskOffsetY = (mPattern != null) ? mPattern.TrainImageMaskOffsetY : 0;
				Args.SetMaskOffset(new Point(maskOffsetX, maskOffsetY));
			}
			return;
		}

		private void mPattern_Changed(Object sender, CogChangedEventArgs e)
		{
			// train image changed
			if ((e.StateFlags & 1L) != 0)
			{
				Args.SetImage((mPattern != null) ? mPattern.TrainImage : null);
			}
			// train image mask changed
			if ((e.StateFlags & 8L) != 0)
			{
				Args.SetMask((mPattern != null) ? mPattern.TrainImageMask : null);
			}
			// train image mask offset X or Y changed
			if ((e.StateFlags & 48L) != 0)
			{
				// The flag mask tests both offset bits at once, so a change to either offset
				// re-sends the full point.
				int maskOffsetX = (mPattern != null) ? mPattern.TrainImageMaskOffsetX : 0;
				int maskOffsetY = (mPattern != null) ? mPattern.TrainImageMaskOffsetY : 0;
				Args.SetMaskOffset(new Point(maskOffsetX, maskOffsetY));
			}
			return;
		}

		private CogImageMaskEditorForm.CogImageMaskEditorArgs Args
		{
			// The constructor hands the base a CogImageMaskEditorArgs, so this cast holds for the
			// life of the form.
			get { return (CogImageMaskEditorForm.CogImageMaskEditorArgs) mArgs; }
		}

		private void AttachHandlers()
		{
			if (mSubject != null)
			{
				mSubject.Changed += new CogChangedEventHandler(mSubject_Changed);
			}
			if (mPattern != null)
			{
				mPattern.Changed += new CogChangedEventHandler(mPattern_Changed);
			}
			return;
		}

		private void DetachHandlers()
		{
			if (mSubject != null)
			{
				// Removing through a freshly built delegate works because delegates compare equal
				// by target and method.
				mSubject.Changed -= new CogChangedEventHandler(mSubject_Changed);
			}
			if (mPattern != null)
			{
				mPattern.Changed -= new CogChangedEventHandler(mPattern_Changed);
			}
			return;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				DetachHandlers();
				if (components != null)
				{
					components.Dispose();
				}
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
			this.components = new System.ComponentModel.Container();

			//
			// CogPMRedLineIMEForm
			//
			this.AutoScaleMode= System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "Form1";

		}
		#endregion
	} // class CogPMRedLineIMEForm
}
