using System;
using System.Threading.Tasks;

namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
    /// <summary>
    /// Contract for one upgrade path. Each step runs only when its matching Requires flag is true;
    /// the pre-load step alters source control before the project opens.
    /// </summary>
    public interface IProjectUpgrader
    {
        /// <summary>
        /// Indciate whether this project upgrader requires post load upgrade step.
        /// </summary>
        bool RequiresPostLoadUpgrade { get; }

        /// <summary>
        /// Indicate whether this project upgrader requires pre load upgrade step.
        /// </summary>
        /// <remarks>
        /// pre loading upgrade happens when we need to alter source control of the project
        /// to facilitate a upgrade operation.
        /// </remarks>
        bool RequiresPreLoadUpgrade { get; }

        /// <summary>
        /// Perform post load upgrade work.
        /// </summary>
        Task<ProjectUpgradeResult> PostLoadUpgradeAsync(Progress<ProjectUpgradeProgress> progress);

        /// <summary>
        /// Perform pre load upgrade work, reporting through the given progress object and returning
        /// the step's result.
        /// </summary>
        Task<ProjectUpgradeResult> PreLoadUpgradeAsync(Progress<ProjectUpgradeProgress> progress);
    }
}
