namespace Cognex.Designer.Remote
{
    /// <summary>What the host application tells the remote connection service about itself.</summary>
    public interface IRemoteConnectionInformation
    {
        /// <summary>The client connection version that the service announces to the controller.</summary>
        string ClientConnectionVersion { get; }
    }
}
