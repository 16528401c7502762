namespace Cognex.Designer.Devices.Internal
{
	using Cognex.Designer;
	using Cognex.Designer.Core;
	using Cognex.Designer.Core.Internal;
	using Cognex.Designer.Core.Tags;
	using Cognex.Designer.Core.Tags.Internal;
	using System;

	/// <summary>
	/// Implementation of IMemoryTagSource which uses a device address and a path to find the underlying source,
	/// and relays values between it and the owning memory tag.
	/// </summary>
	public class AddressedSource : IMemoryTagSource, IDisposable
	{
		/// <summary>
		/// Default constructor should only be used by devices
		/// </summary>
		public AddressedSource()
		{
			// The reference starts with no register and no address; assigning it here attaches the
			// connect and disconnect handlers, so setting SourceDevice later is enough to follow
			// the device.
			ApplicationComponentReference = new Reference<IApplicationComponent>((IRegister)null);
		}

		/// <summary>
		/// IMemoryTagSource:
		/// Event which is fired when a value is published.
		/// </summary>
		public event EventHandler<ValueChangedEventArgs> HighPriorityValueChanged;

		/// <summary>
		/// IMemoryTagSource:
		/// Event which is fired when a value is published, after HighPriorityValueChanged.
		/// </summary>
		public event EventHandler<ValueChangedEventArgs> LowPriorityValueChanged;

		/// <summary>
		/// IMemoryTagSource:
		/// Event fired when the subscribed source reports a value for the source path.
		/// </summary>
		public event EventHandler SubscriptionValueUpdated;

		/// <summary>
		/// IMemoryTagSource: <para />
		/// Event fired after a value has been set through SetValue.
		/// </summary>
		public event EventHandler TagValueChanged;

		/// <summary>
		/// IMemoryTagSource: <para />
		/// EventHandler to fire when the underlying source value is requested.
		/// Handlers are expected to supply the newest value by calling UpdateValue.
		/// </summary>
		public event EventHandler TagValueRequested;

		/// <summary>
		/// IMemoryTagSource: <para />
		/// Indicates that the underlying device is connected
		/// </summary>
		public bool IsConnected
		{
			get
			{
				// Reads the reference, so after Dispose has nulled it this getter throws instead
				// of returning false.
				return m_ApplicationComponentReference.IsConnected;
			}
		}

		/// <summary>
		/// IMemoryTagSource: <para />
		/// Memory tag which owns this source.
		/// </summary>
		public IMemoryTag Owner
		{
			get
			{
				return m_Owner;
			}
			set
			{
				m_Owner = value;
			}
		}

		/// <summary>
		/// Gets the device which implements IAddressableObject
		/// </summary>
		public IAddressableObject AddressableSource
		{
			get;
			private set;
		}

		/// <summary>
		/// Device of the the address which is being referenced.
		/// </summary>
		public string SourceDevice
		{
			get
			{
				return m_ApplicationComponentReference.Address;
			}

			set
			{
				// Changing the address goes through the existing reference, so the connection
				// handlers stay attached without being re-hooked.
				m_ApplicationComponentReference.Address = value;
			}
		}

		/// <summary>
		/// Path of the address which is being referenced.
		/// </summary>
		public string SourcePath
		{
			get
			{
				return m_SourcePath;
			}
			set
			{
				m_SourcePath = value;
			}
		}

		/// <summary>
		/// Gets the device which implements ISubscribableObject
		/// </summary>
		public ISubscribableObject SubscriptionSource
		{
			get
			{
				return m_Subscription;
			}
		}

		/// <summary>
		/// IDisposable
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Requests the newest value from the handlers, then returns the stored value
		/// </summary>
		public object GetValue()
		{
			// Handlers run synchronously and may call UpdateValue, so the value returned below can
			// be newer than the one held before the request.
			if (TagValueRequested != null)
			{
				TagValueRequested(this, new EventArgs());
			}
			return m_Value;
		}

		/// <summary>
		/// Stores the value, publishes it and reports that the tag value changed.
		/// </summary>
		/// <param name="value"></param>
		public void SetValue(object value)
		{
			// The value is stored before publishing so handlers that call GetValue during the
			// events see the new value.
			m_Value = value;
			PublishValueChanged(value);
			// TagValueChanged fires only on SetValue, never on UpdateValue or on subscription
			// changes, which lets a write be told apart from an incoming value.
			if (TagValueChanged != null)
			{
				TagValueChanged(this, new EventArgs());
			}
		}

		/// <summary>
		/// Stores and publishes the value; a primitive value equal to the stored one is ignored.
		/// </summary>
		/// <param name="value"></param>
		public void UpdateValue(object value)
		{
			if (m_Value != null)
			{
				// Only primitive values are compared; strings, arrays and other objects are always
				// republished, even when equal.
				if (m_Value.GetType().IsPrimitive)
				{
					// Equals on a boxed primitive also compares type, so an int 1 followed by a
					// long 1 is treated as a change and published.
					if (m_Value.Equals(value))
					{
						return;
					}
					else
					{
						m_Value= value;
						PublishValueChanged(value);
						return;
					}
				}
			}
			// A null stored value or a non-primitive one always gets replaced and published,
			// including null replacing null.
			m_Value = value;
			PublishValueChanged(value);
		}

		/// <summary>
		/// IDisposable boilerplate
		/// </summary>
		/// <param name="disposing"></param>
		protected virtual void Dispose(bool disposing)
		{
			if (!m_disposed)
			{
				if (disposing)
				{
					if (m_ApplicationComponentReference != null)
					{
						m_ApplicationComponentReference.Dispose();
					}
					// Clearing through the properties detaches the connection and value-change
					// handlers, so the device no longer calls into a disposed source.
					ApplicationComponentReference = null;
					SourceSubscription = null;
				}
				m_disposed = true;
			}
		}
        /// <summary>
        /// IApplicationComponent associated with the SourceDevice address
        /// </summary>
        private Reference<IApplicationComponent> m_ApplicationComponentReference;

		/// <summary>
		/// ISubscribableObject associated with the SourceDevice address.
		/// Monitored for value changes of the source path.
		/// </summary>
		private ISubscribableObject m_Subscription;

		/// <summary>
		/// Holds whether this object has been disposed
		/// </summary>
		private bool m_disposed = false;

		/// <summary>
		/// Value to send back if someone asks
		/// </summary>
		private object m_Value;

		#region properties 
		/// <summary>
		/// Memory tag which owns this source.
		/// </summary>
		private IMemoryTag m_Owner;

		/// <summary>
		/// Holds the path of the referenced address
		/// </summary>
		private string m_SourcePath;

		/// <summary>
		/// Reference to the device; attaches to its connection events
		/// </summary>
		private Reference<IApplicationComponent> ApplicationComponentReference
		{
			get
			{
				return m_ApplicationComponentReference;
			}
			set
			{
				// Reassigning the same reference returns early so the handlers are not attached
				// twice.
				if (m_ApplicationComponentReference == value)
				{
					return;
				}
				if (m_ApplicationComponentReference != null)
				{
					m_ApplicationComponentReference.Connected -= MDevice_Connected;
					m_ApplicationComponentReference.Disconnected -= MDevice_Disconnected;
				}
				m_ApplicationComponentReference = value;
				if (m_ApplicationComponentReference != null)
				{
					m_ApplicationComponentReference.Connected += MDevice_Connected;
					m_ApplicationComponentReference.Disconnected += MDevice_Disconnected;
				}
			}
		}
		#endregion properties 

		#region connections
		/// <summary>
		/// Sets up source subscription
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MDevice_Connected(object sender, EventArgs e)
		{
			// Both casts may yield null when the device source does not implement that interface;
			// the subscription setter tolerates null.
			AddressableSource = m_ApplicationComponentReference.Source as IAddressableObject;
			SourceSubscription = m_ApplicationComponentReference.Source as ISubscribableObject;
		}

		/// <summary>
		/// Removes source subscription
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MDevice_Disconnected(object sender, EventArgs e)
		{
			AddressableSource = null;
			SourceSubscription = null;
		}
		#endregion connections
		#region subscriptions

		/// <summary>
		/// Subscribe to the source
		/// </summary>
		private ISubscribableObject SourceSubscription
		{
			get
			{
				return m_Subscription;
			}
			set
			{
				// The same subscription is not re-hooked on a repeated connect, so each value
				// change is handled once.
				if (m_Subscription != value)
				{
					if (m_Subscription != null)
					{
						m_Subscription.ValueChanged -= Subscription_ValueChanged;
					}
					m_Subscription = value;
					if (m_Subscription != null)
					{
						m_Subscription.ValueChanged += Subscription_ValueChanged;
					}

				}
			}
		}

		/// <summary>
		/// Stores and publishes the value when the changed path is our source path
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Subscription_ValueChanged(object sender, SubscriptionValueChangeEventArgs e)
		{
			// Paths match ignoring case; changes for any other path on the same device are
			// ignored.
			if (string.Compare(e.Path, SourcePath, StringComparison.OrdinalIgnoreCase) == 0)
			{
				// A subscription value is stored and published without the primitive equality
				// check UpdateValue makes.
				m_Value = e.Value;
				PublishValueChanged(e.Value);
				if (SubscriptionValueUpdated != null)
				{
					SubscriptionValueUpdated(this, EventArgs.Empty);
				} 
			}
		}

		#endregion subscriptions
		#region publishers
		/// <summary>
		/// High-priority handlers always run before low-priority ones, each getting its own event
		/// args instance.
		/// </summary>
		private void PublishValueChanged(object value)
		{
			if (HighPriorityValueChanged != null)
			{
				HighPriorityValueChanged(this, new ValueChangedEventArgs(value));
			}
			if (LowPriorityValueChanged != null)
			{
				LowPriorityValueChanged(this, new ValueChangedEventArgs(value));
			}
		}
		#endregion publishers
	}
}
