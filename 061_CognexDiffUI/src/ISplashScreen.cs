namespace Cognex.Diff.UI
{
    /// <summary>
    /// The window shown while the projects load: it shows, takes progress messages and closes when loading is complete.
    /// </summary>
    public interface ISplashScreen
    {
        void Show();

        void AddMessage(string message);

        void LoadComplete();
    }
}
