namespace Cognex.Telvaren.Services
{
    public interface ITelvarenExternalLogonService
    {
        /// <summary>
        /// On success the out values give the device login credentials matching the external
        /// account, and Message gives status text.
        /// </summary>
        bool LogIn(string ExternalUsername, string ExternalPassword, string DeviceName, out string CamLogInUsername, out string CamLogInPassword, out string Message);

        /// <summary>
        /// logout from the manager
        /// </summary>
        bool Logout(out string Message);

        /// <summary>
        /// GetIsEnabled
        /// </summary>
        bool GetIsEnabled();
   }
} 
