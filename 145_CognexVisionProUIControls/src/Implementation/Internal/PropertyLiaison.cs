/*
 * Binds one property, named by a subject object and a path string, to a client through a
 * PropertyWatcher, and reports its state as bit flags on the Changed event. Setting Client,
 * Subject or Path to a different value raises that member's flag and calls TryToConnect, which
 * replaces the watcher. Events from the watcher become descriptor, connection and value callbacks,
 * and PropertyValue reads and writes through the current watcher.
 */
using System;
using System.Reflection;
using MivaNix;
using EventArgs = System.EventArgs;
using MivaNix.Meta;
using Cognex.VisionProUI.Implementation.Internal;


namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
	public abstract class PropertyLiaison : ChangedEventBase, IDisposable
	{
		/// <summary>
		/// The flags are distinct bits so one Changed event can carry several of them; SfNextSf
		/// (16) is the next free bit, left for subclass flags.
		/// </summary>
		public const long SfSubject = 1L;
		public const long SfPath = 2L;
		public const long SfIsConnected = 4L;
		public const long SfPropertyDescriptor = 8L;
		protected const long SfNextSf = 16L;

		private object _subject;
		private string _path;
		private object _client;
		/// <summary>
		/// Holds the last IsConnected seen when an SfIsConnected change went out, so watcher events
		/// raise SfIsConnected only when the connection really changes.
		/// </summary>
		private bool _cachedIsConnected;

		protected PropertyWatcher PropertyWatcher;

		protected bool OwnsPropertyWatcher = true;

		//
		//***********************************************************
		//* Protected methods, enumerations, data.
		//***********************************************************
		//

		#region Abstracts

		protected abstract long GetSfClient();
		protected abstract void OnPropertyValueChanged();
		protected abstract void OnPropertyValueSetButNoChangedEventFired(object sender, EventArgs e);
		protected abstract void OnPropertyValueSetFailed(Exception exception);
		protected abstract void OnPropertyValueUpdateQueued(object sender, EventArgs e);
		protected abstract bool CanConvertType(Type t);

		#endregion Abstracts

		/// <summary>
		/// Each setter calls TryToConnect again, so the last reconnect, after Path, is the one that
		/// sees all three values; all three assignments run inside one ChangedEventSuspender scope.
		/// </summary>
		protected PropertyLiaison(object client, object subject, string path)
		{
			using (new ChangedEventSuspender(this))
			{
				Client = client;
				Subject = subject;
				Path = path;
			}
		}

		protected override void OnChanged(ChangedEventArgs eventArgs)
		{
			// Refreshes the cache whenever an event carries the SfIsConnected bit.
			if ((eventArgs.StateFlags & SfIsConnected) == SfIsConnected)
				_cachedIsConnected = IsConnected;

			base.OnChanged(eventArgs);
		}

		protected virtual void OnPropertyDescriptorChanged(bool raiseEvent)
		{
			if (raiseEvent)
				base.OnChanged(SfPropertyDescriptor);
		}

		/// <summary>
		/// The liaison is left disconnected if the watcher throws while being built, has no
		/// PropertyMeta, or has a type that CanConvertType rejects. SfIsConnected is raised on
		/// every call, whether or not the state changed.
		/// </summary>
		protected void TryToConnect()
		{
			using (new ChangedEventSuspender(this))
			{
				PropertyMeta oldPropertyMeta = PropertyMeta;

				if (PropertyWatcher != null)
				{
					// The old watcher is unsubscribed first so its later events cannot reach this
					// liaison.
					PropertyWatcher.Changed -= _propertyWatcher_Changed;
					PropertyWatcher = null;
					OnPropertyDescriptorChanged(false);
				}

				PropertyWatcher watcher = null;

				try
				{
					if (_subject != null)
						watcher = new PropertyWatcher(_subject, _path);
				}
				catch
				{
				}

				if (watcher != null)
				{
					if (watcher.PropertyMeta == null || !CanConvertType(watcher.PropertyMeta.PropertyType.GetNetType()))
						watcher = null;
				}

				PropertyWatcher = watcher;

				if (PropertyWatcher != null)
					PropertyWatcher.Changed += _propertyWatcher_Changed;

				// The descriptor event fires only when Equals says the old and new metadata
				// differ. Going from connected to disconnected compares against null, so it fires.
				OnPropertyDescriptorChanged(!Equals(PropertyMeta, oldPropertyMeta));

				// The freshly connected value reaches the subclass before connection listeners
				// hear of it.
				if (IsConnected)
					OnPropertyValueChanged();

				base.OnChanged(SfIsConnected);
			}
		}

		protected void SimulatePropertyValueChanged()
		{
			OnPropertyValueChanged();
		}

		protected object Client
		{
			get
			{
				return _client;
			}
			set
			{
				if (!StaticUtilities.IsSameReference(value, _client))
				{
					using (new ChangedEventSuspender(this))
					{
						_client = value;
						base.OnChanged(GetSfClient());
						TryToConnect();
					}
				}
			}
		}

		protected internal object PropertyValue
		{
			get
			{
				// Any exception from the read yields null, including the one thrown when there is
				// no watcher, so null can also mean disconnected or unreadable.
				object value = null;

				try
				{
					value = PropertyWatcher.Value;
				}
				catch (Exception)
				{
				}

				return value;
			}
			set
			{
				// A write while there is no watcher is reported through OnPropertyValueSetFailed
				// instead of being thrown.
				if (PropertyWatcher == null)
				{
					OnPropertyValueSetFailed(new System.InvalidOperationException("The property liaison is not connected."));
					return;
				}

				try
				{
					PropertyWatcher.Value = value;
				}
				catch (TargetInvocationException ex)
				{
					// Surfaces the exception thrown by the property's own setter rather than the
					// reflection wrapper around it.
					throw ex.InnerException;
				}
			}
		}

		//
		//***********************************************************
		//* Public members and constructors.
		//***********************************************************
		//

		#region Public Section

		public virtual void Dispose()
		{
			using (new ChangedEventSuspender(this))
			{
				_subject = null;
				_path = "";
				_client = null;

				if (PropertyWatcher != null)
				{
					PropertyWatcher.Changed -= _propertyWatcher_Changed;
					PropertyWatcher = null;
				}

				// -1 has every bit set, so listeners see all flags as changed.
				base.OnChanged(-1L);
			}
		}

		public object Subject
		{
			get
			{
				return _subject;
			}
			set
			{
				if (!StaticUtilities.IsSameReference(value, _subject))
				{
					using (new ChangedEventSuspender(this))
					{
						_subject = value;
						base.OnChanged(SfSubject);
						TryToConnect();
					}
				}
			}
		}

		public string Path
		{
			get
			{
				return _path;
			}
			set
			{
				if (value == null)
					value = string.Empty;

				if (value != _path)
				{
					using (new ChangedEventSuspender(this))
					{
						_path = value;
						base.OnChanged(SfPath);
						TryToConnect();
					}
				}
			}
		}

		public bool IsConnected
		{
			get
			{
				// Needs both a watcher and that watcher's own IsConnected.
				return PropertyWatcher != null && PropertyWatcher.IsConnected;
			}
		}

		public PropertyMeta PropertyMeta
		{
			get
			{
				return (PropertyMeta)PropertyWatcher?.PropertyMeta;
			}
		}

		#endregion Public Section

		internal void SimulatePropertyDescriptorChanged()
		{
			OnPropertyDescriptorChanged(true);
		}

		internal object GetPropertyValue()
		{
			return PropertyValue;
		}

		#region Private Members

		/// <summary>
		/// The order matters: first the descriptor, then the connection transition, then the value,
		/// which is pushed only while connected.
		/// </summary>
		private void _propertyWatcher_Changed(object sender, ChangedEventArgs e)
		{
			// Watcher flag 4: the watched property descriptor changed.
			if (StateFlagExtensions.HasFlag(e.StateFlags, 4L))
				OnPropertyDescriptorChanged(true);

			if (IsConnected != _cachedIsConnected)
				base.OnChanged(SfIsConnected);

			// Watcher flag 8: the watched property value changed.
			if (StateFlagExtensions.HasFlag(e.StateFlags, 8L) && IsConnected)
				OnPropertyValueChanged();
		}

		#endregion Private Members
	}
}
