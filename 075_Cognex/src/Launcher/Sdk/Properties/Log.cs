namespace Cognex.Launcher.Sdk.Properties
{
    /// <summary>
    /// The launcher SDK's log messages (format strings of the services' log lines). Its keys are
    /// looked up in the SDK's resource table like those of <see cref="Resources"/>; the texts are in
    /// no part, so a key that is not there stands for its own message and the log line still gets
    /// written.
    /// </summary>
    internal static class Log
    {
        private static string Get(string key)
        {
            return Resources.ResourceManager.GetString(key, Resources.Culture) ?? key;
        }

        internal static string BeginningReadController { get { return Get("BeginningReadController"); } }
        internal static string CompletedReadControllerConfiguration { get { return Get("CompletedReadControllerConfiguration"); } }
        internal static string CompletedReadCameraConfiguration { get { return Get("CompletedReadCameraConfiguration"); } }
        internal static string BeginningSetController { get { return Get("BeginningSetController"); } }
        internal static string CompletedSetCameraConfiguration { get { return Get("CompletedSetCameraConfiguration"); } }
    }
}
