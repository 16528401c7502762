using System;
using System.Linq;
using System.Threading.Tasks;
using Cognex.Designer.Remote.Interfaces;
using Cognex.Designer.Utils;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.Remote.Internal
{
    /// <summary>
    /// Provides some convenience wrappers around the RPC interface
    /// exposed by IRemoteConnection.
    /// </summary>
    public static class ConnectionExtensions
    {
        /// <summary>
        /// Callers pass paths starting with a slash because each one is appended to this prefix
        /// with no separator. For example, "/jobs" becomes "/pubfs/jobs".
        /// </summary>
        public const string PathPrefix = "/pubfs";

        /// <summary>
        /// Determines if a folder exits on a remote device.
        /// </summary>
        /// <param name="connection">The connection to the device to query</param>
        /// <param name="directory">The directory path</param>
        public static async Task<bool> FolderExists( this IRemoteConnection connection, string directory )
        {
            var prefix = "/pubfs";
            // A null or non-boolean reply makes the cast throw. ConfigureAwait(false) lets the
            // continuation run without the caller's synchronization context.
            return (bool)await connection.Post( "7103", new object[] { prefix + directory } ).ConfigureAwait( false );
        }

        /// <summary>
        /// Creates a folder on a remote device.
        /// </summary>
        /// <param name="connection">The connection to the device to query</param>
        /// <param name="directory">The directory path</param>
        public static async Task CreateDirectory( this IRemoteConnection connection, string directory )
        {
            await connection.Post( "7166", new object[] { PathPrefix + directory } );
        }

        /// <summary>
        /// Gets the path for a directory and all subdirectories on a device.
        /// </summary>
        /// <param name="connection">The connection to the device to query</param>
        /// <param name="folder">The root directory</param>
        /// <returns>An array of strings representing the directory and all subdirectory paths.</returns>
        public static async Task<string[]> ListDirectory( this IRemoteConnection connection, string folder )
        {
            // The reply must be an object array of strings. A null reply or a non-string element
            // throws instead of giving an empty array.
            return ((object[])await connection.Post( "7272", new object[] { PathPrefix + folder } )).Cast<string>().ToArray();
        }

        /// <summary>
        /// Gets the value of a system state value on a remote device.
        /// </summary>
        /// <param name="connection">The connection to the device to query</param>
        /// <param name="path">The stat path on the device</param>
        /// <param name="attribute">The attribute name to query</param>
        public static async Task<object> ReadStatsAttribute( this IRemoteConnection connection, string path, string attribute )
        {
            // Only the path gets the prefix; the attribute name is sent as given, and the reply is
            // returned unconverted.
            return await connection.Post( "7324", new object[] { PathPrefix + path, attribute } );
        }

        /// <summary>
        /// Authenticates credentials on a remote device.
        /// </summary>
        /// <param name="controller">The connection to the device to query.</param>
        /// <param name="username">The username</param>
        /// <param name="password">The password</param>
        /// <returns>The result code reported by the device.</returns>
        public static async Task<int> AttemptLogin( this IRemoteConnection controller, string username, string password )
        {
            // Both credentials are base64-encoded before sending. Convert.ToInt32 accepts any
            // numeric or numeric-string reply and turns a null reply into 0.
            return Convert.ToInt32( await controller.Post( "7074", new object[] { StringUtil.ToBase64String( username ), StringUtil.ToBase64String( password ) } ) );
        }
    }
}
