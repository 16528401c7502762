#region Using Directives
using Cognex.VisionProUI.Implementation.Internal;
using Cognex.VisionProUI.Controls.Implementation.Internal;
using MivaNix;
using ArgumentException = System.ArgumentException;
using ArgumentNullException = System.ArgumentNullException;
using EventArgs = System.EventArgs;
using System;
using System.Windows.Forms;
#endregion

namespace Cognex.VisionProUI.Controls.Implementation
{
	/// <summary>
	/// An UiElectricModeManager object allows you to centralize
	/// management of the execution of automatic response code that
	/// you wish to execute when the value of a CogMetricDataBinding's
	/// controlValue property changes.
	/// <para>
	/// An UiElectricModeManager object is meant to be added with
	/// a CogMetricDataBinding object using the CogMetricDataBinding.
	/// Electric property
	/// </para>
	/// <para>
	/// For example, if you haven't overriden the automatic response
	/// method OnValueChanged() for the CogMetricDataBinding class, 
	/// instead of having the modified controlValue propagate immediately 
	/// to the textbox control value, adding an UiElectricModeManager 
	/// object with an ExecuteElectricDelegate, when executed, 
	/// explicitly call a CogMetricDataBinding's OnValueChanged() 
	/// method to update the textbox's control value
	/// </para>
	/// </summary>
	internal class UiElectricModeManager : CollectionBase<IChangedEvent>
	{
		/// <summary>
		/// Indicate the changing of these state flags of
		/// this object triggers the firing of the object's
		/// changed event
		/// </summary>
		public const long SfEnabled = 16;
		/// <summary>
		/// Indicates the changing of the state flags of
		/// this object's subject member triggers the firing of the object's 
		/// changed event
		/// </summary>
		public const long SfSubject = 4;
		/// <summary>
		/// Indicates the changing of the state flags of
		/// this object's execution of its automatic
		/// reponse delegate member triggers the firing of the object's 
		/// changed event
		/// </summary>
		public const long SfExecuteElectricDelegate = 32;
		/// <summary>
		/// This has the same value as SfSubject.
		/// </summary>
		private const long Sf0 = 4;

		//internal - I/O
		private Hashtable _controlToLiaisonMap = new Hashtable();
		private Hashtable _controlToTriggerMap = new Hashtable();
		//internal - State
		private ChangedEventFunnel _funnel = new ChangedEventFunnel();
		private ChangedEventFunnel _liaisonFunnel = new ChangedEventFunnel();
		private bool _enabled = true;
		private IChangedEvent _subject;
		private MethodInvoker _executeElectricDelegate;

		/// <summary>
		/// Constructor
		/// </summary>
		public UiElectricModeManager()
		{
			CtorInit();
		}

		/// <summary>
		/// Constructor to support the object's Clone() method
		/// </summary>
		private UiElectricModeManager(UiElectricModeManager other) : base(other)
		{
			CtorInit();
		}

		/// <summary>
		/// Gets and sets the Boolean object indicating whether the circuit is
		/// on or off
		/// </summary>
		public bool Enabled
		{
			get
			{
				return _enabled;
			}
			set
			{
				if(value != _enabled)
				{
					_enabled = value;
					if (_enabled)
					{
						// Detaching the funnel handler is how disabling stops the delegate, so the
						// handler is attached only while enabled.
						_funnel.ItemChanged += new EventHandler<ChangedEventArgs>(Funnel_ItemChanged);
					}
					else
					{
						_funnel.ItemChanged -= new EventHandler<ChangedEventArgs>(Funnel_ItemChanged);
					}
					OnChanged(SfEnabled);
				}
			}
		}

		/// <summary>
		/// Gets and sets the delegate that will be called when a change in
		/// controlValue or controlTextValue pushes a change to the 
		/// CogMetricDataBinding observers
		/// </summary>
		public MethodInvoker ExecuteElectricDelegate
		{
			get
			{
				return _executeElectricDelegate;
			}
			set
			{
				if(value != _executeElectricDelegate)
				{
					_executeElectricDelegate = value;
					OnChanged(SfExecuteElectricDelegate);
				}
			}
		}

		/// <summary>
		/// Gets and sets the IChangedEvent object that effectively
		/// denotes the CogMetricDataBinding object.
		/// <para>
		/// This value is used as the source of the IChangedEvent
		/// objects generated corresponding to an automatic
		/// response execution
		/// </para>
		/// </summary>
		public IChangedEvent Subject
		{
			get
			{
				return _subject;
			}
			set
			{
				_subject = value;
				OnChanged(SfSubject);
			}
		}

