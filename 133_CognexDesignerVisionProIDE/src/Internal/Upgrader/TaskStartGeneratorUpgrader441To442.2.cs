/*
 * Post-load project upgrader that finds every Task component in the register and swaps each
 * ContinuousEventGenerator start generator for a new TimerGenerator. It reports one success action
 * per swapped task, with the task's full name as details, then logs a single warning listing their
 * short names. The work runs on a background task started by PostLoadUpgradeAsync.
 * RequiresPreLoadUpgrade is false, and PreLoadUpgradeAsync throws NotSupportedException when
 * called.
 */
using Cognex.Designer.Core.Interfaces.ObjectModel;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Sequences.Extensibility;
using Cognex.Designer.Sequences.Internal;
using Cognex.Diagnostics.Logging;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Threading.Tasks;

namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
    /// <summary>
    /// Implementation of IProjectUpgrader.
    /// Replaces continuous task start generators with timer generators.
    /// </summary>
    [Export(typeof(IProjectUpgrader))]
    public class TaskStartGeneratorUpgrader441To442 : IProjectUpgrader
    {
        private readonly IRegister m_register;
        private readonly ILogger m_logger;
        private readonly bool requiresPostLoadUpgrade = true;

        public bool RequiresPostLoadUpgrade { get { return requiresPostLoadUpgrade; } }
        public bool RequiresPreLoadUpgrade { get { return false; } }

        public Task<ProjectUpgradeResult> PostLoadUpgradeAsync(Progress<ProjectUpgradeProgress> progress)
        {
            return System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                var result = new ProjectUpgradeResult();

                var tasks = m_register.FindComponents<Cognex.Designer.Sequences.Internal.Task>();
                var actions = UpgradeTasks(tasks);
                // ToArray drives the lazy iterator, so the generator swaps and the warning log
                // happen here on the background task, not when UpgradeTasks is called.
                result.Actions = actions.ToArray();

                return result;
            });
        }

        public Task<ProjectUpgradeResult> PreLoadUpgradeAsync(Progress<ProjectUpgradeProgress> progress)
        {
            // Throws directly at the call rather than returning a faulted task.
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// An iterator: nothing runs until enumeration, and the warning is written only after the
        /// last task is checked, so a consumer that stops early gets no log entry.
        /// </summary>
        private IEnumerable<ProjectUpgradeAction> UpgradeTasks(Cognex.Designer.Sequences.Internal.Task[] tasks)
        {
            var errorList = new List<string>();
            foreach (var task in tasks)
            {
                if(task.TaskStartGenerator is ContinuousEventGenerator)
                {
                    // Tasks whose generator is any other type are left unchanged and produce no
                    // action.
                    task.TaskStartGenerator = new TimerGenerator();
                    var action = new ProjectUpgradeAction();
                    action.Result = ActionResult.Success;
                    action.Category = "Task";
                    action.Message = $"Automatic start generator was updated to timer";
                    action.Details = task.Handle.Name;
                    // The log collects ShortName, while the action details above use the full
                    // Name.
                    errorList.Add(task.Handle.ShortName);
                    yield return action;
                }
            }

            if (errorList.Any())
            {
                m_logger.Warn("Tasks: " + string.Join(",", errorList));
            }
        }
    }
}
