/*
 * Binds Windows Forms controls to members of a single subject object, with one
 * PropertyToControlLiaison per control kept in a table keyed by that control. Each
 * designer-visible extended property (Path, the force flags, check box masks, radio button values
 * and others) is stored on the control's liaison. A liaison is built the first time a setting
 * leaves its default and is purged when every setting is back at its default. Table events push
 * the shared in-use flag, queuing flag and both delegate queues onto each liaison, and mirror the
 * table into the RadToDegProvider. Assigning Subject fans the object out to every liaison and to
 * the electric manager, whose default action calls Run when the subject is a MivaNix.ITool.
 */
using System;
using System.CodeDom;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Windows.Forms;
using MivaNix;
using ArgumentException = System.ArgumentException;
using ArgumentNullException = System.ArgumentNullException;
using EventArgs = System.EventArgs;
using NumericUpDown = Cognex.VisionProUI.Controls.Implementation.NumericUpDown;
using Cognex.VisionProUI.Controls.Implementation;
using Cognex.VisionProUI.Controls.Implementation.Internal;
using Cognex.VisionProUI.Controls.ValueConverters;
using Cognex.VisionProUI.Implementation;
using Cognex.VisionProUI.Implementation.Internal;

namespace Cognex.VisionProUI.Controls
{
    /// <summary>
    /// Each ProvideProperty entry is matched by a Get/Set method pair below, and the type named in
    /// the entry limits which controls the designer offers it on; CanExtend narrows the set
    /// further.
    /// </summary>
    [
    ToolboxBitmap(typeof(Cognex.VisionProUI.Controls.ToolPropertyProvider),"Icons.Property.ico"),
    ProvideProperty("Path", typeof(Control)),
    ProvideProperty("ForceDisabled", typeof(Control)),
    ProvideProperty("ForceReadOnly", typeof(Control)),
    ProvideProperty("MaskEnabled", typeof(CheckBox)),
    ProvideProperty("Mask", typeof(CheckBox)),
    ProvideProperty("BoolMode", typeof(RadioButton)),
    ProvideProperty("Value", typeof(RadioButton)),
    ProvideProperty("BitsToSetMask", typeof(RadioButton)),
    ProvideProperty("BitsToClearMask", typeof(RadioButton)),
    ProvideProperty("AutoDecimalPlacesEnabled", typeof(NumericUpDown)),
    ProvideProperty("SubjectInUseMode", typeof(Control))
    ]
    public class ToolPropertyProvider : Component, IExtenderProvider, IMultiThreadedComponent, IPropertyProvider
    {
        #region Events
        /// <summary>
        /// Raised from OnSubjectChanged, which the Subject setter calls only when the new value is
        /// a different reference from the old one.
        /// </summary>
        public event EventHandler SubjectChanged;
        #endregion Events

        #region Explicit Iterface Implementations
        #region IExtenderProvider interface
        /// <summary>
        /// The designer asks this before showing the extended properties on a control, so a control
        /// refused here never gets a liaison through the designer.
        /// </summary>
        public bool CanExtend(Object extendee)
        {
            // Checked first so that a control implementing IWidgetBaseClass is refused even when
            // it also derives from one of the accepted types below.
            if (extendee is IWidgetBaseClass)
            { 
                return false; 
            }

            return extendee is TextBox || 
                   extendee is NumericUpDown || 
                   extendee is CheckBox || 
                   extendee is ComboBox ||
                   extendee is RadioButton ||
                   extendee is IPropertyLiaisonControl;
        }
        #endregion IExtenderProvider interface

        #region IMultiThreadedComponent interface
        /// <summary>
        /// The explicit members forward to the public properties of the same names, so setting
        /// through the interface has the same side effects, such as pushing the new queue onto
        /// every liaison.
        /// </summary>
        Queue IMultiThreadedComponent.DelegateQueue
        {
            get { return this.DelegateQueue; }
            set { this.DelegateQueue = value; }
        }

        Queue IMultiThreadedComponent.LoopSafeDelegateQueue
        {
            get { return this.LoopSafeDelegateQueue; }
            set { this.LoopSafeDelegateQueue = value; }
        }

        /// <summary>
        /// No InUseFlag is kept: reads give null and writes are discarded.
        /// </summary>
        InUseFlag IMultiThreadedComponent.SafeFlag
        {
            get { return null; }
            set { }
        }

        /// <summary>
        /// Writing false through this interface also runs the queued delegates, because it goes
        /// through the public SubjectInUse setter.
        /// </summary>
        bool IMultiThreadedComponent.SubjectInUse
        {
            get { return this.SubjectInUse; }
            set { this.SubjectInUse = value; }
        }

        bool IMultiThreadedComponent.EnableDelegateQueuing
        {
            get { return this.EnableDelegateQueuing; }
            set { this.EnableDelegateQueuing = value; }
        }
        #endregion IMultiThreadedComponent interface
        #endregion Explicit Iterface Implementations

        #region Instance Construction and Destruction
        /// <summary>
        /// The object every liaison reads and writes; null means no subject, and liaisons are reset
        /// when it is set to null.
        /// </summary>
        private object _subject = null;
        /// <summary>
        /// Decides which controls are electric; its Active state switches the electric manager on
        /// and off.
        /// </summary>
        private ElectricProvider _electricProvider = null;
        private ErrorProvider _errorProvider = null;
        private bool _subjectInUse;
        private bool _enableDelegateQueuing;
        /// <summary>
        /// Key is the control and value its PropertyToControlLiaison. Its Added, Removed, Replaced
        /// and Cleared events are hooked in the constructor to keep shared state and the
        /// RadToDegProvider in step.
        /// </summary>
        private Cognex.VisionProUI.Implementation.Internal.Hashtable _propertyLiaisons = new Cognex.VisionProUI.Implementation.Internal.Hashtable();
        /// <summary>
        /// Holds the liaisons of controls that the ElectricProvider marks as electric, and runs
        /// ExecuteElectricDelegate when one of them fires.
        /// </summary>
        private ElectricModeManager _electricManager = new ElectricModeManager();
        /// <summary>
        /// Starts as an instance built here, and is mirrored from the liaison table by the table's
        /// event handlers.
        /// </summary>
        private RadToDegProvider _radToDegProvider = new RadToDegProvider();
        /// <summary>
        /// True only while _radToDegProvider is the instance built by this component; the
        /// RadToDegProvider setter clears it, so a provider given from outside is never disposed
        /// here.
        /// </summary>
        private bool _disposeRadToDegProvider = true;
        /// <summary>
        /// The same queue object is handed to every liaison, so delegates queued from any control
        /// gather in one place until ProcessQueuedDelegates drains it.
        /// </summary>
        private System.Collections.Queue _delegateQueue = new Queue();
        private System.Collections.Queue _loopSafeDelegateQueue = new Queue();

