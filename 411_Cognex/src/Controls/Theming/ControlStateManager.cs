using System;
using System.Windows.Forms;

namespace Cognex.Controls.Theming
{
    /// <summary>
    /// Follows the mouse, focus and enabled state of a themed control (and of the inner controls
    /// named with <see cref="Also"/>) and repaints the control when its paintable state changes.
    /// </summary>
    internal class ControlStateManager
    {
        private readonly Control mOwner;
        private bool mHot;
        private bool mPressed;

        public ControlStateManager(Control owner)
        {
            mOwner = owner;
            Track(owner);
        }

        /// <summary>
        /// Follows another control too (an inner control that takes the input for the owner).
        /// </summary>
        public void Also(Control other)
        {
            Track(other);
        }

        /// <summary>
        /// The state to paint: disabled, pressed, hot, focused or normal, in that order.
        /// </summary>
        public ControlState GetState()
        {
            if (!mOwner.Enabled)
            {
                return ControlState.Disabled;
            }
            if (mPressed)
            {
                return ControlState.Pressed;
            }
            if (mHot)
            {
                return ControlState.Hot;
            }
            if (mOwner.ContainsFocus)
            {
                return ControlState.Focused;
            }
            return ControlState.Normal;
        }

        private void Track(Control control)
        {
            control.MouseEnter += (s, e) => Set(true, mPressed);
            control.MouseLeave += (s, e) => Set(mOwner.ClientRectangle.Contains(mOwner.PointToClient(Control.MousePosition)), false);
            control.MouseDown += (s, e) => Set(mHot, e.Button == MouseButtons.Left || mPressed);
            control.MouseUp += (s, e) => Set(mHot, false);
            control.GotFocus += Repaint;
            control.LostFocus += Repaint;
            control.EnabledChanged += Repaint;
        }

        private void Set(bool hot, bool pressed)
        {
            if (hot != mHot || pressed != mPressed)
            {
                mHot = hot;
                mPressed = pressed;
                mOwner.Invalidate();
            }
        }

        private void Repaint(object sender, EventArgs e)
        {
            mOwner.Invalidate();
        }
    }
}
