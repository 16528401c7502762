/*
 * Hosts the synthetic model editor in a form and keeps it in step with a PMAlign tool's pattern.
 * The constructor gives five property watchers their paths, and SetSubjectAndInitialize hands each
 * of them the tool. Their Changed handlers pass the tool's shape models to the editor, along with
 * either its train image or an image built from its shape-model transform. When the train mode, or
 * the input that mode needs, becomes unusable, the form closes itself, and closing disposes the
 * watchers and drops the tool. The editor's file-open request is forwarded to the form's FileOpen
 * event, whose handlers can replace the editor's default action.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Cognex.VisionPro.PMAlign
{
	public class CogModelMakerV2 : Form
	{
		/// <summary>
		/// A handler sets overridden to true to stop the editor's default file-open action from
		/// running.
		/// </summary>
		public delegate void FileOpenDelegate(ref bool overridden);

		private CogPMAlignTool mSubject;
		private IContainer components;
		private CogSynthModelEditorV2 cogModelMakerEditV2;
		/// <summary>
		/// Each watcher follows one property path on the tool. None is tied to a tool until
		/// SetSubjectAndInitialize assigns one, and all are disposed and set to null when the form
		/// closes.
		/// </summary>
		private CogPropertyWatcher mToolNameWatcher = new CogPropertyWatcher();
		private CogPropertyWatcher mTrainModeWatcher = new CogPropertyWatcher();
		private CogPropertyWatcher mTrainShapeModelsWatcher = new CogPropertyWatcher();
		private CogPropertyWatcher mTrainImageWatcher = new CogPropertyWatcher();
		private CogPropertyWatcher mTrainShapeModelsTransformWatcher = new CogPropertyWatcher();

		public CogModelMakerV2()
		{
			this.InitializeComponent();
			this.mToolNameWatcher.Path = "Name";
			this.mToolNameWatcher.Changed += mToolNameWatcher_Changed;
			this.mTrainModeWatcher.Path = "Pattern.TrainMode";
			this.mTrainModeWatcher.Changed += mTrainModeWatcher_Changed;
			this.mTrainShapeModelsWatcher.Path = "Pattern.TrainShapeModels";
			this.mTrainShapeModelsWatcher.Changed += mTrainShapeModelsWatcher_Changed;
			this.mTrainImageWatcher.Path = "Pattern.TrainImage";
			this.mTrainImageWatcher.Changed += mTrainImageWatcher_Changed;
			this.mTrainShapeModelsTransformWatcher.Path = "Pattern.TrainShapeModelsTransform";
			this.mTrainShapeModelsTransformWatcher.Changed += mTrainShapeModelsTransformWatcher_Changed;
			this.cogModelMakerEditV2.FileOpen += new CogSynthModelEditorV2.FileOpenDelegate(cogModelMakerEditV21_FileOpen);
		}

		public event FileOpenDelegate FileOpen;

		/// <summary>
		/// overridden starts false, so the default open action runs when there is no subscriber or
		/// when no subscriber sets it to true.
		/// </summary>
		private void cogModelMakerEditV21_FileOpen() {
			bool overridden = false;
			if (this.FileOpen != null) {
				this.FileOpen(ref overridden);
				if (!overridden) {
					this.cogModelMakerEditV2.DefaultFileOpenAction();
				}
			} else {
				this.cogModelMakerEditV2.DefaultFileOpenAction();
			}
		}


		/// <summary>
		/// Passes straight through to the hosted editor.
		/// </summary>
		public bool ShowToolTips
		{
			get {
				return this.cogModelMakerEditV2.ShowToolTips; 
			}
			set { 
				this.cogModelMakerEditV2.ShowToolTips = value; 
			}
		}


		/// <summary>
		/// The null checks matter after close, when the watchers have been disposed and set to
		/// null; the tool reference is still stored in that case.
		/// </summary>
		public void SetSubjectAndInitialize(CogPMAlignTool subject)
		{
			this.mSubject = subject;
			if (this.mToolNameWatcher != null)
			{
				this.mToolNameWatcher.Subject = subject;
			}
			if (this.mTrainModeWatcher != null)
			{
				this.mTrainModeWatcher.Subject = subject;
			}
			if (this.mTrainShapeModelsWatcher != null)
			{
				this.mTrainShapeModelsWatcher.Subject = subject;
			}
			if (this.mTrainImageWatcher != null)
			{
				this.mTrainImageWatcher.Subject = subject;
			}
			if (this.mTrainShapeModelsTransformWatcher != null)
			{
				this.mTrainShapeModelsTransformWatcher.Subject = subject;
			}
		}

		private void mToolNameWatcher_Changed(object sender, CogChangedEventArgs e)
		{
			if (this.mToolNameWatcher.IsConnected)
			{
				// Falls back to the tool's type name when Name is null or empty, and the result
				// fills the localized title format.
				string text = !string.IsNullOrEmpty((string)this.mToolNameWatcher.Value) ? ((string)this.mToolNameWatcher.Value) : this.mSubject.GetType().Name;
				this.Text = string.Format(CogPMAlignEditV2.LocalizeString("Rk1217"), text);
				return;
			}
			// A watcher that is not connected leaves an empty caption.
			this.Text = "";
		}

		/// <summary>
		/// Image mode has no shape models to edit, so the form closes. Each shape-model mode needs
		/// the models plus either a train image or a transform, and the form closes when either one
		/// is null. Modes not listed are left without action.
		/// </summary>
		private void mTrainModeWatcher_Changed(object sender, CogChangedEventArgs e)
		{
			CogPMAlignTrainModeConstants tm = TrainMode;
			switch (tm)
			{
                case CogPMAlignTrainModeConstants.Image:
                    Close();
                    break;
                case CogPMAlignTrainModeConstants.ShapeModelsWithImage:
                    if (TrainShapeModels == null || TrainImage == null)
                    {
                        Close();
                        return;
                    }
                    this.cogModelMakerEditV2.Image = TrainImage;
                    break;
                case CogPMAlignTrainModeConstants.ShapeModelsWithTransform:
                    if (TrainShapeModels == null || TrainShapeModelsTransform == null)
                    {
                        Close();
                        return;
                    }
                    // The transform has no pixels, so the editor gets a blank image whose selected
                    // space is that transform.
                    this.cogModelMakerEditV2.Image = BuildImageFromTransform(TrainShapeModelsTransform);
                    break;
            }
		}

		/// <summary>
		/// A null collection closes the form; otherwise the collection becomes the editor's
		/// Subject.
		/// </summary>
		private void mTrainShapeModelsWatcher_Changed(object sender, CogChangedEventArgs e)
		{
			ICogShapeModelCollection tsmc = TrainShapeModels;
			if (tsmc == null)
			{
				Close();
				return;
			}
			this.cogModelMakerEditV2.Subject = tsmc;
		}

		private void mTrainImageWatcher_Changed(object sender, CogChangedEventArgs e)
		{
			ICogImage ti = TrainImage;
			// In transform mode the editor's image comes from the transform, so train image
			// changes are ignored there; for example, a null train image closes the form only in
			// the other modes.
			if (TrainMode != CogPMAlignTrainModeConstants.ShapeModelsWithTransform)
			{
				if (ti == null)
				{
					Close();
					return;
				}
				this.cogModelMakerEditV2.Image = ti;
			}
		}

		private void mTrainShapeModelsTransformWatcher_Changed(object sender, CogChangedEventArgs e)
		{
			ICogTransform2D tsmt = TrainShapeModelsTransform;
			// Only transform mode uses the transform; in any other mode a change to it is ignored.
			if (TrainMode == CogPMAlignTrainModeConstants.ShapeModelsWithTransform)
			{
				if (tsmt == null)
				{
					Close();
					return;
				}
				this.cogModelMakerEditV2.Image = BuildImageFromTransform(tsmt);
			}
		}

		protected override void OnClosed(EventArgs e)
		{
			// Releases the watchers and clears the tool reference before the base class raises
			// Closed.
			this.DisposeWatchers();
			base.OnClosed(e);
		}

		private void DisposeWatchers()
		{
			if (this.mToolNameWatcher != null)
			{
				this.mToolNameWatcher.Dispose();
				this.mToolNameWatcher = null;
			}
			if (this.mTrainModeWatcher != null)
			{
				this.mTrainModeWatcher.Dispose();
				this.mTrainModeWatcher = null;
			}
			if (this.mTrainShapeModelsWatcher != null)
			{
				this.mTrainShapeModelsWatcher.Dispose();
				this.mTrainShapeModelsWatcher = null;
			}
			if (this.mTrainImageWatcher != null)
			{
				this.mTrainImageWatcher.Dispose();
				this.mTrainImageWatcher = null;
			}
			if (this.mTrainShapeModelsTransformWatcher != null)
			{
				this.mTrainShapeModelsTransformWatcher.Dispose();
				this.mTrainShapeModelsTransformWatcher = null;
			}
			this.mSubject = null;
		}

		/// <summary>
		/// Builds an empty 8-bit grey image and adds the transform to its coordinate space tree as
		/// a child of the root. ReplaceDuplicate lets an existing space of the same name be
		/// replaced.
		/// </summary>
		private ICogImage BuildImageFromTransform(ICogTransform2D trainShapeModelsTransform)
		{
			ICogImage newImage = new CogImage8Grey();
			// The space is added under the root "@", so the selected name below must be
			// "@\TrainShapeModelsTransform" to match.
			newImage.CoordinateSpaceTree.AddSpace("@", "TrainShapeModelsTransform", trainShapeModelsTransform, false, CogAddSpaceConstants.ReplaceDuplicate);

			// Set selected space.
			newImage.SelectedSpaceName = @"@\TrainShapeModelsTransform";

			return newImage;
		}

		/// <summary>
		/// Returns null when no tool is set, for example after close, and the accessors below rely
		/// on this to return null themselves.
		/// </summary>
		private CogPMAlignPattern Pattern
		{
			get {
				if (this.mSubject == null)
				{
					return null;
				}
				return this.mSubject.Pattern;
			}
		}

		private CogPMAlignTrainModeConstants TrainMode
		{
			get {
				if (this.Pattern == null)
				{
					// With no pattern the mode reads as Image, which makes
					// mTrainModeWatcher_Changed close the form.
					return CogPMAlignTrainModeConstants.Image;
				}
				return this.Pattern.TrainMode;
			}
		}

		private ICogImage TrainImage
		{
			get {
				if (this.Pattern == null)
				{
					return null;
				}
				return this.Pattern.TrainImage;
			}
		}

		private ICogShapeModelCollection TrainShapeModels
		{
			get {
				if (this.Pattern == null)
				{
					return null;
				}
				return this.Pattern.TrainShapeModels;
			}
		}

		private ICogTransform2D TrainShapeModelsTransform
		{
			get {
				if (this.Pattern == null)
				{
					return null;
				}
				return this.Pattern.TrainShapeModelsTransform;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogModelMakerV2));
			this.cogModelMakerEditV2 = new CogSynthModelEditorV2();
			this.SuspendLayout();
			// 
			// cogModelMakerEditV21
			// 
			this.cogModelMakerEditV2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cogModelMakerEditV2.Image = null;
			this.cogModelMakerEditV2.Location = new System.Drawing.Point(0, 0);
			this.cogModelMakerEditV2.Name = "cogModelMakerEditV21";
			this.cogModelMakerEditV2.Size = new System.Drawing.Size(763, 533);
			this.cogModelMakerEditV2.TabIndex = 0;
			// 
			// CogModelMakerForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(763, 533);
			this.Controls.Add(this.cogModelMakerEditV2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(779, 517);
			this.Name = "CogModelMakerForm";
			this.Text = "CogModelMakerForm";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
