namespace Cognex.Explorer.Common.AppServices
{
    /// <summary>
    /// A WMI3D exclusive service for use by an IEntryPoint exposing access to "explorer.setup" specifically the
    /// "UserData" portion that is otherwise unavailable. 
    /// </summary>
    public interface IApplicationStorage : IHostService
    {
        /// <summary>
        /// Checks for the existence of a given key value.
        /// </summary>
        /// <param name="key"></param>
        /// <returns>True if key exists</returns>
        bool Exists(string key);

        /// <summary>
        /// Sets a key to a new value
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        void Set(string key, string value);

        /// <summary>
        /// Retrieve the value of the named key.
        /// </summary>
        /// <param name="key"></param>
        /// <returns>The value stored in the key.</returns>
        string Get(string key);

        /// <summary>
        /// Removes the specified key from the database.
        /// </summary>
        /// <param name="key"></param>
        void Remove(string key);
    }
}
