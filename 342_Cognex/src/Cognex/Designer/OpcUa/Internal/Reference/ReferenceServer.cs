namespace Cognex.Designer.OpcUa.Internal.Reference
{
    /// <summary>
    /// The server that the OPC UA server device starts and stops through its application instance; it tells
    /// whether it runs through CurrentInstance.
    /// </summary>
    public class ReferenceServer : global::Opc.Ua.Server.StandardServer
    {
    }
}
