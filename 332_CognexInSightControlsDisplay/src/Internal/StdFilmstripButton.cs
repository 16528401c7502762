/*
 * Wraps a toggle button in a user control and exposes it through IFilmstripButton. Text, font,
 * click and check state go to the inner button; position, size, visibility and enabled state go to
 * the user control. The control owns the normal and disabled images it receives, disposes each
 * when it is replaced or when IFilmstripButton.Dispose runs, and shows whichever one matches the
 * inner button's enabled state. SyncButtonChecked applies a check state after yielding to the
 * message loop, and a version counter lets only the latest request take effect.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Cognex.Common;

namespace Cognex.InSight.Controls.Display.Internal
{
    [ToolboxItem(false)]
    public class StdFilmstripButton : UserControl, IFilmstripButton
    {
        private IContainer components = null;
        private Cognex.InSight.Controls.UI.ToggleButton mButton;
        private ToolTip toolTip;

        public StdFilmstripButton()
        {
            InitializeComponent();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
        }

        #region IFilmstripButton Members

        string IFilmstripButton.Text
        {
            get { return mButton.Text; }
            set { mButton.Text = value; }
        }

        Font IFilmstripButton.Font
        {
            get { return mButton.Font; }
            set { mButton.Font = value; }
        }

        object IFilmstripButton.Tag
        {
            get { return Tag; }
            set { Tag = value; }
        }

        bool IFilmstripButton.Enabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        event EventHandler IFilmstripButton.Click
        {
            add { mButton.Click += value; }
            remove { mButton.Click -= value; }
        }

        /// <summary>
        /// Before the window handle exists the request is dropped, not queued, so that check state
        /// is never applied later.
        /// </summary>
        void IFilmstripButton.SyncButtonChecked(bool expectedCheckState)
        {
            if (!IsHandleCreated)
            {
                return;
            }

            DeferUpdateCheckState(expectedCheckState);
        }

        /// <summary>
        /// Version counter for DeferUpdateCheckState: each request increments it, and a
        /// continuation acts only if its number is still the latest.
        /// </summary>
        int mUpdateId;

        #endregion

        #region Image

        private Image mImage;
        private Image mDisabledImage;

        Image IFilmstripButton.Image
        {
            get
            {
                return mImage;
            }
            set
            {
                // The previous image is disposed before the new one is stored, so the control owns
                // every image passed in.
                if (mImage != null)
                {
                    mImage.Dispose();
                    mImage = null;
                }

                mImage = value;

                UpdateImage();
            }
        }

        Image IFilmstripButton.DisabledImage
        {
            get
            {
                return mDisabledImage;
            }
            set
            {
                if (mDisabledImage != null)
                {
                    mDisabledImage.Dispose();
                    mDisabledImage = null;
                }

                mDisabledImage = value;

                UpdateImage();
            }
        }

        /// <summary>
        /// Disposes both images, then the control through Component.Dispose, which ends in the
        /// Dispose(bool) override below.
        /// </summary>
        void IFilmstripButton.Dispose()
        {
            if (mDisabledImage != null)
            {
                mDisabledImage.Dispose();
                mDisabledImage = null;
            }

            if (mImage != null)
            {
                mImage.Dispose();
                mImage = null;
            }

            base.Dispose();
        }

        #endregion

        #region Members

        bool IFilmstripButton.CheckOnClick
        {
            get { return mButton.ToggleOnClick; }
            set { mButton.ToggleOnClick = value;  }
        }
        
        string IFilmstripButton.Tooltip
        {
            get { return toolTip.GetToolTip(mButton); }
            // The tooltip is attached to the inner button, which fills the whole control, rather
            // than to the user control.
            set { toolTip.SetToolTip(mButton, value); }
        }

        bool IFilmstripButton.Checked
        {
            get { return mButton.IsChecked; }
            set { mButton.IsChecked = value; }
        }

        /// <summary>
        /// Always reports true; assigned values are ignored.
        /// </summary>
        bool IFilmstripButton.Toggle
        {
            get { return true; }
            set { Nop.Value(value); }
        }

        event EventHandler IFilmstripButton.CheckedChanged
        {
            add { mButton.CheckedChanged += value; }
            remove { mButton.CheckedChanged -= value; }
        }

        void IFilmstripButton.UpdateImage()
        {
            UpdateImage();
        }

        #endregion

        #region Layout

        int IFilmstripButton.Top
        {
            get { return Top; }
            set { Top = value; }
        }

        int IFilmstripButton.Bottom
        {
            get { return Bottom; }
        }

        int IFilmstripButton.Left
        {
            get { return Left; }
            set { Left = value; }
        }

        int IFilmstripButton.Right
        {
            get { return Right; }
        }

        int IFilmstripButton.Width
        {
            get { return Width; }
            set { Width = value; }
        }

        int IFilmstripButton.Height
        {
            get { return Height; }
            set { Height = value; }
        }

        bool IFilmstripButton.Visible
        {
            get { return Visible; }
            set { Visible = value; }
        }

        #endregion

        #region Private Properties/Methods

        private void mButton_EnabledChanged(object sender, EventArgs e)
        {
            UpdateImage();
        }

        private void UpdateImage()
        {
            // Follows the inner button's Enabled value; mButton_EnabledChanged re-runs this on
            // each change, so a disabled button shows mDisabledImage, or no image if none was set.
            if (mButton.Enabled)
            {
                mButton.Image = mImage;
            }
            else
            {
                mButton.Image = mDisabledImage;
            }
        }

        private async void DeferUpdateCheckState(bool expectedCheckState)
        {
            // NOTE:
            //   The "version" pattern used here detects dirty state between the time the continuation has been scheduled
            //   and the yield expression actually triggers the continuation

            // NOTE:
            //   Yield is used specifically to delay the continuation until the "paint operations" dispatched alongside
            //   UI thread messages have occurred; thus preventing flicker as a result of the temporary "unchecked" state

            int id = ++mUpdateId;

            await Task.Yield();

            // Example: SyncButtonChecked(true) followed by SyncButtonChecked(false) before the
            // queue runs gives ids 1 and 2; the first continuation sees 2 and returns, and the
            // second unchecks the button.
            if (id != mUpdateId)
            {
                // The "version" has changed (i.e. new CheckState recorded)
                return;
            }
            try
            {
                // Assigns only when the state differs, so an already matching button is left
                // alone.
                if (mButton.Checked != expectedCheckState)
                {
                    mButton.Checked = expectedCheckState;
                }
            }
            catch (System.Exception ex)
            {
                // Logged rather than rethrown, since an exception escaping an async void method is
                // raised on the UI thread's synchronization context.
                ExceptionHelper.LogAndDebug(ex);
            }
        }
        #endregion

        #region Component Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            mButton = new Cognex.InSight.Controls.UI.ToggleButton();
            toolTip = new ToolTip(components);
            ((ISupportInitialize)(mButton)).BeginInit();
            SuspendLayout();
            // 
            // mButton
            // 
            mButton.Dock = DockStyle.Fill;
            mButton.ImageAlignment = ContentAlignment.MiddleCenter;
            mButton.Location = new Point(0, 0);
            mButton.Name = "mButton";
            mButton.Size = new Size(171, 67);
            mButton.TabIndex = 1;
            mButton.EnabledChanged += mButton_EnabledChanged;
            // 
            // StdFilmstripButton
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mButton);
            Name = "StdFilmstripButton";
            Size = new Size(171, 67);
            ((ISupportInitialize)(mButton)).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
