using System;
using System.Windows.Forms;

namespace Cognex.VisionPro.Implementation.Internal
{
    /// <summary>
    /// Shows the wait cursor for the life of a using block and puts the cursor that was shown
    /// before back when disposed.
    /// </summary>
    public sealed class CogWaitCursor : IDisposable
    {
        private Cursor _previous;

        public CogWaitCursor()
        {
            _previous = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            if (_previous == null)
                return;
            Cursor.Current = _previous;
            _previous = null;
        }
    }
}