        /// <summary>
        /// Handlers are attached before any liaison can exist, so every liaison added later goes
        /// through _propertyLiaisons_Added and receives the shared flags and queues.
        /// </summary>
        public ToolPropertyProvider()
        {
            // The default delegate is set here; the ExecuteElectricDelegate property tracks
            // separately whether a user delegate replaced it.
            _electricManager.ExecuteElectricDelegate = new MethodInvoker(DefaultElectricDelegate);
            _propertyLiaisons.Cleared += new System.EventHandler(_propertyLiaisons_Cleared);
            _propertyLiaisons.Added += new AddedEventHandler(_propertyLiaisons_Added);
            _propertyLiaisons.Removed += new RemovedEventHandler(_propertyLiaisons_Removed);
            _propertyLiaisons.Replaced += new ReplacedEventHandler(_propertyLiaisons_Replaced);
        }

        /// <summary>
        /// Releases in an order where the electric provider is detached and the manager emptied
        /// before the liaisons are disposed, so no electric callback reaches a disposed liaison.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Goes through the property setter so the three provider event handlers are
                // unsubscribed as well as the field being cleared.
                ElectricProvider = null;
                _errorProvider = null;
                _electricManager.Clear();
                if (_radToDegProvider != null)
                {
                    // A provider supplied from outside is only dropped here, not disposed.
                    if (_disposeRadToDegProvider) _radToDegProvider.Dispose();
                    _radToDegProvider = null;
                }

                // Liaisons are disposed directly rather than through PurgeLiaison, and the table
                // is cleared once afterwards instead of removing entries while iterating.
                foreach (PropertyToControlLiaison liaison in _propertyLiaisons.Values)
                {
                    liaison.Dispose();
                }
                // Raises Cleared, but _radToDegProvider is already null at this point, so the
                // handler does nothing.
                _propertyLiaisons.Clear();

                // Removing a freshly built delegate works because delegates for the same instance
                // method and target compare equal.
                _propertyLiaisons.Cleared -= new System.EventHandler(_propertyLiaisons_Cleared);
                _propertyLiaisons.Added -= new AddedEventHandler(_propertyLiaisons_Added);
                _propertyLiaisons.Removed -= new RemovedEventHandler(_propertyLiaisons_Removed);
                _propertyLiaisons.Replaced -= new ReplacedEventHandler(_propertyLiaisons_Replaced);
            }

