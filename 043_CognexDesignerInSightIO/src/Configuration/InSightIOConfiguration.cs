/*
 * Holds the serialized I/O setup: a flag for de-energizing outputs while offline and one line
 * configuration per I/O line. The capabilities constructor builds one line configuration per line
 * index. The capabilities field carries no DataMember, so after deserialization the IOCapabilities
 * setter must be assigned to rebuild each line through Recreate. Three methods keep the event
 * source names of JobCompleted and Busy lines in step with the task list: filling unset ones,
 * renaming, and reassigning after a task is removed.
 */
using Cognex.Designer.InSight.IO.Enumerations;
using Cognex.Designer.InSight.IO.Internal;
using Cognex.Designer.Sequences.Internal;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Cognex.Designer.InSight.IO.Configuration
{
    [DataContract(Name = "InSightIOConfiguration")]
    public class InSightIOConfiguration
    {
        private IOCapabilities m_IOCapabilities;

        /// <summary>
        /// Used by JSON deserialization; it leaves both LineConfigurations and the capabilities
        /// unset until data or the setter fills them.
        /// </summary>
        [JsonConstructor]
        public InSightIOConfiguration()
        {
        }

        public InSightIOConfiguration(IOCapabilities ioCapabilities)
        {
            // Null capabilities give an empty array rather than null, so later loops over
            // LineConfigurations still work and debounce support reads as false.
            if (ioCapabilities == null)
            {
                LineConfigurations = new InSightIOLineConfiguration[0];
                return;
            }

            m_IOCapabilities = ioCapabilities;
            LineConfigurations = new InSightIOLineConfiguration[m_IOCapabilities.LineCount];
            for (int i = 0; i < m_IOCapabilities.LineCount; ++i)
            {
                LineConfigurations[i] = new InSightIOLineConfiguration(m_IOCapabilities, i);
            }
        }

        [DataMember]
        public bool DeenergizeInOffline { get; set; }

        [DataMember]
        public InSightIOLineConfiguration[] LineConfigurations { get; set; }

        /// <summary>
        /// Write-only; it walks the current LineConfigurations, so it must be assigned after they
        /// exist, or the loop fails on a null array.
        /// </summary>
        public IOCapabilities IOCapabilities
        {
            set
            {
                m_IOCapabilities = value;
                InSightIOLineConfiguration[] lineConfigurations = LineConfigurations;
                for (int i = 0; i < lineConfigurations.Length; ++i)
                {
                    lineConfigurations[i].Recreate(m_IOCapabilities);
                }
            }
        }

        public bool IsTriggerDebounceConfigurationSupported
        {
            get { return m_IOCapabilities?.SupportsTriggerDebounceConfiguration ?? false; }
        }

        /// <summary>
        /// Only sources that are still null take the new task's name; lines that already have a
        /// source, or that have another signal type, are left alone.
        /// </summary>
        public void SetNewEventSources(Task newTask)
        {
            foreach (InSightIOLineConfiguration lineConfiguration in LineConfigurations)
            {
                if (lineConfiguration.SignalType == SignalType.JobCompleted && lineConfiguration.JobCompletedDetails.EventSource == null)
                {
                    lineConfiguration.JobCompletedDetails.EventSource = newTask.Handle.Name;
                }
                if (lineConfiguration.SignalType == SignalType.Busy && lineConfiguration.BusyDetails.EventSource == null)
                {
                    lineConfiguration.BusyDetails.EventSource = newTask.Handle.Name;
                }
            }
        }

        /// <summary>
        /// Matching is exact string equality against the stored source name.
        /// </summary>
        public void RenameEventSources(string oldName, string newName)
        {
            foreach (InSightIOLineConfiguration lineConfiguration in LineConfigurations)
            {
                if (lineConfiguration.SignalType == SignalType.JobCompleted && lineConfiguration.JobCompletedDetails.EventSource == oldName)
                {
                    lineConfiguration.JobCompletedDetails.EventSource = newName;
                }
                if (lineConfiguration.SignalType == SignalType.Busy && lineConfiguration.BusyDetails.EventSource == oldName)
                {
                    lineConfiguration.BusyDetails.EventSource = newName;
                }
            }
        }

        /// <summary>
        /// Each matching source moves to the first task whose name differs from the removed one.
        /// For example, with tasks A and B and A removed, the source becomes B. If no other task
        /// exists, it becomes null, so a later SetNewEventSources call can fill it.
        /// </summary>
        public void ResetEventSources(string removedTaskName, List<Task> tasks)
        {
            foreach (InSightIOLineConfiguration lineConfiguration in LineConfigurations)
            {
                if (lineConfiguration.SignalType == SignalType.JobCompleted && lineConfiguration.JobCompletedDetails.EventSource == removedTaskName)
                {
                    lineConfiguration.JobCompletedDetails.EventSource = tasks.FirstOrDefault(task => task.Handle.Name != removedTaskName)?.Handle.Name;
                }
                if (lineConfiguration.SignalType == SignalType.Busy && lineConfiguration.BusyDetails.EventSource == removedTaskName)
                {
                    lineConfiguration.BusyDetails.EventSource = tasks.FirstOrDefault(task => task.Handle.Name != removedTaskName)?.Handle.Name;
                }
            }
        }
    }
}
