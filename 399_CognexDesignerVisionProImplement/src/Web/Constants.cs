// Names and messages of part 399's web server and services (its request handlers, system resources, connection
// service and converters name them; no part holds them). The resource paths are the names SystemResource answers to.
namespace Cognex.Designer.VisionPro.Implementation.Web
{
    internal static class Constants
    {
        /// <summary>URL prefix of the project's resources; the rest of the path is the resource's name and type.</summary>
        public const string ResourceFolder = "/resources/";

        internal static class Paths
        {
            public const string KeepAlivePath = "KeepAlive";
            public const string DisconnectPath = "Disconnect";
        }

        internal static class Exceptions
        {
            public const string TooManyConnections = "Too many connections.";
        }

        internal static class Logging
        {
            public const string KeepAliveFailedToExecute = "The connections' keep-alive check failed.";
            public const string RemovingConnection = "Removing connection {0}.";
            public const string SessionExpirationThread = "Web session expiration";
        }

        internal static class Log
        {
            public const string RetrievingUrlFailed = "Retrieving the URL failed for the tag ";
            public const string NotSupported = "Not supported.";
        }
    }
}
