/*
 * Collection of property-to-control liaisons that runs one callback, ExecuteElectricDelegate,
 * whenever a watched control's trigger reports a change. The liaisons are stored in
 * _liaisonFunnel, which serves as the inner list, so adding, removing, replacing or clearing items
 * raises funnel events. The handlers keep _controlToLiaisonMap and _controlToTriggerMap in step,
 * and register each liaison's ChangedEventPropagationMonitor in _funnel under its control. A
 * change reported by any registered trigger calls the delegate while Enabled is true. Both
 * constructors and deserialization make the same event subscriptions through CtorInit.
 */
using System;
using System.Collections;
using Hashtable = System.Collections.Hashtable;
using System.Windows.Forms;
using System.Runtime.Serialization;
using MivaNix;
using ArgumentException = System.ArgumentException;
using ArgumentNullException = System.ArgumentNullException;
using EventArgs = System.EventArgs;
using MivaNix.Implementation;
using Cognex.Rbbt;
using System.Collections.Generic;
using MivaNix.Meta;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls.Implementation.Internal
{
  // ******************************************************************************
  // ******************************************************************************
  // *****                       ElectricModeManager                           *****
  // ******************************************************************************
  // ******************************************************************************
  public class ElectricModeManager : CollectionBase<IChangedEvent>
    , IDeserializationCallback
  {
    #region "Base-class ChangedEvent bits"
    /// <summary>
    /// The bits are 4, 8, 16 and 32 for subject, path, enabled and delegate changes. SfNextSf, 64,
    /// is the first bit left for derived classes.
    /// </summary>
    private const long Sf0 = 4L;
    public const long SfSubject = Sf0;
    public const long SfPath = Sf0 << 1;
    public const long SfEnabled = Sf0 << 2;
    public const long SfExecuteElectricDelegate = Sf0 << 3;
    #region "Next ChangedEvent bit to use by derived class"
    protected const long SfNextSf = Sf0 << 4;
    #endregion
    #endregion

    #region Construction and destruction

    #region Constructors and destructors
    public ElectricModeManager()
    {
      CtorInit();
    }

    public ElectricModeManager(ElectricModeManager other)
      : base(other)
    {
      CtorInit();
    }
    #endregion

    public void OnDeserialization(object sender)
    {
      CtorInit();
    }
    #endregion

    #region Base Class Overrides
    #region CollectionBase<IChangedEvent> Members

    /// <summary>
    /// Items added through List land in the liaison funnel, whose insert, remove, replace and clear
    /// events drive the handlers below.
    /// </summary>
    protected override IList<IChangedEvent> InnerList
    {
      get { return _liaisonFunnel; }
    }

    protected override object Clone()
    {
      return new ElectricModeManager(this);
    }
    #endregion

    #endregion

    #region Fields
    private object _subject;

    /// <summary>
    /// Maps each control to the single trigger registered for it. _funnel holds the same triggers,
    /// so their changes arrive in _funnel_ItemChanged.
    /// </summary>
    private Hashtable _controlToTriggerMap = new Hashtable();
    private ChangedEventFunnel _funnel = new ChangedEventFunnel();

    /// <summary>
    /// Maps each control to the liaison that supplied it. Liaisons whose Control is null are never
    /// entered.
    /// </summary>
    private Hashtable _controlToLiaisonMap = new Hashtable();
    private ChangedEventFunnel _liaisonFunnel = new ChangedEventFunnel();

    private bool _enabled = true;
    private MethodInvoker _executeElectricDelegate;

    #region Construction and destruction utilities
    // -----------------------
    // ElectricModeManager.CtorInit
    // -----------------------
    private void CtorInit()
    {
      // The trigger funnel is watched only while enabled, so a manager that was disabled when
      // serialized stays unsubscribed after deserialization.
      if (_enabled)
        _funnel.ItemChanged += _funnel_ItemChanged;

      _liaisonFunnel.ItemChanged += _liaisonFunnel_ItemChanged;
      _liaisonFunnel.Cleared += _liaisonFunnel_Cleared;
      _liaisonFunnel.InsertedItem += _liaisonFunnel_InsertedItem;
      _liaisonFunnel.RemovedItem += _liaisonFunnel_RemovedItem;
      _liaisonFunnel.ReplacedItem += _liaisonFunnel_ReplacedItem;
    }

    #endregion
    #endregion

    #region Properties
    public object Subject
    {
      get { return _subject; }
      set
      {
        // The change is raised on every assignment, even of the same subject.
        _subject = value;
        OnChanged(SfSubject);
      }
    }
    public bool Enabled
    {
      get { return _enabled; }
      set
      {
        // The inequality check keeps the trigger handler from being subscribed twice, or
        // unsubscribed when it is not subscribed. While disabled, liaison bookkeeping still runs,
        // but no trigger fires the delegate.
        if (value != _enabled)
        {
          _enabled = value;
          if (_enabled)
            _funnel.ItemChanged += _funnel_ItemChanged;
          else
            _funnel.ItemChanged -= _funnel_ItemChanged;
          OnChanged(SfEnabled);
        }
      }
    }
    public MethodInvoker ExecuteElectricDelegate
    {
      get { return _executeElectricDelegate; }
      set
      {
        // Delegate inequality compares target and method lists, so assigning an equal delegate
        // raises no change.
        if (value != _executeElectricDelegate)
        {
          _executeElectricDelegate = value;
          OnChanged(SfExecuteElectricDelegate);
        }
      }
    }
    #endregion

    #region Events
    #endregion

    #region Event handlers
    // -----------------------
    // ElectricModeManager._funnel_ItemChanged
    // -----------------------
    void _funnel_ItemChanged(object sender, ChangedEventArgs e)
    {
      // Only changes from triggers still in the map count. This is a linear search over the map's
      // values.
      if (_controlToTriggerMap.ContainsValue(sender))
        ExecuteElectricMethod();
    }

    // -----------------------
    // ElectricModeManager._liaisonFunnel_ItemChanged
    // -----------------------
    void _liaisonFunnel_ItemChanged(object sender, ChangedEventArgs e)
    {
      // A liaison whose flags include SfEnabled is re-registered: its old control entry is dropped
      // and its current Control, if any, is added. A liaison that switched controls therefore
      // moves its trigger to the new control.
      if ((e.StateFlags & SfEnabled) == SfEnabled)
      {
        PropertyToControlLiaison liaison = (PropertyToControlLiaison)sender;
        if (_controlToLiaisonMap.ContainsValue(liaison))
        {
          // The scan stops on the entry holding this liaison. The ContainsValue check above
          // ensures it is found, so Key and Value are valid after the loop.
          IDictionaryEnumerator dictEnum = _controlToLiaisonMap.GetEnumerator();
          while (dictEnum.MoveNext())
          {
            if (StaticUtilities.IsSameReference(dictEnum.Value, liaison))
            {
              break;
            }
          }
          Remove((Control)dictEnum.Key, ((PropertyToControlLiaison)dictEnum.Value).ChangedEventPropagationMonitor);
          _controlToLiaisonMap.Remove(dictEnum.Key);
        }

        if (liaison.Control != null)
        {
          Add(liaison.Control, liaison.ChangedEventPropagationMonitor);
          _controlToLiaisonMap[liaison.Control] = liaison;
        }
      }
    }

    // -----------------------
    // ElectricModeManager._liaisonFunnel_Cleared
    // -----------------------
    private void _liaisonFunnel_Cleared(object sender, EventArgs e)
    {
      // Every mapped control's trigger is removed from the trigger map and the funnel before the
      // liaison map is emptied.
      IDictionaryEnumerator dictEnum = _controlToLiaisonMap.GetEnumerator();
      while (dictEnum.MoveNext())
      {
        PropertyToControlLiaison liaison = (PropertyToControlLiaison)dictEnum.Value;
        if(liaison.Control!=null)
          Remove(liaison.Control, liaison.ChangedEventPropagationMonitor);
      }

      _controlToLiaisonMap.Clear();
    }

    // -----------------------
    // ElectricModeManager._liaisonFunnel_InsertedItem
    // -----------------------
    private void _liaisonFunnel_InsertedItem(
      object sender, CollectionInsertEventArgs<IChangedEvent> e)
    {
      // Items must be PropertyToControlLiaison instances; any other IChangedEvent makes the cast
      // throw.
      PropertyToControlLiaison liaison = (PropertyToControlLiaison)e.Value;
      if (liaison.Control != null)
      {
        Add(liaison.Control, liaison.ChangedEventPropagationMonitor);
        _controlToLiaisonMap[liaison.Control] = liaison;
      }
    }

    // -----------------------
    // ElectricModeManager._liaisonFunnel_RemovedItem
    // -----------------------
    private void _liaisonFunnel_RemovedItem(
      object sender, CollectionRemoveEventArgs<IChangedEvent> e)
    {
      PropertyToControlLiaison liaison = (PropertyToControlLiaison)e.Value;
      if (liaison.Control != null)
      {
        // A liaison that has a control but is not in the map is rejected with an exception.
        if (!_controlToLiaisonMap.ContainsValue(liaison))
          throw new ApplicationException("Liaison object instance not managed by this class");

        Remove(liaison.Control, liaison.ChangedEventPropagationMonitor);
        _controlToLiaisonMap.Remove(liaison.Control);
      }
    }

    // -----------------------
    // ElectricModeManager._liaisonFunnel_ReplacedItem
    // -----------------------
    private void _liaisonFunnel_ReplacedItem(
      object sender, CollectionReplaceEventArgs<IChangedEvent> e)
    {
      // The old liaison is unregistered before the new one is registered. A replacement for the
      // same control therefore does not trip the duplicate-control check.
      PropertyToControlLiaison oldLiaison = (PropertyToControlLiaison)e.OldValue;
      if (oldLiaison.Control != null)
      {
        Remove(oldLiaison.Control, oldLiaison.ChangedEventPropagationMonitor);
        _controlToLiaisonMap.Remove(oldLiaison.Control);
      }
      PropertyToControlLiaison newLiaison = (PropertyToControlLiaison)e.NewValue;
      if (newLiaison.Control != null)
      {
        Add(newLiaison.Control, newLiaison.ChangedEventPropagationMonitor);
        _controlToLiaisonMap[newLiaison.Control] = newLiaison;
      }
    }

    #endregion

    #region Protected event raising methods
    #endregion

    #region Public methods
    public void Add(PropertyToControlLiaison liaison)
    {
      if (liaison == null)
        throw new ArgumentNullException("liaison");

      // The same liaison instance cannot be added twice. The check looks only at liaisons already
      // in the map.
      if (_controlToLiaisonMap.ContainsValue(liaison))
        throw new ApplicationException("Liaison object instance cannot be added more than once");

      // Adding goes through List, so the inserted-item handler registers the liaison's control and
      // trigger.
      List.Add(liaison);
    }

    public void Remove(PropertyToControlLiaison liaison)
    {
      if (liaison == null)
        throw new ArgumentNullException("liaison");

      // Removal likewise goes through List, and the removed-item handler unregisters the control.
      List.Remove(liaison);
    }
    #endregion

    #region Utility methods
    // -----------------------
    // ElectricModeManager.Add
    // -----------------------
    private void Add(Control control, IChangedEvent electricTrigger)
    {
      // One trigger per control: a second registration for the same control throws before either
      // map changes.
      if (control == null || electricTrigger == null)
        throw new ArgumentNullException(control == null ? "control" : "electricTrigger");

      if (_controlToTriggerMap.Contains(control))
        throw new ApplicationException("Control object instance cannot be added more than once");

      _controlToTriggerMap[control] = electricTrigger;
      _funnel.Add(electricTrigger);
    }

    // -----------------------
    // ElectricModeManager.Remove
    // -----------------------
    private void Remove(Control control, IChangedEvent electricTrigger)
    {
      if (control == null)
        throw new ArgumentNullException("control");

      if (!_controlToTriggerMap.Contains(control))
        throw new ApplicationException("Control object instance not managed by this class");

      // A null trigger means the one stored for the control is used. A different non-null trigger
      // throws, leaving the map and the funnel unchanged.
      if (electricTrigger != null)
      {
        if (!StaticUtilities.IsSameReference(electricTrigger, _controlToTriggerMap[control]))
          throw new ArgumentException("Trigger object not the same object initially added to manager for this control", "electricTrigger");
      }
      else
        electricTrigger = (IChangedEvent)_controlToTriggerMap[control];

      _funnel.Remove(electricTrigger);
      _controlToTriggerMap.Remove(control);
    }

    // -----------------------
    // ElectricModeManager.ExecuteElectricMethod
    // -----------------------
    private void ExecuteElectricMethod()
    {
      // The delegate is copied to a local so it cannot turn null between the test and the call.
      // DynamicInvoke calls it with no arguments.
      var exec = ExecuteElectricDelegate;
      if (exec != null)
        exec.DynamicInvoke();
    }
    #endregion
  }
}
