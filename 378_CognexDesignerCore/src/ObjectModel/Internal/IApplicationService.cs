namespace Cognex.Designer.Core.ObjectModel.Internal
{
    /// <summary>
    /// A service of the application that the service controller starts and stops, layer by layer.
    /// </summary>
    public interface IApplicationService : IApplicationComponent
    {
        bool Enabled { get; set; }

        string ServiceName { get; }

        void StartService();

        void StopService();
    }
}
