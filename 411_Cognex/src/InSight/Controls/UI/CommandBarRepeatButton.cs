/*
 * Wraps a Telerik repeat-button element so it can sit in a command bar, forwarding the text, image
 * and alignment properties and the Click event straight to the hosted element. The border stays
 * hidden until the mouse enters and is hidden again when it leaves. At load, colours and a
 * fallback image are copied from a private CommandBarButton instance, which is disposed together
 * with this item.
 */
using System;
using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace Cognex.InSight.Controls.UI
{
    public class CommandBarRepeatButton : CommandBarHostItem
    {
        readonly RadRepeatButtonElement mButton;
        /// <summary>
        /// Never displayed; it only supplies the BackColor, ForeColor and Image copied onto mButton
        /// in LoadCore, and it is set to null on disposal.
        /// </summary>
        private CommandBarButton dummy = new CommandBarButton();
        
        public override string Text { get { return mButton.Text; } set { mButton.Text = value; } }
        public event EventHandler Click { add { mButton.Click += value; } remove { mButton.Click -= value; } }
        public override Image Image { get { return mButton.Image; } set { mButton.Image = value; } }
        public override System.Drawing.ContentAlignment ImageAlignment { get { return mButton.ImageAlignment; } set { mButton.ImageAlignment = value; } }
        public override int ImageIndex { get { return mButton.ImageIndex; } set { mButton.ImageIndex = value; } }
        /// <summary>
        /// The key is read from and written to the hosted button.
        /// </summary>
        public override string ImageKey { get { return mButton.ImageKey; } set { mButton.ImageKey = value; } }
        public override System.Drawing.ContentAlignment TextAlignment { get { return mButton.TextAlignment; } set { mButton.TextAlignment = value; } }


        public CommandBarRepeatButton()
            : base()
        {
            mButton = new RadRepeatButtonElement();
            // The height is at least 28 pixels; the minimum width is left unconstrained.
            mButton.MinSize = new Size(0, 28);
            mButton.BorderElement.Visibility = Telerik.WinControls.ElementVisibility.Hidden;
            mButton.MouseEnter += new EventHandler(mButton_MouseEnter);
            mButton.MouseLeave += new EventHandler(mButton_MouseLeave);
            this.HostedItem = mButton;

        }

        protected override void LoadCore()
        {
            // dummy is null after DisposeManagedResources, so a load after disposal skips the
            // copying.
            if (mButton != null && dummy != null)
            {
                mButton.BackColor = dummy.BackColor;
                // An image assigned before load is kept; only a missing one falls back to dummy's
                // image.
                if (mButton.Image == null)
                {
                    mButton.Image = dummy.Image;
                }
                mButton.ForeColor = dummy.ForeColor;
                mButton.ButtonFillElement.BackColor = Color.Transparent;
            }

            base.LoadCore();
        }

        protected override void DisposeManagedResources()
        {
            if (this.dummy != null)
            {
                this.dummy.Dispose();
                this.dummy = null;
            }

            base.DisposeManagedResources();
        }

        void mButton_MouseEnter(object sender, EventArgs e)
        {
            mButton.BorderElement.Visibility = Telerik.WinControls.ElementVisibility.Visible;
        }
        void mButton_MouseLeave(object sender, EventArgs e)
        {
            mButton.BorderElement.Visibility = Telerik.WinControls.ElementVisibility.Hidden;
        }
    }
}
