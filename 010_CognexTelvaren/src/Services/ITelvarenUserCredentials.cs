namespace Cognex.Telvaren.Services
{
    /// <summary>
    /// Something that can get user credentials.
    /// </summary>
    public interface ITelvarenUserCredentials
    {
        string UserName {get;}
        string Password {get;}
        /// <summary>
        /// Carries the FTP port together with the login details.
        /// </summary>
        int FtpPortNumber {get;}
        string Domain {get;}
    }
}
