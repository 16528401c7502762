/*
 * Edits which CPU cores and thread priority each CPU scheduler found in the register uses. The
 * runtime constructor collects the ICpuScheduler components, then Cancel builds one
 * CpuSchedulerViewModel per scheduler, sorted by name and sized to a core count that MaxCores also
 * pushes into every child. Apply has each child write its values back to its scheduler, and is
 * enabled only while validation reports no error. Cancel rebuilds the children from the
 * schedulers, dropping unsaved edits. When core affinity is disabled, MaxCores reads as 0 and
 * ignores writes.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Input;

using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Implementation.Threading;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.Utils;
using Cognex.Designer.VisionPro.IDE.Properties;

namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
    using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it
    internal class CoreAssignmentViewModel : ViewModelBase, IApplyCancelCommands
    {
        /// <summary>
        /// Scheduler models from the register, kept so Cancel can rebuild fresh view models from
        /// them at any time.
        /// </summary>
        private readonly ICpuScheduler[] cpuSchedulers;

        private int maxCores;
        private CpuSchedulerViewModel[] cpuSchedulerViewModels;

        private readonly ICommand applyCommand;
        private readonly ICommand cancelCommand;

       
        // For core assignment design time support
        public CoreAssignmentViewModel()
        {
            // The parameterless constructor only feeds sample data to the designer and leaves the
            // register-based fields and commands unset.
            if (!WpfApplication.IsInDesignMode())
                throw new NotSupportedException("This constructor is only supported in design mode");

            this.CpuSchedulers = new[]
            {
                new CpuSchedulerViewModel(new DesignTimeCpuScheduler() {Name = "CS1", CoresToUse = new[] {true, true, false, false}, ThreadPriority = ThreadPriority.Highest}, 4),
                new CpuSchedulerViewModel(new DesignTimeCpuScheduler() {Name = "CS2", CoresToUse = new[] {false, false, true, false}, ThreadPriority = ThreadPriority.AboveNormal}, 4),
                new CpuSchedulerViewModel(new DesignTimeCpuScheduler() {Name = "CS3", CoresToUse = new[] {false, false, false, true}, ThreadPriority = ThreadPriority.BelowNormal}, 4),
                new CpuSchedulerViewModel(new DesignTimeCpuScheduler() {Name = "CS4", CoresToUse = new[] {false, false, false, true}, ThreadPriority = ThreadPriority.Normal}, 4),
            };

            this.MaxCores = 4;
        }

        public CoreAssignmentViewModel(IRegister register)
        {
            if (register == null)
                throw new ArgumentNullException("register");

            this.cpuSchedulers = register.FindComponents<ICpuScheduler>();

            this.applyCommand = new RelayCommand(Apply, CanApply);
            this.cancelCommand = new RelayCommand(ExecuteCancel);

            // Cancel fills CpuSchedulers before MaxCores is set, because the MaxCores setter walks
            // CpuSchedulers.
            this.Cancel();
        }

        
        public bool IsCoreAssignmentDisabled
        {
            get { return ProcessorLockedThreadHelper.IsCoreAffinityDisabled; }
        }

        public string CoreAssignmentDisabledText
        {
            get { return Resources.CoreAssignmentDisabledText; }
        }

        public CpuSchedulerViewModel[] CpuSchedulers
        {
            get { return this.cpuSchedulerViewModels; }
            set { this.cpuSchedulerViewModels = value; }
        }
        
        public int MaxCores
        {
            // Reporting 0 while disabled is why ValidateMaxCores skips its check in that state.
            get { return this.IsCoreAssignmentDisabled ? 0 : this.maxCores; }

            set
            {
                if (this.IsCoreAssignmentDisabled)
                    return;

                // Children get the new value only when it changes, so setting 4 twice updates them
                // once.
                if (this.SetBackingField(ref this.maxCores, value, "MaxCores"))
                    this.CpuSchedulers.ForEach(s => s.MaxCores = value);
            }
        }
        
        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            errorMessage = string.Empty;

            if (propertyName == "CpuSchedulerViewModels")
                return this.ValidateCpuSchedulerViewModels(ref errorMessage);
            if (propertyName == "MaxCores")
                return this.ValidateMaxCores(ref errorMessage);

            // For any other property name errorMessage is still empty, so it counts as valid.
            return string.IsNullOrWhiteSpace(errorMessage);
        }

        private void Cancel()
        {
            // The widest CoresToUse array sets the core count, so arrays of 4 and 8 give 8. Null
            // arrays count as 0, and an empty scheduler list makes Max throw
            // InvalidOperationException.
            int coreCount = this.cpuSchedulers.Max(s => (s.CoresToUse != null) ? s.CoresToUse.Length : 0);

            // If no scheduler reports cores, the physical core count of the machine is used.
            if (coreCount == 0)
                coreCount = ProcessorLockedThreadHelper.PhysicalCoreCount;

            // Ordering by Name keeps the display order stable, and new view models throw away any
            // pending edits.
            this.CpuSchedulers = this.cpuSchedulers.OrderBy(s => s.Name).Select(s => new CpuSchedulerViewModel(s, coreCount)).ToArray();
            this.MaxCores = coreCount;
        }

        private bool ValidateCpuSchedulerViewModels(ref string errorMessage)
        {
            // Each child in error adds one line, so two failing schedulers yield two lines.
            errorMessage = string.Join(Environment.NewLine, this.CpuSchedulers.Where(s => s.HasError).Select(s => s.Error));
            return string.IsNullOrWhiteSpace(errorMessage);
        }

        private bool ValidateMaxCores(ref string errorMessage)
        {
            // At least one core is required only when affinity can be assigned.
            if (!this.IsCoreAssignmentDisabled && this.MaxCores <= 0)
                errorMessage = Resources.ThereMustBeAtLeastOneCoreAvailable;
            return string.IsNullOrWhiteSpace(errorMessage);

        }
        
        public ICommand ApplyCommand
        {
            get { return this.applyCommand; }
        }

        // Apply maps model view values to the model
        private void Apply(object obj)
        {
            var sliders = this.CpuSchedulers;

            for (int i = 0; i < sliders.Length; i++)
            {
                // Each child writes its own values to its scheduler, in the name-sorted order
                // built by Cancel.
                sliders[i].UpdateModel(true);
            }
        }

        private bool CanApply(object obj)
        {
            // HasError reflects the latest validation, so Apply is blocked while a child or
            // MaxCores is invalid.
            return !this.HasError;
        }

        private void ExecuteCancel(object obj)
        {
            this.Cancel();
        }

        public ICommand CancelCommand
        {
            get { return this.cancelCommand; }
        }


        // Mimic processes cpu scheduler to get desgin time support
        internal class DesignTimeCpuScheduler : ICpuScheduler
        {
            /// <summary>
            /// Plain stored values with no checks, enough for the designer to show a
            /// CpuSchedulerViewModel.
            /// </summary>
            private bool[] coresToUse;
            private string name;
            private ThreadPriority threadPriority;

            public bool[] CoresToUse
            {
                get { return this.coresToUse; }
                set { this.coresToUse = value; }
            }

            public string Name
            {
                get { return this.name; }
                set { this.name = value; }
            }

            public ThreadPriority ThreadPriority
            {
                get { return this.threadPriority; }
                set { this.threadPriority = value; }
            }

            /// <summary>
            /// There are no real threads at design time, so refreshing does nothing.
            /// </summary>
            public void RefreshThreads()
            {
            }
        }
    }
}
