/*
 * Exposes a Telerik CommandBarDropDownButton as a UIActionProvider, forwarding image, enabled
 * state and tooltip to the control and reading visibility through GetVisible. It subscribes to no
 * event, so this class itself never calls FireActivate. For a ColorDropDownButton, image index and
 * image writes are kept in local fields and reads return those fields, leaving the control's own
 * image untouched.
 */
namespace Cognex.InSight.Controls
{
    using Telerik.WinControls.UI;

    using UI;

    /// <summary>
    /// Abstracts the Tererik command bar drop-down button widget from which a UIActionProvider can be derived
    /// </summary>
    internal class RadCommandBarDropDownButtonProvider : UIActionProvider
    {
        private CommandBarDropDownButton mDropDown;
        /// <summary>
        /// Fixed at construction: true only when the wrapped control is a ColorDropDownButton.
        /// </summary>
        private readonly bool mIgnoreImageSetters;
        /// <summary>
        /// Starts at -1, the same value a disposed non-color drop-down reports.
        /// </summary>
        private int mImageIndex = -1;
        private System.Drawing.Image mImage;

        public RadCommandBarDropDownButtonProvider(CommandBarDropDownButton dropDown)
        {
            mDropDown = dropDown;
            mIgnoreImageSetters = dropDown is ColorDropDownButton;
        }

        public override bool NewCheckedStatus
        {
            get { return false; }
        }

        public override bool CheckedStatus { get; set; }

        public override int ImageIndex
        {
            get
            {
                // Checked before the null test, so a color drop-down keeps returning the stored
                // value even after Dispose. Example: setting ImageIndex to 3 and reading it back
                // gives 3 while the control's own index stays as it was.
                if (mIgnoreImageSetters)
                {
                    return mImageIndex;
                }

                if (mDropDown == null)
                {
                    return -1;
                }

                return mDropDown.ImageIndex;
            }

            set
            {
                if (mIgnoreImageSetters)
                {
                    mImageIndex = value;
                    return;
                }

                if (mDropDown != null)
                {
                    mDropDown.ImageIndex = value;
                }
            }
        }

        public override System.Drawing.Image Image
        {
            get
            {
                if (mIgnoreImageSetters)
                {
                    return mImage;
                }

                if (mDropDown == null)
                {
                    return null;
                }

                return mDropDown.Image;
            }

            set
            {
                // For a color drop-down the assigned image is only stored and never reaches the
                // control.
                if (mIgnoreImageSetters)
                {
                    mImage = value;
                    return;
                }

                if (mDropDown != null)
                {
                    mDropDown.Image = value;
                }
            }
        }

        public override bool Visible
        {
            get
            {
                if (mDropDown == null)
                {
                    return false;
                }
                else
                {
                    return mDropDown.GetVisible();
                }
            }

            set
            {
            }
        }

        public override bool Enabled
        {
            get
            {
                if (mDropDown == null)
                {
                    return false;
                }
                else
                {
                    return mDropDown.Enabled;
                }
            }

            set
            {
                if (mDropDown != null)
                {
                    mDropDown.Enabled = value;
                }
            }
        }

        public override string ToolTipText
        {
            get
            {
                if (mDropDown == null)
                {
                    return string.Empty;
                }
                else
                {
                    return mDropDown.ToolTipText;
                }
            }

            set
            {
                if (mDropDown != null)
                {
                    mDropDown.ToolTipText = value;
                }
            }
        }
        
        /// <summary>
        /// Only the reference is cleared, because the constructor attached no handlers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mDropDown = null;
            }

            base.Dispose(disposing);
        }
    }
}
