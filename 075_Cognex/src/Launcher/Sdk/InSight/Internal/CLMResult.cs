namespace Cognex.Launcher.Sdk.InSight.Internal
{
    /// <summary>
    /// Error codes the socket layer puts on its <see cref="SdkException"/>s.
    /// </summary>
    internal static class CLMResult
    {
        /// <summary>
        /// The connection could not be opened or gave no answer. No source gives this code; it is
        /// the SDK's code for a device that does not respond.
        /// </summary>
        internal const int SocketFailure = SdkException.Common.DeviceNotResponding;
    }
}
