/*
 * Watches a set of property-to-control liaisons and runs one delegate whenever any liaison's
 * value-propagation monitor reports a change. The liaisons themselves are stored in a
 * changed-event funnel that serves as the collection's inner list. Its insert, remove, replace,
 * clear and item-changed events keep two maps in step: control to liaison, and control to trigger.
 * Each trigger is also added to a second funnel. While Enabled is true, that funnel's ItemChanged
 * invokes ExecuteElectricDelegate for any trigger still mapped to a control. Event wiring is done
 * in CtorInit by the public constructors, and by OnDeserialization after deserialization.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.Serialization;

using Cognex.VisionPro.Implementation;

namespace Cognex.VisionPro.Implementation.Internal
{
    public class CogElectricModeManager : CogSerializableCollectionBase, IDeserializationCallback
    {
        /// <summary>
        /// Both public constructors wire the funnel handlers immediately; the serialization
        /// constructor leaves that to OnDeserialization.
        /// </summary>
        public CogElectricModeManager() : base()
        {
            CtorInit();
        }

        public CogElectricModeManager(CogElectricModeManager other) : base(other)
        {
            CtorInit();
        }

        protected CogElectricModeManager(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        protected override object Clone()
        {
            return new CogElectricModeManager(this);
        }

        /// <summary>
        /// Setting this always raises SfSubject, even when the value is unchanged.
        /// </summary>
        public object Subject
        {
            get { return _subject; }
            set 
            {
                _subject = value;
                OnChanged(SfSubject);
            }
        }

        /// <summary>
        /// Toggling this attaches or detaches the trigger funnel handler, so change notifications
        /// are ignored while it is false; the initial state comes from the field's true default
        /// through CtorInit.
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                if (value != _enabled)
                {
                    _enabled = value;
                    if (_enabled)
                    {
                        _funnel.ItemChanged += new CogChangedEventHandler(_funnel_ItemChanged);
                    }
                    else
                    {
                        _funnel.ItemChanged -= new CogChangedEventHandler(_funnel_ItemChanged);
                    }
                    OnChanged(SfEnabled);
                }
            }
        }

        /// <summary>
        /// This delegate is raised with SfExecuteElectricDelegate only when a different delegate is
        /// assigned.
        /// </summary>
        public MethodInvoker ExecuteElectricDelegate
        {
            get { return _executeElectricDelegate; }
            set
            {
                if (value != _executeElectricDelegate)
                {
                    _executeElectricDelegate = value;
                    OnChanged(SfExecuteElectricDelegate);
                }
            }
        }

        /// <summary>
        /// The duplicate check uses the control-to-liaison map, which holds only liaisons that had
        /// a non-null Control when added. The actual map updates happen in the liaison funnel's
        /// InsertedItem handler.
        /// </summary>
        public void Add(CogPropertyToControlLiaison liaison)
        {
            if (liaison == null)
            {
                throw new ArgumentNullException("liaison");
            }
            if (_controlToLiaisonMap.ContainsValue(liaison))
            {
                throw new ApplicationException("Liaison object instance cannot be added more than once");
            }
            List.Add(liaison);
        }

        public void Remove(CogPropertyToControlLiaison liaison)
        {
            if (liaison == null)
            {
                throw new ArgumentNullException("liaison");
            }
            // Map cleanup happens in the liaison funnel's RemovedItem handler.
            List.Remove(liaison);
        }

        /// <summary>
        /// Funnels the ItemChanged events of every registered trigger into one handler.
        /// </summary>
        private CogChangedEventFunnel _funnel = new CogChangedEventFunnel();
        /// <summary>
        /// Maps each control to the trigger registered for it; one trigger per control.
        /// </summary>
        private Hashtable _controlToTriggerMap = new Hashtable();

        private void _funnel_ItemChanged(object sender, CogChangedEventArgs e)
        {
            // Only triggers still mapped to a control fire the delegate, so a stale notification
            // from a removed trigger does nothing.
            if (_controlToTriggerMap.ContainsValue(sender))
            {
                ExecuteElectricMethod();
            }
        }

        /// <summary>
        /// When a liaison reports that its SfEnabled-flagged state changed, its control
        /// registration is rebuilt. Any old entry for this liaison is found by scanning the map,
        /// its trigger is unregistered and the entry is dropped. The liaison is then re-registered
        /// under its current Control if that is non-null.
        /// </summary>
        private void _liaisonFunnel_ItemChanged(object sender, CogChangedEventArgs e)
        {
            if ((e.StateFlags & SfEnabled) == SfEnabled)
            {
                CogPropertyToControlLiaison la = (CogPropertyToControlLiaison)sender;
                if (_controlToLiaisonMap.ContainsValue(la))
                {
                    // The loop stops with the enumerator on the matching entry, so de.Key and
                    // de.Value below refer to it; the ContainsValue test guarantees a match
                    // exists.
                    IDictionaryEnumerator de = _controlToLiaisonMap.GetEnumerator();
                    while (de.MoveNext())
                    {
                        if (de.Value == la)
                        {
                            break;
                        }
                    }
                    Remove(de.Key as Control, ((CogPropertyToControlLiaison)de.Value).ValuePropagationMonitor);
                    _controlToLiaisonMap.Remove(de.Key);
                }
                if (la.Control != null)
                {
                    Add(la.Control, la.ValuePropagationMonitor);
                    _controlToLiaisonMap[la.Control] = la;
                }
            }
        }

        /// <summary>
        /// Holds the liaisons themselves and relays their collection and change events.
        /// </summary>
        private CogChangedEventFunnel _liaisonFunnel = new CogChangedEventFunnel();
        /// <summary>
        /// Maps each control to the liaison that owns it; liaisons with a null Control are not
        /// entered.
        /// </summary>
        private Hashtable _controlToLiaisonMap = new Hashtable();

        /// <summary>
        /// Unregisters every mapped control's trigger, then empties the map in one step rather than
        /// removing entries during enumeration.
        /// </summary>
        private void _liaisonFunnel_Cleared(object sender, EventArgs e)
        {
            IDictionaryEnumerator de = _controlToLiaisonMap.GetEnumerator();
            while (de.MoveNext())
            {
                CogPropertyToControlLiaison la = (CogPropertyToControlLiaison)(de.Value);
                if (la.Control != null)
                {
                    Remove(la.Control, la.ValuePropagationMonitor);
                }
            }
            _controlToLiaisonMap.Clear();
        }

        private void _liaisonFunnel_InsertedItem(object sender, CogCollectionInsertEventArgs e)
        {
            CogPropertyToControlLiaison la = (CogPropertyToControlLiaison)(e.Value);
            if (la.Control != null)
            {
                Add(la.Control, la.ValuePropagationMonitor);
                _controlToLiaisonMap[la.Control] = la;
            }
        }

        private void _liaisonFunnel_RemovedItem(object sender, CogCollectionRemoveEventArgs e)
        {
            CogPropertyToControlLiaison la = (CogPropertyToControlLiaison)(e.Value);
            if (la.Control != null)
            {
                // A liaison with a control must have been registered; otherwise the removal is
                // rejected.
                if (!_controlToLiaisonMap.ContainsValue(la))
                {
                    throw new ApplicationException("Liaison object instance not managed by this class");
                }
                Remove(la.Control, la.ValuePropagationMonitor);
                _controlToLiaisonMap.Remove(la.Control);
            }
        }

        private void _liaisonFunnel_ReplacedItem(object sender, CogCollectionReplaceEventArgs e)
        {
            // The old liaison is unregistered before the new one is registered, so a replacement
            // that reuses the same control does not trip the duplicate-control check.
            CogPropertyToControlLiaison la1 = (CogPropertyToControlLiaison)(e.OldValue);
            if (la1.Control != null)
            {
                Remove(la1.Control, la1.ValuePropagationMonitor);
                _controlToLiaisonMap.Remove(la1.Control);
            }
            CogPropertyToControlLiaison la2 = (CogPropertyToControlLiaison)(e.NewValue);
            if (la2.Control != null)
            {
                Add(la2.Control, la2.ValuePropagationMonitor);
                _controlToLiaisonMap[la2.Control] = la2;
            }
        }

        /// <summary>
        /// Routing the collection's storage through the liaison funnel is what makes its insert,
        /// remove, replace and clear events drive the maps.
        /// </summary>
        protected override IList InnerList
        {
            get
            {
                return _liaisonFunnel;
            }
        }

        public void OnDeserialization(object sender)
        {
            CtorInit();
        }

        /// <summary>
        /// The trigger funnel handler is attached only if enabled, matching what the Enabled setter
        /// does; the liaison funnel handlers are always attached.
        /// </summary>
        private void CtorInit()
        {
            if (_enabled)
            {
                _funnel.ItemChanged += new CogChangedEventHandler(_funnel_ItemChanged);
            }
            _liaisonFunnel.ItemChanged += new CogChangedEventHandler(_liaisonFunnel_ItemChanged);
            _liaisonFunnel.Cleared += new EventHandler(_liaisonFunnel_Cleared);
            _liaisonFunnel.InsertedItem += new CogCollectionInsertEventHandler(_liaisonFunnel_InsertedItem);
            _liaisonFunnel.RemovedItem += new CogCollectionRemoveEventHandler(_liaisonFunnel_RemovedItem);
            _liaisonFunnel.ReplacedItem += new CogCollectionReplaceEventHandler(_liaisonFunnel_ReplacedItem);
        }

        private void Add(Control control, ICogChangedEvent electricTrigger)
        {
            if (control == null || electricTrigger == null)
            {
                // The argument name reported is the first one found to be null.
                throw new ArgumentNullException(control == null ? "control" : "electricTrigger");
            }
            // Each control may carry only one trigger; a second registration throws instead of
            // overwriting.
            if (_controlToTriggerMap.Contains(control))
            {
                throw new ApplicationException("Control object instance cannot be added more than once");
            }
            _controlToTriggerMap[control] = electricTrigger;
            _funnel.Add(electricTrigger);
        }

        private void Remove(Control control, ICogChangedEvent electricTrigger)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }
            if (!_controlToTriggerMap.Contains(control))
            {
                throw new ApplicationException("Control object instance not managed by this class");
            }
            // A supplied trigger must be the same instance stored for the control; a null trigger
            // means use the stored one.
            if (electricTrigger != null)
            {
                if (electricTrigger != _controlToTriggerMap[control])
                {
                    throw new ArgumentException("Trigger object not the same object initially added to manager for this control", "electricTrigger");
                }
            }
            else
            {
                electricTrigger = (ICogChangedEvent)(_controlToTriggerMap[control]);
            }
            _funnel.Remove(electricTrigger);
            _controlToTriggerMap.Remove(control);
        }

        private void ExecuteElectricMethod()
        {
            // The delegate is read into a local once, so the null test and the call see the same
            // value; DynamicInvoke is called with no arguments.
            MethodInvoker d = ExecuteElectricDelegate;
            if (d != null)
            {
                d.DynamicInvoke();
            }
        }

        private object _subject;
        public MethodInvoker _executeElectricDelegate;
        private bool _enabled = true;

        private const Int64 Sf0                     = 0x0004; // linearization 0

        /// <summary>
        /// Bit flags passed to OnChanged to say which state changed; SfNextSf is the first bit left
        /// free for derived classes.
        /// </summary>
        public const Int64 SfSubject                = 0x0004;
        public const Int64 SfPath                   = 0x0008;
        public const Int64 SfEnabled                = 0x0010;
        public const Int64 SfExecuteElectricDelegate = 0x0020;
        protected const Int64 SfNextSf              = 0x0040;
    }
}
