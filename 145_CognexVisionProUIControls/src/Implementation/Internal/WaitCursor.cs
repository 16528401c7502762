/*
 * Shows the wait cursor from construction until Dispose, which sets the default cursor, not the
 * one shown before.
 */
using System;
using System.Windows.Forms;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
    public class WaitCursor : IDisposable
    {
        public WaitCursor()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = Cursors.Default;
        }
    }
}
