/*
 * Edits a CPU scheduler model through bindable properties: its name, its thread priority as an
 * enum name string, one checkbox per core and a tri-state select-all flag. RefreshFromModel copies
 * the model in, clamping the core flags to MaxCores, and UpdateModel writes the flags and priority
 * back and then calls RefreshThreads. Core checkboxes and SelectAll feed each other: changing a
 * single core clears SelectAll to null, while a non-null SelectAll pushes its value to every core
 * without clearing itself again.
 */
namespace Cognex.Designer.VisionPro.IDE.Internal.ViewModels
{
    using Cognex.Designer.Core.Internal.Process;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Implementation.Threading;
    using Cognex.Designer.UI.Utils;
    using Ppm = Properties.Resources;
    using System;
    using System.Linq;
    using System.Threading;

    internal sealed class CpuSchedulerViewModel : ViewModelBase<ICpuScheduler>
    {
        internal class CoreState : NotifyObject
        {
            /// <summary>
            /// Set before Value in the constructor, because the Value setter dereferences it.
            /// </summary>
            private readonly CpuSchedulerViewModel m_cpuSchedulerViewModel;
            private bool m_value;
            public CoreState(bool b, CpuSchedulerViewModel cpuSchedulerViewModel)
            {
                m_cpuSchedulerViewModel = cpuSchedulerViewModel;
                Value = b;
            }
            public bool Value { 
                get => m_value;
                set
                {
                    SetBackingField(ref m_value, value);

                    // Any per-core edit, including the one in the constructor, makes select-all
                    // indeterminate until it is set again.
                    m_cpuSchedulerViewModel.SelectAll = null;
                }
            }

            /// <summary>
            /// Skips the Value setter so that SelectAll can set each core without being reset to
            /// null partway through its own assignment.
            /// </summary>
            public void SilentSetValue(bool value)
            {
                m_value = value;
                base.OnPropertyChanged(nameof(Value));
            }
        }

        public CpuSchedulerViewModel(ICpuScheduler cpuScheduler, int maxCores)
        {
            if (cpuScheduler is null)
            {
                throw new ArgumentNullException(nameof(cpuScheduler));
            }
            if (maxCores <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(maxCores), Ppm.Exception_MaximumCoreIsZero);
            }

            m_maxCores = maxCores;
            SetModel(cpuScheduler);
        }

        private bool? m_selectAll;

        public bool? SelectAll
        {
            get => m_selectAll;
            set
            {
                // Null only records the indeterminate state and leaves the cores unchanged.
                if (value != null)
                {
                    foreach (var core in CoresToUse)
                    {
                        core.SilentSetValue((bool)value);
                    }
                }

                SetBackingField(ref m_selectAll, value);
            }
        }

        private CoreState[] m_cores;

        public CoreState[] CoresToUse
        {
            get => m_cores;
            set => SetBackingField(ref m_cores, value);
        }

        private int m_maxCores;

        public int MaxCores
        {
            get => m_maxCores;
            set
            {
                if (value <= 0)
                {
                    throw new ArgumentOutOfRangeException(nameof(MaxCores), Ppm.Exception_MaximumCoreIsZero);
                }

                // SetBackingField returns false when the value is unchanged, so the core array is
                // rebuilt only on a real change.
                if (!SetBackingField(ref m_maxCores, value))
                {
                    return;
                }

                // Rebuilds the checkboxes from the current flags, sanitized against the new limit,
                // so the selection survives a change of MaxCores.
                CoresToUse = ProcessorLockedThreadHelper.SanitizeCoresToUse(
                    m_cores.Select(c => c.Value).ToArray(), MaxCores)
                    .Select(a => new CoreState(a, this)).ToArray();
            }
        }

        private string m_name;

        public string Name
        {
            get => m_name;
            set => SetBackingField(ref m_name, value);
        }

        private string m_threadPriority;

        public string ThreadPriority
        {
            get => m_threadPriority;
            set => SetBackingField(ref m_threadPriority, value);
        }

        /// <inheritdoc/>
        public override void RefreshFromModel()
        {
            Name = Model.Name;

            // Stored as the enum member name. UpdateModel parses it back, so it must stay a valid
            // ThreadPriority name.
            ThreadPriority = Enum.GetName(typeof(ThreadPriority), Model.ThreadPriority);

            CoresToUse = ProcessorLockedThreadHelper.SanitizeCoresToUse(Model.CoresToUse, MaxCores)
                    .Select(a => new CoreState(a, this)).ToArray();
        }

        /// <inheritdoc/>
        public override ICpuScheduler UpdateModel(bool updateOrCreate = true)
        {
            Model.CoresToUse = CoresToUse.Select(c => c.Value).ToArray();
            Model.ThreadPriority = (ThreadPriority)Enum.Parse(typeof(ThreadPriority), ThreadPriority);
            Model.RefreshThreads();

            return Model;
        }

        protected override bool ValidateProperty(string propertyName, out string errorMessage)
        {
            errorMessage = null;

            switch (propertyName)
            {
                case nameof(CoresToUse):
                    // All returns true on an empty array, so having no cores also produces this
                    // error.
                    if (CoresToUse.All(c => !c.Value))
                    {
                        errorMessage = Ppm.AtLeastOneCoreMustBeSelectedForExecution;
                    }

                    break;
            }

            return string.IsNullOrEmpty(errorMessage);
        }
    }
}
