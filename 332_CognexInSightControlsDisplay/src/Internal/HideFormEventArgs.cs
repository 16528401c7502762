/*
 * Event data holding one read-only flag, set at construction, that tells handlers whether to hide.
 */
using System;

namespace Cognex.InSight.Controls.Display.Internal
{
    class HideFormEventArgs : EventArgs
    {
        private bool mHide;

        public HideFormEventArgs(bool hide)
        {
            mHide = hide;
        }

        public bool Hide
        {
            get
            {
                return mHide;
            }
        }
    }
}
