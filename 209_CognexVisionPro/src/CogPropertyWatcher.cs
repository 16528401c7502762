using System;
using System.Runtime.Remoting.Messaging;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.Serialization;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	/// <summary>
	/// A cached subject/path pair. This class supports caching PropertyDescriptors.
	/// </summary>
	[Serializable()]
	public class CogPropertyWatcher : CogSerializableChangedEventBase,
		IDisposable, IDeserializationCallback
	{
		#region State Management Members (post-serialization update in: SfNextSf)

		private bool _IsDisposed;

		/// <summary>
		/// Sf0 matches SfSubject; the flags below double each time, ending at SfNextSf = 64 for
		/// derived classes.
		/// </summary>
		private const long Sf0 = 1;

		/// <summary>Gets or sets the subject whose properties are being watched. When the subject is
		/// changed, the Changed event is raised and the PropertyWatchers is reconnected.</summary>
		/// <seealso cref="Path"/>
		public const long SfSubject = 1;
		private object _Subject;

		/// <summary>Gets or sets the path to the watched property.  When the path is changed, the
		/// Changed event is raised and the PropertyWatchers is reconnected.</summary>
		/// <seealso cref="Subject"/>
		public const long SfPath = 2;
		private string _Path;

		/// <summary>The object that holds the watched property.</summary>
		/// <seealso cref="Subject"/>
		/// <seealso cref="Path"/>
		[NonSerialized]
		private object _Source;

		[NonSerialized]
		private Type _SourceType;

		[NonSerialized]
		private Exception _SourceException;

		[NonSerialized]
		private string _PropertyName;

		[NonSerialized]
		private string _SourcePath;

		/// <summary>Gets the property descriptor for the watched property.</summary>
		[NonSerialized]
		private System.ComponentModel.PropertyDescriptor _PropertyDescriptor;
		public const long SfPropertyDescriptor = 4;

		/// <summary>Watches the path leading to the source object.</summary>
		[NonSerialized]
		private CogPropertyWatcher _SourceWatcher;

		[NonSerialized]
		private bool _cachedIsConnected;

		/// <summary>Gets or sets the value the property identified by Subject and Path.</summary>
		/// <seealso cref="Subject"/>
		/// <seealso cref="Path"/>
		public const long SfValue = 8;

		public const long SfOptimizeIneffectiveChanges = 16;
		private bool _OptimizeIneffectiveChanges = true;

		public const long SfIsConnected = 32;

		protected new const long SfNextSf = 64;
		/// <summary>
		/// True until OnDeserialization runs once, so repeated deserialization callbacks do not
		/// reconnect a second time.
		/// </summary>
		[NonSerialized]
		private bool mNeedsInitialize = true;

		#endregion State Management Members

		#region Public members

		/// <summary>Create a new uninitialized cache.</summary>
		public CogPropertyWatcher()
		{
		}

		/// <summary>Create a cache and initialize it with a subject and path.</summary>
		public CogPropertyWatcher(object subject, string path)
			: this(subject, path, false)
		{
		}

		/// <summary>Create a cache and initialize it with a subject and path and control deserialization.</summary>
		public CogPropertyWatcher(object subject, string path, bool deserializing)
		{
			_Subject = subject;
			_Path = path;

			// if the path is the empty string we short circuit the call to parse path
			// to avoid an exception that will be thrown from CogToolTerminals.SplitPath()
			if (!String.IsNullOrEmpty(path))
				ParsePath();

			// Connect runs even when the path is empty; with no property name it only clears the
			// source.
			Connect(deserializing);

			// Construction counts as the starting state, so flags raised while connecting are not
			// reported as pending changes.
			this.HasChanged = false;
		}

		/// <summary> This is a copy constuctor</summary>
		public CogPropertyWatcher(CogPropertyWatcher other) : this(other._Subject, other._Path)
		{
		}

		protected CogPropertyWatcher(SerializationInfo info,
									 StreamingContext context)
									  : base(info, context)
		{
		}

		/// <summary>Returns a string representation of this object.</summary>
		public override string ToString()
		{
			return _Path;
		}

		/// <summary>Raised when the object is disposed.</summary>
		public event System.EventHandler Disposed;

		/// <summary>Raises the Disposed event.</summary>
		protected void OnDisposed()
		{
			if (Disposed != null)
				Disposed(this, System.EventArgs.Empty);
		}

		public delegate void PropertyValueRejectedEventHandler(object sender, PropertyValueRejectedEventArgs e);
		public event PropertyValueRejectedEventHandler PropertyValueRejected;
		protected void OnPropertyValueRejected(object sender, PropertyValueRejectedEventArgs e)
		{
			if (PropertyValueRejected != null)
				PropertyValueRejected(sender, e);
		}

		public delegate void PropertyValueSetButNoChangedEventFiredEventHandler(object sender, EventArgs e);
		public event EventHandler PropertyValueSetButNoChangedEventFired;
		protected void OnPropertyValueSetButNoChangedEventFired(object sender, EventArgs e)
		{
			if (PropertyValueSetButNoChangedEventFired != null)
				PropertyValueSetButNoChangedEventFired(sender, e);
		}

		#endregion Public members

		#region Public properties

		/// <summary>
		/// Gets or sets the subject whose properties are being watched. When the subject is
		/// changed, the Changed event is raised and the PropertyWatchers is reconnected.
		/// </summary>
		/// <seealso cref="Path"/>
		public object Subject
		{
			get
			{
				return _Subject;
			}
			set
			{
				// Reference comparison only: assigning an equal but different object still
				// reconnects. Turning the optimization off forces a reconnect even for the same
				// object.
				if (!OptimizeIneffectiveChanges || value != _Subject)
				{
					SuspendChangedEvent();
					try
					{
						_Subject = value;
						// The Subject flag is raised before reconnecting so it is batched with the
						// Value and connection flags that Connect raises, all released together in
						// the finally block.
						OnChanged(SfSubject);
						Connect();
					}
					finally
					{
						ResumeAndRaiseChangedEvent();
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the path to the watched property.  When the path is changed, the
		/// Changed event is raised and the PropertyWatchers is reconnected.
		/// </summary>
		/// <seealso cref="Subject"/>
		public string Path
		{
			get
			{
				return _Path;
			}
			set
			{
				// Unlike Subject, the path check ignores OptimizeIneffectiveChanges, so setting
				// the same path never reparses.
				if (value != _Path)
				{
					SuspendChangedEvent();
					try
					{
						_Path = value;
						OnChanged(SfPath);
						// ParsePath must run before Connect, because Connect decides from the
						// parsed property name and source path whether a chained watcher is
						// needed.
						if (String.IsNullOrEmpty(_Path))
						{
							_PropertyName = null;
							_SourcePath = null;
						}
						else
							ParsePath();
						Connect();
					}
					finally
					{
						ResumeAndRaiseChangedEvent();
					}
				}
			}
		}

		/// <summary>Gets or sets the value the property identified by Subject and Path.</summary>
		/// <seealso cref="Subject"/>
		/// <seealso cref="Path"/>
		public object Value
		{
			get
			{
				CheckValid();
				// For a cast segment, the value is read from the first ancestor that is not a
				// cast, because a cast does not hold its own object.
				return _PropertyDescriptor.GetValue(this.GetSourceOfNonCastAncestor());
			}
			set
			{
				CheckValid();
				if (_OptimizeIneffectiveChanges)
				{
					object _OldValue = _PropertyDescriptor.GetValue(GetSourceOfNonCastAncestor());
					// Identical references, or two nulls, are treated as no change and no set is
					// made.
					if (value == _OldValue)
						return;

					// Boxed value types are never the same reference, so they are compared with
					// Equals; for example, a boxed 3 replacing another boxed 3 is skipped.
					if (value != null && value.GetType().IsValueType &&
						_OldValue != null && _OldValue.GetType().IsValueType &&
						value.Equals(_OldValue))
							return;
				}

				_PropertyDescriptor.SetValue(GetSourceOfNonCastAncestor(), value);
			}
		}

		/// <summary>Returns true if the Subject and Path point to something valid.</summary>
		/// <seealso cref="Subject"/>
		/// <seealso cref="Path"/>
		public bool IsConnected
		{
			get
			{
				// Connection requires a source, a resolved descriptor, and a connected chain of
				// parent watchers all the way up to the subject.
				return
					this.GetSourceOfNonCastAncestor() != null &&
					_PropertyDescriptor != null &&
					(_SourceWatcher == null || _SourceWatcher.IsConnected);
			}
		}

		public System.ComponentModel.PropertyDescriptor PropertyDescriptor
		{
			get
			{
				return (_PropertyDescriptor);
			}
		}

		public bool IsDisposed
		{
			get
			{
				return (_IsDisposed);
			}
		}

		public bool OptimizeIneffectiveChanges
		{
			get
			{
				return _OptimizeIneffectiveChanges;
			}
			set
			{
				_OptimizeIneffectiveChanges = value;
				// The setting is pushed down the chain so every segment of a dotted path uses the
				// same comparison rules.
				if (_SourceWatcher != null)
					_SourceWatcher.OptimizeIneffectiveChanges = value;
				this.OnChanged(SfOptimizeIneffectiveChanges);
			}
		}

		#endregion Public properties

		#region Public Methods

		/// <summary>Sets the Subject and Path simultaneously.</summary>
		/// <param name="subject">A non-null object value.</param>
		/// <param name="path">A non-empty path string.</param>
		/// <seealso cref="Subject"/>
		/// <seealso cref="Path"/>
		public void Attach(object subject, string path)
		{
			// Suspending here merges both reconnects into one Changed notification instead of one
			// per property.
			SuspendChangedEvent();
			try
			{
				Subject = subject;
				Path = path;
			}
			finally
			{
				ResumeAndRaiseChangedEvent();
			}
		}
		#endregion Public Methods

		#region Event dispatchers

		/// <summary>
		/// catch events of interest before passing them up to the base class
		/// </summary>
		/// <param name="eventArgs">information on the raised event</param>
		protected override void OnChanged(CogChangedEventArgs eventArgs)
		{
			// do special processing for things that we are expecting, to make sure they don't
			// show up as PropertyValueSetButNoChangedEventFired
			if (_ExpectingChagnedEvent)
			{
				// Only a Value flag ends the wait; other flags raised during the set do not count
				// as confirming it.
				if ((eventArgs.StateFlags & CogPropertyWatcher.SfValue) > 0)
				{
					_GotExpectedChagnedEvent = true;
					_ExpectingChagnedEvent = false;
				}
			}

			base.OnChanged(eventArgs);
		}

		#endregion Event dispatchers

		#region Implementation members

		[NonSerialized]
		private bool _ExpectingChagnedEvent;
		[NonSerialized]
		private bool _GotExpectedChagnedEvent;

		private void ParsePath()
		{
			// The path is split into segments; the last is the property read on the source and the
			// rest form the source path, watched by a child watcher.
			string[] arguments = CogToolTerminals.SplitPath(_Path);
			if (arguments.Length == 1)
			{
				_PropertyName = arguments[0];
				_SourcePath = null;
			}
			else
			{
				_PropertyName = arguments[arguments.Length - 1];
				// Blanking the last segment before joining yields the path of the parent object; a
				// single-segment path has no parent and reads straight from the subject.
				arguments[arguments.Length - 1] = "";
				_SourcePath = CogToolTerminals.ConcatPath(arguments);
			}
		}

		private void DisconnectSourceWatcher()
		{
			if (_SourceWatcher != null)
			{
				_SourceWatcher.Changed -= new CogChangedEventHandler(_SourceWatcher_Changed);
				// Clearing the child's subject detaches its own value-change hooks and its
				// children before the reference is dropped.
				_SourceWatcher.Subject = null;
				_SourceWatcher = null;
			}
		}

		private void DisconnectValueChanged()
		{
			// Removal needs the same source and descriptor that were used in AddValueChanged, so
			// it must run before either is replaced.
			if ((_Source != null) && (_PropertyDescriptor != null))
				_PropertyDescriptor.RemoveValueChanged(_Source, new System.EventHandler(_PropertyDescriptor_ValueChanged));
		}

		private void Connect()
		{
			Connect(false);
		}
		private void Connect(bool deserializing)
		{
			// Any previous chain is torn down first, so a reconnect never leaves two child
			// watchers subscribed.
			DisconnectSourceWatcher();
			_SourceException = null;
			if ((_Subject == null) || (_PropertyName == null))
			{
				SetSource(null);
				return;
			}
			if (_SourcePath != null)
			{
				// The child watcher resolves the parent object from the same subject; this watcher
				// follows its Value flag to pick up a replaced parent.
				_SourceWatcher = new CogPropertyWatcher(_Subject, _SourcePath, deserializing);
				_SourceWatcher.OptimizeIneffectiveChanges = this._OptimizeIneffectiveChanges;
				_SourceWatcher.Changed += new CogChangedEventHandler(_SourceWatcher_Changed);
				object source = null;
				try
				{
					source = _SourceWatcher.Value;
				}
				catch (Exception x)
				{
					// A failure reading the parent is kept and rethrown by CheckValid on the next
					// access rather than thrown from Connect.
					_SourceException = x;
				}
				SetSource(source);
				return;
			}

			// let the subject finish its own deserialization first
			if (deserializing)
			{
				// A subject still being deserialized may not yet have its state, so its callback
				// is run before properties are resolved on it.
				IDeserializationCallback callback = _Subject as IDeserializationCallback;
				if (callback != null)
				{
					callback.OnDeserialization(this);
				}
			}

			SetSource(_Subject);
		}

		protected object GetSourceOfNonCastAncestor()
		{
			//if this is a cast, we need to find the first non cast ancestor
			//and return the value of that one
			if (CogToolTerminals.IsFormattedAsCast(_PropertyName))
			{
				// IFF we have an ancestor, and it's not a cast
				if (this._SourceWatcher != null)
					return this._SourceWatcher.GetSourceOfNonCastAncestor();
				else return this._Source;
			}
			else return this._Source;
		}

		/// <summary>Throws if the Subject and Path don't point to something valid.</summary>
		private void CheckValid()
		{
			if ((_Path == null) || (_Path == ""))
				throw new System.InvalidOperationException("Unable to access a property value because no Path was supplied.");
			if (_Subject == null)
				throw new System.InvalidOperationException("Unable to access '" + _Path + "' because no Subject was supplied.");
			if (_SourceException != null)
				throw _SourceException;
			if (_SourcePath != null && _SourcePath != "" && GetSourceOfNonCastAncestor() == null)
				throw new System.InvalidOperationException("Unable to access '" + _Path + "' because '" + _SourcePath + "' is Nothing.");
			if (_PropertyDescriptor == null)
				throw new System.InvalidOperationException("Unable to access '" + _Path + "' because '" + _PropertyName + "' is invalid.");
		}

		/// <summary>Sets a new source for the property value.</summary>
		private void SetSource(object source)
		{
			SuspendChangedEvent();
			try
			{
				DisconnectValueChanged();
				_Source = source;
				// With no source object, the type still comes from the parent's descriptor, so the
				// descriptor can stay resolved while the parent value is null.
				if (_Source != null)
					_SourceType = _Source.GetType();
				else if ((_SourceWatcher != null) && (_SourceWatcher.PropertyDescriptor != null))
					_SourceType = _SourceWatcher.PropertyDescriptor.PropertyType;
				else {
					_SourceType = null;
					_PropertyDescriptor = null;
				}

				if (_PropertyName == null)
					_PropertyDescriptor = null;
				else if (_SourceType != null)
				{
					// The descriptor is rebuilt only when the source type or name differs, so
					// replacing the source with another of the same type keeps the cached
					// descriptor.
					if (_PropertyDescriptor == null || _PropertyDescriptor.ComponentType != _SourceType || _PropertyDescriptor.DisplayName != _PropertyName)
					{
						_PropertyDescriptor = null;
						string propertyName;
						if (CogToolTerminals.IsFormattedAsIndexedProperty(_PropertyName))
						{
							propertyName = CogToolTerminals.GetIndexedPropertyName(_PropertyName);
						}
						else if (CogToolTerminals.IsFormattedAsMethod(_PropertyName))
						{
							propertyName = CogToolTerminals.GetMethodName(_PropertyName);
						}
						else
						{
							propertyName = _PropertyName;
						}

						if (CogToolTerminals.IsFormattedAsIndexedProperty(_PropertyName))
						{
							PropertyInfo[] propertyInfos = _SourceType.GetProperties();
							PropertyInfo foundProperty = null;
							foreach (PropertyInfo propertyInfo in propertyInfos)
							{
								if (propertyInfo.Name == propertyName && propertyInfo.GetIndexParameters().Length == 1)
								{
									var indexValue = CogToolTerminals.GetIndexedPropertyArgument(_PropertyName);
									// The index argument type must match the indexer parameter: an
									// int argument picks an int indexer, a string argument a
									// string indexer.
									if ((propertyInfo.GetIndexParameters()[0].ParameterType == typeof(int) && indexValue is int) ||
										(propertyInfo.GetIndexParameters()[0].ParameterType == typeof(string) && indexValue is string))
									{
										foundProperty = propertyInfo;
										break;
									}
								}
							}

							if (foundProperty != null)
							{
								_PropertyDescriptor = new CogIndexedPropertyDescriptor(foundProperty, _SourceType, new object[] { CogToolTerminals.GetIndexedPropertyArgument(_PropertyName) });
							}
						}
						else if (CogToolTerminals.IsFormattedAsMethod(_PropertyName))
						{
							MethodInfo[] methodInfos = _SourceType.GetMethods();
							MethodInfo foundMethod = null;
							foreach (MethodInfo methodInfo in methodInfos)
							{
								// Only parameterless methods match, because the segment supplies
								// no arguments.
								if (methodInfo.Name == propertyName && methodInfo.GetParameters().Length == 0)
							    {
									foundMethod = methodInfo;
									break;
								}
							}

							if (foundMethod != null)
							{
							    _PropertyDescriptor = new CogMethodDescriptor(foundMethod.Name, foundMethod, null, null, null, _SourceType);
							}
						}
						else
						{
							if (CogToolTerminals.IsFormattedAsCast(_PropertyName))
							{
								try
								{
									// Type resolution can throw for an unknown type name; the
									// error is stored and rethrown from CheckValid instead of
									// ending the update.
									_PropertyDescriptor = new CogTypeDescriptor(CogTypeResolveUtils.ResolveType(CogToolTerminals.GetCastExpressionDestinationTypeName(_PropertyName)),
										_SourceWatcher != null ? _SourceWatcher._PropertyDescriptor : null);
								}
								catch (Exception x)
								{
									_SourceException = x;
								}
							}
							else
							{
								PropertyInfo propertyInfo = _SourceType.GetProperty(propertyName);
								if (propertyInfo != null)
								{
									_PropertyDescriptor = new CogPropertyDescriptor(propertyInfo, _SourceType);
								}
							}
						}

						// fall back to the type descriptor's properties, matched by display name
						if (_PropertyDescriptor == null && _Source != null)
						{
							PropertyDescriptorCollection propertyDescriptors = TypeDescriptor.GetProperties(_Source);
							foreach (PropertyDescriptor IndividualPropertyDescriptor in propertyDescriptors)
							{
								if (IndividualPropertyDescriptor.DisplayName == _PropertyName)
								{
									_PropertyDescriptor = IndividualPropertyDescriptor;
									break;
								}
							}
						}

                        // The descriptor flag is raised when a lookup is made, even if it found
                        // nothing.
                        OnChanged(SfPropertyDescriptor);
					}
					if (_PropertyDescriptor != null && _Source != null)
					{
						// Re-subscribing here pairs with DisconnectValueChanged at the start,
						// keeping exactly one handler on the current source.
						_PropertyDescriptor.AddValueChanged(_Source, new System.EventHandler(_PropertyDescriptor_ValueChanged));
					}
				}
				// Any change of source may change the value, so the Value flag is raised on every
				// call.
				OnChanged(SfValue);
			}
			finally
			{
				// The connection flag is checked in finally so it is raised only when the state
				// actually flips, even if resolution threw.
				bool newValue = this.IsConnected;
				if (this._cachedIsConnected != newValue)
				{
					this._cachedIsConnected = newValue;
					this.OnChanged(SfIsConnected);
				}
				ResumeAndRaiseChangedEvent();
			}
		}

		private void _PropertyDescriptor_ValueChanged(object sender, EventArgs e)
		{
			OnChanged(SfValue);
		}

		private void _SourceWatcher_Changed(object sender, CogChangedEventArgs e)
		{
			if ((e.StateFlags & SfValue) != 0)
			{
				_SourceException = null;
				object source = null;
				try
				{
					source = _SourceWatcher.Value;
				}
				catch (Exception x)
				{
					_SourceException = x;
				}
				if (this.OptimizeIneffectiveChanges)
				{
					// Same rules as the Value setter: an unchanged parent object skips the
					// reconnect; boxed value types compare by Equals.
					if (source == _Source)
						return;
					if (source != null && source.GetType().IsValueType &&
						_Source != null && _Source.GetType().IsValueType &&
						source.Equals(_Source))
						return;
				}

				SetSource(source);
			}
		}

		#endregion Implementation members

		#region CogControlBinder Hooks

		public void PropertyValueUpdate(object[] args)
		{
			// Unpacks an argument array, so the order must be value, control type, control
			// converter, property converter, target type, queued flag.
			PropertyValueUpdate(	args[0],	// object value, 
									(Type)args[1],
									(ICogControlValueConverter)args[2],
									(ICogPropertyValueConverter)args[3],
									(Type)args[4],
									(bool)args[5]);
		}

		public void PropertyValueUpdate( object value,
										 Type controlValueType,
										 ICogControlValueConverter controlValueConverter,
										 ICogPropertyValueConverter propertyValueConverter,
										 Type propertyDescriptorTargetType,
										 bool wasQueued)
		{
			if (_IsDisposed)
				return;

			// this way it will never be left on
			try
			{
				Type originalType = controlValueType;

				// perform the necessary steps to convert from control type to property type
				if (controlValueConverter != null)
				{
					// The control converter runs first, turning the control value back toward the
					// primary type; an adapter also reports which type that value now has.
					value = controlValueConverter.ConvertBack(value);
					ICogControlValueAdapter adapter = controlValueConverter as ICogControlValueAdapter;
					// special step for moving to primary types if the ControlValueConverter is participating
					if (adapter != null)
						originalType = adapter.UnadaptedType;
				}

				// primary types - to - model types via property value converter if present.  Then move to the specified type.
				if (propertyValueConverter != null)
				{
					value = CogTypeConvertUtils.ConvertValue(value, originalType, propertyValueConverter.TargetType);
					value = propertyValueConverter.ProcessSetPropertyValue(value);
					originalType = propertyValueConverter.PropertyType;
				}

				// The final conversion always targets the descriptor's property type, so a
				// disconnected watcher throws here and is reported as a rejection.
				value = CogTypeConvertUtils.ConvertValue(value,
										 originalType,
										 this.PropertyDescriptor.PropertyType
										);

				// Set before the write so OnChanged can see the Value flag raised during the set
				// and mark it received.
				this._ExpectingChagnedEvent = true;
				this._GotExpectedChagnedEvent = false;

				this.Value = value;
			}
			catch (System.Reflection.TargetInvocationException tie)
			{
				// Reflection wraps setter exceptions, so the inner exception is reported to give
				// the setter's own error.
				OnPropertyValueRejected(this, new PropertyValueRejectedEventArgs(tie.InnerException));
				this._GotExpectedChagnedEvent = true;	// to prvent other event from firing
			}
			catch (Exception x)
			{
				OnPropertyValueRejected(this, new PropertyValueRejectedEventArgs(x));
				this._GotExpectedChagnedEvent = true;	// to prvent other event from firing
			}
			finally
			{
				// A set that raised no Value flag, including one skipped as unchanged, is reported
				// through this event.
				if (!_GotExpectedChagnedEvent)
					OnPropertyValueSetButNoChangedEventFired(this, new EventArgs());
				_ExpectingChagnedEvent = false;
			}

		}
		#endregion CogControlBinder Hooks

		#region IDisposable Members
		/// <summary>
		/// Dispose all resources
		/// </summary>
		virtual public void Dispose()
		{
			_IsDisposed = true;
			// Listeners are notified before the references are cleared, so handlers can still read
			// Subject and Path.
			OnDisposed();

			DisconnectSourceWatcher();
			DisconnectValueChanged();
			_Subject = null;
			_Path = null;
			_Source = null;
			_SourceType = null;
			_SourceException = null;
			_PropertyName = null;
			_SourcePath = null;
			_PropertyDescriptor = null;
			_SourceWatcher = null;
		}
		#endregion

		#region IDeserializationCallback Members
		public void OnDeserialization(object sender)
		{
			if (mNeedsInitialize)
			{
				if (!string.IsNullOrEmpty(_Path))
				{
					// we're doing deserialization here so we need to strip off cross domain assembly information
					// that can hang around from a VB6 launch point.
					_Path = CogToolTerminals.RemoveExtraAssemblyInfoFromPath(_Path);
					ParsePath();
				}
				Connect(true);
				HasChanged = false;
				mNeedsInitialize = false;
			}
		}
		#endregion
	}
}
