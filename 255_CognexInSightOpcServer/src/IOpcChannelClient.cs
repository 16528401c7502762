/*
 * Adds an OPC version number and an IOpcParser to an IOpcClient.
 */
namespace Cognex.InSight.Opc.Server
{
    public interface IOpcChannelClient : IOpcClient, IOpcClientStats
    {
        int OpcVersion
        {
            get;
        }

        IOpcParser Parser
        {
            get;
        }
    }
}
