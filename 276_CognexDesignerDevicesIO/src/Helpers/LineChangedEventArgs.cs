/*
 * Carries which LineEnum line changed, fixed at construction and exposed read-only.
 */
using System;

namespace Cognex.Designer.Devices.IO.Helpers
{
    public class LineChangedEventArgs : EventArgs
    {
        private readonly LineEnum _changedLine;

        public LineEnum ChangedLine 
        { 
            get { return _changedLine; }
        }

        public LineChangedEventArgs(LineEnum ln)
        {
            _changedLine = ln;
        }
    }
}
