namespace Cognex.InSight.Internal
{
    /// <summary>
    /// Used to indicate a supported IP protocol.
    /// </summary>
    public enum SolmetorProtocols
    {
        /// <summary> Support all IP protocols.</summary>
        Any = 0,
        /// <summary>Exterior Gateway Protocol.</summary>
        EGP = 8,
        /// <summary> Host monitoring protocol of the Department of Defense.</summary>
        HMP = 20,
        /// <summary>Internet Control Message Protocol.</summary>
        ICMP = 1,
        /// <summary> Raw (may be used to send raw datagrams).</summary>
        RAW = 255,
        /// <summary>Reliable Datagram Protocol.</summary>
        RDP = 27,
        /// <summary>Real-time Video Datagram.</summary>
        RVD = 66,
        /// <summary> Transmission Control Protocol.</summary>
        TCP = 6,
        /// <summary>User Datagram Protocol.</summary>
        UDP = 17,
        /// <summary>Xerox NS protocol.</summary>
        XNS_IDP = 22,
        /// <summary> Unknown protocol.</summary>
        Other = -1
    }
}
