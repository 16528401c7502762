/*
 * Holds the configuration for one notification method: its method type, a camera count and a list
 * of named arguments whose defaults come from the pins of that method type's notification mode.
 * Change tracking stays off until LoadCompleted becomes true. From then on, the class listens to
 * each argument's PropertyChanged and raises its internal ArgumentChanged event. Changing
 * MethodType then rebuilds the argument list. GetUsedArguments leaves out the inputs that the
 * method type and camera count mark as unused, and can also filter by pin or parameter.
 */
namespace Cognex.Designer.Devices.IO.Helpers
{
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Sequences;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Threading;

    [DataContract, TypeName("NdmNotificationSettings")]
    public class NotificationSettings : NotifyObject
    {
        /// <summary>
        /// Replaced as a whole rather than edited in place, so change handlers are moved from the
        /// old sequence to the new one.
        /// </summary>
        private IEnumerable<NotificationArgumentSetup> _arguments;
        private NotificationMethodTypeConstants _methodType;
        private int _numberOfCameras;
        private bool _loadCompleted;
        /// <summary>
        /// Backing delegate for ArgumentChanged; add and remove swap it atomically, and
        /// OnArgumentChanged reads it once before invoking.
        /// </summary>
        private EventHandler _argumentChanged;

        /// <summary>
        /// Builds default arguments for the method type; the object starts with LoadCompleted
        /// false, so nothing is hooked and no notifications fire.
        /// </summary>
        public NotificationSettings(NotificationMethodTypeConstants methodType, int numberOfCameras = 1)
        {
            this._arguments = new List<NotificationArgumentSetup>();
            // Goes through the property setter, but because LoadCompleted is still false it only
            // stores the list.
            this.Arguments = GetNotificationArguments(methodType);
            this._numberOfCameras = numberOfCameras;
            this._methodType = methodType;
        }

        /// <summary>
        /// Leaves MethodType at its default, the camera count at zero and the argument list empty;
        /// the caller sets the properties and then LoadCompleted.
        /// </summary>
        public NotificationSettings() 
        {
            this._arguments = new List<NotificationArgumentSetup>();
        }

        [DataMember(Order = 3)]
        public IEnumerable<NotificationArgumentSetup> Arguments
        {
            get
            {
                return this._arguments;
            }

            set
            {
                // Uses object.Equals, so for lists this is reference equality: a new list with
                // identical contents still replaces the old one.
                if (Equals(this._arguments, value))
                {
                    return;
                }

                var oldValue = this._arguments;

                this._arguments = value;

                // Before loading completes, argument change handlers are not attached here (setting
                // LoadCompleted hooks them); setting Arguments after LoadCompleted hooks the new ones
                // and unhooks the old.
                if (LoadCompleted)
                {
                    HookChangeEvents(oldValue, this._arguments);
                    OnPropertyChanged(() => Arguments);
                }
            }
        }

        [DataMember(Order = 1)]
        public NotificationMethodTypeConstants MethodType
        {
            get
            {
                return this._methodType;
            }

            set
            {
                if (this._methodType != value)
                {
                    this._methodType = value;

                    if (LoadCompleted)
                    {
                        // Runs only after loading, so arguments supplied before LoadCompleted are
                        // kept. Afterwards, the rebuild discards current values and raises
                        // PropertyChanged for Arguments before the one for MethodType.
                        this.ResetArguments();

                        OnPropertyChanged(() => MethodType);
                    }
                }
            }
        }

        [DataMember(Order = 2)]
        public int NbrOfCameras
        {
            get
            {
                return this._numberOfCameras;
            }

            set
            {
                if (this._numberOfCameras != value)
                {
                    // The camera count only changes which names GetUsedArguments filters out; the
                    // argument list itself is left unchanged.
                    this._numberOfCameras = value;

                    if (LoadCompleted)
                        OnPropertyChanged(() => NbrOfCameras);
                }
            }
        }

        public bool LoadCompleted
        {
            get
            {
                return this._loadCompleted;
            }

            set
            {
                // Hooks only on the false-to-true transition and unhooks only on true-to-false, so
                // setting the same value twice never subscribes twice or removes handlers that
                // were never added.
                if (value && !this._loadCompleted)
                {
                    HookChangeEvents(null, this._arguments);
                }
                else if (!value && this._loadCompleted)
                {
                    HookChangeEvents(this._arguments, null);
                }

                this._loadCompleted = value;
            }
        }

