/*
 * Names the two forms a TCP device's data can take: text or raw bytes.
 */
namespace Cognex.Designer.InSight.Devices.TCPIP
{
    public enum TcpDeviceDataType
    {
        String,
        ByteArray
    }
}
