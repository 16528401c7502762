/*
 * Abstract dialog that hosts a mask-editing control for an image and keeps it in step with an args
 * object. The constructor copies the tool name, image, mask, offset and tooltip setting from the
 * args and subscribes to each matching change event. Each handler then copies the new value into
 * the control or the caption. OK and Apply both run OnApply, which brackets the public Apply event
 * between the control's OnApplying and OnApplied calls; OK and Cancel then close the form. The
 * nested args class raises each change event only when its setter receives a different value.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Resources;

namespace Cognex.VisionPro.Implementation.Internal
{
    public abstract class CogImageMaskEditorForm : Form
    {
        /// <summary>
        /// The source of every value shown in the editor; it is set once and never null after
        /// construction.
        /// </summary>
        protected readonly ICogImageMaskEditorArgs mArgs;

        /// <summary>
        /// Raised from OnApply, between the editor control's OnApplying and OnApplied calls.
        /// </summary>
        public event EventHandler Apply;        

        /// <summary>
        /// Uses an args object with an empty tool name, no image, no mask, a (0,0) offset and
        /// tooltips off.
        /// </summary>
        public CogImageMaskEditorForm() :
            this(new CogImageMaskEditorArgs())
        {
        }

        protected CogImageMaskEditorForm(ICogImageMaskEditorArgs args)
        {
            // A null args object is rejected before any controls are built.
            if (args == null)
            {
                throw new ArgumentNullException();
            }
            mArgs = args;

            // The controls must exist before their texts are localized and before values are
            // copied into them below.
            InitializeComponent();
            LocalizeStrings();

            // The localized caption is a format string that receives the tool name as its single
            // argument; the same format is reused when the name changes.
            Text = String.Format(LocalizeString("RkImageMaskEditorFormCaption"), mArgs.ToolName);
            mArgs.ToolNameChanged += new EventHandler(mArgs_ToolNameChanged);

            imeControl.Image = mArgs.Image;
            mArgs.ImageChanged += new EventHandler(mArgs_ImageChanged);

            imeControl.MaskImage = mArgs.Mask;
            mArgs.MaskChanged += new EventHandler(mArgs_MaskChanged);

            imeControl.SetXYOffsets(mArgs.MaskOffset.X, mArgs.MaskOffset.Y);
            mArgs.MaskOffsetChanged += new EventHandler(mArgs_MaskOffsetChanged);

            imeControl.ShowToolTips = mArgs.ShowToolTips;
            mArgs.ShowToolTipsChanged += new EventHandler(mArgs_ShowToolTipsChanged);

            btnOK.Click += new EventHandler(btnOK_Click);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            btnApply.Click += new EventHandler(btnApply_Click);
        }     
   
        /// <summary>
        /// Reading reflects the args object; writing is left to the subclass, so the value read may
        /// not change until the args raise ShowToolTipsChanged.
        /// </summary>
        public bool ShowToolTips
        {
            get { return mArgs.ShowToolTips;}
            set { SetShowToolTips(value);}
        }

        /// <summary>
        /// Only OK and Apply are toggled; Cancel stays enabled, so the form can always be closed.
        /// </summary>
        public void ChangeButtonStates(bool state) {            
            btnOK.Enabled       = state;
            btnApply.Enabled    = state;
        }

        protected abstract void SetShowToolTips(bool showToolTips);

        /// <summary>
        /// Order matters: the control is told first that an apply is starting, then subscribers
        /// act, then the control is told the apply is done.
        /// </summary>
        protected virtual void OnApply()
        {
            imeControl.OnApplying();

            if (Apply != null)
            {
                Apply(this, EventArgs.Empty);
            }

            imeControl.OnApplied();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // The base parameters are copied and a class-style bit is added before they are
                // returned.
                CreateParams p = base.CreateParams;

                // Disable [X] closing button on the form 
                p.ClassStyle |= 0x200;
                return p;
            }
        }    

        private void mArgs_ToolNameChanged(object sender, EventArgs e)
        {
            Text = String.Format(LocalizeString("RkImageMaskEditorFormCaption"), mArgs.ToolName);
        }

        private void mArgs_ImageChanged(object sender, EventArgs e)
        {
            imeControl.Image = mArgs.Image;
        }

        private void mArgs_MaskChanged(object sender, EventArgs e)
        {
            imeControl.MaskImage = mArgs.Mask;
        }

        private void mArgs_MaskOffsetChanged(object sender, EventArgs e)
        {
            imeControl.SetXYOffsets(mArgs.MaskOffset.X, mArgs.MaskOffset.Y);
        }

        private void mArgs_ShowToolTipsChanged(object sender, EventArgs e)
        {
            imeControl.ShowToolTips = mArgs.ShowToolTips;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Apply runs before Close, so Apply subscribers see the form still open.
            OnApply();
            Close();
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            OnApply();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        // convenience method that lets subclasses compile down to smaller code
        protected static string LocalizeString(string key)
        {
            return CogLocalizer.GetString(typeof(CogControlsResourceKeys), key);
        }

        private void LocalizeStrings()
        {
            // These replace the placeholder designer texts such as "~OK".
            btnOK.Text = LocalizeString("RkbtnOK");
            btnCancel.Text = LocalizeString("RkbtnCancel");
            btnApply.Text = LocalizeString("RkImageMaskApply");
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private IContainer             components;

        private            Button      btnOK;
        public             CogImageMaskEditV2 imeControl;
        private            Button      btnCancel;
        private            TableLayoutPanel tableLayoutPanel1;
        private            Button      btnApply;

        /// <summary>
        /// The buttons sit in columns 1 to 3 of a four-column table docked to the bottom; column 0
        /// takes 100 percent of the spare width, which pushes the buttons to the right. The editor
        /// fills the remaining area.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CogImageMaskEditorForm));
            this.btnOK = new System.Windows.Forms.Button();
            this.imeControl = new Cognex.VisionPro.CogImageMaskEditV2();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnApply = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnOK.Location = new System.Drawing.Point(346, 3);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(78, 26);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "~OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // imeControl
            // 
            this.imeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imeControl.Location = new System.Drawing.Point(0, 0);
            this.imeControl.Name = "imeControl";
            this.imeControl.Size = new System.Drawing.Size(604, 372);
            this.imeControl.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(433, 3);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(78, 26);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "~Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.btnOK, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnApply, 3, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 372);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(604, 32);
            this.tableLayoutPanel1.TabIndex = 3;
            // 
            // btnApply
            // 
            this.btnApply.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnApply.Location = new System.Drawing.Point(520, 3);
            this.btnApply.Margin = new System.Windows.Forms.Padding(3, 3, 6, 3);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(78, 26);
            this.btnApply.TabIndex = 3;
            this.btnApply.Text = "~Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            // 
            // CogImageMaskEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(604, 404);
            this.Controls.Add(this.imeControl);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CogImageMaskEditorForm";
            this.Text = "CogImageMaskEditorForm";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Read-only view of the editor's inputs; each property has an event that signals when it
        /// changes.
        /// </summary>
        protected interface ICogImageMaskEditorArgs
        {
            string ToolName { get; }
            event EventHandler ToolNameChanged;

            ICogImage Image { get; }
            event EventHandler ImageChanged;

            CogImage8Grey Mask { get; }
            event EventHandler MaskChanged;

            Point MaskOffset { get; }
            event EventHandler MaskOffsetChanged;

            bool ShowToolTips { get; }
            event EventHandler ShowToolTipsChanged;
        }

        /// <summary>
        /// A simple settable implementation of the args view. Each Set method stores a value and
        /// raises its event only if it differs; images and mask are compared by reference and the
        /// offset by value.
        /// </summary>
        protected class CogImageMaskEditorArgs : ICogImageMaskEditorArgs
        {
            private string mToolName;
            private ICogImage mImage;
            private CogImage8Grey mMask;
            private Point mMaskOffset;
            private bool mShowToolTips;

            /// <summary>
            /// The defaults are an empty tool name, no image, no mask, the origin as offset, and
            /// tooltips off.
            /// </summary>
            public CogImageMaskEditorArgs() :
                this("", null, null, new Point(0, 0), false)
            {
            }

            public CogImageMaskEditorArgs(string toolName, ICogImage image, CogImage8Grey mask, 
                Point maskOffset, bool showToolTips)
            {
                mToolName = toolName;
                mImage = image;
                mMask = mask;
                mMaskOffset = maskOffset;
                mShowToolTips = showToolTips;
            }

            public void SetToolName(string toolName)
            {
                if (toolName != mToolName)
                {
                    mToolName = toolName;
                    OnToolNameChanged();
                }
            }

            public void SetImage(ICogImage image)
            {
                if (image != mImage)
                {
                    mImage = image;
                    OnImageChanged();
                }
            }

            public void SetMask(CogImage8Grey mask)
            {
                if (mask != mMask)
                {
                    mMask = mask;
                    OnMaskChanged();
                }
            }

            public void SetMaskOffset(Point maskOffset)
            {
                if (maskOffset != mMaskOffset)
                {
                    mMaskOffset = maskOffset;
                    OnMaskOffsetChanged();
                }
            }

            public void SetShowToolTips(bool showToolTips)
            {
                if (showToolTips != mShowToolTips)
                {
                    mShowToolTips = showToolTips;
                    OnShowToolTipsChanged();
                }
            }

            private void OnToolNameChanged()
            {
                if (ToolNameChanged != null)
                {
                    ToolNameChanged(this, EventArgs.Empty);
                }
            }

            private void OnImageChanged()
            {
                if (ImageChanged != null)
                {
                    ImageChanged(this, EventArgs.Empty);
                }
            }

            private void OnMaskChanged()
            {
                if (MaskChanged != null)
                {
                    MaskChanged(this, EventArgs.Empty);
                }
            }

            private void OnMaskOffsetChanged()
            {
                if (MaskOffsetChanged != null)
                {
                    MaskOffsetChanged(this, EventArgs.Empty);
                }
            }

            private void OnShowToolTipsChanged()
            {
                if (ShowToolTipsChanged != null)
                {
                    ShowToolTipsChanged(this, EventArgs.Empty);
                }
            }

            public string ToolName
            {
                get { return mToolName; }
            }
            
            public event EventHandler ToolNameChanged;

            public ICogImage Image
            {
                get { return mImage; }
            }

            public event EventHandler ImageChanged;

            public CogImage8Grey Mask
            {
                get { return mMask; }
            }

            public event EventHandler MaskChanged;

            public Point MaskOffset
            {
                get { return mMaskOffset; }
            }

            public event EventHandler MaskOffsetChanged;

            public bool ShowToolTips
            {
                get { return mShowToolTips; }
            }

            public event EventHandler ShowToolTipsChanged;
        }
    }
}
