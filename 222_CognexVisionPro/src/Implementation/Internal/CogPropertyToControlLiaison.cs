using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Implementation.Internal
{
	/// <summary>
	/// 	<para>
	/// 		<see cref="Cognex.VisionPro.Implementation.Internal.CogPropertyToControlLiaison">CogPropertyToControlLiaison</see>
	/// 		maintains a single connection between a control and a property on another object.
	/// 	</para>
	/// 	<para>
	/// 	Two member variables provide a mechanism for interpreting values that were read from the control or the object's
	/// 	property in such a way that the interpreted value will make sense in the counterpart.
	/// 	</para>
	/// 	<para>
	/// 	A <see cref="Cognex.VisionPro.Implementation.ICogControlValueConverter">ControlValueConverter</see> member variable can
	/// 	be set to convert the value that was read from the control into a value that can be written back to the control.
	/// 	</para>
	/// 	<para>
	/// 	A <see cref="Cognex.VisionPro.Implementation.ICogPropertyValueConverter">PropertyValueConverter</see> member variable
	/// 	can be set to convert the value that was read from the Object.Property into a value that can be written back to the
	/// 	Object.Property.
	/// 	</para>
	/// </summary>
	public partial class CogPropertyToControlLiaison
		: CogPropertyLiaison
	{
		/// <summary>
		/// 	The first state flag mask used by this class.
		/// </summary>
		new private const long Sf0 = 16;

		/// <summary>
		/// 	The mask for the <see cref="Control">Control</see> property.
		/// </summary>
		public const long SfControl = Cognex.VisionPro.Implementation.Internal.CogPropertyToControlLiaison.Sf0;

		/// <summary>
		/// 	The mask for the <see cref="PropertyValueConverter">PropertyValueConverter</see> property.
		/// </summary>
		public const long SfPropertyValueConverter = Sf0 << 1;

		/// <summary>
		/// 	The mask for the <see cref="ControlValueConverter">ControlValueConverter</see> property.
		/// </summary>
		public const long SfControlValueConverter = Sf0 << 2;

		/// <summary>
		/// 	Used by derived classes as the starting point for building their own state flag masks.
		/// </summary>
		new protected const long SfNextSf = Sf0 << 3;

		private ICogPropertyLiaisonControl _controlProxy = null;
		private ICogPropertyValueConverter _propertyValueConverter = null;
		private ICogControlValueConverter _controlValueConverter = null;
		private ErrorProvider _errorProvider = null;
		private bool _enableDelegateQueuing = false;
		private bool _subjectInUse = false;
		private CogSubjectInUseModeConstants _subjectInUseMode;
		/// <summary>
		/// Both queues stay null until a caller assigns them.
		/// </summary>
		private Queue _delegateQueue = null;
		private Queue _loopSafeDelegateQueue = null;
		private bool _forceDisabled = false;
		private bool _forceReadOnly = false;

		/// <summary>
		/// 	Initializes a new instance of a
		/// 	<see cref="Cognex.VisionPro.Implementation.Internal.CogPropertyToControlLiaison">CogPropertyToControlLiaison</see>
		/// 	with just the <paramref name="control">Control</paramref> set.
		/// </summary>
		/// <param name="control">
		/// 	Control that is to be liaisoned with a property on a VisionPro object.
		/// </param>
		public CogPropertyToControlLiaison(Control control) : this(control, null, "")
		{
		}

		/// <summary>
		/// 	Initializes a new instance of a
		/// 	<see cref="Cognex.VisionPro.Implementation.Internal.CogPropertyToControlLiaison">CogPropertyToControlLiaison</see>
		/// 	with the <paramref name="control">Control</paramref>, the
		/// 	<paramref name="subject">Subject</paramref>, and the
		/// 	<paramref name="path">PropertyPath</paramref> set.
		/// </summary>
		/// <param name="control">
		/// 	Control that is to be liaisoned with a property on a VisionPro object.
		/// </param>
		/// <param name="subject">
		/// 	The subject of a transaction.
		/// </param>
		/// <param name="path">
		/// 	The path to a property's value within the subject.
		/// </param>
		public CogPropertyToControlLiaison(Control control, object subject, string path) : this(control, subject, path, false)
		{
		}

		/// <summary>
		/// Connects the control to the property described by an existing property watcher.
		/// </summary>
		/// <param name="control">Control that is to be liaisoned with the watched property.</param>
		/// <param name="wtch">Property watcher that describes the subject and the property.</param>
		/// <param name="errorProvider">ErrorProvider instance used to display rejected values.</param>
		public CogPropertyToControlLiaison(Control control, CogPropertyWatcher wtch, ErrorProvider errorProvider)
			: this(control, wtch.Subject, "", errorProvider)
		{
			// The watcher is supplied by the caller, so it is marked as not owned by this liaison.
			_ownsPropertyWatcher = false;

			//	Special case to handle ComboBoxes with Boolean properties
			//	Builds converter to map True/False index values as necessary
			if ((Control is ComboBox) && (wtch.PropertyDescriptor.PropertyType == typeof(bool)))
			{
				// The field is set directly, so neither TryToConnect nor a Changed event from the
				// setter runs. It must be set before the connect call below so the connection uses
				// it.
				_propertyValueConverter = new CogBoolToIntValueConverter();
			}
			SpecialThreadSafeTryToConnect(wtch);
		}

		/// <summary>
		/// 	Initializes a new instance of a
		/// 	<see cref="Cognex.VisionPro.Implementation.Internal.CogPropertyToControlLiaison">CogPropertyToControlLiaison</see>
		/// 	with the <paramref name="control">Control</paramref>, the
		/// 	<paramref name="subject">Subject</paramref>, the
		/// 	<paramref name="path">PropertyPath</paramref>, and the
		/// 	<paramref name="errorProvider">ErrorProvider</paramref> set.
		/// </summary>
		/// <param name="control">
		/// 	Control that is to be liaisoned with a property path on a VisionPro object.
		/// </param>
		/// <param name="subject">
		/// 	The subject of a transaction.
		/// </param>
		/// <param name="path">
		/// 	The path to a property's value within the subject.
		/// </param>
		/// <param name="errorProvider">
		/// 	ErrorProvider instance to display
		/// 	any exceptions when trying to set the <paramref name="control">Control</paramref>'s value.
		/// </param>
		public CogPropertyToControlLiaison(Control control, object subject, string path, ErrorProvider errorProvider) : this(control, subject, path)
		{
			_errorProvider = errorProvider;
		}

		/// <summary>
		/// The changed event used by CogProperty liaison to convey state changes from the property or control
		/// </summary>
		readonly private CogValuePropagationMonitor _changedEventPropagator = new CogValuePropagationMonitor();

		/// <summary>
		/// 	Base constructor.
		/// </summary>
		/// <param name="control">
		/// 	Control that is to be liaisoned with a property path on a VisionPro object.
		/// </param>
		/// <param name="subject">
		/// 	The subject of a transaction.
		/// </param>
		/// <param name="path">
		/// 	The path to a property's value within the subject.
		/// </param>
		/// <param name="allowNullControl">
		/// 	Derived classes may call this constructor and allow the <paramref name="control"></paramref> to be null.
		/// 	In this case, you must take care of the converter setting yourself.
		/// </param>
		protected CogPropertyToControlLiaison(Control control, object subject, string path, bool allowNullControl) : base(control, subject, path)
		{
			// Only derived classes that pass allowNullControl may have a null control; the public
			// constructors always pass false.
			if (control == null && (allowNullControl == false))
			{
				throw new ArgumentNullException();
			}
			//  set up some default converters
			if (control is RadioButton)
			{
				// bitsToSetMask = 0, bitsToClearMask = 0, boolMode = false.
				PropertyValueConverter = new CogRadioButtonValueConverter(false, 0, 0, 0,
					new CogRadioButtonValueConverter.QueryPropertyValueDelegate(GetPropertyValue));
			}
			else
			{
				_propertyValueConverter = null;
			}
		}

		/// <summary>
		/// 	Used internally to cast the
		/// 	<see cref="Cognex.VisionPro.CogPropertyLiaison.Client">Client</see> property to a C# Control.
		/// </summary>
		public System.Windows.Forms.Control Control { get { return (System.Windows.Forms.Control)Client; } }

		/// <summary>
		/// Forces the control to be disabled (unless Subject is null in which case the control is always disabled)
		/// </summary>
		public bool ForceDisabled
		{
			get { return _forceDisabled; }
			set
			{
				_forceDisabled = value;
				UpdateControlEnabledState();
			}

		}

		/// <summary>
		/// Forces the control to be read-only
		/// </summary>
		public bool ForceReadOnly
		{
			get { return _forceReadOnly; }
			set
			{
				_forceReadOnly = value;
				UpdateControlEnabledState();
			}
		}

		public override void Dispose()
		{
			// Only proxies created by this class are disposed, which unhooks their control events.
			// Any other ICogPropertyLiaisonControl is just released.
			if (_controlProxy != null)
			{
				if (_controlProxy is CogPropertyLiaisonControlProxy)
				{
					_controlProxy.Dispose();
				}
				_controlProxy = null;
			}
			base.Dispose();
		}

		internal void RefreshControl()
		{
			RefreshControl(true);
		}
		internal void RefreshControl(bool clearError)
		{
			if ((_controlProxy == null) || (Control == null))
			{
				return;
			}
			if (Control.InvokeRequired == true)
			{
				// Invoke blocks until the UI thread has run the refresh, so the caller sees the
				// control updated on return.
				Control.Invoke(new MethodInvoker(delegate { RefreshControl(clearError); }));
				return;
			}
			// Callers pass false after a rejection, so the message just set stays visible while
			// the control shows the stored value.
			if ((_errorProvider != null && Control != null) && clearError == true)
			{
				_errorProvider.SetError(Control, "");
			}
			if (_controlProxy != null)
			{
				object value = GetPropertyValueConvertedToControlValueFormat();
				// A null result, for example when the liaison is not connected, leaves the control
				// as it is.
				if (value != null)
				{
					_controlProxy.Value = value;
				}
			}
		}

		internal void RefreshControl(bool clearError, object value)
		{
			if ((_errorProvider != null && Control != null) && clearError == true)
			{
				_errorProvider.SetError(Control, "");
			}
			if (_controlProxy != null && IsConnected)
			{
				object val;
				try
				{
					val = GetPropertyValueConvertedToControlValueFormat(value);
				}
				catch(FormatException fe)
				{
					// For a ComboBox, a value the converters cannot format is shown as the raw
					// property value. Other controls pass the FormatException on.
					if (Control is ComboBox)
						val = value;
					else
						throw fe;
				}
				if (val != null)
				{
					_controlProxy.Value = val;
				}
			}
		}

		/// <summary>
		/// 	Raises Changed events when the control value or the property value propagates.
		/// </summary>
		public ICogChangedEvent ValuePropagationMonitor
		{
			get { return _changedEventPropagator; }
		}

		/// <summary>
		/// 	Converter applied to values read from and written to the property.
		/// </summary>
		public ICogPropertyValueConverter PropertyValueConverter
		{
			get { return _propertyValueConverter; }
			set
			{
				if (value != _propertyValueConverter)
				{
					// Reconnects so the new converter takes effect, then reports
					// SfPropertyValueConverter. An equal reference does nothing.
					using (new CogChangedEventSuspender(this))
					{
						_propertyValueConverter = value;
						TryToConnect();
						base.OnChanged(SfPropertyValueConverter);
					}
				}
			}
		}

		/// <summary>
		/// 	Converter applied to values read from and written to the control.
		/// </summary>
		public ICogControlValueConverter ControlValueConverter
		{
			get { return _controlValueConverter; }
			set
			{
				if (value != _controlValueConverter)
				{
					using (new CogChangedEventSuspender(this))
					{
						_controlValueConverter = value;
						RefreshControl();
						base.OnChanged(SfControlValueConverter);
					}
				}
			}
		}

		/// <summary>
		/// 	Property used to hook up the displaying of validation exceptions in the property liaison.
		/// </summary>
		public System.Windows.Forms.ErrorProvider ErrorProvider
		{
			set
			{
				if (Control != null)
				{
					string existingText = "";
					// Any error text shown through the old provider is copied to the new one. The
					// old provider's text for this control is cleared.
					if (_errorProvider != null)
					{
						existingText = _errorProvider.GetError(Control);
						_errorProvider.SetError(Control, "");
					}
					if (value != null && existingText != "")
					{
						value.SetError(Control, existingText);
					}
				}
				_errorProvider = value;
			}
			get { return _errorProvider; }
		}

		/// <summary>
		/// 	Used internally to set/read whether the subject is in use.
		/// </summary>
		internal bool SubjectInUse { get { return _subjectInUse; } set { _subjectInUse = value; UpdateControlEnabledState(); } }

		/// <summary>
		/// 	Used internally to set/read the <see cref="CogSubjectInUseModeConstants">SubjectInUseMode</see>.
		/// </summary>
		internal CogSubjectInUseModeConstants SubjectInUseMode { get { return _subjectInUseMode; } set { _subjectInUseMode = value; UpdateControlEnabledState(); } }

		/// <summary>
		/// 	Used internally to set/read the EnableDelegateQueueing flag.
		/// </summary>
		internal bool EnableDelegateQueuing { get { return _enableDelegateQueuing; } set { _enableDelegateQueuing = value; if (_controlProxy != null && IsInDesignMode(Control) == false) { _controlProxy.SetAccessMode(ComputeControlState()); } } }

		//  APIs specific to specific control types
		internal bool AutoDecimalPlacesEnabled
		{
			get
			{
				CogPropertyLiaisonNumericUpDownProxy proxy = (_controlProxy as CogPropertyLiaisonNumericUpDownProxy);
				if (proxy == null)
				{
					return false;
				}
				return proxy.AutoDecimalPlacesEnabled;
			}
			set
			{
				CogPropertyLiaisonNumericUpDownProxy proxy = (_controlProxy as CogPropertyLiaisonNumericUpDownProxy);
				if (proxy == null)
				{
					return;
				}
				proxy.AutoDecimalPlacesEnabled = value;
			}
		}

		/// <summary>Provides access to the delegate queue used when delegate queueing is enabled for a
		/// CogToolBlockEditV2.  This property must be explicitly set to a non-null value at tool block creation time
		/// or NullReferenceExceptions will occur later in the tool.
		/// </summary>
		/// <value>The delegate queue.</value>
		internal Queue DelegateQueue { get { return _delegateQueue; } set { _delegateQueue = value; } }
		/// <summary>Provides access to the looping-safe delegate queue used when delegate queueing is enabled for a
		/// CogToolBlockEditV2.  This property must be explicitly set to a non-null value at tool block creation time
		/// or NullReferenceExceptions will occur later in the tool.
		/// </summary>
		/// <value>The delegate queue.</value>
		internal Queue LoopSafeDelegateQueue { get { return _loopSafeDelegateQueue; } set { _loopSafeDelegateQueue = value; } }

		protected override long GetSfClient()
		{
			return SfControl;
		}

		protected override void OnPropertyDescriptorChanged(bool raiseEvent)
		{
			// The access mode is set before the proxy gets the new descriptor.
			UpdateControlEnabledState();
			if (_controlProxy != null)
			{
				_controlProxy.SetValidationParameters(PropertyDescriptor);
			}
			base.OnPropertyDescriptorChanged(raiseEvent);
		}

		protected override void OnPropertyValueChanged()
		{
			RefreshControl();
			// The control is refreshed before listeners hear about the property change.
			_changedEventPropagator.OnPropertyValueChanged(this.PropertyDescriptor);
		}

		protected override void OnPropertyValueRejected(object sender, PropertyValueRejectedEventArgs e)
		{
			if (_errorProvider != null)
			{
				if (Control != null)
				{
					if (e.Exception != null)
					{
						// The message comes from the inner exception raised by the property
						// setter. A TargetInvocationException without an inner exception shows
						// nothing.
						if (e.Exception is TargetInvocationException)
						{
							if (e.Exception.InnerException != null)
							{
								_errorProvider.SetError(Control, e.Exception.InnerException.Message);
								// The control is refreshed to the value actually held by the
								// property, and the error text just set is kept.
								RefreshControl(false);
							}

						}
						else
						{
							_errorProvider.SetError(Control, e.Exception.Message);
							RefreshControl(false);
						}
					}	//	If no exception provided, do nothing.
				}	//	If don't have a control to display the error for, do nothing.
			}
			else
			{
				// With no ErrorProvider, the rejection reaches the caller as an exception.
				throw e.Exception;
			}
		}

		protected override void OnPropertyValueUpdateQueued(object sender, EventArgs e)
		{
		}

		protected override void OnPropertyValueSetButNoChangedEventFired(object sender, EventArgs e)
		{
			// The property took a value without raising Changed, so the control is re-read to show
			// what was stored. Any error text is kept.
			if (Control != null)
				RefreshControl(false);
		}

		/// <summary>
		/// 	Converts the <see cref="Cognex.VisionPro.CogPropertyLiaison.PropertyValue">PropertyValue</see> to
		/// 	the control equivalent.  This requires running both
		/// 	the <see cref="Cognex.VisionPro.Implementation.ICogPropertyValueConverter.ProcessGetPropertyValue"></see> and
		/// 	<see cref="Cognex.VisionPro.Implementation.ICogControlValueConverter.ProcessSetControlValue"></see> transforms.
		/// </summary>
		/// <returns>The converted property value.</returns>
		protected object GetPropertyValueConvertedToControlValueFormat()
		{
			// A disconnected liaison yields null, which callers treat as leave the control
			// unchanged.
			if (IsConnected == false)
			{
				return null;
			}
			return GetPropertyValueConvertedToControlValueFormat(PropertyValue);
		}

		/// <summary>
		/// 	Converts the Control.ValueChanged data to the property equivalent.  This requires running both
		/// 	the <see cref="Cognex.VisionPro.Implementation.ICogControlValueConverter.ProcessGetControlValue"></see> and
		/// 	<see cref="Cognex.VisionPro.Implementation.ICogPropertyValueConverter.ProcessSetPropertyValue"></see> transforms.
		/// </summary>
		/// <returns>The converted control value</returns>
		protected object GetControlValueConvertedToPropertyValueFormat()
		{
			if (_controlProxy == null)
			{
				return null;
			}
			return GetControlValueConvertedToPropertyValueFormat(_controlProxy.Value);
		}

		/// <summary>
		/// Abstract base class for converting control values into property values.
		/// </summary>
		public abstract class CogChainablePropertyValueConverter : ICogPropertyValueConverter
		{
			CogChainablePropertyValueConverter _previous = null;
			CogChainablePropertyValueConverter _next = null;

			/// <summary>
			/// Desired property type returned by PropertyType property (though it is hard coded by the child class).
			/// </summary>
			public Type PropertyType
			{
				get
				{
					// The property type of a chain is that of the converter nearest the property.
					// For example, in A then B, B.PropertyType is A's InternalPropertyType.
					return (_previous == null) ? InternalPropertyType : _previous.PropertyType;
				}
			}

			public abstract object ProcessSetPropertyValue(object value);
			public abstract object ProcessGetPropertyValue(object value);
			public abstract Type TargetType { get; }
			protected abstract Type InternalPropertyType { get; }

			public ICogPropertyValueConverter PreviousConverter { get { return _previous; } }
			public ICogPropertyValueConverter NextConverter { get { return _next; } }

			protected object BaseProcessGetPropertyValue(object value)
			{
				// The previous converter sits nearer the property. On reads it runs first on the
				// raw value, and on writes it runs last, after this converter.
				if (_previous != null)
				{
					return _previous.ProcessGetPropertyValue(value);
				}
				return value;
			}
			protected object BaseProcessSetPropertyValue(object value)
			{
				if (_previous != null)
				{
					return _previous.ProcessSetPropertyValue(value);
				}
				return value;
			}

			/// <summary>
			/// Detaches itself from the converter that precedes it in the chain.
			/// </summary>
			internal void DetachPrevious()
			{
				if (_previous == null)
				{
					throw new ApplicationException("PreviousConverter is null; cannot detach");
				}
				if (_previous._next != this)
				{
					throw new ApplicationException("Corrupted converter chain.  Previous converter doesn't recognize this converter as next in the chain.");
				}
				// Removes the previous converter and links this one to the converter before it.
				// For example, A-B-C with C.DetachPrevious gives A-C, and B is left unlinked.
				CogChainablePropertyValueConverter previous = _previous;
				_previous = previous._previous;
				if (_previous != null)
				{
					_previous._next = this;
				}
				previous._previous = null;
				previous._next = null;
			}

			/// <summary>
			/// Attach a converter to precede this converter in the chain
			/// </summary>
			/// <param name="value">The new converter to prepend to this converter</param>
			internal void AttachPrevious(CogChainablePropertyValueConverter value)
			{
				// Only an unlinked converter can be inserted. It goes between the current previous
				// converter and this one.
				if ((value._previous != null) || (value._next != null))
				{
					throw new NotSupportedException("Cannot attach a converter that is already part of a converter chain");
				}
				//	Make this item's previous item point back to the new item
				value._previous = _previous;
				//	Make the value item's next item point back to this item
				value._next = this;
				if (_previous != null)
				{
					//	Make this item's previous item's next item point to the converter
					_previous._next = value;
				}
				//	And, set this item's previous to the converter
				_previous = value;
			}

			/// <summary>
			/// Detaches this converter from the next converter in the chain.
			/// </summary>
			internal void DetachNext()
			{
				if (_next == null)
				{
					throw new ApplicationException("NextConverter is null; cannot detach");
				}
				if (_next._previous != this)
				{
					throw new ApplicationException("Corrupted converter chain.  Next converter doesn't recognize this converter as previous in the chain.");
				}
				// Removes the next converter and links this one to the converter after it. For
				// example, A-B-C with A.DetachNext gives A-C, and B is left unlinked.
				CogChainablePropertyValueConverter next = _next;
				_next = next._next;
				if (_next != null)
				{
					_next._previous = this;
				}
				next._previous = null;
				next._next = null;
			}
			/// <summary>
			/// Attach a converter to follow this converter in the chain
			/// </summary>
			/// <param name="value">The converter to append to this converter</param>
			internal void AttachNext(CogChainablePropertyValueConverter value)
			{
				// Only an unlinked converter can be appended. It goes between this one and the
				// current next converter.
				if ((value._previous != null) || (value._next != null))
				{
					throw new NotSupportedException("Cannot attach a converter that is already part of a converter chain");
				}
				value._previous = this;
				value._next = _next;
				if (_next != null)
				{
					_next._previous = value;
				}
				_next = value;
			}
		}

		/// <summary>
		/// A static helper class to make constructing the converter a bit easier
		/// </summary>
		public class CogPropertyValueConverterChainBuilder
		{
			public static void ConnectChainLinks(CogChainablePropertyValueConverter link1, CogChainablePropertyValueConverter link2)
			{
				if (link1 == null)
				{
					throw new ArgumentNullException("link1");
				}
				if (link2 == null)
				{
					throw new ArgumentNullException("link2");
				}
				// link1 ends up nearer the property than link2.
				link1.AttachNext(link2);
			}

			public static void ConnectChainLinks(CogChainablePropertyValueConverter[] links)
			{
				if (links == null)
				{
					throw new ArgumentNullException("links");
				}
				if ((links.Length != 0) && (links[0] == null))
				{
					throw new ArgumentNullException("links[0]");
				}
				// Links are joined in array order, with links[0] nearest the property. An empty or
				// one-element array links nothing. A null at index i throws after links 0..i-1 are
				// already joined.
				for (int i = 1; i < links.Length; ++i)
				{
					if (links[i] == null)
					{
						throw new ArgumentNullException(String.Format("links[{0}]", i));
					}
					links[i-1].AttachNext(links[i]);
				}
			}
			public static void DetachChainLink(CogChainablePropertyValueConverter link)
			{
				if (link == null)
				{
					throw new ArgumentNullException("link");
				}
				// The link is removed by its neighbour, so the rest of the chain stays joined. A
				// link with no neighbours is left alone.
				if (link.PreviousConverter != null)
				{
					((CogChainablePropertyValueConverter)link.PreviousConverter).DetachNext();
				}
				else if (link.NextConverter != null)
				{
					((CogChainablePropertyValueConverter)link.NextConverter).DetachPrevious();
				}
			}
			public static void DetachChainLinks(CogChainablePropertyValueConverter[] links)
			{
				if (links == null)
				{
					throw new ArgumentNullException("links");
				}
				if ((links.Length != 0) && (links[0] == null))
				{
					throw new ArgumentNullException("links[0]");
				}
				for (int i = 0; i < links.Length; ++i)
				{
					if (links[i] == null)
					{
						throw new ArgumentNullException(String.Format("links[{0}]", i));
					}
					// Each link is detached from its neighbours in turn. A null at index i throws
					// after links 0..i-1 are already detached.
					DetachChainLink(links[i]);

				}
			}
		}

		/// <summary>
		/// Converts between a RadioButton's checked state and a property value.
		/// </summary>
		public class CogRadioButtonValueConverter : CogChainablePropertyValueConverter
		{
			private readonly bool _boolMode;
			private readonly int _bitsToSetMask;
			private readonly int _bitsToClearMask;
			private readonly object _externalValue;

			public delegate object QueryPropertyValueDelegate();
			QueryPropertyValueDelegate _propertyValueGetter;

			public CogRadioButtonValueConverter(object externalValue, QueryPropertyValueDelegate propertyGetter)
				: this(false, externalValue, 0, 0, propertyGetter)
			{
			}
			/// <summary>
			/// Creates a converter for a RadioButton.
			/// </summary>
			/// <param name="boolMode">Value should be a bool, not the externalValue, if true</param>
			/// <param name="externalValue">Property value that corresponds to the checked RadioButton.</param>
			/// <param name="bitsToSetMask">Bits that are set in the property value when the RadioButton is checked.</param>
			/// <param name="bitsToClearMask">Bits that are cleared in the property value when the RadioButton is checked.</param>
			/// <param name="propertyGetter">Delegate that reads the current property value.</param>
			public CogRadioButtonValueConverter(bool boolMode, object externalValue, int bitsToSetMask, int bitsToClearMask, QueryPropertyValueDelegate propertyGetter)
			{
				if (externalValue == null)
				{
					throw new ArgumentNullException("externalValue");
				}
				if (propertyGetter == null)
				{
					throw new ArgumentNullException("propertyGetter");
				}
				_boolMode = boolMode;
				_bitsToSetMask = bitsToSetMask;
				_bitsToClearMask = bitsToClearMask;
				_externalValue = externalValue;
				_propertyValueGetter = propertyGetter;
			}

			public bool BoolMode
			{
				get
				{
					return _boolMode;
				}
			}
			public object ExternalValue
			{
				get
				{
					return _externalValue;
				}
			}
			public int BitsToSetMask
			{
				get
				{
					return _bitsToSetMask;
				}
			}
			public int BitsToClearMask
			{
				get
				{
					return _bitsToClearMask;
				}
			}
			public override object ProcessSetPropertyValue(object value)
			{
				if (value is Boolean)
				{
					if (_boolMode == true)
					{
						return (bool)BaseProcessSetPropertyValue(value);
					}
					//	Not in boolMode, but may be in bit mode
					if ((_bitsToSetMask != 0) || (_bitsToClearMask != 0))
					{
						// Bit mode: checking sets BitsToSetMask and clears BitsToClearMask in the
						// current value. For example, current 0101 with set 0010 and clear 0100
						// gives 0011.
						int current = (int)BaseProcessGetPropertyValue(_propertyValueGetter());
						if ((bool)value) // set
						{
							return BaseProcessSetPropertyValue((current | _bitsToSetMask) & ~(_bitsToClearMask));
						}
						else
						{
							return false; //	If someone unchecks a RadioButton set the value to false.
						}
					}
					else
					{
						object target;
						if ((bool)value)
						{
							target = _externalValue;
						}
						else
						{
							// Unchecking writes back the current property value, leaving it
							// unchanged. Another radio button selects the new value.
							target = BaseProcessGetPropertyValue(_propertyValueGetter());
						}
						return BaseProcessSetPropertyValue(target);
					}
				}
				else
				{
					throw new ArgumentException("value not of type System.Boolean", "value");
				}
			}

			public override object ProcessGetPropertyValue(object value)
			{
				if (_boolMode == true)
				{
					return BaseProcessGetPropertyValue(value);
				}
				else if ((_bitsToSetMask != 0) || (_bitsToClearMask != 0))
				{
					int current = (int)BaseProcessGetPropertyValue(value);
					// The button reads checked only when no clear bits are present and all set
					// bits are. For example, 0011 is checked and 0111 is not.
					if ((current & _bitsToClearMask) == 0)
					{
						if ((current & _bitsToSetMask) == _bitsToSetMask)
						{
							return true;
						}
					}
					return false;
				}
				else
				{
					// object.Equals also compares types, so a boxed int 0 does not match an enum
					// value of 0.
					return object.Equals(BaseProcessGetPropertyValue(value), _externalValue);
				}
			}

			public override Type TargetType
			{
				// For RadioButtons, control type is always Boolean
				get
				{
					return typeof(bool);
				}
			}

			protected override Type InternalPropertyType
			{
				// For RadioButtons, property type may be Boolean or some other type		
				get
				{
					if (_boolMode == true)
					{
						return typeof(bool);
					}
					if ((_bitsToSetMask == 0) && (_bitsToClearMask == 0))
					{
						return _externalValue.GetType();
					}
					return typeof(int);

				}
			}
		}

		public class CogCheckBoxMaskValueConverter : CogChainablePropertyValueConverter
		{
			public delegate object QueryPropertyValueDelegate();

			private readonly bool _maskEnabled;
			private readonly int _mask;
			private readonly QueryPropertyValueDelegate _propertyValueGetter;

			public CogCheckBoxMaskValueConverter(bool maskEnabled, int mask, QueryPropertyValueDelegate propertyGetter)
			{
				if (propertyGetter == null)
				{
					throw new ArgumentNullException("propertyGetter");
				}
				_maskEnabled = maskEnabled;
				_mask = mask;
				_propertyValueGetter = propertyGetter;
			}

			public bool MaskEnabled
			{
				get { return _maskEnabled; }
			}

			public int Mask
			{
				get { return _mask; }
			}

			public override object ProcessSetPropertyValue(object newValue)
			{
				if (newValue is bool)
				{
					if (_maskEnabled)
					{
						int current = (int)BaseProcessGetPropertyValue(_propertyValueGetter());
						if ((bool)newValue)
						{
							// Mask mode changes only the mask bits. For example, current 1000 with
							// mask 0011 gives 1011 when checked and 1000 when unchecked.
							return BaseProcessSetPropertyValue((current | _mask));
						}
						else
						{
							return BaseProcessSetPropertyValue((current & ~_mask));
						}
					}
					else
					{
						return BaseProcessSetPropertyValue(newValue);
					}
				}
				else
				{
					throw new ArgumentException("newValue not of type System.Boolean", "newValue");
				}
			}

			public override object ProcessGetPropertyValue(object value)
			{
				if (_maskEnabled)
				{
					// The box reads checked only when every mask bit is set. For example, 1001
					// with mask 0011 reads unchecked.
					return (((int)BaseProcessGetPropertyValue(value) & _mask) == _mask);
				}
				else
				{
					return BaseProcessGetPropertyValue(value);
				}
			}

			public override Type TargetType
			{
				// For CheckBoxes, control type is always Boolean
				get
				{
					return typeof(bool);
				}
			}

			protected override Type InternalPropertyType
			{
				// For CheckBoxes, property type is Boolean, or int when a mask is used
				get
				{
					if (_maskEnabled == false)
					{
						return typeof(bool);
					}
					return typeof(int);

				}
			}
		}

		/// <summary>
		/// This converter allows you to map a property whose underlying representation may
		/// be one of a number of angle types, to an angle type that is in the VisionPro angle families
		/// type family.
		/// </summary>
		public class CogAngleValueConverter : CogChainablePropertyValueConverter
		{
			private readonly Type _strongPropertyType;
			private readonly Type _strongTargetType;

			/// <summary>Provides a convenient angle conversion mechanism.
			/// There are two type families here: PropertyTypes are the angle family types used by the containing class.
			/// TargetType is the type used by the bound-to control.  These are all subclasses of CogAngleTypeBase
			/// because they're general angle types.  This class lets you convert among all the various angle types
			/// available (but particularly the VisionPro versions).
			/// </summary>
			/// <param name="propertyAngleType">Angle type used by the property.</param>
			/// <param name="targetAngleType">Angle type used by the control.</param>
			public CogAngleValueConverter(Type propertyAngleType, Type targetAngleType)
			{
				if (propertyAngleType == null)
				{
					throw new ArgumentNullException("propertyAngleType");
				}
				if (propertyAngleType.IsSubclassOf(typeof(CogAngleTypeBase)) == false)
				{
					throw new ArgumentException("Argument is not a subclass of CogAngleTypeBase", "propertyAngleType");
				}
				if (targetAngleType == null)
				{
					throw new ArgumentNullException("targetAngleType");
				}
				if (targetAngleType.IsSubclassOf(typeof(CogAngleTypeBase)) == false)
				{
					throw new ArgumentException("Argument is not a subclass of CogAngleTypeBase", "targetAngleType");
				}
				_strongPropertyType = propertyAngleType;
				_strongTargetType = targetAngleType;
			}

			public override object ProcessGetPropertyValue(object value)
			{
				// First convert to the strong Cognex type
				object strongValue = BaseProcessGetPropertyValue(value);
				// The raw value is passed through the earlier converters, then read as the
				// property angle type, converted to the target angle type, and finally given to
				// the control as a double.
				CogAngleTypeBase sourceValue = (CogAngleTypeBase)TypeDescriptor.GetConverter(_strongPropertyType).ConvertFrom(strongValue);

				//	Convert to the target type.
				CogAngleTypeBase target = (CogAngleTypeBase)TypeDescriptor.GetConverter(_strongTargetType).ConvertFrom(sourceValue);

				//	Convert it again to the requested type
				return TypeDescriptor.GetConverter(_strongTargetType).ConvertTo(target, TargetType);
			}
			public override object ProcessSetPropertyValue(object value)
			{
				// Only a boxed double is accepted; a boxed int or float throws.
				if (value.GetType() != TargetType)
				{
					throw new ArgumentException(String.Format("Value not of type {0}", TargetType.Name), "value");
				}
				CogAngleTypeBase valueAngle = (CogAngleTypeBase)TypeDescriptor.GetConverter(_strongTargetType).ConvertFrom(value);
				CogAngleTypeBase converted = (CogAngleTypeBase)TypeDescriptor.GetConverter(_strongPropertyType).ConvertFrom(valueAngle);
				return BaseProcessSetPropertyValue(TypeDescriptor.GetConverter(_strongPropertyType).ConvertTo(converted, InternalPropertyType));
			}
			public override Type TargetType
			{
				get { return typeof(double); }
			}

			protected override Type InternalPropertyType
			{
				get { return typeof(double); }
			}
		}

		/// <summary>
		/// This converter converts a bool property value to int (to support
		/// mapping a bool into a ComboBox).
		/// </summary>
		public class CogBoolToIntValueConverter : CogChainablePropertyValueConverter
		{
			public override object ProcessSetPropertyValue(object value)
			{
				// Any non-zero index maps to true; for example, 2 gives true.
				return BaseProcessSetPropertyValue((int)value != 0);
			}
			public override object ProcessGetPropertyValue(object value)
			{
				// The previous links yield the bool first; true maps to 1 and false to 0.
				return (bool)BaseProcessGetPropertyValue(value) ? 1 : 0;
			}
			public override Type TargetType
			{
				get { return typeof(int); }
			}
			protected override Type InternalPropertyType
			{
				get { return typeof(bool); }
			}

		}

		//-
		// The following classes are private, and are C#-specific, as they are appropriate for encapsulating the details of
		// liaisoning between a .NET Framework Control and a value from an underlying object.
		//-

		/// <summary>
		/// 	Abstract base class for defining liaison controls that mimic the familes defined in
		///		Cognex.VisionPro.Implementation.CogToolPropertyProvider.  Several classes make this easy to design
		///		not only around the .NET primative types, but also the most common
		///		<see cref="Cognex.VisionPro.CogPixelFormatConstants">Cognex Pixel Formats</see>.
		/// </summary>
		private abstract class CogPropertyLiaisonControlProxy : ICogPropertyLiaisonControl, IDisposable
		{
			protected CogValueChangedEventHandler mValueChangedDelegate = null;
			protected EventHandler mControlTouchedDelegate = null;

			#region	Define event management functions (add/remove and On...)

			/// <summary>
			/// 	Event handling helper, triggers the
			/// 	<see cref="Cognex.VisionPro.Implementation.ICogPropertyLiaisonControl.ValueChanged">ValueChanged</see> event.
			/// </summary>
			protected virtual void OnValueChanged(CogValueChangedEventArgs e)
			{
				// The delegate is copied so that a handler removed on another thread between the
				// test and the call cannot leave a null call.
				CogValueChangedEventHandler copy = mValueChangedDelegate;
				if (copy != null)
				{
					copy(this, e);
				}
			}
			/// <summary>
			/// 	Event handling helper, triggers the
			/// 	<see cref="Cognex.VisionPro.Implementation.ICogPropertyLiaisonControl.ControlTouched">ControlTouched</see> event.
			/// </summary>
			protected virtual void OnControlTouched(EventArgs e)
			{
				EventHandler copy = mControlTouchedDelegate;
				if (copy != null)
				{
					copy(this, e);
				}
			}

			#endregion
			#region	Define the r/w Value property

			/// <summary>
			/// 	Gets or sets property value.
			/// </summary>
			protected abstract object Value { get; set; }

			#endregion
			#region	Define the r/o ValueType property

			/// <summary>
			/// 	Gets type of property.
			/// </summary>
			protected abstract System.Type ValueType { get; }

			#endregion
			#region	Interface method implementation - these are public methods from the ICogPropertyLiaisonControl interface.

			/// <summary>
			/// 	Sets control to allow reading/writing, read only, disabled, or disabled and read-only.
			/// </summary>
			protected abstract void SetAccessMode(CogAccessModeConstants state);

			/// <summary>
			/// 	Applies the property definition to the control.
			/// </summary>
			protected abstract void SetValidationParameters(System.ComponentModel.PropertyDescriptor validationParameters);

			/// <summary>
			/// 	Resets control to default state.
			/// </summary>
			protected abstract void ResetToInitialState();

			/// <summary>
			/// 	Releases the control's event handlers.
			/// </summary>
			protected abstract void Dispose();
			#endregion

			#region	Define the ICogPropertyLiaisonControl interface implementation methods.

			/// <summary>
			/// 	Implements r/w Value property.
			/// </summary>
			object ICogPropertyLiaisonControl.Value { get { return Value; } set { Value = value; } }

			/// <summary>
			/// 	Implements r/o ValueType property.
			/// </summary>
			Type ICogPropertyLiaisonControl.ValueType { get { return ValueType; } }

			/// <summary>
			/// 	Fires when the control value changes.  Allows a forwarding mechanism to signal the tool edit control to check for updated values.
			/// </summary>
			event CogValueChangedEventHandler ICogPropertyLiaisonControl.ValueChanged
			{
				add { mValueChangedDelegate += value; }
				remove { mValueChangedDelegate -= value; }
			}

			/// <summary>
			/// 	Fires when control has been "touched."  Used to clear past error messages from the parent tool edit control.
			/// </summary>
			event EventHandler ICogPropertyLiaisonControl.ControlTouched
			{
				add { mControlTouchedDelegate += value; }
				remove { mControlTouchedDelegate -= value; }
			}
			void ICogPropertyLiaisonControl.SetAccessMode(CogAccessModeConstants state) { SetAccessMode(state); }
			void ICogPropertyLiaisonControl.SetValidationParameters(System.ComponentModel.PropertyDescriptor validationParameters) { SetValidationParameters(validationParameters); }
			void ICogPropertyLiaisonControl.ResetToInitialState() { ResetToInitialState(); }

			void IDisposable.Dispose() { Dispose(); }

			#endregion

		}	//	End of CogPropertyLiaisonControlProxy.

		private class CogPropertyLiaisonTextBoxProxy : CogPropertyLiaisonControlProxy
		{
			private readonly TextBox _textBox;
			private string _validatedText = null;
			private PropertyDescriptor _propertyDescriptor = null;

			public CogPropertyLiaisonTextBoxProxy(TextBox textBox)
			{
				if (textBox == null)
				{
					throw new ArgumentNullException("textBox");
				}
				_textBox = textBox;
				_textBox.KeyUp += new KeyEventHandler(_textBox_KeyUp);
				_textBox.KeyDown += new KeyEventHandler(_textBox_KeyDown);
				_textBox.KeyPress += new KeyPressEventHandler(_textBox_KeyPress);
				_textBox.CausesValidation = true;
				_textBox.Validating += new CancelEventHandler(_textBox_Validating);
			}
			protected override void Dispose()
			{
				_textBox.KeyUp -= new KeyEventHandler(_textBox_KeyUp);
				_textBox.KeyDown -= new KeyEventHandler(_textBox_KeyDown);
				_textBox.KeyPress -= new KeyPressEventHandler(_textBox_KeyPress);
				_textBox.Validating -= new CancelEventHandler(_textBox_Validating);
			}

			#region	Implement r/w Value property

			/// <summary>
			///	Implements r/w Value property.
			/// </summary>
			protected override object Value
			{
				get
				{
					return _textBox.Text;
				}
				set
				{
					_textBox.Text = (string)value;
					// The written text is remembered so that the next Validating sees no change
					// and does not send it back.
					_validatedText = _textBox.Text;
					if (_textBox.ReadOnly == false)
					{
						_textBox.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;
					}
				}
			}

			#endregion
			#region	Implement r/o ValueType property

			/// <summary>
			/// 	Implements r/o ValueType property.
			/// </summary>
			protected override Type ValueType
			{
				get
				{
					return typeof(string);
				}
			}

			#endregion

			protected override void SetAccessMode(CogAccessModeConstants state)
			{
				if (state == CogAccessModeConstants.DisabledAndReadOnly)
				{
					_textBox.Enabled = false;
					_textBox.ReadOnly = true;
				}
				else if (state == CogAccessModeConstants.Disabled)
				{
					_textBox.Enabled = false;
					_textBox.ReadOnly = false;
				}
				else if (state == CogAccessModeConstants.ReadOnly)
				{
					_textBox.ReadOnly = true;
					_textBox.Enabled = true;
				}
				else
				{
					_textBox.ReadOnly = false;
					_textBox.Enabled = true;
				}
				// Read-only modes show the default colour; Disabled and ReadWrite show the written
				// colour.
				if ((state == CogAccessModeConstants.DisabledAndReadOnly) || (state == CogAccessModeConstants.ReadOnly))
				{
					_textBox.BackColor = CogToolPropertyProvider.DefaultBackColor;
				}
				else
				{
					_textBox.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;
				}
			}
			protected override void SetValidationParameters(System.ComponentModel.PropertyDescriptor propertyDescriptor)
			{
				_propertyDescriptor = propertyDescriptor;
			}

			protected override void ResetToInitialState()
			{
				_textBox.Text = "";
				_validatedText = null;
				if (_textBox.ReadOnly == false)
				{
					_textBox.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;
				}
			}
			/// <summary>
			/// 	Event handling helper, triggers the
			/// 	<see cref="Cognex.VisionPro.Implementation.ICogPropertyLiaisonControl.ValueChanged">ValueChanged</see> event.
			/// </summary>
			protected override void OnValueChanged(CogValueChangedEventArgs e)
			{
				// ControlTouched fires before the value is sent, so the old error is cleared first
				// and a rejection of this value can set a fresh one.
				OnControlTouched(new EventArgs());
				CogValueChangedEventHandler userDelegate = mValueChangedDelegate;
				if (userDelegate != null)
				{
					// Text is forwarded only when it differs from the last written or validated
					// text, or when nothing is remembered. Leaving the box unchanged therefore
					// does not write the property again.
					if ((_validatedText == null) || (_validatedText != _textBox.Text))
					{
						userDelegate(this, e);
						if (e.Queued == true)
						{
							// A queued edit clears the remembered text, so the next Validating or
							// Enter sends it again.
							_validatedText = null;
							if (_textBox.ReadOnly == false)
							{
								_textBox.BackColor = CogToolPropertyProvider.UserChangeQueuedBackColor;
							}
						}
						else
						{
							_validatedText = _textBox.Text;
							if (_textBox.ReadOnly == false)
							{
								_textBox.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;
							}
						}
					}
					else if ((_validatedText == _textBox.Text) && (_textBox.ReadOnly == false))
					{
						_textBox.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;
					}
				}
			}

			private void _textBox_Validating(object sender, CancelEventArgs e)
			{
				OnValueChanged(new CogValueChangedEventArgs());
			}

			private void _textBox_KeyUp(object sender, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Enter)
				{
					if (_textBox.ReadOnly == false)
					{
						// Enter sends the text at once instead of waiting for focus to leave. A
						// read-only box sends nothing.
						_textBox_Validating(_textBox, new CancelEventArgs());
					}
				}
			}

			private void _textBox_KeyDown(object sender, KeyEventArgs e)
			{
				// Arrow keys only move the caret, so they do not mark the text as unwritten.
				if ((e.KeyCode != Keys.Up) && (e.KeyCode != Keys.Down) && (e.KeyCode != Keys.Left) && (e.KeyCode != Keys.Right))
				{
					if (_textBox.ReadOnly == false)
					{
						_textBox.BackColor = CogToolPropertyProvider.UserChangeNotWrittenBackColor;
					}
				}
			}

			private void _textBox_KeyPress(object sender, KeyPressEventArgs e)
			{
			}
		}

		private class CogPropertyLiaisonNumericUpDownProxy : CogPropertyLiaisonControlProxy
		{
			private readonly NumericUpDown _upDown;
			private object _validatedValue = null;
			private bool _autoDecimalPlacesEnabled = false;
			private decimal? _savedIncrement = null;

			private PropertyDescriptor _propertyDescriptor = null;

			public CogPropertyLiaisonNumericUpDownProxy(NumericUpDown upDown)
			{
				if (upDown == null)
				{
					throw new ArgumentNullException("upDown");
				}
				_upDown = upDown;
				_upDown.ValueChanged += new EventHandler(_upDown_ValueChanged);
				_upDown.MouseUp += new MouseEventHandler(_upDown_MouseUp);
				_upDown.KeyUp += new KeyEventHandler(_upDown_KeyUp);
				_upDown.KeyDown += new KeyEventHandler(_upDown_KeyDown);
				_upDown.CausesValidation = true;
				_upDown.Validating += new CancelEventHandler(_upDown_Validating);
				_upDown.Validated += new EventHandler(_upDown_Validated);
			}
			protected override void Dispose()
			{
				_upDown.ValueChanged -= new EventHandler(_upDown_ValueChanged);
				_upDown.MouseUp -= new MouseEventHandler(_upDown_MouseUp);
				_upDown.KeyUp -= new KeyEventHandler(_upDown_KeyUp);
				_upDown.KeyDown -= new KeyEventHandler(_upDown_KeyDown);
				_upDown.Validating -= new CancelEventHandler(_upDown_Validating);
				_upDown.Validated -= new EventHandler(_upDown_Validated);
			}

			#region	Provide r/w Value property implementation

			/// <summary>
			///	Reads the control value without raising ValueChanged.
			/// </summary>
			private decimal GetRawControlValue()
			{
				// Reading NumericUpDown.Value while the user has typed text parses that text, and
				// the parse can raise ValueChanged. The handler is unhooked for the read so that a
				// read never re-enters _upDown_ValueChanged.
				_upDown.ValueChanged -= new EventHandler(_upDown_ValueChanged);
				decimal result = _upDown.Value;
				_upDown.ValueChanged += new EventHandler(_upDown_ValueChanged);
				return result;
			}
			protected override object Value
			{
				get
				{
					if (_propertyDescriptor != null)
					{
						// Convert.ChangeType from decimal rounds half to even for integer property
						// types: 2.5 becomes 2 and 3.5 becomes 4.
						return Convert.ChangeType(GetRawControlValue(), _propertyDescriptor.PropertyType);
					}
					return GetRawControlValue();
				}
				set
				{
					// The written value is remembered as a decimal, so OnValueChanged can tell the
					// liaison's own write apart from a user edit. Setting NumericUpDown.Value
					// outside Minimum..Maximum throws ArgumentOutOfRangeException.
					_validatedValue = Convert.ChangeType(value, typeof(decimal));
					_upDown.Value = (decimal)_validatedValue;
					if (_autoDecimalPlacesEnabled)
					{
						// DecimalPlaces is recomputed from every written value while auto mode is
						// on.
						_upDown.DecimalPlaces = CogToolPropertyProvider.CalculateDecimalPlaces(_upDown.Value);
					}
					if (_upDown.ReadOnly == false)
					{
						_upDown.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;
					}
				}
			}

			#endregion
			#region	Implement r/o ValueType property

			/// <summary>
			///	Implements r/o ValueType property
			/// </summary>
			protected override Type ValueType
			{
				get
				{
					if (_propertyDescriptor != null)
					{
						return _propertyDescriptor.PropertyType;
					}
					// With no descriptor, the type is reported as System.ValueType, not a concrete
					// number type.
					return typeof(System.ValueType);
				}
			}

			#endregion

			protected override void SetAccessMode(CogAccessModeConstants state)
			{
				if (state == CogAccessModeConstants.DisabledAndReadOnly)
				{
					_upDown.Enabled = false;
					_upDown.ReadOnly = true;
				}
				else if (state == CogAccessModeConstants.Disabled)
				{
					_upDown.Enabled = false;
					_upDown.ReadOnly = false;
				}
				else if (state == CogAccessModeConstants.ReadOnly)
				{
					_upDown.ReadOnly = true;
					_upDown.Enabled = true;
				}
				else
				{
					_upDown.ReadOnly = false;
					_upDown.Enabled = true;
				}
				//	Keep whatever Increment currently is and set it to 0.  When we're back in read-write mode,
				//	set the increment back to that value.
				if (state == CogAccessModeConstants.ReadOnly)
				{
					//	Cache a copy, but only the first time to avoid the case
					//	where we go DA -> R -> RO -> R -> DA and the increment value is 0.
					if (!_savedIncrement.HasValue)
						_savedIncrement = _upDown.Increment;
					// A zero Increment stops the spin buttons, arrow keys and wheel from stepping
					// the value while the control is read-only.
					_upDown.Increment = 0;
				}
				else
				{
					//	Only restore the value if we had cached something.
					if (_savedIncrement.HasValue)
					{
						_upDown.Increment = _savedIncrement.Value;
						_savedIncrement = null;
					}
				}
				if (state == CogAccessModeConstants.ReadOnly)
				{
					_upDown.BackColor = CogToolPropertyProvider.DefaultBackColor;
				}
				else
				{
					_upDown.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;
				}
			}
			protected override void SetValidationParameters(System.ComponentModel.PropertyDescriptor propertyDescriptor)
			{
				_propertyDescriptor = propertyDescriptor;
				if (_propertyDescriptor != null)
				{
					Type underlyingType = _propertyDescriptor.PropertyType;
					FieldInfo underlyingMinField = underlyingType.GetField("MinValue", BindingFlags.Static | BindingFlags.Public);
					FieldInfo underlyingMaxField = underlyingType.GetField("MaxValue", BindingFlags.Static | BindingFlags.Public);
					// Types without public static MinValue and MaxValue fields leave the range as
					// configured.
					if (underlyingMinField == null || underlyingMaxField == null)
					{
						return;
					}
					try
					{
						// double is skipped because its limits do not fit in a decimal. Other
						// types whose limits overflow decimal, such as float, end in the catch
						// below.
						if (underlyingType != typeof(double))
						{
							//	Set the min/max values for the NUDC only if the NUDC requires a change,
							//	The values of the NUDC will come first from the outer range, then it will
							//	be set further by the serialized value, if supplied.  To prevent a run-time problem with
							//	incompatible serialized ranges for the NUDC, we sync the NUDC range from the inner type.
							if (_upDown.Minimum < (decimal)(Convert.ChangeType(underlyingMinField.GetValue(null), typeof(decimal))))
							{
								_upDown.Minimum = (decimal)(Convert.ChangeType(underlyingMinField.GetValue(null), typeof(decimal)));
							}
						}
					}
					catch (OverflowException)
					{
						//	Ignore it - the property doesn't have a deterministic conversion range
					}
					try
					{
						if (underlyingType != typeof(double))
						{
							//	Set the min/max values for the NUDC only if the NUDC requires a change,
							//	The values of the NUDC will come first from the outer range, then it will
							//	be set further by the serialized value, if supplied.  To prevent a run-time problem with
							//	incompatible serialized ranges for the NUDC, we sync the NUDC range from the inner type.
							if (_upDown.Maximum > (decimal)(Convert.ChangeType(underlyingMaxField.GetValue(null), typeof(decimal))))
							{
								_upDown.Maximum = (decimal)(Convert.ChangeType(underlyingMaxField.GetValue(null), typeof(decimal)));
							}
						}
					}
					catch (OverflowException)
					{
						//	Ignore it - the property doesn't have a deterministic conversion range
					}
				}
			}

			protected override void ResetToInitialState()
			{
				// Zero is used when the range contains it; otherwise Minimum is used. For example,
				// a range of 5..10 resets to 5.
				if ((_upDown.Minimum <= 0) && (_upDown.Maximum >= 0))
				{
					_upDown.Value = 0;
				}
				else
				{
					_upDown.Value = _upDown.Minimum;
				}
				_upDown.BackColor = CogToolPropertyProvider.DefaultBackColor;
				_validatedValue = null;
			}

			public bool AutoDecimalPlacesEnabled
			{
				set
				{
					_autoDecimalPlacesEnabled = value;
					if (_autoDecimalPlacesEnabled)
					{
						_upDown.DecimalPlaces = CogToolPropertyProvider.CalculateDecimalPlaces(_upDown.Value);
					}
				}
				get
				{
					return _autoDecimalPlacesEnabled;
				}
			}

			/// <summary>
			/// 	Event handling helper, triggers the
			/// 	<see cref="Cognex.VisionPro.Implementation.ICogPropertyLiaisonControl.ValueChanged">ValueChanged</see> event.
			/// </summary>
			protected override void OnValueChanged(CogValueChangedEventArgs e)
			{
				if (_upDown.ReadOnly == true)
				{
					return;
				}
				CogValueChangedEventHandler userDelegate = mValueChangedDelegate;
				if (userDelegate != null)
				{
					// A control value equal to the last written or validated value is not sent
					// back. This keeps the liaison's own writes, and repeated Validating, from
					// writing the property again.
					if ((_validatedValue is decimal) && (((decimal)_validatedValue) == GetRawControlValue()))
					{
						if (_upDown.ReadOnly == false)
						{
							_upDown.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;
						}
						//	Do nothing - don't call the user's event handler
					}
					else	//	Ready to signal.
					{
						userDelegate(this, e);
						if (e.Queued == true)
						{
							// After a queued update the remembered value is cleared, so the next
							// event sends the value again instead of treating it as already
							// written.
							_validatedValue = null;
							if (_upDown.ReadOnly == false)
							{
								_upDown.BackColor = CogToolPropertyProvider.UserChangeQueuedBackColor;
							}
						}
						else
						{
							_validatedValue = GetRawControlValue();
							if (_upDown.ReadOnly == false)
							{
								_upDown.BackColor = CogToolPropertyProvider.ValueWrittenBackColor;
							}
						}
					}
				}
			}

			#region	Define on/off methods for events to make iteration over events

			#region Define list of avaialble events and event handling methods

			private void _upDown_Validating(object sender, CancelEventArgs e)
			{
				if (_upDown.ReadOnly == true)
				{
					return;
				}
				CogValueChangedEventArgs args = new CogValueChangedEventArgs();
				OnValueChanged(args);
			}

			private void _upDown_Validated(object sender, EventArgs e)
			{
				_validatedValue = GetRawControlValue();
			}

			private void _upDown_ValueChanged(object sender, EventArgs e)
			{
				// While a spin button holds mouse capture, ValueChanged repeats for each
				// auto-step. Only hitting Minimum or Maximum is forwarded then, and the final
				// value goes out from MouseUp.
				if (AnyCapture(_upDown) == false ||
				   (GetRawControlValue() == _upDown.Minimum || GetRawControlValue() == _upDown.Maximum))
				{
					CogValueChangedEventArgs args = new CogValueChangedEventArgs();
					OnValueChanged(args);
				}
			}

			/// <summary>
			/// 	Recursively checks to find any control in the Control's child list that has capture.
			/// 	This is so CogPropertyLiaisons containing mouse-capturing data take into account
			/// 	the mouse-capture state of the control and can suppress repeated events while
			/// 	the mouse is captured by some control.
			/// 	<para>
			///		Without this, you can't run one mouse-wheel tick up on a NumericUpDownControl
			///		because one tick scrolls repeatedly within the control until the control
			///		has finished scrolling.
			///		</para>
			/// </summary>
			/// <param name="mainControl">Main control whose children might have capture.</param>
			/// <returns><see langword="true"/> if any sub-control has capture.</returns>
			private bool AnyCapture(Control mainControl)
			{
				// Capture is checked on the control and recursively on all its children, because
				// the spin buttons are child controls.
				if (mainControl.Capture == true)
				{
					return true;
				}
				foreach (Control subControl in mainControl.Controls)
				{
					if (AnyCapture(subControl))
					{
						return true;
					}
				}
				return false;
			}

			private void _upDown_KeyUp(object sender, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Enter)
				{
					if (_upDown.ReadOnly == false)
					{
						// Enter clears the remembered value, so the current value is always sent,
						// even when it is unchanged.
						_validatedValue = null;
						CogValueChangedEventArgs args = new CogValueChangedEventArgs();
						OnValueChanged(args);
					}
				}
			}

			private void _upDown_KeyDown(object sender, KeyEventArgs e)
			{
				if ((e.KeyCode != Keys.Up) && (e.KeyCode != Keys.Down) && (e.KeyCode != Keys.Left) && (e.KeyCode != Keys.Right))
				{
					if (_upDown.ReadOnly == false)
					{
						_upDown.BackColor = CogToolPropertyProvider.UserChangeNotWrittenBackColor;
					}
				}
			}

			private void _upDown_MouseUp(object sender, MouseEventArgs e)
			{
				if (_upDown.ReadOnly == true)
				{
					return;
				}
				// MouseUp forwards the value left by a captured spin only if it differs from the
				// remembered value.
				if (!(_validatedValue is decimal) || (((decimal)_validatedValue) != GetRawControlValue()))
				{
					OnValueChanged(new CogValueChangedEventArgs());
				}
			}

			#endregion
			#endregion
		}
		private class CogPropertyLiaisonCheckBoxProxy : CogPropertyLiaisonControlProxy
		{
			private readonly CheckBox _checkBox;

			public CogPropertyLiaisonCheckBoxProxy(CheckBox checkBox)
			{
				if (checkBox == null)
				{
					throw new ArgumentNullException("checkBox");
				}
				_checkBox = checkBox;
				_checkBox.Click += new EventHandler(_checkBox_Click);
			}
			protected override void Dispose()
			{
				_checkBox.Click -= new EventHandler(_checkBox_Click);
			}

			#region	Implement r/w Value property

			/// <summary>
			/// 	Implements r/w value property.
			/// </summary>
			protected override object Value
			{
				get
				{
					return _checkBox.Checked;
				}
				set
				{
					_checkBox.Checked = (bool)value;
				}
			}

			#endregion

			#region	Implement r/o ValueType property

			/// <summary>
			/// 	Implements r/o ValueType property.  Always returns booleans.  This is a check box.
			/// </summary>
			protected override System.Type ValueType
			{
				get { return typeof(bool); }
			}

			#endregion

			protected override void SetAccessMode(CogAccessModeConstants state)
			{
				// Only ReadWrite enables the box; a check box has no read-only state, so ReadOnly
				// also disables it.
				bool enabled = ((state == CogAccessModeConstants.ReadWrite) ? true : false);
				_checkBox.Enabled = enabled;
			}
			protected override void SetValidationParameters(System.ComponentModel.PropertyDescriptor propertyDescriptor)
			{
			}
			protected override void ResetToInitialState()
			{
				_checkBox.Checked = false;
			}
			private void _checkBox_Click(object sender, EventArgs e)
			{
				OnValueChanged(new CogValueChangedEventArgs());
			}
		}
		private class CogPropertyLiaisonComboBoxProxy : CogPropertyLiaisonControlProxy
		{
			#region	Define utility type
			private class CogComboBoxEnumItem
			{
				private readonly string _name;
				private readonly Enum _value;
				public CogComboBoxEnumItem(string name, Enum value)
				{
					_name = name;
					_value = value;
				}
				public string Name { get { return _name; } }
				public Enum Value { get { return _value; } }
				public override string ToString()
				{
					return _name;
				}
			}

			#endregion

			private readonly ComboBox _comboBox;
			//	Strong typing data that is used when ComboBox is used to enumerate an enumeration type
			private Type _enumType = null;
			Hashtable _hashTableMap = null;

			//	Strong typing data that is used when ComboBox is used to display a couple of choices and validation is present
			private PropertyDescriptor _propertyDescriptor = null;

			public CogPropertyLiaisonComboBoxProxy(ComboBox comboBox)
			{
				if (comboBox == null)
				{
					throw new ArgumentNullException("comboBox");
				}
				_comboBox = comboBox;
				_comboBox.SelectionChangeCommitted += new EventHandler(_comboBox_SelectionChangeCommitted);
			}
			protected override void Dispose()
			{
				_comboBox.SelectionChangeCommitted -= new EventHandler(_comboBox_SelectionChangeCommitted);
			}

			#region	Implement r/w Value property

			/// <summary>
			///	Implements r/w Value property.
			/// </summary>
			protected override object Value
			{
				get
				{
					if (_enumType != null)
					{
						// Enum lists hold CogComboBoxEnumItem entries, so the enum value is taken
						// from the item.
						return ((CogComboBoxEnumItem)_comboBox.SelectedItem)?.Value;
					}
					else if (_propertyDescriptor != null)
					{
						//	Cannot simply return the value in _comboBox.SelectedItem
						//	because the _propertyDescriptor may speciy a more granular
						//	data type than the goes with SelectedItem (e.g., an int for SelectedItem
						//	and an SByte for _propertyDescriptor.
						return Convert.ChangeType(_comboBox.SelectedItem, _propertyDescriptor.PropertyType);
					}
					else
					{
						return _comboBox.SelectedItem;
					}
				}
				set
				{
					//	Enumerated type provided, go with that
					if (_enumType == null)
					{
						//	Scan through the items we have, and if an equal item exists, the item can be selected AS IS.
						foreach (object item in _comboBox.Items)
						{
							// A value not in the list is added and selected, so an unexpected
							// property value is still shown.
							if (item.Equals(value) == true)
							{
								_comboBox.SelectedItem = item;
								return;
							}
						}
						//	Otherwise, show the value
						_comboBox.Items.Add(value);
						_comboBox.SelectedItem = value;
					}
					else
					{
						//	Scan through the items we have, and if an equal item exists, the item can be selected AS IS.
						//	A string value is matched against the item's display name.
						foreach (CogComboBoxEnumItem item in _comboBox.Items)
						{
							if (object.Equals(item.Value, value))
							{
								_comboBox.SelectedItem = item;
								return;
							}
							else if (value.GetType() == typeof(string) && object.Equals(item.Name, value))
							{
								_comboBox.SelectedItem = item;
								return;
							}
						}
						//	A value of the enumeration type that is not listed yet is added.
						if (_enumType.IsInstanceOfType(value))
						{
							CogComboBoxEnumItem newValue = new CogComboBoxEnumItem(value.ToString(), (Enum)value);
							_comboBox.Items.Add(newValue);
							_comboBox.SelectedItem = newValue;
							return;
						}
						//	Otherwise, go away.
						throw new NotSupportedException(value.ToString() + " is not a valid enumeration value for type " + _enumType.ToString() + ".");
					}
				}
			}

			#endregion
			#region	Implement r/o ValueType property

			/// <summary>
			/// 	Implements r/o ValueType property.
			/// </summary>
			protected override Type ValueType
			{
				get
				{
					if (_enumType != null)
					{
						return _enumType;
					}
					if (_propertyDescriptor == null)
					{
						return typeof(int);
					}
					return _propertyDescriptor.PropertyType;
				}
			}

			#endregion

			protected override void SetAccessMode(CogAccessModeConstants state)
			{
				bool enabled = ((state == CogAccessModeConstants.ReadWrite) ? true : false);
				_comboBox.Enabled = enabled;
			}

			protected override void SetValidationParameters(System.ComponentModel.PropertyDescriptor propertyDescriptor)
			{
				_propertyDescriptor = propertyDescriptor;
				//	Special validation operation
				if (propertyDescriptor != null)
				{
					Type propType = propertyDescriptor.PropertyType;
					// A bool property gets the fixed items true and false, in that order.
					if (propType == typeof(bool))
					{
						_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
						_comboBox.Items.Clear();
						_comboBox.Items.Add(true);
						_comboBox.Items.Add(false);
					}
				}

				//	Enumeration construction behavior depends on the property type.
				//	If the passed PropertyDescriptor says that the property is an enumeration,
				//	then the enumeration values are listed, localized through the Hashtable in the ComboBox's Tag if one is given.
				Type newTypeObject = (propertyDescriptor != null) ? propertyDescriptor.PropertyType : null;
				// Items are rebuilt only when the property type or the Tag hashtable changes, so a
				// repeated call keeps the list and the selection.
				if (newTypeObject != _enumType || _hashTableMap != _comboBox.Tag)
				{
					_enumType = (newTypeObject != null && newTypeObject.IsSubclassOf(typeof(Enum))) ? newTypeObject : null;
					_hashTableMap = _comboBox.Tag as Hashtable;
					_comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
					if (_enumType != null)
					{
						_comboBox.Items.Clear();
						//	Use reflection to list the enum values - do it cheaply.
						Array enumValues = System.Enum.GetValues(_enumType);
						foreach (Enum value in enumValues)
						{
							// With a hashtable, enum values it does not contain are left out of
							// the list.
							if (_hashTableMap != null)		//	Composite localization...
							{
								if (_hashTableMap.Contains(value))
								{
									CogComboBoxEnumItem newItem = new CogComboBoxEnumItem(_hashTableMap[value] as String, value);
									_comboBox.Items.Add(newItem);
								}
							}
							else	//	Don't do a composite localization, use the straight enum name.
							{
								CogComboBoxEnumItem newItem = new CogComboBoxEnumItem(value.ToString(), value);
								_comboBox.Items.Add(newItem);
							}
						}
					}
					else if (_hashTableMap != null && propertyDescriptor != null)
					{
						//	Throw an exception
						throw new NotSupportedException("Cannot supply a localization hashtable when attached to non-enumeration properties.");
					}
				}
			}

			protected override void ResetToInitialState()
			{
				// Clears the selection.
				_comboBox.SelectedItem = (string)null;
			}
			private void _comboBox_SelectionChangeCommitted(object sender, EventArgs e)
			{
				OnValueChanged(new CogValueChangedEventArgs());
			}
		}
		private class CogPropertyLiaisonRadioButtonProxy : CogPropertyLiaisonControlProxy
		{
			private readonly RadioButton _radioButton;

			public CogPropertyLiaisonRadioButtonProxy(RadioButton radioButton)
			{
				if (radioButton == null)
				{
					throw new ArgumentNullException("radioButton");
				}
				_radioButton = radioButton;
				_radioButton.Click += new EventHandler(_radioButton_Click);
			}
			protected override void Dispose()
			{
				_radioButton.Click -= new EventHandler(_radioButton_Click);
			}

			#region	Implement r/w Value property

			/// <summary>
			/// 	Implements r/w Value property.
			/// </summary>
			protected override object Value
			{
				get
				{
					return _radioButton.Checked;
				}
				set
				{
					_radioButton.Checked = (bool)value;
				}
			}

			#endregion

			#region	Implement r/o ValueType property

			/// <summary>
			/// 	Implements r/o ValueType property.  Always returns booleans  This is a radio button.
			/// </summary>
			protected override System.Type ValueType
			{
				get { return typeof(bool); }
			}

			#endregion

			protected override void SetAccessMode(CogAccessModeConstants state)
			{
				bool enabled = ((state == CogAccessModeConstants.ReadWrite) ? true : false);
				_radioButton.Enabled = enabled;
			}
			protected override void SetValidationParameters(System.ComponentModel.PropertyDescriptor propertyDescriptor)
			{
			}

			protected override void ResetToInitialState()
			{
				//	Radio buttons are not reset.
			}
			private void _radioButton_Click(object sender, EventArgs e)
			{
				OnValueChanged(new CogValueChangedEventArgs());
			}
		}

		private delegate void QueuedUpdateValueDelegate(object value, System.Type controlValueType, ICogControlValueConverter controlValueConverter, ICogPropertyValueConverter propertyValueConverter, System.Type propertyDescriptorTargetType, bool wasQueued);


		private void _facade_ValueChanged(object sender, CogValueChangedEventArgs e)
		{
			if (IsConnected == true)
			{
				// Nothing is sent while the liaison is not connected.
				UpdateTool(_controlProxy.Value, e);
				_changedEventPropagator.OnControlValueChanged(Control);
			}
		}

		private void _facade_ControlTouched(object sender, EventArgs e)
		{
			if (_errorProvider != null && Control != null)
			{
				_errorProvider.SetError(Control, "");
			}
		}

		private static bool IsInDesignMode(System.Windows.Forms.Control c)
		{
			// Each ancestor's Site is checked, and the loop ends on the top-level control, which
			// is checked after the loop.
			while (c.Parent != null)
			{
				if (c.Site != null && c.Site.DesignMode == true)
				{
					return true;
				}
				c = c.Parent;
			}
			return (c.Site != null && c.Site.DesignMode == true);
		}

		private void UpdateControlEnabledState()
		{
			if (_controlProxy != null)
			{
				// In the designer, Enabled and ReadOnly are left as set on the form.
				if (IsInDesignMode(Control) == false)
				{
					_controlProxy.SetAccessMode(ComputeControlState());
				}
			}
		}

		private void UpdateTool(object value, CogValueChangedEventArgs e)
		{
			// The slot order must match the parameters of QueuedUpdateValueDelegate: value,
			// control value type, control converter, property converter, property type, wasQueued.
			// Slot 5 is filled below once the path is chosen. The converters are taken now, so a
			// queued update keeps the converters that were in force when the user made the edit.
			object[] args = new object[6]{value,_controlProxy.ValueType, _controlValueConverter, _propertyValueConverter, PropertyDescriptor.PropertyType, null};
			// The update is queued only when queuing is on, the subject is in use, and the mode is
			// Queue. In every other case it is written at once. ComputeControlState makes the
			// control read-only in the other in-use cases, so edits normally do not get here then.
			if (_enableDelegateQueuing == true && _subjectInUse == true && _subjectInUseMode == CogSubjectInUseModeConstants.Queue)
			{
				args[5] = true;
				// DelegateQueue must already hold a queue before this point; nothing in this class
				// creates one.
				DelegateQueue.Enqueue(new DelegateQueueItem(new QueuedUpdateValueDelegate(_propertyWatcher.PropertyValueUpdate), args));
				// Setting Queued tells the proxy to clear its remembered value and show the queued
				// colour rather than the written colour.
				e.Queued = true;
				OnPropertyValueUpdateQueued(this, new EventArgs());
			}
			else
			{
				args[5] = false;
				_propertyWatcher.PropertyValueUpdate(args);
			}
		}

		internal void ResetToInitialState()
		{
			if (_controlProxy != null)
			{
				if (IsInDesignMode(Control) == false)
				{
					_controlProxy.ResetToInitialState();
					_controlProxy.SetAccessMode(ComputeControlState());
				}
			}
		}

		private CogAccessModeConstants ComputeControlState()
		{
			if (_forceDisabled == false && IsConnected == true)
			{
				// The control is read-only when forced, when the descriptor is read-only, or when
				// the subject is busy and the edit could not be queued (Block mode, or queuing
				// off). For example, connected and in use with mode Queue and queuing on gives
				// ReadWrite; the same with queuing off gives ReadOnly.
				if (_forceReadOnly == true || (PropertyDescriptor != null && PropertyDescriptor.IsReadOnly == true) ||
					(_subjectInUse == true && (_subjectInUseMode == CogSubjectInUseModeConstants.Block || _enableDelegateQueuing == false)))
				{
					return CogAccessModeConstants.ReadOnly;
				}
				else
				{
					return CogAccessModeConstants.ReadWrite;
				}
			}
			else
			{
				// The same read-only test applies as in the connected branch. Here it only chooses
				// between DisabledAndReadOnly and Disabled, because force-disabled or not
				// connected always disables.
				if (_forceReadOnly == true || (PropertyDescriptor != null && PropertyDescriptor.IsReadOnly == true) ||
					(_subjectInUse == true && (_subjectInUseMode == CogSubjectInUseModeConstants.Block || _enableDelegateQueuing == false)))
				{
					return CogAccessModeConstants.DisabledAndReadOnly;
				}
				else
				{
					return CogAccessModeConstants.Disabled;
				}
			}
		}

		#region ChangedEvent Implementation
		/// <summary>
		/// Notification of any changed state within a CogPropertyToControlLiaison due to outside events
		/// </summary>
		/// <remarks>
		/// Currently only supports notification of control &amp; property updates.
		/// </remarks>
		public class CogValuePropagationMonitor : ICogChangedEvent
		{
			#region Public Event Implementation
			/// <summary>
			/// add/remove code for Changed event
			/// </summary>
			public event CogChangedEventHandler Changed;
			#endregion

			#region Sf & NextSf definitions
			/// <summary>
			/// The first state flag mask used by this class.
			/// </summary>
			private const long Sf0 = 0x001;

			/// <summary>
			/// Contains a mask for allowing just the ControlValueChanged part of the StateFlags property
			/// </summary>
			public const long SfControlValue = Sf0 << 0;

			/// <summary>
			/// Contains a mask for allowing just the PropertyValueChanged part of the StateFlags property
			/// </summary>
			public const long SfPropertyValue = Sf0 << 1;

			/// <summary>
			/// 	Used by derived classes as the starting point for building their own state flag masks.
			/// </summary>
			protected const long SfNextSf = Sf0 << 2;
			#endregion

			/// <summary>
			/// This counts nested SuspendChangedEvent calls; 0 means events are raised at once.
			/// </summary>
			private int _changedEventSuspended = 0;

			private Hashtable _queuedChanges = new Hashtable();

			internal CogValuePropagationMonitor()
			{
			}

			/// <summary>
			/// Called by the outer liaison to signal that the control value
			/// changed.
			/// </summary>
			/// <param name="control">Control in question</param>
			internal void OnControlValueChanged(Control control)
			{
				OnChanged(control, new CogChangedEventArgs(SfControlValue));
			}

			/// <summary>
			/// Called by the outer liaison to signal that the property value
			/// changed.
			/// </summary>
			/// <param name="property">Object property in question</param>
			internal void OnPropertyValueChanged(PropertyDescriptor property)
			{
				OnChanged(property, new CogChangedEventArgs(SfPropertyValue));
			}


			/// <summary>
			/// OnChanged (sender, stateFlags) - notification of state change and flags specifying what changed
			/// </summary>
			/// <param name="sender">Object making the change</param>
			/// <param name="stateFlags">Bitmask of Changed() flags that change for this object</param>
			protected virtual void OnChanged(object sender, long stateFlags)
			{
				OnChanged(sender, new CogChangedEventArgs(stateFlags));
			}

			/// <summary>
			/// OnChanged (sender, eventArgs) - notification of state change and flags specifying what changed
			/// </summary>
			/// <param name="sender">object making the change</param>
			/// <param name="eventArgs">Event info</param>	
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			protected virtual void OnChanged(object sender,
							 CogChangedEventArgs eventArgs)
			{
				if (0 == _changedEventSuspended)
				{
					if (null != Changed)
						Changed(sender, eventArgs);
				}
				else
				{
					long stateFlags = eventArgs.StateFlags;
					//Check to see if it exists in the queue already and join it with the existing ones. 
					if (_queuedChanges.Contains(sender))
					{
						// Flags from the same sender are merged while events are suspended. For
						// example, 1 then 2 from one sender become one event with 3.
						stateFlags |= (long)_queuedChanges[sender];
					}

					_queuedChanges[sender] = stateFlags;
				}

			}

			/// <summary>
			/// Test to see if changed events are suspended
			/// </summary>
			public int ChangedEventSuspended
			{
				get { return _changedEventSuspended; }
			}

			/// <summary>
			/// Return Changed() flags supported by this class
			/// </summary>
			[System.ComponentModel.Browsable(false)]
			public StateFlagsCollection StateFlags
			{
				get { return new StateFlagsCollection(GetType()); }
			}

			/// <summary>
			/// Resume events and raise one event for all the items in the queue.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public void ResumeAndRaiseChangedEvent()
			{
				// A resume without a matching suspend throws.
				if (_changedEventSuspended <= 0)
				{
					throw new ApplicationException("Cannot call ResumeAndRaiseChangedEvent when events are not suspended");
				}
				else
				{
					// Suspends nest, so only the outermost resume raises the collected events, one
					// per sender.
					if (0 == --_changedEventSuspended) // then we've just transitioned to the non-suspended state, so raise the events
					{
						IDictionaryEnumerator en = _queuedChanges.GetEnumerator();
						while (en.MoveNext())
						{
							if (Changed != null)
								Changed(en.Key, new CogChangedEventArgs((long)(en.Value)));
						}
						_queuedChanges.Clear();
					}
				}

			}

			/// <summary>
			/// Suspend all Changed() events
			/// </summary>
			[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			public void SuspendChangedEvent()
			{
				++_changedEventSuspended;
			}
		}

		#endregion
	}	//	End of CogPropertyToControlLiaison
}
