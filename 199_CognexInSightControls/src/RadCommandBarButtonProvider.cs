/*
 * Wraps a Telerik command bar item (the constructor accepts any RadCommandBarBaseItem) as a
 * UIActionProvider: clicks on the item are forwarded through FireActivate, and image index, image,
 * enabled state and tooltip are read from and written to the item.
 * RadCommandBarToggleButtonProvider builds on this class and supplies its own checked-state
 * members. Visibility is only read, through GetVisible. After Dispose the reference is null and
 * each getter returns its default.
 */
namespace Cognex.InSight.Controls
{
    using System;

    using Telerik.WinControls;
    using Telerik.WinControls.UI;

    using UI;

    /// <summary>
    /// Abstracts the Telerik command bar button widget from which a UIActionProvider can be derived
    /// </summary>
    internal class RadCommandBarButtonProvider : UIActionProvider
    {
        private RadCommandBarBaseItem mCommandBarItem;

        /// <summary>
        /// Subscribes to Click at once, so commandBarItem has to be non-null; the toggle subclass
        /// passes its toggle button here.
        /// </summary>
        public RadCommandBarButtonProvider(RadCommandBarBaseItem commandBarItem)
        {
            mCommandBarItem = commandBarItem;
            mCommandBarItem.Click += mCommandBarItem_Click;
        }

        private void mCommandBarItem_Click(object sender, EventArgs e)
        {
            // Drops clicks that arrive after Dispose cleared the item.
            if (mCommandBarItem != null)
            {
                this.FireActivate(sender, e);
            }
        }

        /// <summary>
        /// Always false for a plain command bar button; the toggle subclass returns the inverse of
        /// its checked state instead.
        /// </summary>
        public override bool NewCheckedStatus
        {
            get { return false; }
        }

        /// <summary>
        /// An in-memory value only; the wrapped item is not consulted. The toggle subclass replaces
        /// it with the item's own checked state.
        /// </summary>
        public override bool CheckedStatus { get; set; }

        public override int ImageIndex
        {
            get
            {
                // -1 is the default index once disposed.
                if (mCommandBarItem == null)
                {
                    return -1;
                }
                else
                {
                    return mCommandBarItem.ImageIndex;
                }
            }

            set
            {
                if (mCommandBarItem != null)
                {
                    mCommandBarItem.ImageIndex = value;
                }
            }
        }

        public override System.Drawing.Image Image
        {
            get
            {
                if (mCommandBarItem == null)
                {
                    return null;
                }
                else
                {
                    return mCommandBarItem.Image;
                }
            }

            set
            {
                if (mCommandBarItem != null)
                {
                    mCommandBarItem.Image = value;
                }
            }
        }

        public override bool Visible
        {
            get
            {
                if (mCommandBarItem == null)
                {
                    return false;
                }
                else
                {
                    return mCommandBarItem.GetVisible();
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
                if (mCommandBarItem == null)
                {
                    return false;
                }
                else
                {
                    return mCommandBarItem.Enabled;
                }
            }

            set
            {
                if (mCommandBarItem != null)
                {
                    mCommandBarItem.Enabled = value;
                }
            }
        }

        public override string ToolTipText
        {
            get
            {
                if (mCommandBarItem == null)
                {
                    return string.Empty;
                }
                else
                {
                    return mCommandBarItem.ToolTipText;
                }
            }

            set
            {
                if (mCommandBarItem != null)
                {
                    mCommandBarItem.ToolTipText = value;
                }
            }
        }
        
        /// <summary>
        /// Detaching Click here undoes the constructor's subscription; the toggle subclass detaches
        /// its own handlers before calling this.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (mCommandBarItem != null))
            {
                mCommandBarItem.Click -= mCommandBarItem_Click;
                mCommandBarItem = null;
            }

            base.Dispose(disposing);
        }
    }
}
