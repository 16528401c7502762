namespace Iceberg.Utils.Processes
{
    /// <summary>How the installer starts: one instance only, with its window or silently (see AppStarter).</summary>
    public interface IAppStarter
    {
        bool EnsureSingleInstanceIsRunning();
        void Start();
        void StartSilently();
        bool CheckRequirements(out string errorMessage);
    }
}
