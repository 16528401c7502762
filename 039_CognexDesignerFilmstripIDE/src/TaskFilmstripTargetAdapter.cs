/*
 * Adapts a task-based filmstrip target to IFilmstripTarget, exposing playback and recording
 * permissions, recording state, the playback directory, and the task's replayer and acquisition
 * sources. Each permission is a notifying value that is true only while both its Allowed flag, set
 * by the owner, and its Available flag, derived from the target, are true. Frames from the record
 * service are forwarded through FrameRecorded only when they belong to the current task. The
 * constructor subscribes to the record service and the target; Dispose removes those subscriptions
 * and disposes the acquisition sources.
 */
using System;
using System.Threading;
using Cognex.Designer.Sequences.IDE;
using Cognex.Filmstrip;
using System.Composition;
namespace Cognex.Designer.Filmstrip.IDE
{
	internal class TaskFilmstripTargetAdapter : IFilmstripTarget, IDisposable
	{
		/// <summary>
		/// Every setter raises Changed even when the new value equals the old one, so listeners
		/// must tolerate repeated notifications.
		/// </summary>
		private class PermissionValue : INotifyValue<bool>
		{
			private bool _allowed;

			private bool _available;

			private EventHandler _changed;

			public bool Allowed
			{
				get
				{
					return _allowed;
				}
				set
				{
					_allowed = value;
					RaiseChanged();
				}
			}

			public bool Available
			{
				get
				{
					return _available;
				}
				set
				{
					_available = value;
					RaiseChanged();
				}
			}

			private void RaiseChanged()
			{
				// Copying the handler to a local first means a handler removed on another thread
				// between the null test and the call cannot cause a null invocation.
				EventHandler eventHandler = _changed;
				if (eventHandler != null)
				{
					eventHandler(this, EventArgs.Empty);
				}
			}

			public bool Value
			{
				get
				{
					if (Allowed)
					{
						return Available;
					}
					return false;
				}
			}

			public event EventHandler Changed
			{
				add
				{
					// This uses the same compare-and-swap retry loop: the new list is stored only
					// if no other thread changed the field meanwhile.
					EventHandler eventHandler = _changed;
					EventHandler eventHandler2;
					do
					{
						eventHandler2 = eventHandler;
						EventHandler value2 = (EventHandler)Delegate.Combine(eventHandler2, value);
						eventHandler = Interlocked.CompareExchange(ref _changed, value2, eventHandler2);
					}
					while ((object)eventHandler != eventHandler2);
				}
				remove
				{
					EventHandler eventHandler = _changed;
					EventHandler eventHandler2;
					do
					{
						eventHandler2 = eventHandler;
						EventHandler value2 = (EventHandler)Delegate.Remove(eventHandler2, value);
						eventHandler = Interlocked.CompareExchange(ref _changed, value2, eventHandler2);
					}
					while ((object)eventHandler != eventHandler2);
				}
			}
		}

		private readonly IRecordService _recordService;

		private readonly ITaskFilmstripTarget _target;

		private FilmstripTargetState _state;

		private readonly PermissionValue _canPlayback;

		private readonly PermissionValue _canRecord;

		private EventHandler<Frame> _frameRecorded;

		private readonly IReplayer _replayer;

		private readonly IAcquisitionSources _acquisitionSources;

		/// <summary>
		/// Wraps the task's document: recordings of the task come from the record service, replays go through a
		/// replayer made for the task, and the images come from the task's acquisition sources. Both permissions
		/// start allowed; playback is available while the target can play back, recording while there is a task.
		/// </summary>
		internal TaskFilmstripTargetAdapter(ITaskFilmstripTarget target, IRecordService recordService, ISequenceReplayerFactory sequenceReplayerFactory, ITaskAcquisitionSourcesFactory taskAcquisitionSourcesFactory)
		{
			_target = target;
			_recordService = recordService;
			_canPlayback = new PermissionValue { Allowed = true, Available = target.CanPlayback };
			// Recording availability is set only here, so it reflects whether a task existed at
			// construction.
			_canRecord = new PermissionValue { Allowed = true, Available = target.Task != null };
			// The replayer and acquisition sources are created once; with no task, both stay null
			// for the adapter's lifetime.
			_replayer = target.Task == null ? null : sequenceReplayerFactory.CreateSequenceReplayerFor(target.Task);
			_acquisitionSources = target.Task == null ? null : taskAcquisitionSourcesFactory.Create(target.Task);
			_recordService.RecordCompleted += OnRecordCompleted;
			_target.CanPlaybackChanged += OnCanPlaybackChanged;
		}

