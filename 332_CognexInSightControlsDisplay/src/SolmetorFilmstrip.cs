using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Drawing.Imaging;

using Cognex.InSight;
using Cognex.InSight.Controls.Display.Internal;
using Cognex.InSight.Internal;

using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Guid;
using Cognex.Telvaren.Geometry;

namespace Cognex.InSight.Controls.Display
{
    /// <summary>
    /// This class provides a simple interface for development of a UI for displaying results filmstrips. 
    /// </summary>
    /// <remarks>
    /// SolmetorFilmstrip is a control that allows you to show the results of multiple jobs that have been run.
    /// The main feature of a filmstrip is that it shows the results of running a series of jobs.
    /// </remarks>
    [ComSourceInterfaces(typeof(ISolmetorFilmstripEvents))]
    [ComVisible(true), Guid("019D7437-EF26-4bf8-BEDF-EB5A667B75F7")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComTypeFlags(System.Runtime.InteropServices.ComTypes.TYPEFLAGS.TYPEFLAG_FRESTRICTED | System.Runtime.InteropServices.ComTypes.TYPEFLAGS.TYPEFLAG_FHIDDEN)]
    public class SolmetorFilmstrip : System.Windows.Forms.UserControl, ISolmetorFilmstripInternal
    {
        #region Attributes

        private System.ComponentModel.IContainer components;
        private Cognex.Telvaren.Controls.TelvarenFilmstripControl mFilmstrip;
        private Cognex.Telvaren.Controls.TelvarenFilmstripSummaryBar mSummaryBar;
        private System.Windows.Forms.Panel pnlSummary;
        private ISolmetorFilmQueue mFilmQueue;
        private bool mShowSummary;
        private bool mIsActiveX;
        #endregion // Attributes

