/*
 * Adapts a Telerik RadButtonBase to the UIActionProvider contract: the constructor hooks the
 * button's Click event, the handler forwards each click through FireActivate, and the overridden
 * properties read and write the button's image index, image, visibility and enabled state. Once
 * Dispose clears the button reference, every property falls back to a fixed default instead of
 * touching the control.
 */
namespace Cognex.InSight.Controls
{
    using System;
    using System.Windows.Forms;

    using Telerik.WinControls.UI;

    /// <summary>
    /// Abstracts the Tererik button widget from which a UIActionProvider can be derived--Not
    /// every UIActionProvider that wraps a native windows control is a UIActionProvider that
    /// is suitable for toggle buttons.
    /// </summary>
    internal class RadButtonProvider : UIActionProvider
    {
        private RadButtonBase mButton;

        /// <summary>
        /// The button must be non-null, because the constructor subscribes to its Click event right
        /// away.
        /// </summary>
        public RadButtonProvider(RadButtonBase button)
        {
            mButton = button;
            mButton.Click += mButton_Click;
        }

        private void mButton_Click(object sender, EventArgs e)
        {
            // Ignores a click that arrives after Dispose has cleared the reference.
            if (mButton != null)
            {
                this.FireActivate(sender, e);
            }
        }

        /// <summary>
        /// A plain button has no checked state, so the next checked status is always false;
        /// RadToggleButtonProvider overrides this.
        /// </summary>
        public override bool NewCheckedStatus
        {
            get { return false; }
        }

        /// <summary>
        /// Stored only in this provider and never read from or written to the button.
        /// </summary>
        public override bool CheckedStatus { get; set; }

        public override int ImageIndex
        {
            get
            {
                // -1 is the index returned once the provider has been disposed.
                if (mButton == null)
                {
                    return -1;
                }
                else
                {
                    return mButton.ImageIndex;
                }
            }

            set
            {
                if (mButton != null)
                {
                    mButton.ImageIndex = value;
                }
            }
        }

        public override System.Drawing.Image Image
        {
            get
            {
                if (mButton == null)
                {
                    return null;
                }
                else
                {
                    return mButton.Image;
                }
            }

            set
            {
                if (mButton != null)
                {
                    mButton.Image = value;
                }
            }
        }

        public override bool Visible
        {
            get
            {
                if (mButton == null)
                {
                    return false;
                }
                else
                {
                    return mButton.Visible;
                }
            }

            set
            {
                if (mButton != null)
                {
                    mButton.Visible = value;
                }
            }
        }

        public override bool Enabled
        {
            get
            {
                if (mButton == null)
                {
                    return false;
                }
                else
                {
                    return mButton.Enabled;
                }
            }

            set
            {
                if (mButton != null)
                {
                    mButton.Enabled = value;
                }
            }
        }

        /// <summary>
        /// Removing the Click handler drops the delegate the button holds to this provider, and
        /// clearing mButton makes all later property reads return their defaults; base.Dispose runs
        /// in every case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (mButton != null))
            {
                mButton.Click -= mButton_Click;
                mButton = null;
            }

            base.Dispose(disposing);
        }
    }
}
