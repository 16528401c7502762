using System;
using System.Collections;
using System.Windows.Forms;

namespace Cognex.InSight.Controls.Edit
{
    /// <summary>
    /// A control array that is backed on some other array host container
    /// </summary>
    /// <typeparam name="T">The type of the control in the array</typeparam>
    public abstract class ControlArray<T> : CollectionBase where T : Control
    {
        private Control mHost;

        /// <summary>
        /// The control with the specified index
        /// </summary>
        public T this[int index]
        {
            get
            {
                return (T)List[index];
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlArray{T}"/> class.
        /// </summary>
        /// <param name="host">The container that takes the children sent to it</param>
        public ControlArray(Control host)
        {
            mHost = host;
            host.Disposed += mHost_Disposed;
        }

        /// <summary>
        /// When the host is disposed, disposes and detaches every child it holds, then unhooks
        /// itself so this runs only once.
        /// </summary>
        private void mHost_Disposed(object sender, EventArgs e)
        {
            if (mHost != null)
            {
                // Walks backwards so RemoveAt does not shift the indexes still to be visited.
                for (int i = mHost.Controls.Count - 1; i > -1; i--)
                {
                    // The cast assumes every child of the host is a T; any other control in the
                    // host makes this throw.
                    T toDispose = (T)mHost.Controls[i];
                    try
                    {
                        toDispose.Dispose();
                    }
                    finally
                    {
                        mHost.Controls.RemoveAt(i);
                    }
                }

                // Clearing the host afterwards makes a second Disposed call a no-op.
                mHost.Disposed -= mHost_Disposed;
                mHost = null;
            }
        }

        /// <summary>
        /// Adds <paramref name="control"/> to the host since the add part of ControlCollection is protected
        /// </summary>
        /// <param name="control">The item to add</param>
        protected void AddToHost(T control)
        {
            mHost.Controls.Add(control);
        }

        /// <summary>
        /// If there is a Count > 0 then removes the control at the end of the collection
        /// </summary>
        public void Remove()
        {
            // On an empty array nothing happens.
            if (Count > 0)
            {
                // Detaches from the host before dropping the list entry, so the last control
                // leaves both collections together.
                mHost.Controls.Remove(this[Count - 1]);
                List.RemoveAt(Count - 1);
            }
        }
    }
}
