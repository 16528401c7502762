using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Sequences.Internal;
using Cognex.Diagnostics.Logging;
using Task = Cognex.Designer.Sequences.Internal.Task;

namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader;

/// <summary>
/// Provides project version compatibility upgrader between designer version 4.4.1 to 4.4.2
/// <br/> 1. Set TimerGenerator in Task for tasks that use a ContinuousEventGenerator
/// </summary>
[Export(typeof(IProjectUpgrader))]
public class TaskStartGeneratorUpgrader441To442 : IProjectUpgrader
{
    private readonly IRegister _register;

    private readonly ILogger _logger = LogManager.GetLogger(typeof(TaskStartGeneratorUpgrader441To442));

    private readonly bool _requiresPostLoadUpgrader;

    /// <summary>
    /// Constructor for TaskStartGeneratorUpgrader441To442.
    /// </summary>
    /// <param name="register">Component register.</param>
    /// <param name="detectorService">Application service that exposes the API level.</param>
    [ImportingConstructor]
    public TaskStartGeneratorUpgrader441To442(IRegister register, IProjectVersionDetectionService detectorService)
    {
        _register = register;

        var v441 = Version.Parse(BuildProperties.ProductVersionDevelopmentFallback);
        _requiresPostLoadUpgrader = detectorService.ProjectApiVersion <= v441;
    }

    /// <summary>
    /// Provide information if the project needs to be upgraded after loading.
    /// </summary>
    public bool RequiresPostLoadUpgrade => _requiresPostLoadUpgrader;

    /// <summary>
    /// Provide information if the project needs to be upgraded before loading.
    /// </summary>
    public bool RequiresPreLoadUpgrade => false;

    /// <summary>
    /// Upgrade the project after it is loaded.
    /// </summary>
    /// <param name="progress">Reports progress upgrade.</param>
    /// <returns>Task object.</returns>
    public Task<ProjectUpgradeResult> PostLoadUpgradeAsync(Progress<ProjectUpgradeProgress> progress)
    {
        return System.Threading.Tasks.Task.Factory.StartNew(
            () =>
                {
                    var result = new ProjectUpgradeResult();
                    var tasks = _register.FindComponents<Task>();
                    var actionResults = CheckTasks(tasks);
                    result.Actions = actionResults.ToArray();

                    return result;
                });
    }

    /// <summary>
    /// Upgrade the project before it is loaded.
    /// </summary>
    /// <param name="progress">Reports progress upgrade.</param>
    /// <returns>Task object.</returns>
    public Task<ProjectUpgradeResult> PreLoadUpgradeAsync(Progress<ProjectUpgradeProgress> progress)
    {
        throw new NotSupportedException();
    }

    private IEnumerable<ProjectUpgradeAction> CheckTasks(Task[] tasks)
    {
        var invalidTasksName = new List<string>();

        foreach (var task in tasks)
        {
            if (!(task.TaskStartGenerator is ContinuousEventGenerator))
            {
                continue;
            }

            task.TaskStartGenerator = new TimerGenerator();

            var action = new ProjectUpgradeAction
            {
                Result = ActionResult.Success,
                Category = ProjectVersions.VersionNameToFormatted(BuildProperties.ProductVersionDevelopment),
                Message = "Set Timer Generator in Task",
                Details = task.Handle.Name,
            };

            invalidTasksName.Add(task.Handle.ShortName);
            yield return action;
        }

        if (invalidTasksName.Any())
        {
            _logger.Warn("One or more tasks have been fixed for Task Start Generator. Tasks:" + string.Join(", ", invalidTasksName));
        }
    }
}