		/// <summary>
		/// This lets the owner veto playback independently of availability, and changing it raises
		/// the Changed event of CanPlayback.
		/// </summary>
		internal bool PlaybackAllowed
		{
			get
			{
				return CanPlaybackValue.Allowed;
			}
			set
			{
				CanPlaybackValue.Allowed = value;
			}
		}

		internal bool RecordAllowed
		{
			get
			{
				return CanRecordValue.Allowed;
			}
			set
			{
				CanRecordValue.Allowed = value;
			}
		}

		private void OnRecordCompleted(object sender, RecordCompletedEventArgs e)
		{
			// The comparison is by reference: recordings of other tasks, and any recording while
			// there is no current task, are ignored.
			if ((object)e.Task != CurrentTask)
			{
				return;
			}
			EventHandler<Frame> frameRecorded = _frameRecorded;
			if (frameRecorded != null)
			{
				frameRecorded(this, e.Frame);
			}
		}

		private void OnCanPlaybackChanged(object sender, EventArgs e)
		{
			// This re-reads the target rather than relying on the event arguments, which keeps
			// Available in step with the target.
			CanPlaybackValue.Available = _target.CanPlayback;
		}

		private Cognex.Designer.Sequences.Internal.Task CurrentTask
		{
			get
			{
				return _target.Task;
			}
		}

		private PermissionValue CanPlaybackValue
		{
			get
			{
				return _canPlayback;
			}
		}

		private PermissionValue CanRecordValue
		{
			get
			{
				return _canRecord;
			}
		}

		INotifyValue<bool> IFilmstripTarget.CanPlayback => CanPlaybackValue;

		INotifyValue<bool> IFilmstripTarget.CanRecord => CanRecordValue;

		public FilmstripTargetState State
		{
			get
			{
				return _state;
			}
			set
			{
				// Without a task the assignment is dropped and State keeps its previous value;
				// with one, the task's IsRecording is set true only for Recording.
				if (CurrentTask != null)
				{
					_state = value;
					CurrentTask.IsRecording = (value == FilmstripTargetState.Recording);
				}
			}
		}

		public string PlaybackDirectory
		{
			get
			{
				// This returns an empty string when there is no task or the task has no directory,
				// so callers never receive null.
				Cognex.Designer.Sequences.Internal.Task task = CurrentTask;
				string text = null;
				if (task != null)
				{
					text = task.PlaybackDirectory;
				}
				if (text == null)
				{
					return string.Empty;
				}
				return text;
			}
			set
			{
				Cognex.Designer.Sequences.Internal.Task task = CurrentTask;
				// Setting the directory with no current task has no effect.
				if (task != null)
				{
					task.PlaybackDirectory = value;
				}
			}
		}

		public event EventHandler<Frame> FrameRecorded
		{
			add
			{
				EventHandler<Frame> eventHandler = _frameRecorded;
				EventHandler<Frame> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<Frame> value2 = (EventHandler<Frame>)Delegate.Combine(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref _frameRecorded, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
			remove
			{
				EventHandler<Frame> eventHandler = _frameRecorded;
				EventHandler<Frame> eventHandler2;
				do
				{
					eventHandler2 = eventHandler;
					EventHandler<Frame> value2 = (EventHandler<Frame>)Delegate.Remove(eventHandler2, value);
					eventHandler = Interlocked.CompareExchange(ref _frameRecorded, value2, eventHandler2);
				}
				while ((object)eventHandler != eventHandler2);
			}
		}

		public IReplayer Replayer => _replayer;

		public IAcquisitionSources AcquisitionSources => _acquisitionSources;

		public void Dispose()
		{
			// Unsubscribing releases the references the service and target hold to this adapter
			// and stops further frame forwarding.
			_recordService.RecordCompleted -= OnRecordCompleted;
			_target.CanPlaybackChanged -= OnCanPlaybackChanged;
			// The acquisition sources are disposed only when they implement IDisposable; a null
			// value from a task-less construction is skipped.
			IDisposable disposable = AcquisitionSources as IDisposable;
			disposable?.Dispose();
		}
	}
}
