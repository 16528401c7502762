namespace Cognex.Designer.VisionPro.Interfaces
{
    /// <summary>
    /// An extension that the designer's start-up and shut-down call at each stage (written from its callers: the start
    /// page and the host application; no part held it).
    /// </summary>
    public interface IDevExtension
    {
        /// <summary>Called once the services have started.</summary>
        void PostServices();

        /// <summary>Called before the main window is shown.</summary>
        void PreDisplayed();

        /// <summary>Called once the main window is shown.</summary>
        void PostDisplayed();

        /// <summary>Called before the model shuts down.</summary>
        void PreShuttingDown();
    }
}
