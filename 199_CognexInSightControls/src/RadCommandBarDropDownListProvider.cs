/*
 * Exposes a Telerik CommandBarDropDownList as a UIActionProvider, forwarding enabled state and
 * tooltip and reading visibility through GetVisible; no event of the list is hooked here, and
 * after Dispose the getters return defaults.
 */
namespace Cognex.InSight.Controls
{
    using System.Windows.Forms;

    using Telerik.WinControls.UI;

    using UI;

    /// <summary>
    /// Abstracts the Tererik drop-down list widget from which a UIActionProvider can be derived
    /// </summary>
    internal class RadCommandBarDropDownListProvider : UIActionProvider
    {
        private CommandBarDropDownList mDropDown;

        public RadCommandBarDropDownListProvider(CommandBarDropDownList dropDown)
        {
            mDropDown = dropDown;
        }

        public override bool NewCheckedStatus
        {
            get { return false; }
        }

        public override bool CheckedStatus { get; set; }

        /// <summary>
        /// Image index and image are plain stored values that never reach the drop-down; the index
        /// starts at 0, not at -1 as in the other providers.
        /// </summary>
        public override int ImageIndex { get; set; }

        public override System.Drawing.Image Image { get; set; }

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
                    // The tooltip is read from the list element but written through SetToolTip.
                    return mDropDown.DropDownListElement.ToolTipText;
                }
            }

            set
            {
                if (mDropDown != null)
                {
                    mDropDown.SetToolTip(value);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the reference is cleared, since no handlers were attached.
            if (disposing)
            {
                mDropDown = null;
            }

            base.Dispose(disposing);
        }
    }
}
