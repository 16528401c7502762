namespace Cognex.Launcher.Sdk.Internal
{
    /// <summary>
    /// The codes of the <see cref="SdkException"/>s of the SDK's socket and name helpers, in the SDK's categories
    /// (1 an unexpected error, 2 a communication error).
    /// </summary>
    internal static class ErrorCode
    {
        public const int Error = 1;
        public const int IpAddress_CannotBeResolved = 2;
    }
}
