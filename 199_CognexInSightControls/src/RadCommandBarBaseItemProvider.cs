/*
 * Adapts a Telerik RadCommandBarBaseItem to UIActionProvider: the constructor subscribes to the
 * item's Click event and the handler passes each click on through FireActivate, while the
 * overridden properties forward image index, image, enabled state and tooltip to the item.
 * Visibility is read with GetVisible, and the Visible setter has an empty body. After Dispose
 * unhooks the handler and clears the reference, each getter returns a default (-1, null, false or
 * an empty string) and each setter does nothing.
 */
namespace Cognex.InSight.Controls
{
    using System;

    using Telerik.WinControls;
    using Telerik.WinControls.UI;

    using UI;

    /// <summary>
    /// Abstracts the Telerik command bar base item widget from which a UIActionProvider can be derived
    /// </summary>
    internal class RadCommandBarBaseItemProvider : UIActionProvider
    {
        private RadCommandBarBaseItem mCommandBarItem;

        /// <summary>
        /// commandBarItem must not be null, because its Click event is subscribed immediately.
        /// </summary>
        public RadCommandBarBaseItemProvider(RadCommandBarBaseItem commandBarItem)
        {
            mCommandBarItem = commandBarItem;
            mCommandBarItem.Click += mCommandBarItem_Click;
        }

        private void mCommandBarItem_Click(object sender, EventArgs e)
        {
            // A click raised after Dispose is ignored, since the reference is cleared there.
            if (mCommandBarItem != null)
            {
                this.FireActivate(sender, e);
            }
        }

        /// <summary>
        /// Command bar items carry no checked state in this provider, so the next checked status is
        /// always false.
        /// </summary>
        public override bool NewCheckedStatus
        {
            get { return false; }
        }

        /// <summary>
        /// Kept in this provider only and never pushed to the command bar item.
        /// </summary>
        public override bool CheckedStatus { get; set; }

        public override int ImageIndex
        {
            get
            {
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
                // After disposal the tooltip is reported as an empty string, not null.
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
        /// Unsubscribing Click releases the item's delegate back to this provider; nulling the
        /// field switches all members to their default results before the base class disposes.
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
