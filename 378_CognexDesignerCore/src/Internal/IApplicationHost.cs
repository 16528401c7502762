namespace Cognex.Designer.Core.Internal
{
    /// <summary>
    /// Defines the interface of the applicaion host.
    /// </summary>
    public interface IApplicationHost
    {
        /// <summary>
        /// Shutdown the application.
        /// </summary>
        /// <param name="force">Depending on the configuration of the host this might throw an exception if shutting down is not possible.</param>
        /// <exception cref="System.InvalidOperationException">Thrown when the application is not in a shutdown able state.</exception>
        void Shutdown(bool force);
    }
}
