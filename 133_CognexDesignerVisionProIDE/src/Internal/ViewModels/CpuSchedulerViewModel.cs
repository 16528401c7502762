using System;
using System.Linq;
using System.Threading;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Core.ObjectModel;
using Cognex.Designer.Implementation.Threading;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Internal.ViewModels;
using Cognex.Designer.VisionPro.IDE.Properties;

namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
    // The namespace Cognex.Designer.Resources would take the name Resources before the file's usings.
    using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources;
    /// <summary>
    /// View model for the CpuScheduler.
    /// </summary>
    /// <seealso cref="Cognex.Designer.UI.Utils.ViewModelBase" />
    internal sealed class CpuSchedulerViewModel : ViewModelBase<ICpuScheduler>
    {
        private CoreState[] _coresToUse;
        private int _maxCores;
        private string _name;
        private bool? _selectAll;
        private string _threadPriority;

        /// <summary>
        /// Initializes a new instance of the <see cref="CpuSchedulerViewModel" /> class.
        /// </summary>
        /// <param name="cpuScheduler">Instance of Model class to be wrapped.</param>
        /// <param name="maxCores">The maximum cores.</param>
        /// <exception cref="System.ArgumentOutOfRangeException">The maxCores value must be larger than zero.</exception>
        public CpuSchedulerViewModel(ICpuScheduler cpuScheduler, int maxCores)
        {
            if (cpuScheduler is null) throw new ArgumentNullException(nameof(cpuScheduler));
            if (maxCores <= 0) throw new ArgumentOutOfRangeException(nameof(maxCores), "The maxCores value must be larger than zero.");

            // Set before SetModel so that any refresh it triggers can sanitize the cores against
            // MaxCores.
            _maxCores = maxCores;
            SetModel(cpuScheduler);
        }

        /// <summary>
        /// Gets or sets all - /None updates all cores. /Mono is a indeterminate state when set programatically.
        /// </summary>
        /// <value>
        /// All - /None updates all cores. /Mono is a indeterminate state when set programatically.
        /// </value>
        public bool? SelectAll
        {
            get => _selectAll;
            set
            {
                if (value != null)
                {
                    foreach (var coreState in CoresToUse)
                    {
                        // SilentSetValue skips the Value setter, so the bulk update does not push
                        // SelectAll back to null core by core. The loop runs before the field is
                        // stored, so the requested true or false is what remains.
                        coreState.SilentSetValue(value.Value);
                    }
                }

                SetBackingField(ref _selectAll, value, nameof(SelectAll));
            }
        }

        /// <summary>
        /// Gets or sets the cores to use.
        /// </summary>
        /// <value>
        /// The cores to use.
        /// </value>
        public CoreState[] CoresToUse
        {
            get => _coresToUse;
            set => SetBackingField(ref _coresToUse, value, nameof(CoresToUse));
        }

        /// <summary>
        /// Gets or sets the maximum cores.
        /// </summary>
        /// <value>
        /// The maximum cores.
        /// </value>
        /// <exception cref="System.ArgumentOutOfRangeException">The value must be larger than zero</exception>
        public int MaxCores
        {
            get => _maxCores;
            set
            {
                // A zero or negative count throws before anything is stored, so the old count and
                // cores stay.
                if (value <= 0) throw new ArgumentOutOfRangeException(nameof(MaxCores), "The maxCores value must be larger than zero.");

                // Cores are rebuilt only when SetBackingField reports a change. Current selections
                // go through SanitizeCoresToUse with the new count. Each new CoreState sets
                // SelectAll back to null.
                if (SetBackingField(ref _maxCores, value, nameof(MaxCores)) && value > 0)
                {
                    CoresToUse = ProcessorLockedThreadHelper.SanitizeCoresToUse(CoresToUse.Select(c => c.Value).ToArray(), MaxCores)
                        .Select(a => new CoreState(a, this)).ToArray();
                }
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get => _name;
            set => SetBackingField(ref _name, value, nameof(Name));
        }

        /// <summary>
        /// Gets or sets the thread priority.
        /// </summary>
        /// <value>
        /// The thread priority.
        /// </value>
        public string ThreadPriority
        {
            get => _threadPriority;
            set => SetBackingField(ref _threadPriority, value, nameof(ThreadPriority));
        }

        /// <summary>
        /// Sets the view model's properties to their corresponding model values..
        /// </summary>
        public override void RefreshFromModel()
        {
            Name = Model.Name;

            CoresToUse =
                ProcessorLockedThreadHelper.SanitizeCoresToUse(Model.CoresToUse, MaxCores).Select(a => new CoreState(a, this)).ToArray();
            // Stores the enum name, for example "AboveNormal". GetName gives null for a value the
            // enum does not define.
            ThreadPriority = Enum.GetName(typeof(System.Threading.ThreadPriority), Model.ThreadPriority);
        }

        /// <summary>
        /// Sets the model's properties to their corresponding view model values.
        /// </summary>
        /// <param name="updateOrCreate">true if model is an existing model, false if a new model is to be created.</param>
        /// <returns>
        /// Instance of ICpuScheduler.
        /// </returns>
        public override ICpuScheduler UpdateModel(bool updateOrCreate = true)
        {
            Model.CoresToUse = CoresToUse.Select(c => c.Value).ToArray();
            // Enum.Parse is case-sensitive here. It throws on null or on a name that is not
            // defined, and in that case RefreshThreads is not reached.
            Model.ThreadPriority = (System.Threading.ThreadPriority)Enum.Parse(typeof(System.Threading.ThreadPriority), ThreadPriority);
            // Runs after both cores and priority are assigned, so the threads see the two new
            // settings together.
            Model.RefreshThreads();

            return Model;
        }

        /// <summary>In a derived class, validates the specified property.</summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="errorMessage">When validation fails, the error message to be used.</param>
        /// <returns>
        /// true for successful validation; otherwise, false.
        /// </returns>
        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            errorMessage = null;

            // All returns true for an empty array, so having no cores at all fails the same way as
            // having every core unchecked.
            if (propertyName == nameof(CoresToUse) && CoresToUse.All(c => !c.Value))
            {
                errorMessage = Resources.AtLeastOneCoreMustBeSelectedForExecution;
            }

            // A null or empty message means the property is valid.
            return string.IsNullOrEmpty(errorMessage);
        }

        /// <summary>
        /// Core state that are part of the ObservableCollection for views.
        /// </summary>
        /// <seealso cref="Cognex.Designer.Core.ObjectModel.NotifyObject" />
        internal class CoreState : NotifyObject
        {
            /// <summary>
            /// The owning cpu scheduler view model.
            /// </summary>
            private readonly CpuSchedulerViewModel _cpuSchedulerViewModel;

            /// <summary>
            /// Is the state checked/true/value.
            /// </summary>
            private bool _value;

            /// <summary>
            /// Initializes a new instance of the <see cref="CoreState"/> class.
            /// </summary>
            /// <param name="b">if set to <c>true</c> [b].</param>
            /// <param name="cpuSchedulerViewModel">The cpu scheduler view model.</param>
            public CoreState(bool b, CpuSchedulerViewModel cpuSchedulerViewModel)
            {
                _cpuSchedulerViewModel = cpuSchedulerViewModel;
                Value = b;
            }

            /// <summary>
            /// Gets or sets a value indicating whether this instance is set/true.
            /// </summary>
            /// <value>
            ///   <c>true</c> if this instance is set/true; otherwise, <c>false</c>.
            /// </value>
            public bool Value
            {
                get => _value;
                set
                {
                    SetBackingField(ref _value, value, nameof(Value));
                    // Any direct change to a core, including the one made in the constructor, puts
                    // SelectAll into the indeterminate (null) state. Assigning null never loops
                    // over CoresToUse, so this runs safely while CoresToUse is still unset.
                    _cpuSchedulerViewModel.SelectAll = null;
                }
            }

            /// <summary>
            /// Sets value and fires notify.
            /// </summary>
            /// <param name="value">if set to <c>true</c> [value].</param>
            public void SilentSetValue(bool value)
            {
                // Writes the field directly and raises the Value change even when the value is the
                // same, leaving SelectAll untouched.
                _value = value;
                OnPropertyChanged(nameof(Value));
            }
        }
    }
}
