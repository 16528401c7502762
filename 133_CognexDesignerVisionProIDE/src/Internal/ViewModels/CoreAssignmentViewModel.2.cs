/*
 * Lets the user edit which CPU cores, and at what thread priority, each registered CPU scheduler
 * may use. The register constructor collects the ICpuScheduler components and wraps each one,
 * sorted by name, in a CpuSchedulerViewModel sized to a shared core count. It then sets MaxCores,
 * which pushes that count to every row. Apply writes each row back to its scheduler, and Cancel
 * rebuilds the rows from the schedulers' current state. A parameterless constructor works only in
 * the WPF designer and shows four sample schedulers.
 */
using System.Threading;
using System.Windows.Input;

using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Process;
using Cognex.Designer.Implementation.Threading;
using Cognex.Designer.UI.Utils;
using Cognex.Designer.VisionPro.IDE.Properties;
using Cognex.Designer.Utils;
using System;
using System.Linq;

namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
    // The namespace Cognex.Designer.Resources would take the name Resources before the file's usings.
    using Resources = Cognex.Designer.VisionPro.IDE.Properties.Resources;
    internal class CoreAssignmentViewModel : ViewModelBase, IApplyCancelCommands
    {
        #region Private Members

        /// <summary>
        /// Filled only by the register constructor; the design-time constructor leaves it and both
        /// commands null.
        /// </summary>
        private readonly ICpuScheduler[] _cpuSchedulers;
        private int _maxCores;
        private CpuSchedulerViewModel[] _cpuSchedulers1;
        private readonly ICommand _okCommand;
        private readonly ICommand _cancelCommand;

        #endregion

        #region Public Properties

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
            get { return this._cpuSchedulers1; }
            set { this._cpuSchedulers1 = value; }
        }

        public int MaxCores
        {
            // Reports 0 while core affinity is disabled, whatever value is stored.
            get { return IsCoreAssignmentDisabled ? 0 : this._maxCores; }
            set
            {
                // While affinity is disabled, assignments are ignored, so the stored value and the
                // rows stay unchanged.
                if (IsCoreAssignmentDisabled)
                { return; }

                // If SetBackingField reports no change, the rows are not touched again.
                if (!SetBackingField(ref this._maxCores, value, "MaxCores")) { return; }

                // CpuSchedulers must already be assigned, so callers set it before MaxCores.
                CpuSchedulers.ForEach(s => s.MaxCores = value);
            }
        }


        #endregion

        #region Public Methods

        public CoreAssignmentViewModel()
        {
            // Outside the designer this constructor always throws, so runtime code must use the
            // register overload.
            if (!WpfApplication.IsInDesignMode())
            {
                throw new NotSupportedException();
            }

            var designTimeScheduler1 = new DesignTimeCpuScheduler
            {
                Name = "inspection",
                CoresToUse = new[] { true, true, false, false },
                ThreadPriority = ThreadPriority.Highest
            };
            var designTimeScheduler2 = new DesignTimeCpuScheduler
            {
                Name = "gige",
                CoresToUse = new[] { false, false, true, false },
                ThreadPriority = ThreadPriority.AboveNormal
            };
            var designTimeScheduler3 = new DesignTimeCpuScheduler
            {
                Name = "remote-gui-service",
                CoresToUse = new[] { false, false, false, true },
                ThreadPriority = ThreadPriority.BelowNormal
            };
            var designTimeScheduler4 = new DesignTimeCpuScheduler
            {
                Name = "ui-scheduler",
                CoresToUse = new[] { false, false, false, true },
                ThreadPriority = ThreadPriority.Normal
            };

            // Each sample row is sized to 4 cores, matching the four-element masks above.
            this.CpuSchedulers = new[]
            {
                new CpuSchedulerViewModel(designTimeScheduler1,4),
                new CpuSchedulerViewModel(designTimeScheduler2,4),
                new CpuSchedulerViewModel(designTimeScheduler3,4),
                new CpuSchedulerViewModel(designTimeScheduler4,4),
            };
            this.MaxCores = 4;
        }

        public CoreAssignmentViewModel(IRegister register)
        {
            if (register == null)
            {
                throw new ArgumentNullException("register");
            }

            this._cpuSchedulers = register.FindComponents<ICpuScheduler>();

            this._okCommand = new RelayCommand(OnOkCommand, OnOkCanExecute);
            this._cancelCommand = new RelayCommand(OnCancelCommand);

            InitCpuSchedulerControls();
        }

        private void InitCpuSchedulerControls()
        {
            // The core count is the longest mask among the schedulers, with a null mask counting
            // as 0; for example, masks of lengths 4 and 8 give 8. If every mask is null or empty,
            // the count falls back to the physical core count.
            var maxCores = this._cpuSchedulers.Max(s => s.CoresToUse?.Length ?? 0);
            if (maxCores == 0)
            {
                maxCores = ProcessorLockedThreadHelper.PhysicalCoreCount;
            }

            // New row objects are created on every call, so Cancel replaces the rows rather than
            // resetting them. Ordering by Name fixes the display order.
            CpuSchedulers = this._cpuSchedulers.OrderBy(s => s.Name)
                .Select(s => new CpuSchedulerViewModel(s, maxCores))
                .ToArray();

            this.MaxCores = maxCores;
        }


        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            errorMessage = String.Empty;
            switch (propertyName)
            {
                // This key collects the errors of all scheduler rows.
                case "CpuSchedulerViewModel":
                    return ValidateMaxCore(out errorMessage);
                case nameof(MaxCores):
                    // The empty message set above is passed by ref, so it stays empty unless the
                    // core check fails.
                    return ValidateAnyError(ref errorMessage);
                default:
                    // Other properties always validate, since the message is still empty here.
                    return String.IsNullOrWhiteSpace(errorMessage);
            }
        }

        private bool ValidateMaxCore(out string errorMessage)
        {
            // The messages of the rows that have errors are joined, one per line; if no row has an
            // error, the result is empty, so validation passes.
            errorMessage = String.Join(Environment.NewLine,CpuSchedulers.Where(s => s.HasError).Select(s => s.Error));
            return String.IsNullOrWhiteSpace(errorMessage);
        }

        private bool ValidateAnyError(ref string errorMessage)
        {
            // A disabled affinity makes MaxCores read 0, so that case is excluded here to avoid a
            // false error.
            if (MaxCores <= 0 && !IsCoreAssignmentDisabled)
            {
                errorMessage = Resources.ThereMustBeAtLeastOneCoreAvailable;
            }

            return String.IsNullOrWhiteSpace(errorMessage);
        }

        #endregion

        #region Commands

        public ICommand ApplyCommand
        {
            get { return this._okCommand; }
        }

        public ICommand CancelCommand
        {
            get { return this._cancelCommand; }
        }

        private void OnOkCommand(object obj)
        {
            var cpus = CpuSchedulers;
            for (int i = 0; i < cpus.Length; i++)
            {
                // Each row writes its edited values back to its scheduler, in display order.
                cpus[i].UpdateModel(true);
            }
        }

        private bool OnOkCanExecute(object obj)
        {
            // Apply stays unavailable while any validation error is recorded.
            return !HasError;
        }

        private void OnCancelCommand(object obj)
        {
            InitCpuSchedulerControls();
        }
        #endregion

        /// <summary>
        /// An in-memory scheduler used only for the designer's sample data; RefreshThreads does
        /// nothing.
        /// </summary>
        internal class DesignTimeCpuScheduler : ICpuScheduler
        {
            #region ICpuScheduler Implementation

            public bool[] CoresToUse { get; set; }

            public string Name { get; set; }

            public ThreadPriority ThreadPriority { get; set; }

            /// <summary>
            /// Refresh current threads to match with the thread pool
            /// </summary>
            public void RefreshThreads()
            {
            }
            #endregion

        }
    }
}
