/*
 * Wraps a Telerik RadMenuItem as a UIActionProvider: clicks go through FireActivate, checked
 * state, image, visibility, enabled state and text are forwarded to the item, and SetShortcut
 * registers a keyboard shortcut with a MenuShortcutManager. Unlike the plain buttons, the checked
 * state here is the item's own, and NewCheckedStatus gives its inverse. After Dispose the item
 * reference is null and the getters return defaults.
 */
namespace Cognex.InSight.Controls
{
    using System;
    using System.Windows.Forms;

    using Telerik.WinControls;
    using Telerik.WinControls.UI;

    using UI;

    /// <summary>
    /// Abstracts the Telerik menu items widget from which a UIActionProvider can be derived--Not
    /// every UIActionProvider wraps a menu can be derived from this abstraction to become
    /// a UIActionProvider that is suitable for toggle menu items.
    /// </summary>
    internal class RadMenuItemProvider : UIActionProvider
    {
        private RadMenuItem mMenuItem;

        public RadMenuItemProvider(RadMenuItem menuItem)
        {
            mMenuItem = menuItem;
            // With CheckOnClick off, a click does not toggle the check mark by itself; the check
            // changes only when CheckedStatus is set.
            mMenuItem.CheckOnClick = false;
            mMenuItem.Click += mMenuItem_Click;
        }

        private void mMenuItem_Click(object sender, EventArgs e)
        {
            // Ignores clicks that arrive after Dispose.
            if (mMenuItem != null)
            {
                this.FireActivate(sender, e);
            }
        }

        public override bool NewCheckedStatus
        {
            // The value the item would have after a toggle, for example false when the item is
            // currently checked.
            get { return !CheckedStatus; }
        }

        public override bool CheckedStatus
        {
            get
            {
                if (mMenuItem == null)
                {
                    return false;
                }
                else
                {
                    return mMenuItem.IsChecked;
                }
            }

            set
            {
                if (mMenuItem != null)
                {
                    mMenuItem.IsChecked = value;
                }
            }
        }

        public override int ImageIndex
        {
            get
            {
                if (mMenuItem == null)
                {
                    return -1;
                }
                else
                {
                    return mMenuItem.ImageIndex;
                }
            }

            set
            {
                if (mMenuItem != null)
                {
                    mMenuItem.ImageIndex = value;
                }
            }
        }

        public override System.Drawing.Image Image
        {
            get
            {
                if (mMenuItem == null)
                {
                    return null;
                }
                else
                {
                    return mMenuItem.Image;
                }
            }

            set
            {
                if (mMenuItem != null)
                {
                    mMenuItem.Image = value;
                }
            }
        }

        public override bool Visible
        {
            get
            {
                if (mMenuItem == null)
                {
                    return false;
                }
                else
                {

                    // Visibility goes through GetVisible and SetVisible rather than the Visible
                    // property that RadButtonProvider uses.
                    return mMenuItem.GetVisible();
                }
            }

            set
            {
                if (mMenuItem != null)
                {
                    mMenuItem.SetVisible(value);
                }
            }
        }

        public override bool Enabled
        {
            get
            {
                if (mMenuItem == null)
                {
                    return false;
                }
                else
                {
                    return mMenuItem.Enabled;
                }
            }

            set
            {
                if (mMenuItem != null)
                {
                    mMenuItem.Enabled = value;
                }
            }
        }

        public override string MenuText
        {
            get
            {
                if (mMenuItem == null)
                {
                    // MenuText is an empty string once disposed.
                    return string.Empty;
                }
                else
                {
                    return mMenuItem.Text;
                }
            }

            set
            {
                if (mMenuItem != null)
                {
                    mMenuItem.Text = value;
                }
            }
        }

        public override void SetShortcut(MenuShortcutManager manager, Keys shortcut, string displayText)
        {
            // The shortcut is assigned only while the manager holds none for this item, so the
            // first call wins and later calls leave it unchanged. The cast keeps the numeric Keys
            // value, key code plus modifier bits, as the Shortcut value.
            if (manager.GetShortcut(mMenuItem) == Shortcut.None)
            {
                manager.UpdateMenuItemShortcut(mMenuItem, (Shortcut)shortcut, displayText);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (mMenuItem != null))
            {
                // Detaching Click undoes the constructor's subscription before the base class
                // disposes.
                mMenuItem.Click -= mMenuItem_Click;
                mMenuItem = null;
            }

            base.Dispose(disposing);
        }
    }
}
