using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Permissions;

namespace Cognex.VisionPro.Implementation.Internal
{
	/// <summary>
	///  Implements <see cref='Cognex.VisionPro.Implementation.Internal.ICogGate'/>.
	/// </summary>
	public class CogGate : ICogGate, ICogChangedEvent, IDisposable
	{
		/// <summary>
		/// Set only when exactly one path is given; otherwise mMultiWatcher is set instead, so
		/// exactly one of the two is non-null.
		/// </summary>
		private readonly CogPropertyWatcher mWatcher;
		private readonly CogMultiPropertyWatcher mMultiWatcher;
		/// <summary>
		/// Stays null when the gate watches more than one path, so ValueProxy returns null in that
		/// case.
		/// </summary>
		private readonly ICogGateValueProxy mValueProxy;
		private readonly CogEditControlBaseV2 mEditControl;

		/// <summary>
		/// Construct a gate to watch the property specified, which must already
		/// be present on the proposed object.
		/// </summary>
		public CogGate( CogEditControlBaseV2 editControl, object subject, params string[] paths )
		{
			editControl.AssertSafe();

			mEditControl = editControl;

			// An empty paths array takes the multi-path branch and builds a watcher list with
			// nothing in it.
			if (paths.Length == 1)
			{
				mWatcher = new CogPropertyWatcher(subject, paths[0]);
				mWatcher.Changed += new CogChangedEventHandler(mWatcher_Changed);
				mValueProxy = new CogGateValueProxy(mWatcher);
			}
			else
			{
				mMultiWatcher = new CogMultiPropertyWatcher(subject,paths);
				mMultiWatcher.Changed += new CogChangedEventHandler(mWatcher_Changed);
			}
		}

		// transfer events from our watcher to this class
		private void mWatcher_Changed(object sender, CogChangedEventArgs e)
		{
			// 1st make sure we are in the ui thread
			if(this.mEditControl.InvokeRequired)
			{
				// Invoke is synchronous, so the raising thread waits until the UI thread has run
				// this same handler and returned.
				mEditControl.Invoke(new CogChangedEventHandler(this.mWatcher_Changed),new object[] {sender,e});
				return;
			}

			using (SafeFlag.StartUsing())
			{
				// Pending delegates run before the event is raised, inside the in-use scope of the
				// control's flag.
				mEditControl.ProcessLoopSafeQueuedDelegates();

				// a delegate might have disposed the control
				// PMS 882 check the Disposing flag. if it is set, do not raise the event
				if (mEditControl.IsDisposed || mEditControl.Disposing)
					return;

				// raise the event
				OnChanged(e);
			}
		}

		/// <summary>
		/// Raises the <see cref="Changed"/> event.
		/// </summary>
		/// <param name="e">
		/// <see cref="CogChangedEventArgs"/> object containing event data.
		/// </param>
		protected virtual void OnChanged(CogChangedEventArgs e)
		{
			_ChangedEvent.OnChanged(this, e);
		}

		private CogInUseFlag SafeFlag => mEditControl.mSafeFlag;

		/// <summary>
		///  A ICogGate implementation of
		///  <see cref='Cognex.VisionPro.ICogChangedEvent.Changed'/>.
		///  Changed cannot be serialized.
		/// </summary>
		[ NonSerialized ] private CogChangedEventImpl _ChangedEvent = new CogChangedEventImpl();

		/// <inheritdoc cref='Cognex.VisionPro.ICogChangedEvent.Changed'/>
		public event CogChangedEventHandler Changed
		{
			add => _ChangedEvent.Changed += value;
			remove => _ChangedEvent.Changed -= value;
		}

		/// <inheritdoc cref='Cognex.VisionPro.ICogChangedEvent.SuspendChangedEvent'/>
		public void SuspendChangedEvent()
		{ _ChangedEvent.SuspendChangedEvent(); }

		/// <inheritdoc cref='Cognex.VisionPro.ICogChangedEvent.ResumeAndRaiseChangedEvent'/>
		public void ResumeAndRaiseChangedEvent()
		{ _ChangedEvent.ResumeAndRaiseChangedEvent(this); }

		/// <inheritdoc cref='Cognex.VisionPro.ICogChangedEvent.ChangedEventSuspended'/>
		[ Browsable(false) ]
		public int ChangedEventSuspended => _ChangedEvent.ChangedEventSuspended;

		/// <inheritdoc cref='Cognex.VisionPro.ICogChangedEvent.StateFlags'/>
		public StateFlagsCollection StateFlags => _ChangedEvent.StateFlags;

		/// <inheritdoc cref='Cognex.VisionPro.ICogChangedEvent.OnChanged(long)'/>
		protected virtual void OnChanged(long stateFlags)
		{
			_ChangedEvent.OnChanged(this, stateFlags);
		}

		private class CogMultiPropertyWatcher : ICogChangedEvent, IDisposable
		{
			private readonly List<CogPropertyWatcher> mWatchers = new List<CogPropertyWatcher>();
			private object mSubject;

			/// <summary>
			/// Watchers built here start with a null subject until Subject is assigned.
			/// </summary>
			public CogMultiPropertyWatcher(params string[] propertyPaths)
				: this(null,propertyPaths)
			{
			}

