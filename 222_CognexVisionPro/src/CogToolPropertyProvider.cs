using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing;
using Cognex.VisionPro.Implementation;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	/// <summary>
	/// Extender ambient property to set other properties from Cognex VisionPro tools
	/// </summary>
	[ToolboxBitmap(typeof(CogToolPropertyProvider), "Icons.Property.ico"),
	ProvideProperty("Path", typeof(Control)),
	ProvideProperty("ForceDisabled",typeof(Control)),
	ProvideProperty("ForceReadOnly",typeof(Control)),
	ProvideProperty("MaskEnabled",typeof(CheckBox)),
	ProvideProperty("Mask",typeof(CheckBox)),
	ProvideProperty("BoolMode",typeof(RadioButton)),
	ProvideProperty("Value",typeof(RadioButton)),
	ProvideProperty("BitsToSetMask",typeof(RadioButton)),
	ProvideProperty("BitsToClearMask",typeof(RadioButton)),
	ProvideProperty("AutoDecimalPlacesEnabled",typeof(NumericUpDown)),
    ProvideProperty("SubjectInUseMode",typeof(Control))
	]
	public class CogToolPropertyProvider : Component, IExtenderProvider, ICogMultithreadedComponent
	{
		/// <summary>
		/// Initialize the extender
		/// </summary>

		public CogToolPropertyProvider()
		{
			// Until ExecuteElectricDelegate is assigned, electric changes run the subject tool
			// through DefaultElectricDelegate.
			_electricManager.ExecuteElectricDelegate = new MethodInvoker(this.DefaultElectricDelegate);

			// These handlers keep the rad-to-deg provider's liaison table in step with this one.
			_propertyLiaisons.Cleared += new EventHandler(this._propertyLiaisons_Cleared);
			_propertyLiaisons.Added   += new CogAddedEventHandler(this._propertyLiaisons_Added);
			_propertyLiaisons.Removed += new CogRemovedEventHandler(this._propertyLiaisons_Removed);
			_propertyLiaisons.Replaced+= new CogReplacedEventHandler(this._propertyLiaisons_Replaced);
		}

		/// <summary>
		/// Dispose of this object's resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
                ElectricProvider = null;
                _errorProvider = null;

				_electricManager.Clear();

				if (_radToDegProvider != null)
				{
					// The provider is disposed only if this component created it. One assigned
					// through RadToDegProvider belongs to the caller.
					if (_disposeRadToDegProvider)
					{
						_radToDegProvider.Dispose();
					}
					_radToDegProvider = null;
				}

				foreach (CogPropertyToControlLiaison liaison in _propertyLiaisons.Values)
				{
					liaison.Dispose();
				}
				// _radToDegProvider is already null at this point, so the Cleared handler
				// triggered here does nothing. The handlers are detached only after the clear.
				_propertyLiaisons.Clear();

				// Removing a new delegate instance works because delegates with the same target
				// and method compare equal.
				_propertyLiaisons.Cleared -= new EventHandler(this._propertyLiaisons_Cleared);
				_propertyLiaisons.Added   -= new CogAddedEventHandler(this._propertyLiaisons_Added);
				_propertyLiaisons.Removed -= new CogRemovedEventHandler(this._propertyLiaisons_Removed);
				_propertyLiaisons.Replaced-= new CogReplacedEventHandler(this._propertyLiaisons_Replaced);
			}
			base.Dispose (disposing);
		}

		/// <summary>
		/// Set the subject that will be used for getting and setting the values of the
		/// properties.
		/// </summary>
		public object Subject
		{
			get {return _subject;}
			set
			{
				// This compares references, and it is computed before _subject is overwritten.
				// SubjectChanged fires only when a different object, or null, is assigned.
				// Re-assigning the same subject still pushes it to every liaison and re-applies
				// the queues and flags.
				bool changed = (value != _subject);
				foreach (CogPropertyToControlLiaison liaison in _propertyLiaisons.Values)
				{
					liaison.Subject = value;
					// Clearing the subject returns each bound control to its initial, disconnected
					// look. It does not leave the last read value showing.
					if (value == null)
					{
						ResetToInitialState(liaison);
					}
				}

				_electricManager.Subject = value;
				_subject = value;
				InitDelegateQueue();
                InitLoopSafeDelegateQueue();
                
                // The current queuing and in-use flags are pushed again after the subject swap.
                // This keeps every liaison consistent with the provider even if it changed them
                // when it received the new subject.
                UpdateEnableDelegateQueuing(_enableDelegateQueuing);
                UpdateSubjectInUse(_subjectInUse);

				if (changed)
				{
					OnSubjectChanged();
				}
			}
		}

		/// <summary>
		/// Set the electric provider
		/// </summary>
		public CogElectricProvider ElectricProvider
		{
			get {return _electricProvider;}
			set
			{
				// Manager membership is rebuilt from scratch. Only controls the new provider marks
				// as electric are added, and Enabled follows its Active state. The handlers are
				// attached only after the rebuild, so events cannot arrive against a half-built
				// manager.
				_electricManager.Clear();
				if (_electricProvider != null)
				{
					_electricProvider.Changed -= new CogChangedEventHandler(this._electricProvider_Changed);
					_electricProvider.AddedElectric -= new CogAddElectricEventHandler(this._electricProvider_AddedElectric);
					_electricProvider.RemovedElectric -= new CogRemoveElectricEventHandler(this._electricProvider_RemovedElectric);
				}
				_electricProvider = value;
				if (_electricProvider != null)
				{
					foreach (CogPropertyToControlLiaison liaison in _propertyLiaisons.Values)
					{
						if (_electricProvider.GetElectric(liaison.Control))
						{
							_electricManager.Add(liaison);
						}
					}

					_electricManager.Enabled = _electricProvider.Active;

					_electricProvider.Changed += new CogChangedEventHandler(this._electricProvider_Changed);
					_electricProvider.AddedElectric += new CogAddElectricEventHandler(this._electricProvider_AddedElectric);
					_electricProvider.RemovedElectric += new CogRemoveElectricEventHandler(this._electricProvider_RemovedElectric);
				}
			}
		}

		/// <summary>
		/// Set the error provider that will be used for indicating error values
		/// </summary>
		public ErrorProvider ErrorProvider
		{
			get {return _errorProvider;}
			set
			{
				foreach (CogPropertyToControlLiaison liaison in _propertyLiaisons.Values)
				{
					liaison.ErrorProvider = value;
				}

				_errorProvider = value;
			}
		}

		/// <summary>
		/// Set the radian to degree converter that will convert the subject properties
		/// using radians to use degrees instead.
		/// </summary>
		public CogRadToDegProvider RadToDegProvider
		{
			get { return _radToDegProvider;}
			set 
			{ 
				// A previous provider is disposed before the swap only if this component built
				// it; a caller's provider only lets go of this component's liaisons. A provider
				// assigned here is never disposed by Dispose,
				// because the ownership flag is cleared.
				if (value != _radToDegProvider)
				{
					if (_radToDegProvider != null && _disposeRadToDegProvider)
					{
						_radToDegProvider.Dispose();
					}
					else if (_radToDegProvider != null)
					{
						foreach (CogPropertyToControlLiaison liaison in _propertyLiaisons.Values)
						{
							_radToDegProvider.PropertyLiaisons.Remove(liaison.Control);
						}
					}
					if (value != null)
					{
						// The new provider is seeded with every existing liaison. From then on it
						// is kept in step by the table's Added, Removed, Replaced and Cleared
						// handlers.
						foreach (CogPropertyToControlLiaison liaison in _propertyLiaisons.Values)
						{
							value.PropertyLiaisons.Add(liaison.Control, liaison);
						}
					}
					_disposeRadToDegProvider = false;
					_radToDegProvider = value;
				}
			}
		}

		public bool SubjectInUse 
		{
			get {return _subjectInUse;}
			set 
			{
				_subjectInUse = value; 
				UpdateSubjectInUse(_subjectInUse);
                // Turning the in-use flag off replays any changes that were queued while the
                // subject was busy. The liaisons are told about the new flag first.
                if (!_subjectInUse)
                {
                    ProcessQueuedDelegates();
                }
			}
		}

		public bool EnableDelegateQueuing
		{
			get {return _enableDelegateQueuing;}
			set
			{
				_enableDelegateQueuing = value;
				UpdateEnableDelegateQueuing(_enableDelegateQueuing);
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Queue DelegateQueue
		{
			get {return _delegateQueue;}
			set
			{
				// All liaisons share this same Queue object. Replacing it means re-pointing each
				// one, otherwise they would keep filling the old queue.
				_delegateQueue = value;
				InitDelegateQueue();
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Queue LoopSafeDelegateQueue
		{
			get { return _loopSafeDelegateQueue;}
			set 
			{
                _loopSafeDelegateQueue = value;
				// Replacing the loop-safe queue likewise re-points every liaison to the new
				// object.
				InitLoopSafeDelegateQueue();
			}
		}

		[DefaultValue(null)]
		public MethodInvoker ExecuteElectricDelegate
		{
			get 
			{
				// While the built-in delegate is in use, the getter reports null. This matches
				// DefaultValue(null), so the designer does not serialize the private method. Any
				// assignment, even null, ends the default, and from then on the getter returns the
				// manager's delegate.
				if(mUseDefaultElectricDelegate)
				{
					return null;
				}
				else
				{
					return _electricManager.ExecuteElectricDelegate;
				}
				
			}
			set
			{
				mUseDefaultElectricDelegate = false;
				_electricManager.ExecuteElectricDelegate = value;
			}
		}

		/// <summary>
		/// Returns the back color that the properties provider uses to indicate that a 
		/// property was changed by the user, but the change has not been written back to
		/// the subject.
		/// </summary>
		public static Color UserChangeNotWrittenBackColor
		{
			get {return Color.FromArgb(255, 192, 192, 255);}
		}

		/// <summary>
		/// Returns the back color that the properties provider uses to indicate that a 
		/// property was changed by the user, but the change has been queued.
		/// </summary>
		public static Color UserChangeQueuedBackColor
		{
			get { return Color.PeachPuff;}
		}

		/// <summary>
		/// Returns the back color that the properties provider uses to indicate that a 
		/// property value has been read from or written to the subject.
		/// </summary>
		public static Color ValueWrittenBackColor
		{
			get {return Color.FromKnownColor(KnownColor.Window);}
		}

		/// <summary>
		/// Returns the back color that the properties provider uses to indicate a
		/// disconnection from the subject.
		/// </summary>
		public static Color DefaultBackColor
		{
			get {return Control.DefaultBackColor;}
		}

		/// <summary>
		/// Returns the back color that the properties provider uses to indicate a
		/// bad value or inability to read or write to the subject.
		/// </summary>
		/// <remarks>
        /// Setting a property value to an illegal value and having the error provider
		/// automatically change the back color in response to the exception could have
		/// been accomplished by handling CogPropertyArbiter.ValueException and 
		/// providing a default resolution.  However, since the CogPropertyArbiter object
		/// does not know about the dependencies between properties, we have chosen the
		/// behavior we want.
		/// </remarks>
		public static Color ErrorBackColor
		{
			get {return Color.FromArgb(255, 255, 192, 192);}
		}

		/// <summary>
		/// Returns the number of decimal places, up to 6, required to represent the value
		/// as a string
		/// </summary>
		public static int CalculateDecimalPlaces(Decimal inputValue)
		{
			Decimal testValue;
			if (inputValue < Decimal.Zero)
			{
				testValue = -inputValue;
			}
			else
			{
				testValue = inputValue;
			}

			Decimal truncatedValue = Decimal.Truncate(testValue);
			Decimal fractionalValue = testValue - truncatedValue;

			if (fractionalValue == 0m)
			{
				// input value is "whole" integer
				return 0;
			}

			// otherwise, limit the number of decimal places (0...6)
			// by the magnitude of the value
			if (testValue >= 100000m)
			{
				return 0;
			}
			else if (testValue >= 10000m)
			{
				// The original signed value is passed, not testValue. Rounding is symmetric about
				// zero, so -12.345 also gives 3.
				return CalculateDecimalPlaces(inputValue, 1);
			}
			else if (testValue >= 1000m)
			{
				return CalculateDecimalPlaces(inputValue, 2);
			}
			else if (testValue >= 100m)
			{
				return CalculateDecimalPlaces(inputValue, 3);
			}
			else if (testValue >= 10m)
			{
				return CalculateDecimalPlaces(inputValue, 4);
			}
            else if (testValue >= Decimal.One)	// otherwise FxCop gets mad - Decimal.One == 1m !
			{
				return CalculateDecimalPlaces(inputValue, 5);
			}
			else if (testValue >= 0.000001m)
			{
				return CalculateDecimalPlaces(inputValue, 6);
			}
			else
			{
				// cannot represent value as an integer and a fractional part
				// at same time.
				return 0;
			}
		}

		private static int CalculateDecimalPlaces(Decimal inputValue, int maxPlaces)
		{
			// Rounds to each precision below maxPlaces and stops at the first that already equals
			// the 6-place value. Decimal.Compare ignores trailing zeros, so 12.345m gives 3: 12,
			// 12.3 and 12.34 differ from 12.345, and 12.345 matches. Rounding is to even, so
			// 12.345 at 2 places is 12.34, not 12.35.
			Decimal maxValue = Decimal.Round(inputValue, 6);
			Decimal testValue;
			for (int count = 0; count < maxPlaces; count++)
			{
				testValue = Decimal.Round(inputValue, count);
				if (Decimal.Compare(testValue, maxValue) == 0)
				{
					return count;
				}
			}
			return maxPlaces;
		}

		/// <summary>
		/// Used to force a control to refresh its bound properties with the subject.
		/// </summary>
		public void SimulatePropertyDescriptorChanged(Control ctl)
		{
			if (ctl == null)
			{
				throw(new ArgumentNullException("ctl"));
			}
			// Only registered controls can be refreshed. Otherwise an ArgumentException is thrown
			// instead of the control being silently ignored.
			if (!_propertyLiaisons.ContainsKey(ctl))
			{
				throw(new ArgumentException("Control not registered", "ctl"));
			}
			CogPropertyToControlLiaison liaison = (CogPropertyToControlLiaison)_propertyLiaisons[ctl];
			liaison.SimulatePropertyDescriptorChanged();
		}

		/// <summary>
		/// Get the ICogControlValueConverter boxed value, from it you can select the 
		/// ICogControlValueConverter for a Control
		/// </summary>
		public ICogControlValueConverter GetControlValueConverter(Control control)
		{
			// This relies on the indexer returning null for an unregistered control.
			CogPropertyToControlLiaison liaison = (CogPropertyToControlLiaison)_propertyLiaisons[control];
			if (liaison == null)
			{
				return null;
			}
			return liaison.ControlValueConverter;
		}

		/// <summary>
		/// Set the ICogControlValueConverter boxed value, this is a converter between 
		/// your internal types and the types that Windows Forms can handle.
		/// If you have not registered your control to the extender and you attempt to set
		/// the converter the control is registered for you and you should unregister it.
		/// If you are maintaining a working set of various controls, easiest thing to do
		/// with the converters is to call and set with null before unregistering.
		/// </summary>
		public void SetControlValueConverter(Control ctl, ICogControlValueConverter converter)
		{
			if (_propertyLiaisons.ContainsKey(ctl))
			{
				CogPropertyToControlLiaison liaison = (CogPropertyToControlLiaison)_propertyLiaisons[ctl];
				liaison.ControlValueConverter = converter;
				// Setting a null converter removes the liaison only if no other extender property
				// still needs it.
				if ((converter == null) && CanPurgeLiaison(liaison))
				{
					PurgeLiaison(liaison);
				}
			}
			else if(converter != null)
			{
				// A liaison with an empty path is created just to hold the converter. It reads and
				// writes nothing until a path is set.
				CogPropertyToControlLiaison liaison = this.ConstructLiaison(ctl, "");
				liaison.ControlValueConverter = converter;
				_propertyLiaisons[ctl] = liaison;
			}
		}
		/// <summary>
		/// Refresh the contents of all the registered controls.
		/// </summary>
		public void RefreshControls()
		{
			foreach (CogPropertyToControlLiaison liaison in _propertyLiaisons.Values)
			{
				liaison.RefreshControl();
			}
		}

		/// <summary>
		/// Refresh the contents of the listed controls.  Throws ArgumentException
		/// if any controls in the list are not registered.
		/// </summary>
		/// <param name="controls"> array of controls to refresh.  
		/// Each control must be registered.</param>
		public void RefreshControls(Control[] controls)
		{
			foreach (Control ctrl in controls)
			{
				// This throws at the first unregistered control. Controls earlier in the array
				// have already been refreshed.
				if (_propertyLiaisons.ContainsKey(ctrl))
				{
					((CogPropertyToControlLiaison)_propertyLiaisons[ctrl]).RefreshControl();
				}
				else
				{
					throw(new ArgumentException(
						String.Format("Control \"{0}\" not found", ctrl.Name), "controls"));
				}
			}
		}

		public void ProcessQueuedDelegates()
		{
			// The queue is copied and then cleared before anything runs. A delegate that enqueues
			// more work while it runs adds to the live queue, so that work waits for the next
			// flush instead of extending this loop. If a delegate throws, the remaining copied
			// items are lost, because the live queue is already empty.
			Queue q = (Queue)_delegateQueue.Clone();
			_delegateQueue.Clear();
			while (q.Count > 0)
			{
				DelegateQueueItem item = (DelegateQueueItem)q.Dequeue();
				Control ctrl = item.mDelegate.Target as Control;
				// Work aimed at a control that has since been disposed is skipped. Delegates whose
				// target is not a Control, including static ones with a null target, always run.
				if (ctrl == null || !ctrl.IsDisposed)
				{
					item.mDelegate.DynamicInvoke(item.mArgs);
				}
			}
		}

		internal void ProcessLoopSafeQueuedDelegates()
		{
			Queue q = (Queue)_loopSafeDelegateQueue.Clone();
			_loopSafeDelegateQueue.Clear();
			while (q.Count > 0)
			{
				DelegateQueueItem item = (DelegateQueueItem)q.Dequeue();
				Control ctrl = item.mDelegate.Target as Control;
				if (ctrl == null || !ctrl.IsDisposed) 
				{
					item.mDelegate.DynamicInvoke(item.mArgs);
				}
			}
		}
		/// <summary>
		/// Bind the control associated with ctrl to the property in the subject
		/// associated with pw.
		/// </summary>
		/// <param name="ctrl">The control to bind to.  This control must not already
		/// be registered with the CogToolPropertyProvider.</param>
		/// <param name="pw">The CogPropertyWatcher to use for binding.</param>
		/// <param name="value">The value captured from the property of the subject.
		/// This parameter is separate so that it may come capture the property in its
		/// own way.  If the value is null, ResetToIntialState() is called.</param>
		/// <exception cref="System.ArgumentException">Thrown when trying to register
		/// a RadioButton.  Support for these controls will be evaluated later.</exception>
		public void RegisterControl(Control ctrl, CogPropertyWatcher pw, object value)
		{
			// This throws on a second registration. Designer-created liaisons count as registered
			// too.
			if (_propertyLiaisons.Contains(ctrl))
			{
				throw(new ArgumentException(
					"The control is already registered with theCogToolPropertyProvider.", 
					"ctrl"));
			}
			// RadioButtons are rejected here because their settings live in a converter that only
			// the designer setters build.
			if (ctrl is RadioButton)
			{
				throw(new ArgumentException(
					"Runtime Registration of RadioButtons is not currently supported", 
					"ctrl"));
			}
			CogPropertyToControlLiaison liaison = this.ConstructLiaisonFromWatcher(ctrl, pw, value);
			_propertyLiaisons[ctrl] = liaison;
			// With a null value the control starts in its disconnected state. Otherwise the
			// supplied value is shown without reading the subject again.
			if (value == null)
			{
				liaison.ResetToInitialState();
			}
			else
			{
				liaison.RefreshControl(true, value);
			}
		}

		/// <summary>
		/// Unregister all control registered with the CogToolPropertyProvider.
		/// </summary>
		public void UnRegisterControls()
		{
			// The liaisons are copied to a list first because PurgeLiaison removes entries from
			// the table, and the Values enumeration cannot survive that. All entries are purged,
			// whatever their settings.
			ArrayList removeList = new ArrayList();
			foreach (CogPropertyToControlLiaison liaison in _propertyLiaisons.Values)
			{
				removeList.Add((object)liaison);
			}
			foreach (CogPropertyToControlLiaison liaison in removeList)
			{
				this.PurgeLiaison(liaison);
			}
			removeList.Clear();
		}

		/// <summary>
		/// Get the property path for the control (provider ambient)
		/// </summary>
        // as per the SetPath(Control ctrl, string path)
        [DefaultValue("")]
		public string GetPath(Control ctrl)
		{
			if (_propertyLiaisons.ContainsKey(ctrl))
            {
                return ((CogPropertyToControlLiaison)_propertyLiaisons[ctrl]).Path;
            }

			return "";
		}

		/// <summary>
		/// Set the property path for the control; if the path value is an empty string
		/// "", then its corresponding entry is removed from the _propertyLiaisons table.
		/// If no entry already exists, and the path value is non-empty, the method 
		/// builds a new property-control liaison and inserts it in the lookup table.
		/// </summary>
		[DefaultValue("")]
		public void SetPath(Control ctrl, string value)
		{
			// A null path is treated as empty, so it can remove the liaison but never create one.
			if (value == null)
			{
				value = "";
			}

			if (_propertyLiaisons.ContainsKey(ctrl))
			{
				CogPropertyToControlLiaison liaison = (CogPropertyToControlLiaison)_propertyLiaisons[ctrl];
				liaison.Path = value;
				if ((value == "") && CanPurgeLiaison(liaison))
					{
					PurgeLiaison(liaison);
				}
			}
			else if (value != "")
			{
				CogPropertyToControlLiaison liaison = this.ConstructLiaison(ctrl, value);
				_propertyLiaisons[ctrl] = liaison;
			}
		}

		/// <summary>
		/// Get whether the control is disabled by default.  Setting forceDisabled to true
		/// will ensure that the control is always disabled.
		/// </summary>
		[DefaultValue(false)]
		public bool GetForceDisabled(Control ctl)
		{
			return (_propertyLiaisons.ContainsKey(ctl) && 
				((CogPropertyToControlLiaison)_propertyLiaisons[ctl]).ForceDisabled);
		}

		/// <summary>
		/// Set whether the control is disabled by default.  Setting forceDisabled to true
		/// will ensure that the control is always disabled.
		/// </summary>
		[DefaultValue(false)]
		public void SetForceDisabled(Control ctl, bool value)
		{
			if (_propertyLiaisons.ContainsKey(ctl))
			{
				CogPropertyToControlLiaison liaison = (CogPropertyToControlLiaison)_propertyLiaisons[ctl];
				liaison.ForceDisabled = value;
				// Turning the flag off removes the liaison only when nothing else keeps it.
				// Turning it on for an unknown control creates an empty-path liaison.
				if (!value && CanPurgeLiaison(liaison))
					{
					PurgeLiaison(liaison);
				}
			}
			else if (value)
			{
				CogPropertyToControlLiaison liaison = this.ConstructLiaison(ctl, "");
				liaison.ForceDisabled = value;
				_propertyLiaisons[ctl] = liaison;
			}
		}

		/// <summary>
		/// Get whether the control is readonly by default.  Setting forceReadOnly to true
		/// will ensure that the control is always read-only.
		/// </summary>
		[DefaultValue(false)]
		public bool GetForceReadOnly(Control ctl)
		{
			return (_propertyLiaisons.ContainsKey(ctl) && 
				((CogPropertyToControlLiaison)_propertyLiaisons[ctl]).ForceReadOnly);
		}

		/// <summary>
		/// Set whether the control is readonly by default.  Setting forceReadOnly to true
		/// will ensure that the control is always read-only.
		/// </summary>
		[DefaultValue(false)]
		public void SetForceReadOnly(Control ctl, bool value)
		{
			if (_propertyLiaisons.ContainsKey(ctl))
			{
				CogPropertyToControlLiaison liaison = (CogPropertyToControlLiaison)_propertyLiaisons[ctl];
				liaison.ForceReadOnly = value;
				if (!value && CanPurgeLiaison(liaison))
					{
					PurgeLiaison(liaison);
				}
			}
			else if (value)
			{
				CogPropertyToControlLiaison liaison = this.ConstructLiaison(ctl, "");
				liaison.ForceReadOnly = value;
				_propertyLiaisons[ctl] = liaison;
			}
		}

		/// <summary>
		/// Get the SubjectInUse Mode for a property control.
		/// </summary>
		[DefaultValue(CogSubjectInUseModeConstants.ReadOnly)]
		public CogSubjectInUseModeConstants GetSubjectInUseMode(Control ctrl)
		{
			if (_propertyLiaisons.ContainsKey(ctrl))
            {
                return ((CogPropertyToControlLiaison)_propertyLiaisons[ctrl]).SubjectInUseMode;
            }

            return CogSubjectInUseModeConstants.ReadOnly;
		}

        /// <summary>
		/// Set the SubjectInUse Mode for a property control.
		/// </summary>
		[DefaultValue(CogSubjectInUseModeConstants.ReadOnly)]
		public void SetSubjectInUseMode(Control ctrl, CogSubjectInUseModeConstants value)
		{
            // Undefined enum values are rejected before anything is stored. ReadOnly is the
            // default and does not by itself keep a liaison.
            if (!Enum.IsDefined(typeof(CogSubjectInUseModeConstants), value)) 
            {
                throw(new ArgumentException("Invalid CogSubjectInUseModeConstants Enum value provied to SetSubjectInUseMode()", "value"));
            }

            if (_propertyLiaisons.ContainsKey(ctrl))
			{
				CogPropertyToControlLiaison liaison = (CogPropertyToControlLiaison)_propertyLiaisons[ctrl];
				liaison.SubjectInUseMode = value;
				if (value == CogSubjectInUseModeConstants.ReadOnly && CanPurgeLiaison(liaison))
				{
					PurgeLiaison(liaison);
				}
			}
			else if (value != CogSubjectInUseModeConstants.ReadOnly)
			{
				CogPropertyToControlLiaison liaison = this.ConstructLiaison(ctrl, "");
				liaison.SubjectInUseMode = value;
				_propertyLiaisons[ctrl] = liaison;
			}
		}

		/// <summary>
		/// Get whether mode this radio button uses to display the value.  A true setting
		/// means that the radiobutton will be displayed as checked only if the value is 
		/// completely contained in the ExternalValue.  A false setting means that the 
		/// radio button will be checked if at least one bit in the value is in the external
		/// value.  The radio button is written back according to whether it is checked and
		/// the bit masks.
		/// </summary>
		[DefaultValue(false)]
		public bool GetBoolMode(RadioButton radioButton)
		{
			CogPropertyToControlLiaison liaison = 
				(CogPropertyToControlLiaison)_propertyLiaisons[radioButton];
			CogPropertyToControlLiaison.CogRadioButtonValueConverter converter = null;
			if (liaison != null)
			{
				converter = liaison.PropertyValueConverter 
					as CogPropertyToControlLiaison.CogRadioButtonValueConverter;
			}
			return (converter != null) && converter.BoolMode;
		}

		/// <summary>
		/// Set whether mode this radio button uses to display the value.  A true setting
		/// means that the radiobutton will be displayed as checked only if the value is 
		/// completely contained in the ExternalValue.  A false setting means that the 
		/// radio button will be checked if at least one bit in the value is in the external
		/// value.  The radio button is written back according to whether it is checked and
		/// the bit masks.
		/// </summary>
		[DefaultValue(false)]
		public void SetBoolMode(RadioButton radioButton, bool value)
		{
			if (_propertyLiaisons.ContainsKey(radioButton))
			{
				CogPropertyToControlLiaison liaison = 
					(CogPropertyToControlLiaison)_propertyLiaisons[radioButton];
				object externalValue;
				int bitsToSetMask;
				int bitsToClearMask;
				// The converter is rebuilt on every change. The other three settings carry over
				// from the old converter, or fall back to 0 and false if the old one was of
				// another type. The new converter reads through liaison.GetPropertyValue.
				if (liaison.PropertyValueConverter is CogPropertyToControlLiaison.CogRadioButtonValueConverter)
				{
					CogPropertyToControlLiaison.CogRadioButtonValueConverter converter =
						(CogPropertyToControlLiaison.CogRadioButtonValueConverter)liaison.PropertyValueConverter;
					externalValue = converter.ExternalValue;
					bitsToSetMask = converter.BitsToSetMask;
					bitsToClearMask = converter.BitsToClearMask;
				}
				else
				{
					externalValue = 0;
					bitsToSetMask = 0;
					bitsToClearMask = 0;
				}
				liaison.PropertyValueConverter = new
					CogPropertyToControlLiaison.CogRadioButtonValueConverter(
					value, externalValue, bitsToSetMask, bitsToClearMask, 
					new CogPropertyToControlLiaison.CogRadioButtonValueConverter.QueryPropertyValueDelegate(
					liaison.GetPropertyValue));
				if (!value && CanPurgeLiaison(liaison))
				{
					PurgeLiaison(liaison);
				}
			}
			else if (value)
			{
				CogPropertyToControlLiaison liaison = this.ConstructLiaison(radioButton, "");
				liaison.PropertyValueConverter = new
					CogPropertyToControlLiaison.CogRadioButtonValueConverter(
					value, 0, 0, 0, 
					new CogPropertyToControlLiaison.CogRadioButtonValueConverter.QueryPropertyValueDelegate(
					liaison.GetPropertyValue));
				_propertyLiaisons[radioButton] = liaison;
			}
		}

		/// <summary>
		/// Get the bit mask that should be forced on when writing back to the value
		/// from this radio button when it is checked.
		/// </summary>
		[DefaultValue(0)]
		public int GetBitsToSetMask(RadioButton radioButton)
		{
			CogPropertyToControlLiaison liaison = 
				(CogPropertyToControlLiaison)_propertyLiaisons[radioButton];
			CogPropertyToControlLiaison.CogRadioButtonValueConverter converter = null;
			if (liaison != null)
			{
				converter = liaison.PropertyValueConverter 
					as CogPropertyToControlLiaison.CogRadioButtonValueConverter;
			}
			if (converter != null)
			{
				return converter.BitsToSetMask;			
			}
			return 0;
		}

		/// <summary>
		/// Set the bit mask that should be forced on when writing back to the value
		/// from this radio button when it is checked.
		/// </summary>
		[DefaultValue(0)]
		public void SetBitsToSetMask(RadioButton radioButton, int value)
		{
			if (_propertyLiaisons.ContainsKey(radioButton))
			{
				CogPropertyToControlLiaison liaison = 
					(CogPropertyToControlLiaison)_propertyLiaisons[radioButton];
				bool boolMode;
				object externalValue;
				int bitsToClearMask;
				if (liaison.PropertyValueConverter is CogPropertyToControlLiaison.CogRadioButtonValueConverter)
				{
					CogPropertyToControlLiaison.CogRadioButtonValueConverter converter =
						(CogPropertyToControlLiaison.CogRadioButtonValueConverter)liaison.PropertyValueConverter;
					boolMode = converter.BoolMode;
					externalValue = converter.ExternalValue;
					bitsToClearMask = converter.BitsToClearMask;
				}
				else
				{
					boolMode = false;
					externalValue = 0;
					bitsToClearMask = 0;
				}
				// The bits-to-set mask is replaced, and the other radio settings are preserved.
				liaison.PropertyValueConverter = new
					CogPropertyToControlLiaison.CogRadioButtonValueConverter(
					boolMode, externalValue, value, bitsToClearMask, 
					new CogPropertyToControlLiaison.CogRadioButtonValueConverter.QueryPropertyValueDelegate(
					liaison.GetPropertyValue));
				if ((value == 0) && CanPurgeLiaison(liaison))
				{
					PurgeLiaison(liaison);
				}
			}
			else if (value != 0)
			{
				CogPropertyToControlLiaison liaison = this.ConstructLiaison(radioButton, "");
				liaison.PropertyValueConverter = new
					CogPropertyToControlLiaison.CogRadioButtonValueConverter(
					false, 0, value, 0, 
					new CogPropertyToControlLiaison.CogRadioButtonValueConverter.QueryPropertyValueDelegate(
					liaison.GetPropertyValue));
				_propertyLiaisons[radioButton] = liaison;
			}
		}

		/// <summary>
		/// Get the bit mask that should be forced off when writing back to the value
		/// from this radio button when it is checked.
		/// </summary>
		[DefaultValue(0)]
		public int GetBitsToClearMask(RadioButton radioButton)
		{
			CogPropertyToControlLiaison liaison = 
				(CogPropertyToControlLiaison)_propertyLiaisons[radioButton];
			CogPropertyToControlLiaison.CogRadioButtonValueConverter converter = null;
			if (liaison != null)
			{
				converter = liaison.PropertyValueConverter 
					as CogPropertyToControlLiaison.CogRadioButtonValueConverter;
			}
			if (converter != null)
			{
				return converter.BitsToClearMask;			
			}
			return 0;
		}
		
		/// <summary>
		/// Set the bit mask that should be forced off when writing back to the value
		/// from this radio button when it is checked.
		/// </summary>
		[DefaultValue(0)]
		public void SetBitsToClearMask(RadioButton radioButton, int value)
		{
			if (_propertyLiaisons.ContainsKey(radioButton))
			{
				CogPropertyToControlLiaison liaison = 
					(CogPropertyToControlLiaison)_propertyLiaisons[radioButton];
				bool boolMode;
				object externalValue;
				int bitsToSetMask;
				if (liaison.PropertyValueConverter is CogPropertyToControlLiaison.CogRadioButtonValueConverter)
				{
					CogPropertyToControlLiaison.CogRadioButtonValueConverter converter =
						(CogPropertyToControlLiaison.CogRadioButtonValueConverter)liaison.PropertyValueConverter;
					boolMode = converter.BoolMode;
					externalValue = converter.ExternalValue;
					bitsToSetMask = converter.BitsToSetMask;
				}
				else
				{
					boolMode = false;
					externalValue = 0;
					bitsToSetMask = 0;
				}
				// The bits-to-clear mask is replaced, and the other radio settings are preserved.
				liaison.PropertyValueConverter = new
					CogPropertyToControlLiaison.CogRadioButtonValueConverter(
					boolMode, externalValue, bitsToSetMask, value, 
					new CogPropertyToControlLiaison.CogRadioButtonValueConverter.QueryPropertyValueDelegate(
					liaison.GetPropertyValue));
				if ((value == 0) && CanPurgeLiaison(liaison))
				{
					PurgeLiaison(liaison);
				}
			}
			else if (value != 0)
			{
				CogPropertyToControlLiaison liaison = this.ConstructLiaison(radioButton, "");
				liaison.PropertyValueConverter = new
					CogPropertyToControlLiaison.CogRadioButtonValueConverter(
					false, 0, 0, value, 
					new CogPropertyToControlLiaison.CogRadioButtonValueConverter.QueryPropertyValueDelegate(
					liaison.GetPropertyValue));
				_propertyLiaisons[radioButton] = liaison;
			}
		}

		/// <summary>
		/// Get the invariant value for this radio button.  The property corresponding
		/// to this radio button's path should match this value for the button to be
		/// checked.
		/// </summary>
		[DefaultValue(0)]
		public int GetValue(RadioButton radioButton)
		{
			CogPropertyToControlLiaison liaison = 
				(CogPropertyToControlLiaison)_propertyLiaisons[radioButton];
			CogPropertyToControlLiaison.CogRadioButtonValueConverter converter = null;
			if (liaison != null)
			{
				converter = liaison.PropertyValueConverter 
					as CogPropertyToControlLiaison.CogRadioButtonValueConverter;
			}
			if (converter != null)
			{
				// This unboxes ExternalValue as int. It holds only when the stored value is a
				// boxed int, as all setters here store.
				return (int)converter.ExternalValue;			
			}
			return 0;
		}

		/// <summary>
		/// Set the invariant value for this radio button.  The property corresponding
		/// to this radio button's path should match this value for the button to be
		/// checked.
		/// </summary>
		[DefaultValue(0)]
		public void SetValue(RadioButton radioButton, int value)
		{
			if (_propertyLiaisons.ContainsKey(radioButton))
			{
				CogPropertyToControlLiaison liaison = 
					(CogPropertyToControlLiaison)_propertyLiaisons[radioButton];
				bool boolMode;
				int bitsToSetMask;
				int bitsToClearMask;
				if (liaison.PropertyValueConverter is CogPropertyToControlLiaison.CogRadioButtonValueConverter)
				{
					CogPropertyToControlLiaison.CogRadioButtonValueConverter converter =
						(CogPropertyToControlLiaison.CogRadioButtonValueConverter)liaison.PropertyValueConverter;
					boolMode = converter.BoolMode;
					bitsToSetMask = converter.BitsToSetMask;
					bitsToClearMask = converter.BitsToClearMask;
				}
				else
				{
					boolMode = false;
					bitsToSetMask = 0;
					bitsToClearMask = 0;
				}
				// The external value is replaced, and the other radio settings are preserved.
				liaison.PropertyValueConverter = new
					CogPropertyToControlLiaison.CogRadioButtonValueConverter(
					boolMode, value, bitsToSetMask, bitsToClearMask,
					new CogPropertyToControlLiaison.CogRadioButtonValueConverter.QueryPropertyValueDelegate(
					liaison.GetPropertyValue));
				if ((value == 0) && CanPurgeLiaison(liaison))
				{
					PurgeLiaison(liaison);
				}
			}
			else if (value != 0)
			{
				CogPropertyToControlLiaison liaison = this.ConstructLiaison(radioButton, "");
				liaison.PropertyValueConverter = new
					CogPropertyToControlLiaison.CogRadioButtonValueConverter(
					false, value, 0, 0, 
					new CogPropertyToControlLiaison.CogRadioButtonValueConverter.QueryPropertyValueDelegate(
					liaison.GetPropertyValue));
				_propertyLiaisons[radioButton] = liaison;
			}
		}

		/// <summary>
		/// Get whether the mask for the this checkbox should be used when getting and
		/// setting the state of the checkbox.  The mask can be set at run-time.
		/// </summary>
		[DefaultValue(false)]
		public bool GetMaskEnabled(CheckBox checkBox)
		{
			CogPropertyToControlLiaison liaison = 
				(CogPropertyToControlLiaison)_propertyLiaisons[checkBox];
			CogPropertyToControlLiaison.CogCheckBoxMaskValueConverter converter = null;
			if (liaison != null)
			{
				converter = liaison.PropertyValueConverter 
					as CogPropertyToControlLiaison.CogCheckBoxMaskValueConverter;
			}
			return (converter != null) && converter.MaskEnabled;
		}

		/// <summary>
		/// Set whether the mask for the this checkbox should be used when getting and
		/// setting the state of the checkbox.  The mask can be set at run-time.
		/// </summary>
		[DefaultValue(false)]
		public void SetMaskEnabled(CheckBox checkBox, bool value)
		{
			if (_propertyLiaisons.ContainsKey(checkBox))
			{
				CogPropertyToControlLiaison liaison = 
					(CogPropertyToControlLiaison)_propertyLiaisons[checkBox];
				int mask;
				if (liaison.PropertyValueConverter is CogPropertyToControlLiaison.CogCheckBoxMaskValueConverter)
				{
					mask = ((CogPropertyToControlLiaison.CogCheckBoxMaskValueConverter)
						liaison.PropertyValueConverter).Mask;
				}
				else
				{
					// -1, meaning all bits set, is the default mask. With the mask disabled and
					// left at -1 the converter adds nothing, so it is dropped. That lets the
					// liaison be purged.
					mask = -1;
				}
				if (!value && mask == -1)
				{
					liaison.PropertyValueConverter = null;
				}
				else
				{
					liaison.PropertyValueConverter = new
						CogPropertyToControlLiaison.CogCheckBoxMaskValueConverter(
						value, mask, 
						new CogPropertyToControlLiaison.CogCheckBoxMaskValueConverter.QueryPropertyValueDelegate(
						liaison.GetPropertyValue));
				}
				if ((liaison.PropertyValueConverter == null) && CanPurgeLiaison(liaison))
				{
					PurgeLiaison(liaison);
				}
			}
			else if (value)
			{
				CogPropertyToControlLiaison liaison = this.ConstructLiaison(checkBox, "");
				// A new check-box liaison starts with the default mask of -1.
				liaison.PropertyValueConverter = new
					CogPropertyToControlLiaison.CogCheckBoxMaskValueConverter(
					value, -1, 
					new CogPropertyToControlLiaison.CogCheckBoxMaskValueConverter.QueryPropertyValueDelegate(
					liaison.GetPropertyValue));
				_propertyLiaisons[checkBox] = liaison;
			}
		}

		/// <summary>
		/// Get the mask to be used with the property corresponding to the checkbox.
		/// Only the bits in the mask are considered in the state.
		/// </summary>
		[DefaultValue(-1)]
		public int GetMask(CheckBox checkBox)
		{
			CogPropertyToControlLiaison liaison = 
				(CogPropertyToControlLiaison)_propertyLiaisons[checkBox];
			CogPropertyToControlLiaison.CogCheckBoxMaskValueConverter converter = null;
			if (liaison != null)
			{
				converter = liaison.PropertyValueConverter 
					as CogPropertyToControlLiaison.CogCheckBoxMaskValueConverter;
			}
			if (converter != null)
			{
				return converter.Mask;
			}
			return -1;
		}

		/// <summary>
		/// Set the mask to be used with the property corresponding to the checkbox.
		/// Only the bits in the mask are considered in the state.
		/// </summary>
		[DefaultValue(-1)]
		public void SetMask(CheckBox checkBox, int value)
		{
			if (_propertyLiaisons.ContainsKey(checkBox))
			{
				CogPropertyToControlLiaison liaison = 
					(CogPropertyToControlLiaison)_propertyLiaisons[checkBox];
				bool maskEnabled;
				if (liaison.PropertyValueConverter is CogPropertyToControlLiaison.CogCheckBoxMaskValueConverter)
				{
					maskEnabled = ((CogPropertyToControlLiaison.CogCheckBoxMaskValueConverter)
						liaison.PropertyValueConverter).MaskEnabled;
				}
				else
				{
					maskEnabled = false;
				}
				// This is the same default rule as SetMaskEnabled. A disabled mask with the value
				// -1 means no converter is needed.
				if (!maskEnabled && value == -1)
				{
					liaison.PropertyValueConverter = null;
				}
				else
				{
					liaison.PropertyValueConverter = new
						CogPropertyToControlLiaison.CogCheckBoxMaskValueConverter(
						maskEnabled, value, 
						new CogPropertyToControlLiaison.CogCheckBoxMaskValueConverter.QueryPropertyValueDelegate(
						liaison.GetPropertyValue));
				}
				if ((liaison.PropertyValueConverter == null) && CanPurgeLiaison(liaison))
				{
					PurgeLiaison(liaison);
				}
			}
			else if (value != -1)
			{
				CogPropertyToControlLiaison liaison = this.ConstructLiaison(checkBox, "");
				liaison.PropertyValueConverter = new
					CogPropertyToControlLiaison.CogCheckBoxMaskValueConverter(
					false, value, 
					new CogPropertyToControlLiaison.CogCheckBoxMaskValueConverter.QueryPropertyValueDelegate(
					liaison.GetPropertyValue));
				_propertyLiaisons[checkBox] = liaison;
			}
		}

		/// <summary>
		/// Get whether the the NumericUpDown control associated with this Decimal 
		/// property should automatically calculate the number of decimal places to display
		/// when the property value or the drawing area size changes.
		/// </summary>
		[DefaultValue(false)]
		public bool GetAutoDecimalPlacesEnabled(NumericUpDown numericUpDown)
		{
			return (_propertyLiaisons.ContainsKey(numericUpDown) && 
				((CogPropertyToControlLiaison)_propertyLiaisons[numericUpDown]).
				AutoDecimalPlacesEnabled);
		}

		/// <summary>
		/// Set whether the the NumericUpDown control associated with this Decimal 
		/// property should automatically calculate the number of decimal places to display
		/// when the property value or the drawing area size changes.
		/// </summary>
		[DefaultValue(false)]
		public void SetAutoDecimalPlacesEnabled(NumericUpDown numericUpDown, bool value)
		{
			if (_propertyLiaisons.ContainsKey(numericUpDown))
			{
				CogPropertyToControlLiaison liaison = 
					(CogPropertyToControlLiaison)_propertyLiaisons[numericUpDown];
				liaison.AutoDecimalPlacesEnabled = value;
				// Disabling automatic decimal places removes the liaison only when no other
				// setting keeps it.
				if (!value && CanPurgeLiaison(liaison))
				{
					PurgeLiaison(liaison);
				}
			}
			else if (value)
			{
				CogPropertyToControlLiaison liaison = this.ConstructLiaison(numericUpDown, "");
				liaison.AutoDecimalPlacesEnabled = value;
				_propertyLiaisons[numericUpDown] = liaison;
			}
		}

		protected virtual void OnSubjectChanged()
		{
			EventHandler handler = SubjectChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		public event EventHandler SubjectChanged;

		/// <summary>
		/// Returns whether the given object can be extended by this provider.
		/// </summary>
		/// <param name="extendee">The object to test whether it can be extended</param>
		public bool CanExtend(object extendee)
		{
			// Widget controls are excluded first, even when they also derive from one of the
			// supported control types.
			if (extendee is IWidgetBaseClass)
			{
				return false;
			}
			return ((extendee is TextBox) 
				|| (extendee is NumericUpDown) 
				|| (extendee is CheckBox) 
				|| (extendee is ComboBox) 
				|| (extendee is RadioButton)
				|| (extendee is ICogPropertyLiaisonControl));
		}

		private void _electricProvider_AddedElectric(object sender, CogAddElectricEventArgs e)
		{
			if (_propertyLiaisons.ContainsKey(e.Control))
			{
				_electricManager.Add((CogPropertyToControlLiaison)_propertyLiaisons[e.Control]);
			}
		}

		private void _electricProvider_RemovedElectric(object sender, CogRemoveElectricEventArgs e)
		{
			if (_propertyLiaisons.ContainsKey(e.Control))
			{
				_electricManager.Remove((CogPropertyToControlLiaison)_propertyLiaisons[e.Control]);
			}
		}

		private void _electricProvider_Changed(object sender, CogChangedEventArgs e)
		{
			// Only the lowest bit of StateFlags triggers a resync of Enabled with Active. All
			// other changes are ignored here.
			if ((e.StateFlags & 1L) == 1L)
			{
				_electricManager.Enabled = _electricProvider.Active;
			}
		}

		private void _propertyLiaisons_Cleared(object sender, EventArgs e)
		{
			if (_radToDegProvider != null)
			{
				_radToDegProvider.PropertyLiaisons.Clear();
			}
		}

		private void _propertyLiaisons_Added(object sender, CogAddedEventArgs e)
		{
			// This handler assumes every item in the table is a CogPropertyToControlLiaison. Any
			// other item type would give a null here and fail on the next line.
			CogPropertyToControlLiaison value = e.Item as CogPropertyToControlLiaison;
			// Each liaison entering the table takes on the provider's current flags and its shared
			// queue objects. This is why ConstructLiaison does not set them. The liaison enqueues
			// into the very Queue instances this component later drains.
			value.SubjectInUse					= _subjectInUse;
			value.EnableDelegateQueuing			= _enableDelegateQueuing;
			value.DelegateQueue					= _delegateQueue;
			value.LoopSafeDelegateQueue			= _loopSafeDelegateQueue;

			if (_radToDegProvider != null)
			{
				_radToDegProvider.PropertyLiaisons.Add(e.Key, e.Item);
			}
		}

		private void _propertyLiaisons_Removed(object sender, CogRemovedEventArgs e)
		{
			if (_radToDegProvider != null)
			{
				_radToDegProvider.PropertyLiaisons.Remove(e.Key);
			}
		}

		private void _propertyLiaisons_Replaced(object sender, CogReplacedEventArgs e)
		{
			CogPropertyToControlLiaison value = e.Item as CogPropertyToControlLiaison;
			value.SubjectInUse					= _subjectInUse;
			value.EnableDelegateQueuing			= _enableDelegateQueuing;
			value.DelegateQueue					= _delegateQueue;
			value.LoopSafeDelegateQueue			= _loopSafeDelegateQueue;

			// The replaced liaison gets private, empty queues. It can then no longer add work to
			// the shared queues that ProcessQueuedDelegates drains.
			CogPropertyToControlLiaison oldValue = e.OldItem as CogPropertyToControlLiaison;
			oldValue.DelegateQueue			= new Queue();
			oldValue.LoopSafeDelegateQueue	= new Queue();

			if (_radToDegProvider != null)
			{
				_radToDegProvider.PropertyLiaisons[e.Key] = e.Item;
			}
		}

		/// <summary>
		/// Only an ICogTool subject is run. Any other subject type makes the default electric
		/// action do nothing.
		/// </summary>
		private void DefaultElectricDelegate()
		{
			if (_subject is ICogTool) 
			{
				((ICogTool)_subject).Run();
			}
		}

		#region private methods

		private CogPropertyToControlLiaison ConstructLiaison(Control control, string path)
		{
			CogPropertyToControlLiaison liaison = new CogPropertyToControlLiaison(control, _subject, path, _errorProvider);
			// Electric membership is decided once, at construction. Later changes arrive through
			// the AddedElectric and RemovedElectric handlers.
			if (_electricProvider != null && _electricProvider.GetElectric(control))
			{
				_electricManager.Add(liaison);
			}

			return liaison;
		}

		private CogPropertyToControlLiaison ConstructLiaisonFromWatcher(Control control, CogPropertyWatcher wtch, object value)
		{
			CogPropertyToControlLiaison  liaison = new CogPropertyToControlLiaison(control, wtch, _errorProvider);
			if (_electricProvider != null && _electricProvider.GetElectric(control))
			{
				_electricManager.Add(liaison);
			}
			return liaison;
		}

		/// <summary>
		/// A liaison exists only while at least one extender property differs from its default.
		/// These checks must list every such property, otherwise the designer would drop a setting
		/// when another one is reset.
		/// </summary>
		private bool CanPurgeLiaison(CogPropertyToControlLiaison liaison)
		{
			if ((liaison.Path != "")
				|| liaison.ForceDisabled
				|| liaison.ForceReadOnly
				|| liaison.AutoDecimalPlacesEnabled
				|| (liaison.SubjectInUseMode != CogSubjectInUseModeConstants.ReadOnly)
				|| (liaison.ControlValueConverter != null))
			{
				return false;
			}
			else if (liaison.Control is RadioButton)
			{
				if (liaison.PropertyValueConverter is
					CogPropertyToControlLiaison.CogRadioButtonValueConverter)
				{
					CogPropertyToControlLiaison.CogRadioButtonValueConverter converter =
						(CogPropertyToControlLiaison.CogRadioButtonValueConverter)
						liaison.PropertyValueConverter;
					if (converter.BoolMode)
					{
						return false;
					}
					// ExternalValue is compared with a boxed int 0. A zero stored as any other
					// numeric type counts as non-default and keeps the liaison.
					if (!(converter.ExternalValue.Equals(0)))
					{
						return false;
					}
					if (converter.BitsToClearMask != 0)
					{
						return false;
					}
					if (converter.BitsToSetMask != 0)
					{
						return false;
					}
				}
				return true;
			}
			else
			{
				return !(liaison.PropertyValueConverter is
					CogPropertyToControlLiaison.CogCheckBoxMaskValueConverter);
			}
		}

		private void PurgeLiaison(CogPropertyToControlLiaison liaison)
		{
			// The liaison is removed from the table first, so the Removed handler also drops it
			// from the rad-to-deg provider. It is disposed last, after nothing references it.
			_propertyLiaisons.Remove(liaison.Control);
			// Not every liaison is electric, so the manager is checked before removal.
			if (((IList)_electricManager).Contains(liaison))
			{
				_electricManager.Remove(liaison);
			}
			liaison.Dispose();
		}

		private void InitDelegateQueue() 
		{
			foreach (CogPropertyToControlLiaison liaison in _propertyLiaisons.Values) 
			{
				liaison.DelegateQueue = _delegateQueue;
			}
		}

		private void InitLoopSafeDelegateQueue() 
		{
			foreach (CogPropertyToControlLiaison liaison in _propertyLiaisons.Values) 
			{
				liaison.LoopSafeDelegateQueue = _loopSafeDelegateQueue;
			}
		}

		private void UpdateEnableDelegateQueuing(bool flag) 
		{
			foreach (CogPropertyToControlLiaison liaison in _propertyLiaisons.Values)
			{
				liaison.EnableDelegateQueuing = flag;
			}
		}

		private void UpdateSubjectInUse(bool flag) 
		{
			foreach (CogPropertyToControlLiaison liaison in _propertyLiaisons.Values)
			{
				liaison.SubjectInUse = flag;
			}
		}

		private void ResetToInitialState(CogPropertyToControlLiaison liaison)
		{
			liaison.ResetToInitialState();
		}

		private delegate void EnableControlDelegate(Control ctrl, bool flag);

		private void EnableControl(Control ctrl, bool flag)
		{
			// Enabled is set on the control's own thread. Invoke blocks the caller until the UI
			// thread has applied the change.
			if (ctrl.InvokeRequired)
			{
				ctrl.Invoke(
					new EnableControlDelegate(this.EnableControl), 
					new object[] {ctrl, flag});
			}
			else
			{
				ctrl.Enabled = flag;
			}
		}

		#endregion private methods

		private object _subject = null;
						
		private CogElectricProvider _electricProvider = null;
		private ErrorProvider _errorProvider = null;
		private CogHashtable _propertyLiaisons 
										= new CogHashtable();
		private CogElectricModeManager _electricManager 
										= new CogElectricModeManager();

		/// <summary>
		/// This default instance is owned by this component and disposed with it, which is what
		/// _disposeRadToDegProvider records.
		/// </summary>
		private CogRadToDegProvider _radToDegProvider = new CogRadToDegProvider();
		private bool _disposeRadToDegProvider = true;

		private bool _subjectInUse								= false;
		private bool _enableDelegateQueuing						= false;
		private Queue _delegateQueue							= new Queue();
		private Queue _loopSafeDelegateQueue					= new Queue();
        
		#region ICogMultithreadedComponent members
		Queue ICogMultithreadedComponent.DelegateQueue
		{
			get {return this.DelegateQueue;}
			set {this.DelegateQueue = value;}
		}

		Queue ICogMultithreadedComponent.LoopSafeDelegateQueue
		{
			get { return this.LoopSafeDelegateQueue;}
			set {this.LoopSafeDelegateQueue = value;}
		}

		CogInUseFlag ICogMultithreadedComponent.SafeFlag
		{
			// No in-use flag object is exposed, and any value assigned is ignored.
			get {return null;}
			set {}
		}

		bool ICogMultithreadedComponent.SubjectInUse
		{
			get {return this.SubjectInUse;}
			set {this.SubjectInUse = value;}
		}

		bool ICogMultithreadedComponent.EnableDelegateQueuing
		{
			get {return this.EnableDelegateQueuing;}
			set {this.EnableDelegateQueuing = value;}
		}
		#endregion ICogMultithreadedComponent members
		private bool mUseDefaultElectricDelegate = true;
	}
}
