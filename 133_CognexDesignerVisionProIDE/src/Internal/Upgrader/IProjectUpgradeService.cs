namespace Cognex.Designer.VisionPro.IDE.Internal.Upgrader
{
    /// <summary>
    /// The API for the component that manages running preload and postload project upgrade implementations.
    /// </summary>
    public interface IProjectUpgradeService
    {
        /// <summary>
        /// Gets a value indicating whether not there are any project upgraders that
        /// need to be run before a project is loaded.
        /// </summary>
        bool HasPreLoadUpgraders { get; }

        /// <summary>
        /// Gets a value indicating whether not there are any project upgraders that
        /// need to be run after a project is loaded.
        /// </summary>
        bool HasPostLoadUpgraders { get; }

        /// <summary>
        /// Runs project upgraders that must be run before the project is loaded.
        /// </summary>
        void RunPreLoadUpgraders();

        /// <summary>
        /// Runs project upgraders that must be run after the project is loaded.
        /// </summary>
        void RunPostLoadUpgraders();
    }
}
