namespace Cognex.Launcher.Sdk.Internal
{
    /// <summary>
    /// Represents an error that occurred while communicating with the remoting client/server.
    /// </summary>
    public enum CommunicationExceptions
    {
        /// <summary>
        /// Cast with unchecked because the value exceeds the range of int.
        /// </summary>
        MemberNotFound = unchecked((int)0x800016B1),
    }
}
