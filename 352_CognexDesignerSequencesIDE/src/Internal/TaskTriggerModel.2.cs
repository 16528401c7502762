#nullable enable

using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal
{
    /// <summary>
    /// Represents a task trigger
    /// </summary>
    public class TaskTriggerModel
    {
        /// <summary>
        /// Both fields are fixed at construction, so an instance can be shared safely between
        /// lists.
        /// </summary>
        private readonly TaskStartGenerator triggerGenerator;
        private readonly string displayName;

        /// <summary>
        /// Gets the trigger generator
        /// </summary>
        public TaskStartGenerator TriggerGenerator => this.triggerGenerator;

        /// <summary>
        /// Gets the display name
        /// </summary>
        public string DisplayName => this.displayName;

        /// <summary>
        /// Constructor for the TaskTriggerModel
        /// </summary>
        /// <param name="triggerGenerator">trigger generator</param>
        /// <param name="displayName">display name</param>
        public TaskTriggerModel(TaskStartGenerator triggerGenerator, string displayName)
        {
            this.triggerGenerator = triggerGenerator;
            this.displayName = displayName;
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            return this.DisplayName;
        }
    }
}
