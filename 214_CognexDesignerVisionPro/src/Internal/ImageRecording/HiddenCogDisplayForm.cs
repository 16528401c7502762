/*
 * Renders a VisionPro record into a standalone Bitmap using a hidden form that holds a single
 * CogRecordDisplay. GetAsBitmapWithGraphics runs under a per-instance lock and shows either the
 * record or its first subrecord. It then copies the display's image content into a new Bitmap and
 * clears the display's graphics before returning. The IsAvailable flag is false while a render is
 * in progress, so a pool can tell which forms are free to hand out.
 */
namespace Cognex.Designer.VisionPro.Internal.ImageRecording
{
    using Cognex.VisionPro;
    using Cognex.VisionPro.Display;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class HiddenCogDisplayForm : Form
    {
        /// <summary>
        /// Per-instance lock: two calls on the same form take turns on its display, while different
        /// forms can render at the same time.
        /// </summary>
        private readonly object _syncLockObject;
        private readonly int id;
        private bool isAvailable;
        private IContainer components;
        private CogRecordDisplay cogRecordDisplay;

        public HiddenCogDisplayForm(int id)
        {
            this._syncLockObject = new object();
            this.isAvailable = true;
            this.id = id;
            this.InitializeComponent();
        }

        public bool IsAvailable
        {
            get
            {
                return this.isAvailable;
            }
            set
            {
                this.isAvailable = value;
            }
        }

        public Bitmap GetAsBitmapWithGraphics(ICogRecord recIn)
        {
            lock (this._syncLockObject)
            {
                this.IsAvailable = false;
                try
                {
                    // A record whose content is an image is shown as is; otherwise the first
                    // subrecord is displayed, so such a record must contain at least one
                    // subrecord.
                    if (recIn.Content is ICogImage)
                    {
                        this.cogRecordDisplay.Record = recIn;
                    }
                    else
                    {
                        this.cogRecordDisplay.Record = recIn.SubRecords[0];
                    }
                    Bitmap bitmap;
                    // The display's bitmap is disposed when the using block ends, so new Bitmap
                    // makes a separate copy that the caller owns and must dispose.
                    using (Image contentBitmap = this.cogRecordDisplay.CreateContentBitmap(CogDisplayContentBitmapConstants.Image, null, 0))
                    {
                        bitmap = new Bitmap(contentBitmap);
                    }
                    // Clearing both graphics collections stops this record's overlays from
                    // appearing in the next render on the same form.
                    if ((this.cogRecordDisplay != null) && (this.cogRecordDisplay.InteractiveGraphics != null))
                    {
                        this.cogRecordDisplay.InteractiveGraphics.Clear();
                        this.cogRecordDisplay.StaticGraphics.Clear();
                    }
                    return bitmap;
                }
                finally
                {
                    // Runs even when rendering throws, so a failed render never leaves the form
                    // marked busy.
                    this.IsAvailable = true;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HiddenCogDisplayForm));
            this.cogRecordDisplay = new CogRecordDisplay();
            this.cogRecordDisplay.BeginInit();
            this.SuspendLayout();
            this.cogRecordDisplay.ColorMapLowerClipColor = Color.Black;
            this.cogRecordDisplay.ColorMapLowerRoiLimit = 0.0;
            this.cogRecordDisplay.ColorMapPredefined = CogDisplayColorMapPredefinedConstants.None;
            this.cogRecordDisplay.ColorMapUpperClipColor = Color.Black;
            this.cogRecordDisplay.ColorMapUpperRoiLimit = 1.0;
            this.cogRecordDisplay.Location = new Point(0, 0);
            this.cogRecordDisplay.Name = "cogRecordDisplay";
            this.cogRecordDisplay.Size = new Size(420, 0x167);
            this.AutoScaleDimensions = new SizeF(8f, 16f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x182, 0x137);
            base.Controls.Add(this.cogRecordDisplay);
            base.Name = "FileViewerWindow";
            this.Text = "FileViewerWindow";
            this.cogRecordDisplay.EndInit();
            this.ResumeLayout(false);
        }
    }
}
