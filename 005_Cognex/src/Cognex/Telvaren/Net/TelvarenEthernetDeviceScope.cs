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
        Device = 7
    }
}