		/// <summary>
		/// Returns the contained list interface to this CogCollection containing IChangedEvent objects
		/// </summary>
		protected override System.Collections.Generic.IList<IChangedEvent> InnerList
		{
			get
			{
				// The base collection stores its items in the liaison funnel, so list changes
				// arrive through the LiaisonFunnel handlers below.
				return _liaisonFunnel;
			}
		}

		/// <summary>
		/// Adds an UiPropertyToControlLiaison to the list of CogMetricDataBind's
		/// that will detect a change in their Control properties and
		/// generate a change event which causes automatic
		/// response code, StaticTextControls and ComboBoxControls executed via the
		/// ExecuteElectricDelegate
		/// </summary>
		/// <param name="liaison">
		/// The UiPropertyToControlLiaison object that will be
		/// managed for automatic response code, StaticTextControls and ComboBoxControls execution
		/// </param>
		public void Add(UiPropertyToControlLiaison liaison)
		{
			if(liaison==null)
			{
				throw new ArgumentNullException("liaison");
			}
			// Duplicates are checked against the map, which only holds liaisons that have a
			// control, so a liaison without one is not caught here.
			if((_controlToLiaisonMap).ContainsValue(liaison))
			{
				throw new ApplicationException("Liaison object instance cannot be added more than once");
			}
			List.Add(liaison);
		}

		/// <summary>
		/// Removes an UiPropertyToControlLiaison from the list of CogMetricDataBinding's
		/// that will detect a change in their Control properties and
		/// generate a change event which causes automatic
		/// response code, StaticTextControls and ComboBoxControls executed via the
		/// ExecuteElectricDelegate
		/// </summary>
		/// <param name="liaison">
		/// The CogMetricDataBinding object that will be parted from
		/// management for automatic response code, StaticTextControls and ComboBoxControls execution
		/// </param>
		public void Remove(UiPropertyToControlLiaison liaison)
		{
			if(liaison==null)
			{
				throw new ArgumentNullException("liaison");
			}
			List.Remove(liaison);
		}

		/// <summary>
		/// Method to allow sole access of the Clone method to allow derivation.
		/// Some class functionality requires this access
		/// </summary>
		/// <returns>
		/// An exact duplcate of this object
		/// </returns>
		protected override object Clone()
		{
			return new UiElectricModeManager(this);
		}

		private void Add(System.Windows.Forms.Control control, IChangedEvent electricTrigger)
		{
			if(control==null || electricTrigger==null)
			{
				throw new ArgumentNullException((control==null)?"control":"electricTrigger");
			}
			// Each control maps to exactly one trigger; a second Add for the same control throws.
			if((_controlToTriggerMap).Contains(control))
			{
				throw new ApplicationException("Control object instance cannot be added more than once");
			}
			_controlToTriggerMap[control] = electricTrigger;
			_funnel.Add(electricTrigger);
		}

		private void CtorInit()
		{
			// A clone copies the enabled flag's default, so the funnel handler is attached only
			// when enabled.
			if (_enabled)
			{
				_funnel.ItemChanged += new EventHandler<ChangedEventArgs>(Funnel_ItemChanged);
			}
			_liaisonFunnel.ItemChanged += new EventHandler<ChangedEventArgs >(LiaisonFunnel_ItemChanged);
			_liaisonFunnel.Cleared += new EventHandler(LiaisonFunnel_Cleared);
			_liaisonFunnel.InsertedItem += new EventHandler<Cognex.Rbbt.CollectionInsertEventArgs<IChangedEvent>>(LiaisonFunnel_InsertedItem);
			_liaisonFunnel.RemovedItem += new EventHandler<Cognex.Rbbt.CollectionRemoveEventArgs<IChangedEvent>>(LiaisonFunnel_RemovedItem);
			_liaisonFunnel.ReplacedItem += new EventHandler<Cognex.Rbbt.CollectionReplaceEventArgs<IChangedEvent>>(LiaisonFunnel_ReplacedItem);
		}

		private void ExecuteElectricMethod()
		{
			MethodInvoker diDelegate = ExecuteElectricDelegate;
			if(diDelegate != null)
			{
				// The invocation goes through DynamicInvoke, so an exception from the delegate
				// comes wrapped in a TargetInvocationException.
				diDelegate.DynamicInvoke(null);
			}
		}

		private void Funnel_ItemChanged(object sender, ChangedEventArgs e)
		{
			// Only triggers still mapped to a control start the delegate.
			if(_controlToTriggerMap.ContainsValue(sender))
			{
				ExecuteElectricMethod();
			}
		}

