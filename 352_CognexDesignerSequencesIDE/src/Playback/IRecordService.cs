/*
 * Announces finished recordings through a RecordCompleted event with typed arguments.
 */
using System;
using System.Runtime.Versioning;

namespace Cognex.Designer.Sequences.IDE.Playback;

public interface IRecordService
{
	event EventHandler<RecordCompletedEventArgs> RecordCompleted;
}