            base.Dispose(disposing);
        }
        #endregion Instance Construction and Destruction

        #region Public Methods

        #region protected virtual
        /// <summary>
        /// Copies nothing from the subject; it just raises SubjectChanged with EventArgs.Empty when
        /// at least one handler is attached.
        /// </summary>
        protected virtual void OnSubjectChanged()
        {
            if (SubjectChanged != null)
            {
                SubjectChanged(this, System.EventArgs.Empty);
            }
        }
        #endregion protected virtual

        #region public
        #endregion public

        #endregion Public Methods

        #region Public Properties

        #region Subject
       
        /// <summary>
        /// Hidden from the designer and from serialization, so it is only ever set from code at run
        /// time.
        /// </summary>
        public object Subject
        {
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
            [Browsable(false)]
            get
            {
                return _subject;
            }
            set
            {
                // Compared by reference before anything is written, so assigning an object that is
                // equal but not identical still counts as a change.
                bool fChanged = !StaticUtilities.IsSameReference(value, _subject);
				
				// Each liaison receives the new subject before _subject is stored, so during this
				// loop the field still holds the old object.
				foreach(PropertyToControlLiaison liaison in _propertyLiaisons.Values)
				{
					liaison.Subject = value;

					// On a null subject each liaison is reset right after it is given the null,
					// instead of keeping values shown for the previous subject.
					if (value == null)
					{
						ResetToInitialState(liaison);
					}
				}

                // The electric manager keeps its own copy of the subject.
                _electricManager.Subject = value;
                _subject = value;
                // The queues and flags are pushed again on every assignment, even when the same
                // subject is set twice, which repairs any liaison whose queue was swapped.
                InitDelegateQueue();
                InitLoopSafeDelegateQueue();
                UpdateEnableDelegateQueuing(_enableDelegateQueuing);
                UpdateSubjectInUse(_subjectInUse);

                // Listeners hear of the change only after every liaison and the manager already
                // hold the new subject.
                if (fChanged)
                {
                    OnSubjectChanged();
                }
            }
        }
        #endregion Subject

        /// <summary>
        /// Assigning rebuilds the electric manager's membership from scratch against the new
        /// provider.
        /// </summary>
        public ElectricProvider ElectricProvider
        {
            get
            {
                return _electricProvider;
            }
            set
            {
                // The manager is emptied before the old provider is detached, so a null assignment
                // leaves no liaison tracked as electric.
                _electricManager.Clear();

                // Handlers are removed from the previous provider first, so a provider swapped out
                // no longer drives this component.
                if (_electricProvider != null)
                {
                    _electricProvider.Changed -= new EventHandler<ChangedEventArgs>(_electricProvider_Changed);
                    _electricProvider.AddedElectric -= new AddElectricEventHandler(_electricProvider_AddedElectric);
                    _electricProvider.RemovedElectric -= new RemoveElectricEventHandler(_electricProvider_RemovedElectric);
                }

                _electricProvider = value;

                // Only registered liaisons are checked; controls given a liaison later are added
                // by ConstructLiaison or by the AddedElectric handler.
                if (_electricProvider != null)
                {
                    foreach (PropertyToControlLiaison liaison in _propertyLiaisons.Values)
                    {
                        // GetElectric is asked per control, so a liaison joins the manager only if
                        // its control is flagged in this provider.
                        if (_electricProvider.GetElectric(liaison.Control))
                        {
                            _electricManager.Add(liaison);
                        }
                    }

                    // Enabled is synced once here and afterwards only when the Changed event
                    // reports the flagged state.
                    _electricManager.Enabled = _electricProvider.Active;
                    _electricProvider.Changed += new EventHandler<ChangedEventArgs>(_electricProvider_Changed);
                    _electricProvider.AddedElectric += new AddElectricEventHandler(_electricProvider_AddedElectric);
                    _electricProvider.RemovedElectric += new RemoveElectricEventHandler(_electricProvider_RemovedElectric);
                }
            }
        }

        /// <summary>
        /// The new provider is pushed to every existing liaison, and ConstructLiaison passes the
        /// stored one to each liaison built later.
        /// </summary>
        public ErrorProvider ErrorProvider
        {
            get
            {
                return _errorProvider;
            }
            set
            {
                foreach (PropertyToControlLiaison liaison in _propertyLiaisons.Values)
                {
                    liaison.ErrorProvider = value;
                }

                _errorProvider = value;
            }
        }

        public RadToDegProvider RadToDegProvider
        {
            get
            {
                return _radToDegProvider;
            }
            set
            {
                // Assigning the same instance is a no-op. Otherwise the previous provider is
                // released and the new one is filled with every current liaison keyed by its
                // control, so later Added, Removed, Replaced and Cleared events keep the two
                // tables in step.
                if (value != _radToDegProvider)
                {
                    // Only the provider built here is disposed; one that came from outside only
                    // lets go of this component's liaisons.
                    if (_radToDegProvider != null && _disposeRadToDegProvider) _radToDegProvider.Dispose();
                    else if (_radToDegProvider != null)
                    {
                        foreach (PropertyToControlLiaison liaison in _propertyLiaisons.Values)
                        {
                            _radToDegProvider.PropertyLiaisons.Remove(liaison.Control);
                        }
                    }

                    if (value != null)
                    {
						foreach(PropertyToControlLiaison liaison in _propertyLiaisons.Values)
						{
							value.PropertyLiaisons.Add(liaison.Control, liaison);
						}
					}
                    
                    // From here on the held provider is never disposed by this component, even if
                    // the assigned value is null.
                    _disposeRadToDegProvider = false;
                    _radToDegProvider = value;
                }
            }
        }

        /// <summary>
        /// Pushed to every liaison; turning it off also drains the main delegate queue right away.
        /// </summary>
        public bool SubjectInUse
        {
            get
            {
                return _subjectInUse;
            }
            set
            {
                _subjectInUse = value;
                UpdateSubjectInUse(_subjectInUse);

                // Only DelegateQueue is processed here; the loop-safe queue is drained only
                // through IPropertyProvider.ProcessLoopSafeQueuedDelegates.
                if (!_subjectInUse)
                {
                    ProcessQueuedDelegates();
                }
            }
        }

        /// <summary>
        /// Pushed to every current liaison now and to each later one by the table's Added and
        /// Replaced handlers.
        /// </summary>
        public bool EnableDelegateQueuing
        {
            get
            {
                return _enableDelegateQueuing;
            }
            set
            {
                _enableDelegateQueuing = value;
                UpdateEnableDelegateQueuing(_enableDelegateQueuing);
            }
        }

        /// <summary>
        /// Replacing the queue re-points every liaison at it; delegates still in the old queue are
        /// not moved over.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Queue DelegateQueue
        {
            get
            {
                return _delegateQueue;
            }
            set
            {
                // The field is assigned before the push so InitDelegateQueue hands out the new
                // queue.
                _delegateQueue = value;
                InitDelegateQueue();
            }
        }
        
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Queue LoopSafeDelegateQueue
        {
            get
            {
                return _loopSafeDelegateQueue;
            }
            set
            {
                _loopSafeDelegateQueue = value;
                InitLoopSafeDelegateQueue();
            }
        }

        /// <summary>
        /// True until the ExecuteElectricDelegate setter is first called; it keeps the getter at
        /// null while the built-in delegate is in use.
        /// </summary>
        bool _mUseDefaultElectricDelegate=true;
        [DefaultValue(null)]
        public MethodInvoker ExecuteElectricDelegate 
        {
            get
            {
                // Returning null while the default is active matches DefaultValue(null), so the
                // designer does not serialize the built-in delegate.
                return (_mUseDefaultElectricDelegate) ? null : _electricManager.ExecuteElectricDelegate;
            }
            set
            {
                // Any assignment, including null, switches off the default, so the manager then
                // runs exactly what was given.
                _mUseDefaultElectricDelegate = false;
                _electricManager.ExecuteElectricDelegate = value;
            }
        }
         #endregion
        #region Public Static Properties
        /// <summary>
        /// Fixed colors built on each read; DefaultBackColor and ValueWrittenBackColor follow the
        /// system and control defaults.
        /// </summary>
        public static Color UserChangeNotWrittenBackColor { get { return Color.FromArgb(255, 192, 192, 255); } }
        public static Color UserChangeQueuedBackColor { get { return Color.PeachPuff; } }
        public static Color ValueWrittenBackColor { get { return SystemColors.Window; } }
        public static Color DefaultBackColor { get { return Control.DefaultBackColor; } }
        public static Color ErrorBackColor { get { return Color.FromArgb(255, 255, 192, 192); } }
        #endregion
        #region Public Static Utility Methods
        /// <summary>
        /// Picks how many decimal places are enough to show a value to at most six places, with
        /// fewer places allowed as the integer part grows. Example: 12.345 has magnitude in [10,
        /// 100), so the limit is 4, and the helper returns 3 because rounding to 3 places already
        /// equals the value rounded to 6.
        /// </summary>
        public static int CalculateDecimalPlaces(Decimal inputValue)
        {
            // The sign is dropped only for choosing the limit; the helper still rounds the signed
            // input.
            Decimal magnitude = (inputValue < 0) ? -inputValue : inputValue;
            Decimal truncMagnitude = Decimal.Truncate(magnitude);

            // Whole numbers need no decimals; 5 or -5 return 0 here.
            if ((magnitude - truncMagnitude) == Decimal.Zero)
            {
                return 0;
            }
            else
            {
                // Values of 100000 or more get no decimals, as do fractions smaller than 0.000001;
                // 0.0000001 returns 0 from the last branch.
                if (magnitude >= 100000) return 0;
                else if (magnitude >= 10000) return CalculateDecimalPlaces(inputValue, 1);
                else if (magnitude >= 1000) return CalculateDecimalPlaces(inputValue, 2);
                else if (magnitude >= 100) return CalculateDecimalPlaces(inputValue, 3);
                else if (magnitude >= 10) return CalculateDecimalPlaces(inputValue, 4);
                else if (magnitude >= 1) return CalculateDecimalPlaces(inputValue, 5);
                else if (magnitude >= 0.000001m) return CalculateDecimalPlaces(inputValue, 6);
                else return 0;
            }
        }
        #endregion Methods

        #region Utility
        /// <summary>
        /// Returns the smallest place count below maxPlaces at which rounding matches the value
        /// rounded to six places, or maxPlaces if none does. Example: 0.1234567 has limit 6, is
        /// rounded to 0.123457, no count from 0 to 5 matches, so 6 is returned.
        /// </summary>
        private static int CalculateDecimalPlaces(Decimal inputValue, int maxPlaces)
        {
            // Six places is the finest precision used; digits beyond it are ignored, so 1.0000001
            // rounds to 1.000000 and yields 0 places.
            Decimal rounded = Decimal.Round(inputValue, 6);
            for (int idx = 0; idx < maxPlaces; ++idx)
            {
                // Decimal.Compare compares values, not scale, so 12.345 equals 12.345000 and the
                // loop stops at 3.
                if (Decimal.Compare(Decimal.Round(inputValue, idx), rounded) == 0)
                {
                    return idx;
                }
            }

            return maxPlaces;
        }
        #endregion Methods

        #region Public Methods
        /// <summary>
        /// Only a registered control is accepted; a null control and an unregistered one throw
        /// different exceptions.
        /// </summary>
        public void SimulatePropertyDescriptorChanged(Control ctl)
        {
            if (ctl == null)
            {
                throw new ArgumentNullException("ctl");
            }
            if (!_propertyLiaisons.ContainsKey(ctl))
            {
                throw new ArgumentException("Control not registered", "ctl");
            }

            ((PropertyToControlLiaison)_propertyLiaisons[ctl]).SimulatePropertyDescriptorChanged();
        }
        #endregion Methods

        #region Public Methods: *ControlValueConverter*
        /// <summary>
        /// Returns null both for an unregistered control and for a liaison with no converter set.
        /// </summary>
        public IControlValueConverter GetControlValueConverter(Control control)
        {
            PropertyToControlLiaison liaison = (PropertyToControlLiaison)_propertyLiaisons[control];
            return (liaison == null) ? null : liaison.ControlValueConverter;
        }

        /// <summary>
        /// A non-null converter creates a liaison with an empty path if needed; a null converter
        /// clears it and purges the liaison when nothing else is set.
        /// </summary>
        public void SetControlValueConverter(Control ctl, IControlValueConverter converter)
        {
            if (_propertyLiaisons.ContainsKey(ctl))
            {
                PropertyToControlLiaison liaison = (PropertyToControlLiaison)_propertyLiaisons[ctl];
                liaison.ControlValueConverter = converter;

                // A null converter on an unregistered control is ignored, since there is nothing
                // to clear.
                if (converter == null && CanPurgeLiaison(liaison))
                {
                    PurgeLiaison(liaison);
                }
            }
            else if (converter != null)
            {
                // Built with an empty path, so the control is registered but bound to no member
                // until SetPath is called.
                PropertyToControlLiaison liaison = ConstructLiaison(ctl, "");
                liaison.ControlValueConverter = converter;
                _propertyLiaisons[ctl] = liaison;
            }
        }
        #endregion Methods
        #region Public Methods: RefreshControls

        /// <summary>
        /// Asks every registered liaison to refresh its control.
        /// </summary>
        public void RefreshControls()
        {
            foreach (PropertyToControlLiaison liaison in _propertyLiaisons.Values)
            {
                liaison.RefreshControl();
            }
        }
        /// <summary>
        /// Controls are refreshed in array order, and an unregistered control throws at its turn,
        /// after earlier controls were already refreshed.
        /// </summary>
        public void RefreshControls(Control[] controls)
        {
            foreach (Control ctl in controls)
            {
                if (_propertyLiaisons.ContainsKey(ctl))
                {
                    ((PropertyToControlLiaison)_propertyLiaisons[ctl]).RefreshControl();
                }
                else
                {
                    // The message uses the control's Name, so the control itself must not be null
                    // here.
                    throw new ArgumentException(String.Format("Control \"{0}\" not found", ctl.Name), "controls");
                }
            }
        }
        #endregion

        #region Public Methods: ProcessQueuedDelegates, UnRegisterControls

        /// <summary>
        /// Drains a copy of the shared queue; clearing the live queue first means delegates queued
        /// while these run wait for the next call rather than running in this pass.
        /// </summary>
        public void ProcessQueuedDelegates()
        {
            // Clone copies the queue's item references, so this loop is unaffected by later
            // changes to the live queue.
            Queue delegateQueueCopy = (Queue)(_delegateQueue.Clone());
            _delegateQueue.Clear();

            while (delegateQueueCopy.Count > 0)
            {
                DelegateQueueItem item = (DelegateQueueItem)delegateQueueCopy.Dequeue();
                //Make sure not to call the method if the control is disposed
                Control ctrl = item.MDelegate.Target as Control;
                // A delegate whose Target is not a Control, including a static method with a null
                // Target, is always invoked.
                if (ctrl == null || !ctrl.IsDisposed)
                    item.MDelegate.DynamicInvoke( item.MArgs );
            }
        }
        //IPropertyProvider.ProcessLoopSafeQueuedDelegates
        void IPropertyProvider.ProcessLoopSafeQueuedDelegates()
        {
            // Same clone, clear and drain steps as ProcessQueuedDelegates, applied to the
            // loop-safe queue.
            Queue delegateQueueCopy = (Queue)(_loopSafeDelegateQueue.Clone());
            _loopSafeDelegateQueue.Clear();

            while (delegateQueueCopy.Count > 0)
            {
                DelegateQueueItem item = (DelegateQueueItem)delegateQueueCopy.Dequeue();
                //Make sure not to call the method if the control is disposed
                Control ctrl = item.MDelegate.Target as Control;
                if (ctrl == null || !ctrl.IsDisposed)
                    item.MDelegate.DynamicInvoke(item.MArgs);
            }
        }

        /// <summary>
        /// Removes every liaison regardless of its settings, leaving the extended properties of all
        /// controls at their defaults.
        /// </summary>
        public void UnRegisterControls()
        {
            // The liaisons are copied out first because PurgeLiaison removes entries from the
            // table, which cannot happen while it is being enumerated.
            ArrayList liaisons = new ArrayList();
            foreach (PropertyToControlLiaison liaison in _propertyLiaisons.Values)
            {
                liaisons.Add(liaison);
            }
            foreach (PropertyToControlLiaison liaison in liaisons)
            {
                PurgeLiaison(liaison);
            }
            liaisons.Clear();
        }
        #endregion

        #region Public Methods: Path

        /// <summary>
        /// DefaultValue on the getter tells the designer an empty path is the default, so it is not
        /// serialized.
        /// </summary>
        [DefaultValue("")]
        public String GetPath(Control ctrl)
        {
            if (_propertyLiaisons.ContainsKey(ctrl))
            {
                return ((PropertyToControlLiaison)_propertyLiaisons[ctrl]).Path;
            }
            return "";
        }
        [DefaultValue("")]
        public void SetPath(Control ctrl, String value)
        {
            // Null is treated as an empty path, which is the value that clears the binding.
            if (value == null)
            {
                value = "";
            }

            if (_propertyLiaisons.ContainsKey(ctrl))
            {
                PropertyToControlLiaison liaison = (PropertyToControlLiaison)_propertyLiaisons[ctrl];
                liaison.Path = value;

                // An empty path purges the liaison only if no other setting still needs it.
                if (value == "" && CanPurgeLiaison(liaison))
                {
                    PurgeLiaison(liaison);
                }
            }
            else if (value != "")
            {
                // The liaison is built with the path already set, then inserted, which raises
                // Added and gives it the shared queues and flags.
                PropertyToControlLiaison liaison = ConstructLiaison(ctrl, value);
                _propertyLiaisons[ctrl] = liaison;
            }
        }

        #endregion Methods

        #region Public Methods: Force Disabled

        /// <summary>
        /// An unregistered control reports false without a lookup by the indexer.
        /// </summary>
        [DefaultValue(false)]
        public bool GetForceDisabled(Control ctl)
        {
            return _propertyLiaisons.ContainsKey(ctl) && ((PropertyToControlLiaison)_propertyLiaisons[ctl]).ForceDisabled;
        }
        [DefaultValue(false)]
        public void SetForceDisabled(Control ctl, bool value)
        {
            // The force setters follow the common pattern: update the existing liaison and purge
            // it on a return to default, or create one only for a non-default value.
            if (_propertyLiaisons.ContainsKey(ctl))
            {
                PropertyToControlLiaison liaison = (PropertyToControlLiaison)_propertyLiaisons[ctl];
                liaison.ForceDisabled = value;

                // Clearing ForceDisabled removes the liaison only if every other setting is also
                // at its default.
                if (!value && CanPurgeLiaison(liaison))
                {
                    PurgeLiaison(liaison);
                }
            }
            else if (value)
            {
                PropertyToControlLiaison liaison = ConstructLiaison(ctl, "");
                liaison.ForceDisabled = value;
                _propertyLiaisons[ctl] = liaison;
            }
        }
        #endregion Methods

        #region Public Methods: Force ReadOnly

        [DefaultValue(false)]
        public bool GetForceReadOnly(Control ctl)
        {
            return _propertyLiaisons.ContainsKey(ctl) && ((PropertyToControlLiaison)_propertyLiaisons[ctl]).ForceReadOnly;
        }
        [DefaultValue(false)]
        public void SetForceReadOnly(Control ctl, bool value)
        {
            if (_propertyLiaisons.ContainsKey(ctl))
            {
                PropertyToControlLiaison liaison = (PropertyToControlLiaison)_propertyLiaisons[ctl];
                liaison.ForceReadOnly = value;

                if (!value && CanPurgeLiaison(liaison))
                {
                    PurgeLiaison(liaison);
                }
            }
            else if (value)
            {
                PropertyToControlLiaison liaison = ConstructLiaison(ctl, "");
                liaison.ForceReadOnly = value;
                _propertyLiaisons[ctl] = liaison;
            }
        }
        
        #endregion Methods

        #region Public Methods: SubjectInUseMode
        /// <summary>
        /// ReadOnly is the default both in this attribute and in CanPurgeLiaison, so any other mode
        /// keeps a liaison alive.
        /// </summary>
        [DefaultValue(SubjectInUseModeConstants.ReadOnly)]
        public SubjectInUseModeConstants GetSubjectInUseMode(Control ctrl)
        {
            if (_propertyLiaisons.ContainsKey(ctrl))
            {
                return ((PropertyToControlLiaison)_propertyLiaisons[ctrl]).SubjectInUseMode;
            }
            else
            {
                return SubjectInUseModeConstants.ReadOnly;
            }
        }
        [DefaultValue(SubjectInUseModeConstants.ReadOnly)]
        public void SetSubjectInUseMode(Control ctrl, SubjectInUseModeConstants value)
        {
            // Rejects numeric values cast into the enum that match no named constant, before any
            // liaison is touched.
            if (!Enum.IsDefined(typeof(SubjectInUseModeConstants), value))
            {
                throw new ArgumentException("Invalid SubjectInUseModeConstants Enum value provied to SetSubjectInUseMode()", "value");
            }

            if (_propertyLiaisons.ContainsKey(ctrl))
            {
                PropertyToControlLiaison liaison = (PropertyToControlLiaison)_propertyLiaisons[ctrl];
                liaison.SubjectInUseMode = value;

                // Going back to ReadOnly purges the liaison when nothing else is set.
                if(value == SubjectInUseModeConstants.ReadOnly && CanPurgeLiaison(liaison))
                {
                    PurgeLiaison(liaison);
                }
            }
            else if (value != SubjectInUseModeConstants.ReadOnly)
            {
                PropertyToControlLiaison liaison = ConstructLiaison(ctrl, "");
                liaison.SubjectInUseMode = value;
                _propertyLiaisons[ctrl] = liaison;
            }
        }
        #endregion

        #region Public Methods: RadioButtons

        /// <summary>
        /// An unregistered control, or one whose converter is not a RadioButtonValueConverter,
        /// reports false.
        /// </summary>
        [DefaultValue(false)]
        public bool GetBoolMode(RadioButton radioButton)
        {
            PropertyToControlLiaison liaison = (PropertyToControlLiaison)_propertyLiaisons[radioButton];
            RadioButtonValueConverter conv = null;
            if (liaison != null)
            {
                conv = liaison.PropertyValueConverter as RadioButtonValueConverter;
            }

            return (conv == null) ? false : conv.BoolMode;
        }
        [DefaultValue(false)]
        public void SetBoolMode(RadioButton radioButton, bool value)
        {
            // The converter holds all four radio button settings, so each setter rebuilds it,
            // carrying over the three it does not change.
            if (_propertyLiaisons.ContainsKey(radioButton))
            {
                PropertyToControlLiaison liaison = (PropertyToControlLiaison)_propertyLiaisons[radioButton];

                Object externalValue;
                long bitsToSetMask;
                long bitsToClearMask;

                // A liaison made for another reason has no radio converter, so the other settings
                // fall back to false, a boxed int 0, and 0 masks.
                RadioButtonValueConverter conv = liaison.PropertyValueConverter as RadioButtonValueConverter;
                if (conv != null)
                {
                    externalValue = conv.ExternalValue;
                    bitsToSetMask = conv.BitsToSetMask;
                    bitsToClearMask = conv.BitsToClearMask;
                }
                else
                {
                    externalValue = 0;
                    bitsToSetMask = 0;
                    bitsToClearMask = 0;
                }

                // The new converter reads the current property value through the liaison's
                // GetPropertyValue method.
                liaison.PropertyValueConverter = new RadioButtonValueConverter(value, externalValue, bitsToSetMask, bitsToClearMask, new RadioButtonValueConverter.QueryPropertyValueDelegate(liaison.GetPropertyValue));

                // Purging is attempted after the converter is replaced, so CanPurgeLiaison sees
                // the new BoolMode.
                if (value == false && this.CanPurgeLiaison(liaison))
                {
                    PurgeLiaison(liaison);
                }
            }
            else if (value != false)
            {
                // A new liaison gets a converter with value and masks at 0, so only the BoolMode
                // being set differs from the defaults.
                PropertyToControlLiaison liaison = ConstructLiaison(radioButton, "");
                liaison.PropertyValueConverter = new RadioButtonValueConverter(value, 0, 0, 0, new RadioButtonValueConverter.QueryPropertyValueDelegate(liaison.GetPropertyValue));
                _propertyLiaisons[radioButton] = liaison;
            }
        }

        /// <summary>
        /// Like GetBoolMode, 0 is reported when there is no liaison or no radio converter.
        /// </summary>
        [DefaultValue(0)]
        public long GetBitsToSetMask(RadioButton radioButton)
        {
            PropertyToControlLiaison liaison = (PropertyToControlLiaison)_propertyLiaisons[radioButton];
            RadioButtonValueConverter conv = null;
            if (liaison != null)
            {
                conv = liaison.PropertyValueConverter as RadioButtonValueConverter;
            }
            return (conv == null) ? 0 : conv.BitsToSetMask;
        }
        [DefaultValue(0)]
        public void SetBitsToSetMask(RadioButton radioButton, long value)
        {
            if (_propertyLiaisons.ContainsKey(radioButton))
            {
                PropertyToControlLiaison liaison = (PropertyToControlLiaison)_propertyLiaisons[radioButton];

                bool boolMode;
                Object externalValue;
                long bitsToClearMask;

                RadioButtonValueConverter conv = liaison.PropertyValueConverter as RadioButtonValueConverter;
                if (conv != null)
                {
                    boolMode = conv.BoolMode;
                    externalValue = conv.ExternalValue;
                    bitsToClearMask = conv.BitsToClearMask;
                }
                else
                {
                    boolMode = false;
                    externalValue = 0;
                    bitsToClearMask = 0;
                }

                // Only BitsToSetMask takes the new value; the other settings come from the old
                // converter or the defaults.
                liaison.PropertyValueConverter = new RadioButtonValueConverter(boolMode, externalValue, value, bitsToClearMask, new RadioButtonValueConverter.QueryPropertyValueDelegate(liaison.GetPropertyValue));

                if (value == 0 && CanPurgeLiaison(liaison))
                {
                    PurgeLiaison(liaison);
                }
            }
            else if (value != 0)
            {
                PropertyToControlLiaison liaison = ConstructLiaison(radioButton, "");
                liaison.PropertyValueConverter = new RadioButtonValueConverter(false, 0, value, 0, new RadioButtonValueConverter.QueryPropertyValueDelegate(liaison.GetPropertyValue));
                _propertyLiaisons[radioButton] = liaison;
            }
        }

        [DefaultValue(0)]
        public long GetBitsToClearMask(RadioButton radioButton)
        {
            PropertyToControlLiaison liaison = (PropertyToControlLiaison)_propertyLiaisons[radioButton];
            RadioButtonValueConverter conv = null;
            if (liaison != null)
            {
                conv = liaison.PropertyValueConverter as RadioButtonValueConverter;
            }
            return (conv == null) ? 0 : conv.BitsToClearMask;
        }
        [DefaultValue(0)]
        public void SetBitsToClearMask(RadioButton radioButton, long value)
        {
            if (_propertyLiaisons.ContainsKey(radioButton))
            {
                PropertyToControlLiaison liaison = (PropertyToControlLiaison)_propertyLiaisons[radioButton];

                bool boolMode;
                Object externalValue;
                long bitsToSetMask;

                RadioButtonValueConverter conv = liaison.PropertyValueConverter as RadioButtonValueConverter;
                if (conv != null)
                {
                    boolMode = conv.BoolMode;
                    externalValue = conv.ExternalValue;
                    bitsToSetMask = conv.BitsToSetMask;
                }
                else
                {
                    boolMode = false;
                    externalValue = 0;
                    bitsToSetMask = 0;
                }

                liaison.PropertyValueConverter = new RadioButtonValueConverter(boolMode, externalValue, bitsToSetMask, value, new RadioButtonValueConverter.QueryPropertyValueDelegate(liaison.GetPropertyValue));

                if (value == 0 && CanPurgeLiaison(liaison))
                {
                    PurgeLiaison(liaison);
                }
            }
            else if (value != 0)
            {
                PropertyToControlLiaison liaison = ConstructLiaison(radioButton, "");
                liaison.PropertyValueConverter = new RadioButtonValueConverter(false, 0, 0, value, new RadioButtonValueConverter.QueryPropertyValueDelegate(liaison.GetPropertyValue));
                _propertyLiaisons[radioButton] = liaison;
            }
        }

        /// <summary>
        /// Reads the stored external value as a long.
        /// </summary>
        [DefaultValue(0)]
        public long GetValue(RadioButton radioButton)
        {
            PropertyToControlLiaison liaison = (PropertyToControlLiaison)_propertyLiaisons[radioButton];
            RadioButtonValueConverter conv = null;
            if (liaison != null)
            {
                conv = liaison.PropertyValueConverter as RadioButtonValueConverter;
            }
            // ExternalValue is converted to long whether the converter holds a boxed int, as
            // SetValue stores, or a long.
            return (conv == null) ? 0 : Convert.ToInt64(conv.ExternalValue);
        }
        /// <summary>
        /// The int parameter is stored boxed as an int, which is what CanPurgeLiaison compares
        /// against.
        /// </summary>
        [DefaultValue(0)]
        public void SetValue(RadioButton radioButton, int value)
        {
            if (_propertyLiaisons.ContainsKey(radioButton))
            {
                PropertyToControlLiaison liaison = (PropertyToControlLiaison)_propertyLiaisons[radioButton];

                bool boolMode;
                long bitsToSetMask;
                long bitsToClearMask;

                RadioButtonValueConverter conv = liaison.PropertyValueConverter as RadioButtonValueConverter;
                if (conv != null)
                {
                    boolMode = conv.BoolMode;
                    bitsToSetMask = conv.BitsToSetMask;
                    bitsToClearMask = conv.BitsToClearMask;
                }
                else
                {
                    boolMode = false;
                    bitsToSetMask = 0;
                    bitsToClearMask = 0;
                }

                // The boxed int value replaces the external value while BoolMode and both masks
                // are carried over.
                liaison.PropertyValueConverter = new RadioButtonValueConverter(boolMode, value, bitsToSetMask, bitsToClearMask, new RadioButtonValueConverter.QueryPropertyValueDelegate(liaison.GetPropertyValue));

                // A value of 0 allows purging only if BoolMode is false and both masks are 0 as
                // well.
                if (value == 0 && CanPurgeLiaison(liaison))
                {
                    PurgeLiaison(liaison);
                }
            }
            else if (value != 0)
            {
                PropertyToControlLiaison liaison = ConstructLiaison(radioButton, "");
                liaison.PropertyValueConverter = new RadioButtonValueConverter(false, value, 0, 0, new RadioButtonValueConverter.QueryPropertyValueDelegate(liaison.GetPropertyValue));
                _propertyLiaisons[radioButton] = liaison;
            }
        }

        #endregion Methods: RadioButtons

        #region Public Methods: CheckBoxMask
        /// <summary>
        /// False both for an unregistered control and for one with no mask converter.
        /// </summary>
        [DefaultValue(false)]
        public bool GetMaskEnabled(CheckBox checkBox)
        {
            PropertyToControlLiaison liaison = (PropertyToControlLiaison)_propertyLiaisons[checkBox];
            CheckBoxMaskValueConverter conv = null;
            if (liaison != null)
            {
                conv = liaison.PropertyValueConverter as CheckBoxMaskValueConverter;
            }
            return (conv != null) && conv.MaskEnabled;
        }
        [DefaultValue(false)]
        public void SetMaskEnabled(CheckBox checkBox, bool value)
        {
            // The mask converter holds MaskEnabled and Mask together, so each setter rebuilds it
            // with the other setting kept.
            if (_propertyLiaisons.ContainsKey(checkBox))
            {
                PropertyToControlLiaison liaison = (PropertyToControlLiaison)_propertyLiaisons[checkBox];

                uint maskValue;
                if (liaison.PropertyValueConverter is CheckBoxMaskValueConverter)
                {
                    maskValue = ((CheckBoxMaskValueConverter)liaison.PropertyValueConverter).Mask;
                }
                else
                {
                    // With no mask converter yet, the mask defaults to uint.MaxValue, the same
                    // default GetMask reports.
                    maskValue = uint.MaxValue;
                }

                // When both settings are at their defaults the converter is dropped, because
                // CanPurgeLiaison refuses any liaison that still holds a
                // CheckBoxMaskValueConverter.
                if (value == false && maskValue == uint.MaxValue)
                {
                    liaison.PropertyValueConverter = null;
                }
                else
                {
                    liaison.PropertyValueConverter = new CheckBoxMaskValueConverter(value, maskValue, new CheckBoxMaskValueConverter.QueryPropertyValueDelegate(liaison.GetPropertyValue));
                }

                // Only a liaison whose converter was just dropped can be purged.
                if (liaison.PropertyValueConverter == null && CanPurgeLiaison(liaison))
                {
                    PurgeLiaison(liaison);
                }
            }
            else if (value != false)
            {
                PropertyToControlLiaison liaison = ConstructLiaison(checkBox, "");
                // A new liaison starts with the full mask, so only MaskEnabled differs from the
                // defaults.
                liaison.PropertyValueConverter = new CheckBoxMaskValueConverter(value, uint.MaxValue, new CheckBoxMaskValueConverter.QueryPropertyValueDelegate(liaison.GetPropertyValue));
                _propertyLiaisons[checkBox] = liaison;
            }
        }

        /// <summary>
        /// Reports the full mask, uint.MaxValue, when there is no liaison or no mask converter.
        /// </summary>
        [DefaultValue(uint.MaxValue)]
        public uint GetMask(CheckBox checkBox)
        {
            PropertyToControlLiaison liaison = (PropertyToControlLiaison)_propertyLiaisons[checkBox];
            CheckBoxMaskValueConverter conv = null;
            if (liaison != null)
            {
                conv = liaison.PropertyValueConverter as CheckBoxMaskValueConverter;
            }
            return (conv == null) ? uint.MaxValue : conv.Mask;
        }

        /// <summary>
        /// Mirrors SetMaskEnabled with the roles swapped; MaskEnabled defaults to false when there
        /// is no mask converter.
        /// </summary>
        [DefaultValue(uint.MaxValue)]
        public void SetMask(CheckBox checkBox, uint value)
        {
            if (_propertyLiaisons.ContainsKey(checkBox))
            {
                PropertyToControlLiaison liaison = (PropertyToControlLiaison)_propertyLiaisons[checkBox];

                bool maskEnabled;
                if (liaison.PropertyValueConverter is CheckBoxMaskValueConverter)
                {
                    maskEnabled = ((CheckBoxMaskValueConverter)liaison.PropertyValueConverter).MaskEnabled;
                }
                else
                {
                    maskEnabled = false;
                }

                // Both settings back at default drop the converter so the liaison can be purged.
                if (maskEnabled == false && value == uint.MaxValue)
                {
                    liaison.PropertyValueConverter = null;
                }
                else
                {
                    liaison.PropertyValueConverter = new CheckBoxMaskValueConverter(maskEnabled, value, new CheckBoxMaskValueConverter.QueryPropertyValueDelegate(liaison.GetPropertyValue));
                }

                if (liaison.PropertyValueConverter == null && CanPurgeLiaison(liaison))
                {
                    PurgeLiaison(liaison);
                }
            }
            else if (value != uint.MaxValue)
            {
                PropertyToControlLiaison liaison = ConstructLiaison(checkBox, "");
                // A new liaison has MaskEnabled false, so only the mask differs from the defaults.
                liaison.PropertyValueConverter = new CheckBoxMaskValueConverter(false, value, new CheckBoxMaskValueConverter.QueryPropertyValueDelegate(liaison.GetPropertyValue));
                _propertyLiaisons[checkBox] = liaison;
            }
        }
        #endregion

        #region Public Methods: AutoDecimalPlaces
        /// <summary>
        /// An unregistered control reports false.
        /// </summary>
        [DefaultValue(false)]
        public bool GetAutoDecimalPlacesEnabled(NumericUpDown numericUpDown)
        {
            return _propertyLiaisons.ContainsKey(numericUpDown) && ((PropertyToControlLiaison)_propertyLiaisons[numericUpDown]).AutoDecimalPlacesEnabled;
        }
        [DefaultValue(false)]
        public void SetAutoDecimalPlacesEnabled(NumericUpDown numericUpDown, bool value)
        {
            // Enabling creates a liaison if needed; disabling purges it when no other setting is
            // left.
            if (_propertyLiaisons.ContainsKey(numericUpDown))
            {
                PropertyToControlLiaison liaison = (PropertyToControlLiaison)_propertyLiaisons[numericUpDown];
                liaison.AutoDecimalPlacesEnabled = value;

                if (!value && this.CanPurgeLiaison(liaison))
                {
                    PurgeLiaison(liaison);
                }
            }
            else if (value != false)
            {
                PropertyToControlLiaison liaison = ConstructLiaison(numericUpDown, "");
                liaison.AutoDecimalPlacesEnabled = value;
                _propertyLiaisons[numericUpDown] = liaison;
            }
        }
        #endregion Methods: AutoDecimalPlaces

        #region Event Handlers
        /// <summary>
        /// A control newly marked electric joins the manager only if it already has a liaison;
        /// otherwise ConstructLiaison adds it later.
        /// </summary>
        private void _electricProvider_AddedElectric(object sender, AddElectricEventArgs e)
        {
            if (_propertyLiaisons.ContainsKey(e.Control))
            {
                _electricManager.Add((PropertyToControlLiaison)_propertyLiaisons[e.Control]);
            }
        }

        /// <summary>
        /// Unregistered controls are ignored, since the manager holds only liaisons from this
        /// table.
        /// </summary>
        private void _electricProvider_RemovedElectric(object sender, RemoveElectricEventArgs e)
        {
            if (_propertyLiaisons.ContainsKey(e.Control))
            {
                _electricManager.Remove((PropertyToControlLiaison)_propertyLiaisons[e.Control]);
            }
        }

        /// <summary>
        /// Only changes whose StateFlags have the lowest bit set re-read Active; other reported
        /// changes leave the manager's Enabled state alone.
        /// </summary>
        private void _electricProvider_Changed(object sender, ChangedEventArgs e)
        {
            if ((e.StateFlags & 1L) == 1L)
            {
                _electricManager.Enabled = _electricProvider.Active;
            }
        }

        /// <summary>
        /// Keeps the RadToDegProvider's copy empty when this table is cleared.
        /// </summary>
        private void _propertyLiaisons_Cleared(Object sender, EventArgs e)
        {
            if (_radToDegProvider != null)
            {
                _radToDegProvider.PropertyLiaisons.Clear();
            }
        }

        /// <summary>
        /// Each liaison added to the table is tied to the shared flags and queues before it is
        /// mirrored into the RadToDegProvider under the same control key.
        /// </summary>
        private void _propertyLiaisons_Added(Object sender, AddedEventArgs e)
        {
            PropertyToControlLiaison liaison = e.Item as PropertyToControlLiaison;
            // The cast result is used without a null check, so only PropertyToControlLiaison items
            // are expected in the table.
            liaison.SubjectInUse = this._subjectInUse;
            liaison.EnableDelegateQueuing = this._enableDelegateQueuing;
            liaison.DelegateQueue = this._delegateQueue;
            liaison.LoopSafeDelegateQueue = this._loopSafeDelegateQueue;
            // Skipped when no RadToDegProvider is set; the RadToDegProvider setter copies every
            // liaison into a provider assigned later.
            if (_radToDegProvider != null)
            {
                _radToDegProvider.PropertyLiaisons.Add(e.Key, e.Item);
            }
        }

        /// <summary>
        /// Removes the same control key from the RadToDegProvider's copy.
        /// </summary>
        private void _propertyLiaisons_Removed(Object sender, RemovedEventArgs e)
        {
            if (_radToDegProvider != null)
            {
                _radToDegProvider.PropertyLiaisons.Remove(e.Key);
            }
        }

        /// <summary>
        /// Replacing an entry gives the new liaison the shared state, detaches the old one from the
        /// shared queues, and updates the mirrored entry.
        /// </summary>
        private void _propertyLiaisons_Replaced(Object sender, ReplacedEventArgs e)
        {
            PropertyToControlLiaison liaison = e.Item as PropertyToControlLiaison;
            liaison.SubjectInUse = this._subjectInUse;
            liaison.EnableDelegateQueuing = this._enableDelegateQueuing;
            liaison.DelegateQueue = this._delegateQueue;
            liaison.LoopSafeDelegateQueue = this._loopSafeDelegateQueue;

            // The old liaison gets fresh private queues so anything it queues afterwards cannot
            // reach the queues drained by this component.
            PropertyToControlLiaison oldLiaison = e.OldItem as PropertyToControlLiaison;
            oldLiaison.DelegateQueue = new Queue();
            oldLiaison.LoopSafeDelegateQueue = new Queue();

            if (_radToDegProvider != null)
            {
                // The indexer is used rather than Add, so the existing key is overwritten instead
                // of duplicated.
                _radToDegProvider.PropertyLiaisons[e.Key] = e.Item;
            }
        }
        #endregion Event Handlers

        #region Implementation
        //This default delegate for triggering is called when the execute electric fires
        //and the ExecuteElectricDelegate hasn't been set by the user.
        //Assuming the subject implements the tool interface, run it.
        private void DefaultElectricDelegate()
        {
            if (_subject is MivaNix.ITool)
            {
                ((MivaNix.ITool)_subject).Run();
            }
        }

        /// <summary>
        /// Builds a liaison for the control with the current subject and error provider, but does
        /// not insert it; each caller sets its own setting first and then inserts it, so the Added
        /// handler sees a finished liaison.
        /// </summary>
        private PropertyToControlLiaison ConstructLiaison(Control control, String path)
        {
            PropertyToControlLiaison liaison = new PropertyToControlLiaison(control, _subject, path, _errorProvider);
            // If the control is already flagged electric, the liaison joins the electric manager
            // here, since the AddedElectric event will not fire again for it.
            if (_electricProvider != null && _electricProvider.GetElectric(control))
            {
                _electricManager.Add(liaison);
            }
            return liaison;
        }

        /// <summary>
        /// Returns true only when every setting held on the liaison is at its default: empty path,
        /// force flags off, auto decimal places off, ReadOnly mode, no control value converter, and
        /// no radio or mask converter holding a non-default value.
        /// </summary>
        private bool CanPurgeLiaison(PropertyToControlLiaison liaison)
        {
            if (liaison.Path != "" ||
                liaison.ForceDisabled ||
                liaison.ForceReadOnly ||
                liaison.AutoDecimalPlacesEnabled ||
                liaison.SubjectInUseMode != SubjectInUseModeConstants.ReadOnly ||
                liaison.ControlValueConverter != null)
            {
                return false;
            }

            // A radio converter with BoolMode false, a boxed int 0 value and both masks 0 does not
            // block purging.
            if (liaison.Control is RadioButton && (liaison.PropertyValueConverter is RadioButtonValueConverter))
            {
                RadioButtonValueConverter conv = (RadioButtonValueConverter)liaison.PropertyValueConverter;
                if (conv.BoolMode == true)
                {
                    return false;
                }
                // Object.Equals compares against a boxed int 0, so it matches the int that
                // SetValue and the setters' fallbacks store.
                if (Object.Equals(conv.ExternalValue, 0) == false)
                {
                    return false;
                }
                if (conv.BitsToClearMask != 0)
                {
                    return false;
                }
                if (conv.BitsToSetMask != 0)
                {
                    return false;
                }
            }

            // Any remaining CheckBoxMaskValueConverter blocks purging; the mask setters remove the
            // converter when both of its settings return to default.
            return !(liaison.PropertyValueConverter is CheckBoxMaskValueConverter);
        }

        /// <summary>
        /// Removes the liaison from the table first, which raises Removed and drops it from the
        /// RadToDegProvider, then from the electric manager, and disposes it last so nothing still
        /// refers to it.
        /// </summary>
        private void PurgeLiaison(PropertyToControlLiaison liaison)
        {
            // Keyed by the control, so the liaison's own Control property must still point to the
            // control it was registered under.
            _propertyLiaisons.Remove(liaison.Control);

            // The manager is checked through IList first, because a liaison joins it only when its
            // control is electric.
            if (((IList)_electricManager).Contains(liaison))
            {
                _electricManager.Remove(liaison);
            }

            // Disposed after being removed everywhere, so the liaison is no longer reachable from
            // this component.
            liaison.Dispose();
        }

        /// <summary>
        /// Re-points every registered liaison at the current shared queue; used after the queue is
        /// replaced and on each Subject assignment.
        /// </summary>
        private void InitDelegateQueue()
        {
            foreach (PropertyToControlLiaison liaison in _propertyLiaisons.Values)
            {
                liaison.DelegateQueue = this._delegateQueue;
            }
        }
        private void InitLoopSafeDelegateQueue()
        {
            foreach (PropertyToControlLiaison liaison in _propertyLiaisons.Values)
            {
                liaison.LoopSafeDelegateQueue = this._loopSafeDelegateQueue;
            }
        }
        /// <summary>
        /// Pushes the queuing flag to every registered liaison; liaisons added later get it from
        /// the Added and Replaced handlers.
        /// </summary>
        private void UpdateEnableDelegateQueuing(bool flag)
        {
            foreach (PropertyToControlLiaison liaison in _propertyLiaisons.Values)
            {
                liaison.EnableDelegateQueuing = flag;
            }
        }

        /// <summary>
        /// Pushes the in-use flag to every registered liaison; the flag's setter drains the queue
        /// separately.
        /// </summary>
        private void UpdateSubjectInUse(bool flag)
        {
            foreach (PropertyToControlLiaison liaison in _propertyLiaisons.Values)
            {
                liaison.SubjectInUse = flag;
            }
        }

		// called when Subject changes to null
		private void ResetToInitialState(PropertyToControlLiaison liaison)
		{
			// Forwards to the liaison, which holds the state to restore.
			liaison.ResetToInitialState();
		}

		private delegate void EnableControlDelegate(Control ctrl, bool flag);

		private void  EnableControl(Control ctrl, bool flag)
		{
			if (ctrl.InvokeRequired)
			{
				ctrl.Invoke(new EnableControlDelegate(EnableControl), new object[]{ctrl, flag});
			}
			else
			{
				ctrl.Enabled = flag;
			}
		}

        #endregion Implementation
    }
}
