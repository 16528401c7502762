namespace Cognex.Launcher.Sdk.Internal
{
    /// <summary>
    /// The codes of the <see cref="SdkException"/>s that the controller's services raise, in the SDK's categories:
    /// 2 a device that cannot be reached, 3 the login failure the view models test for, 4 a device in a state that
    /// does not allow the operation, 6 a timeout.
    /// </summary>
    public enum Errors
    {
        CanNotLocateDevice = 2,
        InvalidUserCredentials = 3,
        LauncherDeviceCurrentlyInErrorState = 4,
        KeepAliveTimeout = 6,
    }
}
