namespace Cognex.Telvaren.Services
{
    /// <summary>
    /// Contract for signing in through an outside service; a successful login yields the
    /// credentials to use for the camera login.
    /// </summary>
    public interface ITelvarenExternalLogonService
    {
        /// <summary>
        /// Login using an external logon service
        /// </summary>
        bool LogIn(string ExternalUsername, string ExternalPassword, string DeviceName, out string CamLogInUsername, out string CamLogInPassword, out string Message);

        /// <summary>
        /// Logout using an external logon service
        /// </summary>
        bool Logout(out string Message);
        /// <summary>
        /// Reports whether the external logon service is enabled.
        /// </summary>
        bool GetIsEnabled();
    }
}
