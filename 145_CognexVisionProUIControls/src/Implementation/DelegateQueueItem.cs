using System;
using System.Windows.Forms;


namespace Cognex.VisionProUI.Controls.Implementation
{
    /// <summary>
    /// A pair of a Delegate and arguments used when it is invoked.
    /// </summary>
    public class DelegateQueueItem
    {
        /// <summary>
        /// Construct DelegateQueue item.
        /// </summary>
        /// <param name="d">delegate to invoke</param>
        /// <param name="a">argument array</param>
        public DelegateQueueItem(Delegate d, params object[] a)
        {
            // Both are stored as given, with no null checks. The array is kept by reference, so
            // later changes by the caller show through MArgs.
            MDelegate = d;
            MArgs = a;
        }

        #region Public
        /// <summary>
        /// Arguments of delegate to be invoked.
        /// </summary>
        public object[] MArgs;
        /// <summary>
        /// Delegate to be queued.
        /// </summary>
        public Delegate MDelegate;
        #endregion
    }
}
