using System;

namespace Cognex.InSight.Mocking
{
    /// <summary>The record that was appended to a recorded session.</summary>
    internal class AppendedRecordEventArgs : EventArgs
    {
        public AppendedRecordEventArgs(IRecord record)
        {
            Record = record;
        }

        public IRecord Record { get; private set; }
    }
}