        #region Disposal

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
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlSummary = new System.Windows.Forms.Panel();
            this.mSummaryBar = new Cognex.Telvaren.Controls.TelvarenFilmstripSummaryBar();
            this.mFilmstrip = new Cognex.Telvaren.Controls.TelvarenFilmstripControl();
            this.pnlSummary.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSummary
            // 
            this.pnlSummary.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlSummary.Controls.Add(this.mSummaryBar);
            this.pnlSummary.Location = new System.Drawing.Point(150, 0);
            this.pnlSummary.Name = "pnlSummary";
            this.pnlSummary.Size = new System.Drawing.Size(204, 10);
            this.pnlSummary.TabIndex = 2;
            // 
            // mSummaryBar
            // 
            this.mSummaryBar.BackColor = System.Drawing.Color.Transparent;
            this.mSummaryBar.Bold = true;
            this.mSummaryBar.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Normal;
            this.mSummaryBar.Border.IndentSize = 0;
            this.mSummaryBar.Border.Margin = 0;
            this.mSummaryBar.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.mSummaryBar.Border.Size = 0;
            this.mSummaryBar.Filmstrip = this.mFilmstrip;
            this.mSummaryBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.mSummaryBar.HilightFilled = false;
            this.mSummaryBar.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Center;
            this.mSummaryBar.Location = new System.Drawing.Point(0, 0);
            this.mSummaryBar.Name = "mSummaryBar";
            this.mSummaryBar.Size = new System.Drawing.Size(200, 6);
            this.mSummaryBar.SupportClick = true;
            this.mSummaryBar.TabIndex = 1;
            this.mSummaryBar.TabStop = false;
            this.mSummaryBar.Text = "telvarenFilmstripSummaryBar1";
            this.mSummaryBar.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            // 
            // mFilmstrip
            // 
            this.mFilmstrip.BackColor = System.Drawing.Color.Transparent;
            this.mFilmstrip.Border.Effect = Cognex.Telvaren.Drawing.TelvarenBorderEffect.Normal;
            this.mFilmstrip.Border.IndentSize = 0;
            this.mFilmstrip.Border.Margin = 0;
            this.mFilmstrip.Border.Shape = Cognex.Telvaren.Drawing.TelvarenBorderShape.None;
            this.mFilmstrip.Border.Size = 0;
            this.mFilmstrip.FirstThumbnailIndex = 0;
            this.mFilmstrip.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.mFilmstrip.ImageAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.Center;
            this.mFilmstrip.Location = new System.Drawing.Point(0, 12);
            this.mFilmstrip.Name = "mFilmstrip";
            this.mFilmstrip.NoStatusColor = System.Drawing.Color.Gray;
            this.mFilmstrip.PassColor = System.Drawing.Color.Green;
            this.mFilmstrip.RejectColor = System.Drawing.Color.Red;
            this.mFilmstrip.SelectedIndex = -1;
            this.mFilmstrip.ShadeIndex = 0;
            this.mFilmstrip.ShowEmptyFilmstrip = true;
            this.mFilmstrip.ShowThumbnailImages = true;
            this.mFilmstrip.Size = new System.Drawing.Size(500, 50);
            this.mFilmstrip.StatusLevelStyle = Cognex.Telvaren.ComponentModel.TelvarenStatusLevelStyle.Ball;
            this.mFilmstrip.TabIndex = 0;
            this.mFilmstrip.Text = "telvarenFilmstripControl1";
            this.mFilmstrip.TextAlign = Cognex.Telvaren.Drawing.TelvarenAlignment.BottomCenter;
            this.mFilmstrip.ThumbnailScale = 1F;
            this.mFilmstrip.WarnColor = System.Drawing.Color.Yellow;
            this.mFilmstrip.SelectedIndexChanged += new System.EventHandler(this.OnFilmstripSelectedIndexChanged);
            // 
            // SolmetorFilmstrip
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.pnlSummary);
            this.Controls.Add(this.mFilmstrip);
            this.Name = "SolmetorFilmstrip";
            this.Size = new System.Drawing.Size(504, 64);
            this.pnlSummary.ResumeLayout(false);
            this.ResumeLayout(false);

        }



        #endregion

        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public SolmetorFilmstrip()
        {
            // mFilmstrip is created in InitializeComponent, so the callback can only be attached
            // after it runs.
            InitializeComponent();

            // get callbacks from the filmstrip control

            mFilmstrip.RequestThumbnailImages = new Cognex.Telvaren.Controls.TelvarenFilmstripControl.RequestThumbnailImagesDelegate(this.RequestThumbnailImages);
        }

        #endregion // Construction

        #region Properties

        /// <summary>
        /// Gets or sets the set of SolmetorFilmstripItem objects defining the contents of the filmstrip.
        /// </summary>
        [Browsable(false)]
        public ISolmetorFilmQueue FilmQueue
        {
            get
            {
                return mFilmQueue;
            }
            set
            {
                // remove the old job camera

                if (mFilmQueue != null)
                {
                    // unselect the camera

                    mFilmstrip.SelectedIndex = -1;
                }

                // The selection was cleared above while mFilmQueue still held the old queue, so a
                // resulting SelectedIndexChanged writes -1 to the old queue rather than to the new
                // one.
                mFilmQueue = value;

                if (mFilmQueue != null)
                {
                    // attach to the new camera

                    mFilmQueue.Filmstrip = this;

                    // set the filmstrip and status strip to the new values
                    mFilmstrip.FirstThumbnailIndex = 0;
                    // A new queue starts at the first thumbnail with the shade cycle reset.
                    mFilmstrip.ShadeIndex = 0;
                }

                // display the changes (clears if the film queue is null)

                UpdateStatus();
            }
        }


        /// <summary>
        /// Gets and sets the style of LED used in the results display.
        /// </summary>
        public SolmetorStatusLevelStyle LedStyle
        {
            get
            {
                return mFilmstrip.StatusLevelStyle;
            }
            set
            {
                mFilmstrip.StatusLevelStyle = value;
            }
        }



        /// <summary>
        /// Enables the thumbnail image displaying when running in Filmstrip mode.
        /// <para> Default Value = true </para>
        /// </summary>
        public bool ShowThumbnailImage
        {
            get
            {
                return mFilmstrip.ShowThumbnailImages;
            }
            set
            {
                mFilmstrip.ShowThumbnailImages = value;
            }
        }



        /// <summary>
        /// Gets  or sets the scale of displayed jobs.  See SolmetorFilmstripHeightScale for actual scale
        /// values.  By default the value is Standard (100 percent).  The is no reason to directly 
        /// call this method as the control rounds the value provided to the value of the nearest
        /// enumerated value.  
        /// </summary>
        [Browsable(false)]
        public SolmetorFilmstripHeightScale HeightScale
        {
            get
            {
                // Reverses the setter's division, so the stored scale 0.25 reads back as the enum
                // value 25.
                return (SolmetorFilmstripHeightScale)((int)(mFilmstrip.ThumbnailScale * 100));
            }
            set
            {
                // The enum value is a percentage, so 25 becomes 0.25f; the steps below snap it to
                // the nearest of 0.25, 0.5, 1, 2 and 4, clamping anything outside that range.
                float newScale = ((int)value) / 100.0f;

                if (newScale < 0.25f)
                {
                    newScale = 0.25f;
                }
                else if (newScale >= 4.0)
                {
                    newScale = 4.0f;
                }
                else if (newScale >= 0.25f && newScale < 0.50f)
                {
                    // A value exactly halfway between two steps rounds up; for example 75 gives
                    // 0.75, which is equally far from 0.5 and 1.0, so it becomes 1.0, while 70
                    // becomes 0.5.
                    if (newScale - 0.25f < 0.50 - newScale)
                    {
                        newScale = 0.25f;
                    }
                    else
                    {
                        newScale = 0.5f;
                    }
                }
                else if (newScale >= 0.50f && newScale < 1.0f)
                {
                    if (newScale - 0.5f < 1.0f - newScale)
                    {
                        newScale = 0.5f;
                    }
                    else
                    {
                        newScale = 1.0f;
                    }
                }
                else if (newScale >= 1.0f && newScale < 2.0f)
                {
                    // For example 150 gives 1.5, a tie that goes to 2.0, while 130 gives 1.3,
                    // which goes to 1.0.
                    if (newScale - 1.0f < 2.0f - newScale)
                    {
                        newScale = 1.0f;
                    }
                    else
                    {
                        newScale = 2.0f;
                    }
                }
                else if (newScale >= 2.0f && newScale < 4.0f)
                {
                    if (newScale - 2.0f < 4.0f - newScale)
                    {
                        newScale = 2.0f;
                    }
                    else
                    {
                        newScale = 4.0f;
                    }
                }

                // Layout is redone only on a real change, since LayoutControl resizes the
                // filmstrip and the summary bar.
                if (mFilmstrip.ThumbnailScale != newScale)
                {
                    mFilmstrip.ThumbnailScale = newScale;
                    this.LayoutControl();
                }
            }
        }



        /// <summary>
        /// Gets the maximum number of LEDs that can be displayed in the Filmstrip control. (read only)
        /// </summary>
        [Browsable(false)]
        public int MaxThumbnailsDisplayed { get { return mFilmstrip.MaxThumbnailsDisplayed; } }


        /// <summary>
        /// Gets the number of LEDs displayed (read only).
        /// </summary>
        [Browsable(false)]
        public int ThumbnailsDisplayed { get { return mFilmstrip.ThumbnailsDisplayed; } }

        /// <summary>
        /// Enables the pass/fail summary display when running in Filmstrip mode.
        /// <para> Default Value = false </para>
        /// </summary>
        [Browsable(false)]
        public bool ShowSummary
        {
            get
            {
                return mShowSummary;
            }
            set
            {
                mShowSummary = value;
                this.LayoutControl();
            }
        }


        /// <summary>
        /// Gets and sets the index of the first thumbnail.
        /// </summary>
        [Browsable(false)]
        public int FirstThumbnailIndex
        {
            get
            {
                return mFilmstrip.FirstThumbnailIndex;
            }
            set
            {
                mFilmstrip.FirstThumbnailIndex = value;
            }
        }


        /// <summary>
        /// Gets and sets the index of the selected LED.
        /// </summary>
        [Browsable(false)]
        public int SelectedIndex
        {
            get
            {
                return mFilmstrip.SelectedIndex;
            }
            set
            {
                // Assigning only on a change keeps an unchanged index from reaching the filmstrip
                // control.
                if (mFilmstrip.SelectedIndex != value)
                {
                    // select the LED
                    mFilmstrip.SelectedIndex = value;
                }
            }
        }

        #endregion // Properties

        #region Event handling

        private void OnFilmstripSelectedIndexChanged(object sender, EventArgs e)
        {
            // The queue is written only when the values differ, so it is never re-set to its own
            // selection.
            if ((mFilmQueue != null) && (mFilmQueue.SelectedIndex != mFilmstrip.SelectedIndex))
            {
                // change the camera current job
                mFilmQueue.SelectedIndex = mFilmstrip.SelectedIndex;
            }
        }

        #endregion

        #region Filmstrip control behavior


        /// <summary>
        /// Updates the status of the display by updating the highlighted jobs and the summary.
        /// </summary>
        public void UpdateStatus()
        {
            ITelvarenTaskResult[] resultsStatus = null;

            if (mFilmQueue != null)
            {
                // Anything that is not an ITelvarenTaskResult array becomes null and is treated like an
                // empty result list.
                resultsStatus = mFilmQueue.ResultsStatus as ITelvarenTaskResult[];

                if ((resultsStatus != null) && (resultsStatus.Length > 0))
                {
                    // The shade index advances once per update that has results and cycles through
                    // 0 to 11; an update with no results leaves it unchanged.
                    mFilmstrip.ShadeIndex += 1;

                    if (mFilmstrip.ShadeIndex > 11)
                    {
                        mFilmstrip.ShadeIndex = 0;
                    }

                }
            }

            // Assigned even when null so that a missing queue or an empty result list clears the
            // display.
            mFilmstrip.ResultsStatus = resultsStatus;

            // Layout is redone because the summary bar width depends on how many results there
            // are.
            this.LayoutControl();

            InvalidateFilmstrip();
        }

        private void InvalidateFilmstrip()
        {
            mFilmstrip.Invalidate();
            // The summary bar draws from mFilmstrip, so both must repaint after the results
            // change.
            mSummaryBar.Invalidate();
        }



        /// <summary>
        /// Refreshes the thumbnail images.  This method is called by the TelvarenFilmstripControl due to the definition of
        /// TelvarenFilmstripControl.RequestThumbnailImagesDelegate.
        /// <para>
        /// The RequestThumbnailImages method should not be called directly.
        /// </para>
        /// </summary>
        private void RequestThumbnailImages()
        {
            ITelvarenImage[] imageSources = null;

            if (mFilmQueue != null)
            {
                // request that the camera update the images

                mFilmQueue.RequestThumbnailImagesUpdate();

                // get the new images

                imageSources = mFilmQueue.ThumbnailImages as ITelvarenImage[];
            }

            // Assigned even when null so that thumbnails clear when no queue is attached.
            mFilmstrip.ThumbnailImages = imageSources;
        }

        #endregion

        #region Private implementation

        private void LayoutControl()
        {
            // The marker edge is 50 pixels times the scale, rounded and then bumped to an even
            // number; scale 0.25 gives 12.5 rounded to 13 and then 14, while scale 1 gives 50 and
            // scale 4 gives 200.
            int ledBaseSize = 50;

            // set the control width, height and leds size to use the most space possible
            // leds must remain square (width==height)

            int ledWidth = (int)((ledBaseSize * mFilmstrip.ThumbnailScale) + .5);

            // The following code is used to insure that control width divides equally with led width.
            // This prevents the empty space to the leftmost or rightmost of the filmstrip.

            if ((ledWidth % 2) != 0) ledWidth++;

            // Truncates the width to a whole number of markers; a 504 pixel control with 50 pixel
            // markers gets a 500 pixel filmstrip.
            mFilmstrip.Width = (this.Width / ledWidth) * ledWidth;
            // Markers stay square, so the strip height equals the marker width.
            mFilmstrip.Height = ledWidth;

            // adjust the summary bar

            LayoutSummaryBar();
        }


        /// <summary>
        /// If the summary bar is to be shown, adjksut it's size and position to match the current filmstripcontrol.
        /// </summary>
        private void LayoutSummaryBar()
        {
            // The summary bar is half the filmstrip width, clamped to between 50 and 500 pixels.
            int maxSummaryWidth = 500;
            int minSummaryWidth = 50;

            // pixels to separate the summary bar from the filmstrip
            int heightSpace = 2;

            if (mShowSummary)
            {
                int thumbnailsDisplayed = 0;
                // Summary markers are at most 15 pixels wide.
                int ledWidth = 15;

                // summary width is at most half of the component width
                int summaryWidth = Math.Max(Math.Min(mFilmstrip.Width / 2, maxSummaryWidth), minSummaryWidth);

                if (mFilmstrip != null)
                {
                    // resize the summary bar

                    if ((mFilmstrip.ResultsStatus != null) && (mFilmstrip.ResultsStatus.Length > 0))
                    {
                        thumbnailsDisplayed = mFilmstrip.ResultsStatus.Length;
                    }
                    else
                    {
                        // With no results, the bar is sized for a full strip of markers so its
                        // width does not jump when results arrive.
                        thumbnailsDisplayed = mFilmstrip.MaxThumbnailsDisplayed;
                    }

                    // divide the summary width by the number of job results to
                    // determine the ledWidth.
                    // the ledWidth has a max of 15 pixels

                    thumbnailsDisplayed = Math.Max(thumbnailsDisplayed, 1);

                    // Each result gets at least 1 pixel; for example, a 500 pixel filmstrip gives
                    // a 250 pixel summary, and with 20 results that is 12 pixels each, so the bar
                    // is 240 pixels wide.
                    ledWidth = Math.Min(Math.Max(1, summaryWidth / thumbnailsDisplayed), ledWidth);
                }
                else
                {
                    // the summary bar is to be shown, but the filmstrip is null set the ledWidth to the 
                    // max

                    thumbnailsDisplayed = Math.Max(1, summaryWidth / ledWidth);
                }

                pnlSummary.Visible = true;
                pnlSummary.Enabled = true;

                // size the summary bar to hold one led per displayed result

                mSummaryBar.Width = ledWidth * thumbnailsDisplayed;

                // the panel width must be larger than the summary bar to account for the beveling width
                pnlSummary.Width = mSummaryBar.Width > (ledWidth * MaxThumbnailsDisplayed) ?
                    mSummaryBar.Width + 4 : (ledWidth * MaxThumbnailsDisplayed) + 4;

                // move the summary bar to the center of the control and move the lists height space below
                pnlSummary.Location = new Point((mFilmstrip.Width - pnlSummary.Width) / 2, 0);
                // The filmstrip sits 2 pixels below the summary panel; when the summary is hidden
                // it moves back to the top.
                mFilmstrip.Location = new Point(0, pnlSummary.Height + heightSpace);
            }
            else
            {
                // the summary bar is to be hidden, and hold no space
                pnlSummary.Visible = false;
                pnlSummary.Enabled = false;
                mFilmstrip.Location = new Point(0, 0);
            }
        }


        protected override void OnResize(EventArgs e)
        {
            // Children are laid out before the base class raises Resize, so Resize handlers see
            // the final layout.
            LayoutControl();
            base.OnResize(e);
        }

        public override bool PreProcessMessage(ref Message msg)
        {
            // A message aimed at a child window is handed to that child's own preprocessing, so
            // keys meant for it are not consumed here.
            if (msg.HWnd != Handle)
            {
                Control childControl = Control.FromChildHandle(msg.HWnd);

                if (childControl != null)
                {
                    // Only windows inside this control are forwarded; anything else falls through
                    // to the base behaviour.
                    if (this.Contains(childControl))
                    {
                        return childControl.PreProcessMessage(ref msg);
                    }
                }
            }

            return base.PreProcessMessage(ref  msg);	// must call the base class behavior
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Converts from an ITelvarenImageBuffer to an ISolmetorImageBuffer
        /// </summary>
        /// <param name="telvarenBuffer">The image buffer to be converted to ISolmetorImageBuffer.</param>
        /// <returns>An ISolmetorImageBuffer based upon the image in the telvarenBuffer.</returns>
        internal static ISolmetorImageBuffer ConvertITelvarenImageBufferToISolmetorImageBuffer(ITelvarenImageBuffer telvarenBuffer)
        {
            // The fast path copies the buffer through its native bitmap handle; any exception
            // falls back to copying pixel by pixel.
            try
            {
                IntPtr ptr = (IntPtr)telvarenBuffer.GetNativeStorage();
                Bitmap bmp = (Bitmap)Image.FromHbitmap(ptr);
                return Cognex.InSight.Internal.SolmetorImageBuffer.FromBitmap(bmp, telvarenBuffer.PixelFormat);
            }
            catch
            {
                SolmetorImage solmetorImage = new SolmetorImage();
                solmetorImage.Initialize(telvarenBuffer.Size.X, telvarenBuffer.Size.Y, telvarenBuffer.PixelFormat);
                // This fallback makes one GetPixel and one SetPixel call per pixel, so its cost
                // grows with width times height.
                for (int x = 0; x < solmetorImage.Width; x++)
                {
                    for (int y = 0; y < solmetorImage.Height; y++)
                    {
                        TelvarenColor argb = telvarenBuffer.GetPixel(new TelvarenVector2(x, y));
                        solmetorImage.Buffer.SetPixel(x, y, Color.FromArgb(argb.Argb));
                    }
                }
                return solmetorImage.Buffer;
            }
        }

        /// <summary>
        /// Converts from an ITelvarenImageBuffer that is outside any Telvaren Control to an ISolmetorImageBuffer
        /// </summary>
        /// <param name="imageBounds"> Bounds of the image </param>
        /// <param name="telvarenBuffer">The image buffer to be converted to ISolmetorImageBuffer.</param>
        /// <returns>An ISolmetorImageBuffer based upon the image in the telvarenBuffer.</returns>
        internal static ISolmetorImageBuffer ConvertITelvarenImageBufferToISolmetorImageBuffer(TelvarenRectangle imageBounds, ITelvarenImageBuffer telvarenBuffer)
        {
            // Scan0 is valid only while the bits are locked, so the copy must finish before
            // UnlockBits.
            ITelvarenImageData dat = telvarenBuffer.LockBits(imageBounds, TelvarenImageLockMode.ReadOnly);

            SolmetorImage solmetorImage = new SolmetorImage();
            solmetorImage.Initialize(dat.Width, dat.Height, dat.PixelFormat);

            solmetorImage.Buffer.WritePixels(dat.Scan0, dat.PixelFormat,
                                        new Point(0, 0),
                                        dat.Width * dat.Height);


            telvarenBuffer.UnlockBits(dat);
            return solmetorImage.Buffer;
        }
        #endregion

        #region Unexposed (InSight-specific) properties
        /// <summary>
        /// Gets whether the control is being used as an ActiveX control.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal bool IsActiveX
        {
            get
            {
                return this.mIsActiveX;
            }
        }

        /// <summary>
        /// Enumerates or sets the colors used in the filmstrip summary (pass %, fail %, test count).
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal Cognex.Telvaren.Drawing.TelvarenColor[] SummaryThemeColors
        {
            get { return this.mSummaryBar.ThemeColors; }
            set
            {
                // Four colors are expected; an array of any other length is ignored and the
                // current colors stay in place.
                if (value.Length == 4)
                {
                    this.mSummaryBar.ThemeColors = value;
                }
            }
        }

        /// <summary>
        /// Determines whether the filmstrip summary is written in bold or not.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal bool SummaryBarBold
        {
            get { return this.mSummaryBar.Bold; }
            set { this.mSummaryBar.Bold = value; }
        }

        /// <summary>
        /// Determines whether the filmstrip summary highlight is filled or open
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        internal bool SummaryHighlightFilled
        {
            get { return this.mSummaryBar.HilightFilled; }
            set { this.mSummaryBar.HilightFilled = value; }
        }
        #endregion Unexposed (InSight-specific) interface Properties

        #region ISolmetorFilmstripInternal members
        IntPtr ISolmetorFilmstripInternal.AttachToWindow(IntPtr parentHandle)
        {
            // Remember that we're being used as an ActiveX control.
            mIsActiveX = true;
            // Handle must exist before it can be reparented and returned, so the window is created
            // here if needed.
            if (!this.IsHandleCreated)
            {
                this.CreateControl();
            }
            // Hooks this window under the host's window so it can be embedded; the handle is
            // returned for the host to use.
            NativeMethods.SetWindowLong(Handle, NativeConstants.GWL_HWNDPARENT, parentHandle.ToInt32());
            return this.Handle;
        }

        bool ISolmetorFilmstripInternal.Enabled
        {
            get
            {
                return Enabled;
            }
            set
            {
                Enabled = value;
            }
        }

        Size ISolmetorFilmstripInternal.Size
        {
            get
            {
                return this.Size;
            }
            set
            {
                this.Size = value;
            }
        }

        #endregion // ISolmetorFilmstripInternal members
    }
}
