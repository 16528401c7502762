using System;
using System.Net;

namespace Cognex.CogNamer.Client
{
    /// <summary>
    /// The result code a device puts in its answer to a name-service command.
    /// </summary>
    public enum CogNamerErrorCode
    {
        NoError = 0x00,
        Failed = 0x01,
        UnsupportedCommand = 0x02,
        InvalidUsername = 0x03,
        InvalidPassword = 0x04,
        InvalidNetworkSettings = 0x07,
        /// <summary>Not sent by devices: no answer came within the timeout and retries.</summary>
        NoResponse = 0x100,
    }

    /// <summary>
    /// Where a device stands from this PC: on the subnet of the interface it was seen through, on one of the
    /// remote subnets being browsed, or on neither (its settings don't fit the network).
    /// </summary>
    public enum CogNamerEthernetDeviceScope
    {
        LocalSubnet,
        RemoteSubnet,
        Misconfigured,
    }

    /// <summary>
    /// A subnet beyond the local ones whose devices are browsed too.
    /// </summary>
    public interface ICogNamerRemoteSubnet
    {
        IPAddress IPAddress { get; set; }
        IPAddress Mask { get; set; }
    }

    /// <summary>
    /// A command that a device refused, or that no device answered.
    /// </summary>
    public class CogNamerException : Exception
    {
        public CogNamerException(CogNamerErrorCode errorCode)
            : base(errorCode == CogNamerErrorCode.NoResponse ? "The device did not answer." : "The device answered " + errorCode + ".")
        {
            CogNamerErrorCode = errorCode;
        }

        public CogNamerErrorCode CogNamerErrorCode { get; private set; }
    }
}
