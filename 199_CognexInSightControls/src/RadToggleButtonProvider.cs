/*
 * Extends RadButtonProvider for a RadToggleButton so the checked state comes from the button's
 * IsChecked and NewCheckedStatus is its inverse; clicks are still forwarded by the base class.
 */
namespace Cognex.InSight.Controls
{
    using System.Windows.Forms;

    using Telerik.WinControls.UI;

    /// <summary>
    /// Abstracts the Tererik toggle button widget from which a UIActionProvider can be derived
    /// </summary>
    internal class RadToggleButtonProvider : RadButtonProvider
    {
        private RadToggleButton mToggleButton;

        public RadToggleButtonProvider(RadToggleButton toggleButton)
            : base(toggleButton)
        {
            mToggleButton = toggleButton;
        }

        public override bool NewCheckedStatus
        {
            // For example, an unchecked button reports true as its next state.
            get { return !CheckedStatus; }
        }

        public override bool CheckedStatus
        {
            get
            {
                if (mToggleButton == null)
                {
                    return false;
                }
                else
                {
                    return mToggleButton.IsChecked;
                }
            }

            set
            {
                if (mToggleButton != null)
                {
                    mToggleButton.IsChecked = value;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the reference is cleared here; the base class detaches the Click handler it
            // attached.
            if (disposing)
            {
                mToggleButton = null;
            }

            base.Dispose(disposing);
        }
    }
}
