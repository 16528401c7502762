namespace Cognex.Designer.Core
{
    /// <summary>
    /// The named values the application was started with.
    /// </summary>
    public interface IStartupInfo
    {
        bool Exists(string name);

        string Get(string name);
    }
}
