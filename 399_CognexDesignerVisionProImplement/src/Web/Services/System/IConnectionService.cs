// The web clients' connections (ConnectionService of part 399 implements it; the system resource and its
// keep-alive and disconnect resources call it; no part holds it).
namespace Cognex.Designer.VisionPro.Implementation.Web.Services.System
{
    internal interface IConnectionService
    {
        ConnectionInfo[] Connections { get; }

        int Connect(int clientType, string clientLocation, string ipAddress, string displayVersion);

        void Disconnect(int clientId);

        void KeepAlive(int clientId);
    }
}