        public IEnumerable<NotificationArgumentSetup> GetUsedArguments(ArgumentMode mode = ArgumentMode.All)
        {
            // The unused-name list is computed again for each argument inside the predicate. An
            // argument is dropped when its name appears in that list for the current MethodType
            // and NbrOfCameras.
            var args = Arguments.Where(a => !NotificationMethodTypeConstantsExtensions
                                             .GetUnusedInputNames(this.MethodType, NbrOfCameras)
                                             .Contains(a.ArgumentName));

            if (mode == ArgumentMode.Pin)
            {
                args = args.Where(p => p.ShowAsPin);
            }
            else if (mode == ArgumentMode.Parameter)
            {
                args = args.Where(p => !p.ShowAsPin);
            }

            // Materialized so that callers get a snapshot, not a query that would re-evaluate
            // against later changes to Arguments or MethodType.
            return args.ToList();
        }

        public IEnumerable<string> GetUsedArgumentNames(ArgumentMode mode = ArgumentMode.All)
        {
            return this.GetUsedArguments(mode)
                       .Select(p => p.ArgumentName)
                       .ToList();
        }

        internal event EventHandler ArgumentChanged
        {
            add
            {
                EventHandler original, current;
                original = this._argumentChanged;
                // Lock-free update: if another thread changed the delegate between the read and
                // CompareExchange, the returned value differs from current and the combine is
                // retried on it.
                do
                {
                    current = original;
                    EventHandler newCurrent = (EventHandler)Delegate.Combine(current, value);
                    original = Interlocked.CompareExchange(ref this._argumentChanged, newCurrent, current);
                } while (original != current);
            }

            remove
            {
                EventHandler original, current;
                original = this._argumentChanged;
                do
                {
                    current = original;
                    EventHandler newCurrent = (EventHandler)Delegate.Remove(current, value);
                    original = Interlocked.CompareExchange(ref this._argumentChanged, newCurrent, current);
                } while (original != current);
            }
        }

        internal object this[string name]
        {
            get
            {
                // With duplicate names, the first match wins; a missing name throws rather than
                // returning null.
                var arg = Arguments.FirstOrDefault(p => p.ArgumentName == name);

                if (arg == null)
                {
                    throw new InvalidOperationException(Constants.ERROR_NO_SUCH_ARGUMENT);
                }

                return arg.Value;
            }
        }

        internal bool IsVisibleAsPin(string name)
        {
            var arg = Arguments.FirstOrDefault(p => p.ArgumentName == name);

            if (arg == null)
            {
                throw new InvalidOperationException(Constants.ERROR_NO_SUCH_ARGUMENT);
            }

            return arg.ShowAsPin;
        }

        private IEnumerable<NotificationArgumentSetup> GetNotificationArguments(NotificationMethodTypeConstants t)
        {
            // Each pin becomes an argument shown as a pin. Its value is the type default from
            // GetDefault, so an int pin starts at 0 and a string pin at null.
            return t.ToNotificationMode()
                    .Pins
                    .Select(pin => new NotificationArgumentSetup()
                    {
                        ArgumentName = pin.Name,
                        ArgumentType = pin.Type,
                        ShowAsPin = true,
                        Value = pin.Type.GetDefault()
                    })
                    .ToList();
        }

        private void HookChangeEvents(IEnumerable<NotificationArgumentSetup> oldArgs, IEnumerable<NotificationArgumentSetup> newArgs)
        {
            if (oldArgs != null)
            {
                foreach (var arg in oldArgs)
                {
                    // Removal with a new delegate instance works because delegates compare equal
                    // when target and method match. Either sequence may be null, meaning there is
                    // nothing to unhook or hook.
                    arg.PropertyChanged -= new PropertyChangedEventHandler(OnArgumentPropertyChanged);
                }
            }
            if (newArgs != null)
            {
                foreach (var arg in newArgs)
                {
                    arg.PropertyChanged += new PropertyChangedEventHandler(OnArgumentPropertyChanged);
                }
            }
        }

        /// <summary>
        /// Any property change on any hooked argument collapses into one ArgumentChanged with
        /// EventArgs.Empty; the sender and property name are not forwarded.
        /// </summary>
        private void OnArgumentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.OnArgumentChanged(EventArgs.Empty);
        }

        private void ResetArguments()
        {
            this.Arguments = GetNotificationArguments(this.MethodType);
        }

        private void OnArgumentChanged(EventArgs e)
        {
            // Reading the field into a local first means a handler removed on another thread
            // cannot turn it null between the check and the invoke.
            var handler = this._argumentChanged;

            if (handler != null)
            {
                handler.Invoke(this, e);
            }
        }
    }
}
