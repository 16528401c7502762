using System;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    /// <summary>
    /// An object that can execute a record command.
    /// </summary>
    public interface IRecordService
    {
        /// <summary>
        /// Notification that a record command has completed. 
        /// </summary>
        event EventHandler<RecordCompletedEventArgs> RecordCompleted;
    }
}
