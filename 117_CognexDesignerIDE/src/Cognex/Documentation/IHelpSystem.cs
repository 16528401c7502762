namespace Cognex.Documentation
{
    /// <summary>
    /// Opens the application's help.
    /// </summary>
    public interface IHelpSystem
    {
        void ShowHelp();
    }
}
