using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
	/// <summary>
	/// Implements a proxy receiving events about picks in a control.
	/// </summary>
	public class Gate : IGate
	{
		#region Fields

		/// <summary>
		/// The control for which this gate has been created.
		/// </summary>
		private readonly EditControlBase _mEditControl;

		/// <summary>
		/// The shadow watcher instance used by this gate when tracking
		/// multiple properties.
		/// </summary>
		private readonly MultiPropertyWatcher _mMultiWatcher;

		/// <summary>
		/// The shadow watcher instance used by this gate when tracking
		/// a single property.
		/// </summary>
		private readonly MivaNix.PropertyWatcher _mWatcher;

		[NonSerialized]
		private Cognex.VisionProUI.Implementation.Internal.ChangedEventImpl _changedEvent = new Cognex.VisionProUI.Implementation.Internal.ChangedEventImpl();
		#endregion

		[SuppressMessage("Microsoft.Usage", "CA1806")]
		public Gate(EditControlBase editControl, object subject, params string[] paths)
		{
			// The edit control is checked before any watcher subscribes to property changes.
			editControl.AssertSafe();

			_mEditControl = editControl;

			// Exactly one path uses a single PropertyWatcher and gets a ValueProxy. Any other
			// count uses MultiPropertyWatcher, and ValueProxy stays null.
			if (paths.Length == 1)
			{
				_mWatcher = new MivaNix.PropertyWatcher(subject, paths[0]);
				_mWatcher.Changed += mWatcher_Changed;

				ValueProxy = new GateValueProxy(_mWatcher);
			}
			else
			{
				_mMultiWatcher = new MultiPropertyWatcher(subject, paths);
				_mMultiWatcher.Changed += mWatcher_Changed;
			}
		}


		#region Implementation of IDisposable

		[SuppressMessage("Microsoft.Design", "CA1063")]
		public void Dispose()
		{
			// Dispose only unsubscribes from the watcher and does not dispose the watcher itself.
			if (_mWatcher != null)
			{
				_mWatcher.Changed -= mWatcher_Changed;
			}

			if (_mMultiWatcher != null)
			{
				_mMultiWatcher.Changed -= mWatcher_Changed;
			}
		}

		#endregion

		#region Implementation of Cognex.Rbbt.IObject

		public Cognex.Rbbt.Interop.IInteropHandle Handle
		{
			// A new empty handle is returned on every read.
			get { return new Cognex.VisionProUI.Implementation.Internal.EmptyInteropHandle(); }
		}

		#endregion

		#region Implementation of Cognex.VisionProUI.Controls.IGate

		public object Subject
		{
			get
			{
				if (_mWatcher != null)
				{
					return _mWatcher.Subject;
				}
				else
				{
					return _mMultiWatcher.Subject;
				}
			}

			set
			{
				_mEditControl.AssertSafe();

				if (_mWatcher != null)
				{
					_mWatcher.Subject = value;
				}
				else
				{
					_mMultiWatcher.Subject = value;
				}
			}
		}

		public IGateValueProxy ValueProxy { get; }

		private Cognex.VisionProUI.Implementation.Internal.InUseFlag SafeFlag
		{
			get { return _mEditControl.SafeFlag; }
		}

		#endregion

		#region Change notification

		protected virtual void OnChanged(MivaNix.ChangedEventArgs e)
		{
			_changedEvent.OnChanged(this, e);
		}

		#endregion

		#region Event callbacks
		[SuppressMessage("Microsoft.Usage", "CA2214")]
		private void mWatcher_Changed(object sender, global::MivaNix.ChangedEventArgs e)
		{
			if (_mEditControl.InvokeRequired == true)
			{
				// Watchers may raise changes from another thread, so the handler marshals itself
				// back onto the control's thread and stops here.
				_mEditControl.Invoke(new global::System.EventHandler<global::MivaNix.ChangedEventArgs>(mWatcher_Changed), new object[] { sender, e });
				return;
			}
			using (SafeFlag.StartUsing())
			{
				// Queued delegates are run while the safe flag is held, before this gate's own
				// listeners are notified.
				_mEditControl.ProcessLoopSafeQueuedDelegates();
				//
				// We could have a re-entrancy issue here where processing the queued delegates
				// can end up disposing the item raising the event to begin with, so if it's
				// disposed then do not fire the event. One possible fix may be to create a
				// disposed check at the beginning of this method; however, you could get into
				// a case where EditControl.Tool is the thing being disposed, and if that's
				// what's being handled by this method from the beginning then a dispose check
				// at the beginning of the method wouldn't do us any good. Even so, another
				// fix might be to go ahead and create the disposed check at the beginning to
				// avoid propagating setting/events in a disposed gate to begin with, and then
				// do this check again; though that, of course, would be redundant.
				//
				if (_mEditControl.IsDisposed == true || _mEditControl.Disposing == true)
				{
					return;
				}
				OnChanged(e);
			}
		}

		#endregion

		#region IChangedEvent Members

		public event EventHandler<MivaNix.ChangedEventArgs> Changed
		{
			add { _changedEvent.Changed += value; }
			remove { _changedEvent.Changed -= value; }
		}

		public void SuspendChangedEvent()
		{
			_changedEvent.SuspendChangedEvent();
		}

		public void ResumeAndRaiseChangedEvent()
		{
			_changedEvent.ResumeAndRaiseChangedEvent(this);
		}

		[Browsable(false)]
		public int ChangedEventSuspended
		{
			get
			{
				return _changedEvent.ChangedEventSuspended;
			}
		}

		protected virtual void OnChanged(long stateFlags)
		{
			_changedEvent.OnChanged(this, stateFlags);
		}

		#endregion
	}
}
