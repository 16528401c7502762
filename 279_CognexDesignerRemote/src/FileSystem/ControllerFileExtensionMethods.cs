using System.Net;
using System.Threading.Tasks;

namespace Cognex.Designer.Remote.FileSystem
{
    /// <summary>
    /// Collection of new <see cref="ControllerFile"/> extension methods.
    /// </summary>
    public static class ControllerFileExtensionMethods
    {
        /// <summary>
        /// Resolves the file information.
        /// </summary>
        /// <param name="cf">The cf.</param>
        /// <param name="credentials">The credentials.</param>
        /// <returns>
        /// True if the resolution was success.
        /// </returns>
        public static bool Resolve(this ControllerFile cf, NetworkCredential credentials)
        {
            // The same resolution call is made in both methods, always with the third argument set
            // to false.
            return ControllerFileSystem.ResolveFile(cf, credentials, false);
        }

        /// <summary>
        /// Resolves the file information.
        /// </summary>
        /// <param name="cf">The cf.</param>
        /// <param name="credentials">The credentials.</param>
        /// <returns>
        /// True if the resolution was success.
        /// </returns>
        public static async Task<bool> ResolveAsync(this ControllerFile cf, NetworkCredential credentials)
        {
            // ConfigureAwait(false) lets the rest run without returning to the caller's
            // synchronization context, so a caller that blocks on this task does not deadlock on a
            // UI thread.
            return await ControllerFileSystem.ResolveFileAsync(cf, credentials, false).ConfigureAwait(false);
        }
    }
}
