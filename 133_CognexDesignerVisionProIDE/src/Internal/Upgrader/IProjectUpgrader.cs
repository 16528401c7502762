using System;
using System.Threading.Tasks;
using Cognex.Designer.VisionPro.Projects;

namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
    /// <summary>
    /// The API for a project upgrader component. Project upgraders are exported with an associated <see cref="ProjectTargetFeatureVersionAttribute"/>
    /// attribute indicating the version of the project that the upgrader is prepared to upgrade. Indicate that this service will process pre-load
    /// or post load upgrade actions by implementing <see cref="PreLoadUpgradeAsync"/> and <see cref="PostLoadUpgradeAsync"/>. The <see cref="ProjectTargetFeatureVersionAttribute"/>
    /// indicates the last version of the project file that should be passed to the upgrader. There may be other upgraders that need to process an older
    /// project file into an intermediate project file such as 1.7, but 1.8 is the last version that should be passed to the upgrader.
    /// </summary>
    public interface IProjectUpgrader
    {
        /// <summary>
        /// Gets a value indicating whether or not the upgrader requires a pre-load upgrade action.
        /// </summary>
        bool RequiresPreLoadUpgrade { get; }

        /// <summary>
        /// Gets a value indicating whether or not the upgrader requires a post-load upgrade action.
        /// </summary>
        bool RequiresPostLoadUpgrade { get; }

        /// <summary>
        /// Implement a pre load upgrade.
        /// </summary>
        /// <param name="progress">The progress reporter to use.</param>
        Task<ProjectUpgradeResult> PreLoadUpgradeAsync(Progress<ProjectUpgradeProgress> progress);

        /// <summary>
        /// Implement a post load upgrade.
        /// </summary>
        /// <param name="progress">The progress reporter to use.</param>
        Task<ProjectUpgradeResult> PostLoadUpgradeAsync(Progress<ProjectUpgradeProgress> progress);
    }
}
