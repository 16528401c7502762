namespace Cognex.Launcher.Sdk.Internal
{
    /// <summary>
    /// The codes of the <see cref="SdkException"/>s of the SDK's FTP client: a refused login or permission carries 3,
    /// the code the services treat as a credentials failure; the others are communication errors (2).
    /// </summary>
    internal static class SdkExceptionCodes
    {
        public const int FtpOpenFailed = 2;
        public const int FtpFileTransferFailed = 2;
        public const int FtpInvalidPassword = 3;
    }
}
