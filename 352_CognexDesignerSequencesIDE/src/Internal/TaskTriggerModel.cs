/*
 * Pairs a TaskStartGenerator with a display name, neither of which can change after construction.
 */
using Cognex.Designer.Sequences.Internal;

namespace Cognex.Designer.Sequences.IDE.Internal
{
    public class TaskTriggerModel
    {
        public TaskTriggerModel(TaskStartGenerator triggerGenerator, string displayName)
        {
            this.TriggerGenerator = triggerGenerator;
            this.DisplayName = displayName;
        }

        public TaskStartGenerator TriggerGenerator { get; }
        public string DisplayName { get; }

        /// <summary>
        /// Returning the name means a control showing this object without a template displays the
        /// name as its text.
        /// </summary>
        public override string ToString()
        {
            return this.DisplayName;
        }
    }
}
