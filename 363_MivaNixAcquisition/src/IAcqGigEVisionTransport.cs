/*
 * Groups GigE Vision transport settings: latency level, packet size with a read-only maximum, and
 * a transport timeout.
 */
namespace MivaNix.Acquisition
{
    public interface IAcqGigEVisionTransport : Cognex.Rbbt.IObject
    {
        int LatencyLevel { get; set; }
        int PacketSize { get; set; }
        int PacketSizeMax { get; }
        double TransportTimeout { get; set; }
    }
}
