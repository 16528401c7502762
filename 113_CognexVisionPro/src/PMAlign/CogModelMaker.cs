/*
 * Hosts a synthetic-model editor for the trained shape models of a CogPMAlignTool and keeps it in
 * step with the tool through five property watchers. The constructor gives each watcher a property
 * path, and SetSubjectAndInitialize then hands every watcher the same tool. Each Changed handler
 * reads the current pattern through null-tolerant helper properties. It then pushes the
 * shape-model collection, the train image or an image carrying the transform into the editor, or
 * closes the form when the train mode is Image or a value the current mode needs is null. Closing
 * or disposing releases the watchers and the tool, so a later SetSubjectAndInitialize only stores
 * the tool, because every watcher field is then null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.PMAlign
{
    /// <summary>
    /// Summary description for CogModelMaker.
    /// </summary>
    [Obsolete("This class is obsolete.  Please use CogModelMakerV2 instead.")]
    internal class CogModelMaker : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each watcher follows one property path on the subject tool, set in the constructor;
        /// DisposeWatchers nulls these fields, which is why SetSubjectAndInitialize checks each one
        /// for null.
        /// </summary>
        private CogPropertyWatcher mToolNameWatcher = new CogPropertyWatcher();
        private CogPropertyWatcher mTrainModeWatcher = new CogPropertyWatcher();
        private CogPropertyWatcher mTrainShapeModelsWatcher = new CogPropertyWatcher();
        private CogPropertyWatcher mTrainImageWatcher = new CogPropertyWatcher();
        private CogPropertyWatcher mTrainShapeModelsTransformWatcher = new CogPropertyWatcher();
        private System.ComponentModel.IContainer components;
        private Cognex.VisionPro.CogSynthModelEditor smeModelEditor;
        /// <summary>
        /// The tool being edited; Pattern and every helper property derive from it, and
        /// DisposeWatchers clears it.
        /// </summary>
        private CogPMAlignTool mSubject;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // DisposeWatchers nulls each field it disposes, so running it here after OnClosed
                // has already run only clears mSubject again.
                DisposeWatchers();

                //-- Clear the synthetic editor so it releases the model.
                if (smeModelEditor != null && (!smeModelEditor.IsDisposed))
                {
                    smeModelEditor.Subject = null;
                }

                if( components != null )
                    components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogModelMaker));
            smeModelEditor = new Cognex.VisionPro.CogSynthModelEditor();
            ((System.ComponentModel.ISupportInitialize)(smeModelEditor)).BeginInit();
            this.SuspendLayout();
            // 
            // smeModelEditor
            // 
            smeModelEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            smeModelEditor.Enabled = true;
            smeModelEditor.Location = new System.Drawing.Point(0, 0);
            smeModelEditor.Name = "smeModelEditor";
            smeModelEditor.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("smeModelEditor.OcxState")));
            smeModelEditor.Size = new System.Drawing.Size(763, 479);
            smeModelEditor.TabIndex = 0;
            // 
            // CogModelMaker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(763, 479);
            this.Controls.Add(smeModelEditor);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CogModelMaker";
            this.Text = "CogModelMaker";
            ((System.ComponentModel.ISupportInitialize)(smeModelEditor)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Only paths and handlers are set here; the watchers receive their subject later, in
        /// SetSubjectAndInitialize.
        /// </summary>
        public CogModelMaker()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            // Paths are relative to the subject tool, so "Pattern.TrainMode" follows the TrainMode
            // of whatever pattern the tool currently holds.
            mToolNameWatcher.Path = "Name";
            mToolNameWatcher.Changed += new CogChangedEventHandler(this.mToolNameWatcher_Changed);

            mTrainModeWatcher.Path = "Pattern.TrainMode";
            mTrainModeWatcher.Changed += new CogChangedEventHandler(this.mTrainModeWatcher_Changed);

            mTrainShapeModelsWatcher.Path = "Pattern.TrainShapeModels";
            mTrainShapeModelsWatcher.Changed += new CogChangedEventHandler(this.mTrainShapeModelsWatcher_Changed);

            mTrainImageWatcher.Path = "Pattern.TrainImage";
            mTrainImageWatcher.Changed += new CogChangedEventHandler(this.mTrainImageWatcher_Changed);

            mTrainShapeModelsTransformWatcher.Path = "Pattern.TrainShapeModelsTransform";
            mTrainShapeModelsTransformWatcher.Changed += new CogChangedEventHandler(this.mTrainShapeModelsTransformWatcher_Changed);
        }


        private void mToolNameWatcher_Changed(object sender, CogChangedEventArgs e)
        {
            if (mToolNameWatcher.IsConnected)
            {
                // A null or empty tool name falls back to the runtime type name, so an unnamed
                // tool is titled with "CogPMAlignTool" placed into the localized format string.
                string name = !string.IsNullOrEmpty((string)mToolNameWatcher.Value) ? (string)mToolNameWatcher.Value : mSubject.GetType().Name;
                this.Text = string.Format(CogPMAlignEditV2.LocalizeString("Rk1217"), name);
            }
            else
                this.Text = "";
        }

        private void mTrainModeWatcher_Changed(object sender, CogChangedEventArgs e)
        {
            // TrainMode reports Image when there is no tool or pattern, so a missing pattern also
            // lands in the first case and closes the form.
            switch (TrainMode)
            {
                case CogPMAlignTrainModeConstants.Image:
                    this.Close();
                    break;

                // Image-based model training needs both the models and the train image, and either
                // one being null closes the form.
                case CogPMAlignTrainModeConstants.ShapeModelsWithImage:
                    if ((TrainShapeModels == null) || (TrainImage == null))
                    {
                        this.Close();
                    }
                    else
                    {
                        this.smeModelEditor.Image = TrainImage;
                    }
                    break;

                case CogPMAlignTrainModeConstants.ShapeModelsWithTransform:
                    if ((TrainShapeModels == null) || (TrainShapeModelsTransform == null))
                    {
                        this.Close();
                    }
                    else
                    {
                        // In transform mode the editor gets a blank image that only carries the
                        // transform, so the models are drawn in that coordinate space rather than
                        // over a real image.
                        this.smeModelEditor.Image = BuildImageFromTransform(TrainShapeModelsTransform);
                    }
                    break;
            }
        }

        private void mTrainShapeModelsWatcher_Changed(object sender, CogChangedEventArgs e)
        {
            ICogShapeModelCollection shpcol = TrainShapeModels;
            if (shpcol == null)
            {
                this.Close();
            }
            else
            {
                // The editor edits the collection object itself, so a new collection on the
                // pattern replaces what the editor shows.
                this.smeModelEditor.Subject = shpcol;
            }
        }

        private void mTrainImageWatcher_Changed(object sender, CogChangedEventArgs e)
        {
            ICogImage pImage = TrainImage;
            // The transform mode shows no train image, so image changes are ignored there; in
            // every other mode, Image included, a null image closes the form and a non-null one
            // replaces the editor's image.
            if (TrainMode != CogPMAlignTrainModeConstants.ShapeModelsWithTransform)
            {
                if (pImage == null)
                {
                    this.Close();
                }
                else
                {
                    this.smeModelEditor.Image = pImage;
                }
            }
        }

        private void mTrainShapeModelsTransformWatcher_Changed(object sender, CogChangedEventArgs e)
        {
            ICogTransform2D transform;

            transform = TrainShapeModelsTransform;
            // Only the transform mode uses the transform, so in the other modes its changes are
            // ignored.
            if (TrainMode == CogPMAlignTrainModeConstants.ShapeModelsWithTransform)
            {
                if (transform == null)
                {
                    this.Close();
                }
                else
                {
                    this.smeModelEditor.Image = BuildImageFromTransform(transform);
                }
            }
        }

        /// <summary>
        /// mSubject is stored before any watcher gets the tool, so a handler that runs reads the
        /// new tool through Pattern.
        /// </summary>
        public void SetSubjectAndInitialize(CogPMAlignTool subject)
        {
            mSubject = subject;
            if (mToolNameWatcher != null)
            {
                mToolNameWatcher.Subject = subject;
            }
            if (mTrainModeWatcher != null)
            {
                mTrainModeWatcher.Subject = subject;
            }
            if (mTrainShapeModelsWatcher != null)
            {
                mTrainShapeModelsWatcher.Subject = subject;
            }
            if (mTrainImageWatcher != null)
            {
                mTrainImageWatcher.Subject = subject;
            }
            if (mTrainShapeModelsTransformWatcher != null)
            {
                mTrainShapeModelsTransformWatcher.Subject = subject;
            }
        }

        public bool ShowToolTips
        {
            get
            {
                return smeModelEditor.ShowToolTips;
            }
            set
            {
                smeModelEditor.ShowToolTips = value;
            }
        }

        /// <summary>
        /// Closing, whether by the user or by a handler's Close call, releases the watchers and the
        /// tool right away instead of waiting for Dispose.
        /// </summary>
        protected override void OnClosed(EventArgs e)
        {
            DisposeWatchers();
            base.OnClosed(e);
        }

        private void DisposeWatchers()
        {
            if (mToolNameWatcher != null)
            {
                mToolNameWatcher.Dispose();
                mToolNameWatcher = null;
            }
            if (mTrainModeWatcher != null)
            {
                mTrainModeWatcher.Dispose();
                mTrainModeWatcher = null;
            }
            if (mTrainShapeModelsWatcher != null)
            {
                mTrainShapeModelsWatcher.Dispose();
                mTrainShapeModelsWatcher = null;
            }
            if (mTrainImageWatcher != null)
            {
                mTrainImageWatcher.Dispose();
                mTrainImageWatcher = null;
            }
            if (mTrainShapeModelsTransformWatcher != null)
            {
                mTrainShapeModelsTransformWatcher.Dispose();
                mTrainShapeModelsTransformWatcher = null;
            }
            // With mSubject null, Pattern is null, so the helpers return null, and TrainMode
            // returns Image.
            mSubject = null;
        }

        /// <summary>
        /// This builds an empty 8-bit image whose only purpose is to carry the transform as a named
        /// space under root "@". The selected space "@\TrainShapeModelsTransform" makes the editor
        /// draw the models in that space. ReplaceDuplicate lets a space of the same name be
        /// replaced rather than added twice.
        /// </summary>
        private ICogImage BuildImageFromTransform(ICogTransform2D trainShapeModelsTransform)
        {
            ICogImage pImage = new CogImage8Grey();
            pImage.CoordinateSpaceTree.AddSpace("@", "TrainShapeModelsTransform", trainShapeModelsTransform, false, CogAddSpaceConstants.ReplaceDuplicate);
            pImage.SelectedSpaceName = "@\\TrainShapeModelsTransform";
            return pImage;
        }

        /// <summary>
        /// Every helper below reads through this property, so each one tolerates a missing tool or
        /// pattern without throwing.
        /// </summary>
        private CogPMAlignPattern Pattern
        {
            get { return ((mSubject == null) ? null : mSubject.Pattern); }
        }

        private CogPMAlignTrainModeConstants TrainMode
        {
            get { return ((Pattern == null) ? CogPMAlignTrainModeConstants.Image : Pattern.TrainMode); }
        }

        private CogImage8Grey TrainImage
        {
            get { return ((Pattern == null) ? null : Pattern.TrainImage); }
        }

        private ICogShapeModelCollection TrainShapeModels
        {
            get { return ((Pattern == null) ? null : Pattern.TrainShapeModels); }
        }

        private ICogTransform2D TrainShapeModelsTransform
        {
            get { return ((Pattern == null) ? null : Pattern.TrainShapeModelsTransform); }
        }        
    }
}
