/*
 * Builds explorer tooltips for task nodes from the trigger name and whether the task's event
 * trigger is enabled, which is read live from the default remote connection on every request.
 */
using System;
using Cognex.Designer.Sequences.Internal;
using Cognex.Designer.IDE.Explorer;
using System.Composition;
using Cognex.Designer.IDE.Explorer.Internal;
using Cognex.Designer.InSight.IDE.Properties;
using Cognex.Designer.Remote;

namespace Cognex.Designer.InSight.IDE.Providers
{
    using Resources = Cognex.Designer.InSight.IDE.Properties.Resources; // the namespace Cognex.Designer.Resources would hide it

    [Export(typeof(ITooltipProvider<Task>))]
    public class TaskTootipProvider : ITooltipProvider<Task>
    {
        private readonly IRemoteConnectionService _connectionService;

        [ImportingConstructor]
        public TaskTootipProvider(IRemoteConnectionService connectionService)
        {
            _connectionService = connectionService;
        }

        public string GetTooltip(Task nodeValue)
        {
            // Yields two lines, e.g. "<type label> <name> " then "<enabled label> True", since the
            // bool formats as True or False.
            return string.Format("{0} {1} {2}{3} {4}",
                Resources.TooltipTriggerType,
                nodeValue.TriggerName,
                Environment.NewLine,
                Resources.TooltipTriggerEnabled,
                IsAssigned(nodeValue));
        }

        public string GetTooltip(object nodeValue)
        {
            return GetTooltip((Task)nodeValue);
        }

        private object GetData(string dataIdent)
        {
            // Blocks on Result until the connection answers.
            return _connectionService.GetDefaultConnection().Get(dataIdent).Result;
        }

        private bool IsAssigned(Task task)
        {
            // Keyed by the handle's name; a value that is not a boolean makes the cast throw.
            return (bool)GetData(string.Format("InSightExplorer/Tasks/EventTriggered/{0}", task.Handle.Name));
        }
    }
}
