namespace Cognex.Designer.Core.ObjectModel.Internal
{
    /// <summary>
    /// A component that holds a connection (a database server's, for example): the device table
    /// checks it on its timer and connects it again where the check fails.
    /// </summary>
    public interface IConnectedComponent : IApplicationComponent
    {
        bool CheckConnection();

        void Connect();

        void Disconnect();
    }
}
