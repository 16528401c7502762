using System;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
	/// <summary>
	/// The gate that UIGateCollection makes for each item (no part held it): Gate's counterpart over the UI
	/// library's property watcher (UiPropertyWatcher, read and written through UiGateValueProxy) for one path,
	/// and over MultiPropertyWatcher for several; it raises Changed on the edit control's thread.
	/// </summary>
	public class UiGate : IGate
	{
		private readonly EditControlBase _mEditControl;
		private readonly MultiPropertyWatcher _mMultiWatcher;
		private readonly Cognex.VisionProUI.Implementation.Internal.UiPropertyWatcher _mWatcher;

		[NonSerialized]
		private Cognex.VisionProUI.Implementation.Internal.ChangedEventImpl _changedEvent = new Cognex.VisionProUI.Implementation.Internal.ChangedEventImpl();

		public UiGate(EditControlBase editControl, object subject, params string[] paths)
		{
			editControl.AssertSafe();
			_mEditControl = editControl;

			if (paths.Length == 1)
			{
				_mWatcher = new Cognex.VisionProUI.Implementation.Internal.UiPropertyWatcher(subject, paths[0]);
				_mWatcher.Changed += mWatcher_Changed;
				ValueProxy = new UiGateValueProxy(_mWatcher);
			}
			else
			{
				_mMultiWatcher = new MultiPropertyWatcher(subject, paths);
				_mMultiWatcher.Changed += mWatcher_Changed;
			}
		}

		public void Dispose()
		{
			if (_mWatcher != null)
			{
				_mWatcher.Changed -= mWatcher_Changed;
			}

			if (_mMultiWatcher != null)
			{
				_mMultiWatcher.Changed -= mWatcher_Changed;
			}
		}

		public Cognex.Rbbt.Interop.IInteropHandle Handle
		{
			get { return new Cognex.VisionProUI.Implementation.Internal.EmptyInteropHandle(); }
		}

		public object Subject
		{
			get { return _mWatcher != null ? _mWatcher.Subject : _mMultiWatcher.Subject; }
			set
			{
				_mEditControl.AssertSafe();
				if (_mWatcher != null)
					_mWatcher.Subject = value;
				else
					_mMultiWatcher.Subject = value;
			}
		}

		public IGateValueProxy ValueProxy { get; }

		private void mWatcher_Changed(object sender, global::MivaNix.ChangedEventArgs e)
		{
			if (_mEditControl.InvokeRequired)
			{
				_mEditControl.Invoke(new global::System.EventHandler<global::MivaNix.ChangedEventArgs>(mWatcher_Changed), new object[] { sender, e });
				return;
			}
			using (_mEditControl.SafeFlag.StartUsing())
			{
				_mEditControl.ProcessLoopSafeQueuedDelegates();
				if (_mEditControl.IsDisposed || _mEditControl.Disposing)
				{
					return;
				}
				_changedEvent.OnChanged(this, e);
			}
		}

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

		public int ChangedEventSuspended
		{
			get { return _changedEvent.ChangedEventSuspended; }
		}
	}
}
