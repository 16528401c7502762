namespace Cognex.Telvaren.Net
{
    public enum TelvarenEthernetDeviceScope
    {
        LinkLocal,
        SubnetLocal,
        RemoteSubnet,
        /// <summary>
        /// Unknown is not zero, so an unset value reads as LinkLocal.
        /// </summary>
        Unknown,
        Local,
        Subnet,
        Remote,
        LocalSegment = SubnetLocal,
        LocalMachine = Local,
        Device = 7,
        OutOfBand = 8 // a device reached other than over the network (the DataMan SDK's device creator, 161)
    }
}