			public CogMultiPropertyWatcher(object subject, params string[] propertyPaths)
			{
				mSubject = subject;
				// Each path gets its own watcher; a path given twice gets two watchers.
				foreach (string path in propertyPaths)
					AddWatcher(path);
			}
			/// <summary>
			/// Get the subject component.
			/// </summary>
			public object Subject
			{
				get { return mSubject; }
				set
				{
					// Every child watcher is retargeted, so all paths always follow one subject.
					mSubject = value;
					foreach(CogPropertyWatcher w in mWatchers)
						w.Subject = mSubject;
				}
			}

			protected virtual void OnChanged(CogChangedEventArgs e)
			{
				_ChangedEvent.OnChanged(this, e);
			}

			// transfer events from our watcher to this class
			private void watcher_Changed(object sender, CogChangedEventArgs e)
			{
				OnChanged(e);
			}

			/// <summary>
			/// Return true if an watching property has the path specified.
			/// </summary>
			private bool IsWatchingPath(string path)
			{
				foreach (CogPropertyWatcher w in mWatchers)
					if (w.Path == path)
						return true;
				return false;
			}

			/// <summary>
			/// Do whatever is necessary when a new path is added to our list paths being watched.
			/// </summary>
			private void AddWatcher(string path)
			{
				CogPropertyWatcher w = new CogPropertyWatcher(mSubject, path);
				w.Changed += new CogChangedEventHandler(watcher_Changed);
				mWatchers.Add(w);
			}

			/// <summary>
			/// Detaches us from all property watchers.
			/// </summary>
			public void Dispose()
			{
				foreach (CogPropertyWatcher watcher in mWatchers)
				{
					// Handlers are unhooked before disposing so a late change from a child cannot
					// reach this object. Clearing afterwards makes a second Dispose loop over an
					// empty list.
					watcher.Changed -= new CogChangedEventHandler(watcher_Changed);
					watcher.Dispose();
				}
				mWatchers.Clear();
				mSubject = null;
			}

			/// <summary>
			///  A CogPropertyWatcher implementation of
			///  <see cref='Cognex.VisionPro.ICogChangedEvent.Changed'/>.
			/// </summary>
			[ NonSerialized ] private CogChangedEventImpl _ChangedEvent = new CogChangedEventImpl();

			/// <inheritdoc cref='Cognex.VisionPro.ICogChangedEvent.Changed'/>
			public event CogChangedEventHandler Changed
			{
				add => _ChangedEvent.Changed += value;
				remove => _ChangedEvent.Changed -= value;
			}

			/// <inheritdoc cref='Cognex.VisionPro.ICogChangedEvent.SuspendChangedEvent'/>
			public void SuspendChangedEvent()
			{ _ChangedEvent.SuspendChangedEvent(); }

			/// <inheritdoc cref='Cognex.VisionPro.ICogChangedEvent.ResumeAndRaiseChangedEvent'/>
			public void ResumeAndRaiseChangedEvent()
			{ _ChangedEvent.ResumeAndRaiseChangedEvent(this); }

			/// <inheritdoc cref='Cognex.VisionPro.ICogChangedEvent.ChangedEventSuspended'/>
			[ Browsable(false) ]
			public int ChangedEventSuspended => _ChangedEvent.ChangedEventSuspended;

			/// <inheritdoc cref='Cognex.VisionPro.ICogChangedEvent.StateFlags'/>
			public StateFlagsCollection StateFlags => _ChangedEvent.StateFlags;

			/// <inheritdoc cref='Cognex.VisionPro.ICogChangedEvent.OnChanged(long)'/>
			protected virtual void OnChanged(long stateFlags)
			{
				_ChangedEvent.OnChanged(this, stateFlags);
			}
		} // CogMultiPropertyWatcher

		/// <summary>
		///  Implements <see cref='Cognex.VisionPro.Implementation.Internal.ICogGateValueProxy'/>.
		/// </summary>
		private class CogGateValueProxy : ICogGateValueProxy
		{
			public CogGateValueProxy(CogPropertyWatcher watcher)
			{ mWatcher = watcher; }
			readonly CogPropertyWatcher mWatcher;

			object ICogGateValueProxy.Value
			{
				get => mWatcher.Value;
				set => mWatcher.Value = value;
			}

			bool ICogGateValueProxy.IsConnected => mWatcher.IsConnected;
		}

		/// <inheritdoc cref='Cognex.VisionPro.Implementation.Internal.ICogGate.Subject'/>
		public object Subject
		{
			// Reads from whichever watcher the constructor created, matching the set below.
			get { return mWatcher!=null?mWatcher.Subject:mMultiWatcher.Subject; }
			set
			{
				mEditControl.AssertSafe();

				if (mWatcher!=null)
					mWatcher.Subject = value;
				else
					mMultiWatcher.Subject = value;
			}
		}

		/// <summary>
		/// Gets the <see cref="Cognex.VisionPro.Implementation.Internal.ICogGate"/>'s value proxy.
		/// </summary>
		public ICogGateValueProxy ValueProxy => mValueProxy;

		#region IDisposable Members

		/// <summary>
		/// Release any allocated resources
		/// </summary>
		public void Dispose()
		{
			if(mWatcher!=null)
				mWatcher.Dispose();
			if (mMultiWatcher!=null)
				mMultiWatcher.Dispose();
		}

		#endregion

	} // CogGate
} // Cognex.VisionPro.Implementation.Internal
