namespace Cognex.Designer.Core
{
    /// <summary>
    /// The named values the application was started with.
    /// </summary>
    public interface IStartupInfo
    {
        bool Exists(string name);

        string Get(string name);

        /// <summary>Sets the named value (programs add what they learn at start, e.g. the project's password).</summary>
        void Add(string name, string value);
    }
}
