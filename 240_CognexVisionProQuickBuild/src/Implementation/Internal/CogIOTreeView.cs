/*
 * Extends TreeView so that a left mouse press in the view's non-client area, such as its border or
 * scroll bars, runs every registered callback before the message reaches normal TreeView handling.
 */
using System.Windows.Forms;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    internal class CogIOTreeView : System.Windows.Forms.TreeView
    {
        /// <summary>
        /// A multicast delegate, so every callback passed to NcButtonDownCallBack runs on each
        /// press.
        /// </summary>
        private NcButtonDown _callback;

        internal CogIOTreeView()
            : base()
        {
        }

        internal void NcButtonDownCallBack(NcButtonDown callback)
        {
            // Callbacks accumulate with += and nothing here removes them.
            _callback += callback;
        }

        /// <summary>
        /// The callback runs first, and then base.WndProc handles every message, including this
        /// one.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case NativeMethods.WM_NCLBUTTONDOWN:
                    {
                        // preform the actual work 
                        _callback();
                        break;
                    }
                default:
                    break;
            }
            base.WndProc(ref m);
        }
    }
}
