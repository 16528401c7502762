/*
 * Read-only payload for RecordService's RecordCompleted event, pairing the recording Task with the
 * Frame built from its latest results.
 */
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Playback
{
    public class RecordCompletedEventArgs
    {
        private readonly Task _task;
        private readonly Frame _frame;

        public RecordCompletedEventArgs(Task task, Frame frame)
        {
            _task = task;
            _frame = frame;
        }

        public Task Task
        {
            get { return _task; }
        }

        public Frame Frame
        {
            get { return _frame; }
        }
    }
}
