namespace Cognex.Explorer.Common.AppServices
{
    /// <summary>
    /// An interface implemented by the host that is used by implementations of IEntryPoint to access services supplied by
    /// Vision Studio
    /// </summary>
    public interface IAppService
    {
        /// <summary>
        /// The host will derive the type of service to supply implementing IHost services customized for the operation 
        /// being used at the time.
        /// </summary>
        /// <typeparam name="T">The type of IHostService to return.</typeparam>
        /// <returns>A service configured for the use by an xproc action</returns>
        T GetService<T>() where T: class, IHostService;
    }
}
