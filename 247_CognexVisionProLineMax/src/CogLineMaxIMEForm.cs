/*
 * Edits the input image mask of a CogLineMaxTool through the inherited mask editor form.
 * SetSubjectAndInitialize copies the tool's name, image, mask and mask offset into the editor
 * arguments, then subscribes to the tool's Changed event. mSubject_Changed afterwards pushes
 * across only the properties whose state flags are set. Handlers are detached before the tool is
 * switched and on dispose, so the form listens to one tool at a time.
 */
using System.Windows.Forms;
using System.Drawing;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.LineMax
{
    internal class CogLineMaxIMEForm : CogImageMaskEditorForm
    {
        private CogLineMaxTool mSubject;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public CogLineMaxIMEForm() : base(new CogImageMaskEditorArgs())
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Mask values 1 through 254 are drawn solid yellow; 0 and 255 keep the base mapping.
            // The bound is i < 255 because a byte counter tested with <= 255 would wrap from 255
            // to 0 and never stop.
            for (byte i = 1; i < 255; ++i)
            {
                imeControl.SetColorAndTransparencyMap(i, CogColorConstants.Yellow, CogMaskGraphicTransparencyConstants.SolidColor);
            }
        }

        public void SetSubjectAndInitialize(CogLineMaxTool subject)
        {
            // Detaching first stops the previous tool from raising Changed into this form after it
            // is replaced. A null subject still works: the editor shows the type name, no image or
            // mask, an offset of (0,0), and no handler is attached.
            DetachHandlers();

            mSubject = subject;

            Args.SetToolName(mSubject != null ? mSubject.Name : typeof(CogLineMaxTool).Name);
            Args.SetImage(mSubject != null ? mSubject.InputImage : null);
            Args.SetMask(mSubject != null ? mSubject.InputImageMask : null);
            Args.SetMaskOffset(new Point(mSubject != null ? mSubject.InputImageMaskOffsetX : 0, mSubject != null ? mSubject.InputImageMaskOffsetY : 0));

            AttachHandlers();
        }

        protected override void SetShowToolTips(bool showToolTips)
        {
            Args.SetShowToolTips(showToolTips);
        }

        /// <summary>
        /// Each flag test refreshes only the matching editor field, so several changes reported in
        /// one event are handled together.
        /// </summary>
        private void mSubject_Changed(object sender, CogChangedEventArgs e)
        {
            // Name
            if ((e.StateFlags & 8L) != 0)
                Args.SetToolName(mSubject != null ? mSubject.Name : typeof(CogLineMaxTool).Name);

            // InputImage
            if ((e.StateFlags & 1024L) != 0)
                Args.SetImage(mSubject != null ? mSubject.InputImage : null);

            // InputImageMask
            if ((e.StateFlags & 4096L) != 0)
                Args.SetMask(mSubject != null ? mSubject.InputImageMask : null);

            // InputImageMaskOffsetX | InputImageMaskOffsetY
            if ((e.StateFlags & 24576L) != 0)
                Args.SetMaskOffset(new Point(mSubject != null ? mSubject.InputImageMaskOffsetX : 0, mSubject != null ? mSubject.InputImageMaskOffsetY : 0));
        }

        /// <summary>
        /// The cast holds because the constructor hands the base class a CogImageMaskEditorArgs.
        /// </summary>
        private CogImageMaskEditorArgs Args { get { return (CogImageMaskEditorArgs)mArgs; } }

        private void AttachHandlers()
        {
            if (mSubject != null)
            {
                mSubject.Changed += new CogChangedEventHandler(mSubject_Changed);
            }
        }
        private void DetachHandlers()
        {
            if (mSubject != null)
            {
                // Removing a new delegate instance works because delegates compare equal by target
                // and method.
                mSubject.Changed -= new CogChangedEventHandler(mSubject_Changed);
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The tool's event holds a reference to this form, so it is unhooked before
                // disposal.
                DetachHandlers();
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