		private void LiaisonFunnel_Cleared(object sender, EventArgs e)
		{
			System.Collections.IDictionaryEnumerator diPairEnumerator = _controlToLiaisonMap.GetEnumerator();
			while(diPairEnumerator.MoveNext())
			{
				UiPropertyToControlLiaison diLiaison = (UiPropertyToControlLiaison)diPairEnumerator.Value;
				if (diLiaison.Control != null)
				{
					Remove(diLiaison.Control, diLiaison.ChangedEventPropagationMonitor);
				}
			}
			_controlToLiaisonMap.Clear();
		}

		private void LiaisonFunnel_InsertedItem(object sender, Cognex.Rbbt.CollectionInsertEventArgs<IChangedEvent> e)
		{
			UiPropertyToControlLiaison diNewLiaison = ((UiPropertyToControlLiaison)e.Value);
			if(diNewLiaison.Control != null)
			{
				Add(diNewLiaison.Control, diNewLiaison.ChangedEventPropagationMonitor);
				_controlToLiaisonMap[diNewLiaison.Control] = diNewLiaison;
			}
		}

		private void LiaisonFunnel_ItemChanged(object sender, ChangedEventArgs e)
		{
			// A liaison's mapping is rebuilt only when its change carries the SfEnabled flag; any
			// other change leaves the maps alone.
			if((e.StateFlags & SfEnabled) == SfEnabled)
			{
				UiPropertyToControlLiaison diLiaison = (UiPropertyToControlLiaison)sender;
				if(_controlToLiaisonMap.ContainsValue(diLiaison))
				{
					System.Collections.IDictionaryEnumerator diEnumerator = 
						_controlToLiaisonMap.GetEnumerator();
					// The loop stops at the entry holding this liaison, so the enumerator's Key
					// and Value name the control it was last mapped to, which may differ from its
					// current Control.
					while(diEnumerator.MoveNext())
					{
						if(diEnumerator.Value == diLiaison)
						{
							break;
						}
					}
					Remove((System.Windows.Forms.Control)diEnumerator.Key, 
						((UiPropertyToControlLiaison)diEnumerator.Value).ChangedEventPropagationMonitor);
					_controlToLiaisonMap.Remove(diEnumerator.Key);
				}
				if(diLiaison.Control != null)
				{
					Add(diLiaison.Control, diLiaison.ChangedEventPropagationMonitor);
					_controlToLiaisonMap[diLiaison.Control] = diLiaison;
				}
			}
		}

		private void LiaisonFunnel_RemovedItem(object sender, Cognex.Rbbt.CollectionRemoveEventArgs<IChangedEvent> e)
		{
			UiPropertyToControlLiaison diLiaison = ((UiPropertyToControlLiaison)e.Value);
			if(diLiaison.Control != null)
			{
				// Only a liaison with a control is checked, because liaisons without one never
				// enter the map.
				if((_controlToLiaisonMap).ContainsValue(diLiaison) == false)
				{
					throw new ApplicationException("Liaison object instance not managed by this class");
				}
				Remove(diLiaison.Control, diLiaison.ChangedEventPropagationMonitor);
				_controlToLiaisonMap.Remove(diLiaison.Control);
			}
		}

		private void LiaisonFunnel_ReplacedItem(object sender, Cognex.Rbbt.CollectionReplaceEventArgs<IChangedEvent> e)
		{
			UiPropertyToControlLiaison diLiaison = ((UiPropertyToControlLiaison)e.OldValue);
			if(diLiaison.Control != null)
			{
				Remove(diLiaison.Control, diLiaison.ChangedEventPropagationMonitor);
				_controlToLiaisonMap.Remove(diLiaison.Control);
			}
			UiPropertyToControlLiaison diNewLiaison = ((UiPropertyToControlLiaison)e.NewValue);
			if(diNewLiaison.Control != null)
			{
				Add(diNewLiaison.Control, diNewLiaison.ChangedEventPropagationMonitor);
				_controlToLiaisonMap[diNewLiaison.Control] = diNewLiaison;
			}
		}

		private void Remove(System.Windows.Forms.Control control, IChangedEvent electricTrigger)
		{
			if(control == null)
			{
				throw new ArgumentNullException("control");
			}
			if(_controlToTriggerMap.Contains(control) == false)
			{
				throw new ApplicationException("Control object instance not managed by this class");
			}
			// With a null trigger, the trigger stored for the control is removed; a non-null one
			// must be the same instance that was stored.
			if(electricTrigger != null)
			{
				if(electricTrigger != _controlToTriggerMap[control])
				{
					throw new ArgumentException("Trigger object not the same object initially added to manager for this control", "electricTrigger");
				}
			}
			else
			{
				electricTrigger = (IChangedEvent)(_controlToTriggerMap[control]);
			}
			_funnel.Remove(electricTrigger);
			_controlToTriggerMap.Remove(control);
		}
	}
}
