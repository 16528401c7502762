namespace Cognex.VisionPro
{
    using Cognex.VisionPro.Implementation.Internal;
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Interface for GigE Vision Transport
    /// 
    /// </summary>
    [CogDocSummary("Interface for specifying the GigE Vision Transport for image acquisition.")]
    public interface ICogAcqGigEVisionTransport
    {
        /// <summary>
        /// Reads or sets the maximum timeout, in milliseconds, for the camera to transmit an image. Adjust the transport timeout to a larger value to allow successful acquisition from cameras with a long readout time, as may occur with a linescan camera. Default timeout value is 2000 ms.
        /// <value>The maximum timeout, in seconds, for the camera to transmit an image.</value>
        /// <event cref="Cognex.VisionPro.ICogChangedEvent.Changed">Fires when this property changes. The following state flag may be affected: SfTransportTimeout</event>
        /// <exception cref="T:System.ArgumentOutOfRangeException">If the supplied value is less than 0.</exception>
        /// </summary>
        [CogDocValue("The maximum timeout, in seconds, for the camera to transmit an image.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The following state flag may be affected: SfTransportTimeout")]
        [CogDocSummary("Reads or sets the maximum timeout, in milliseconds, for the camera to transmit an image. Adjust the transport timeout to a larger value to allow successful acquisition from cameras with a long readout time, as may occur with a linescan camera. Default timeout value is 2000 ms.")]
        [CogDocException("T:System.ArgumentOutOfRangeException", "If the supplied value is less than 0.")]
        double TransportTimeout { get; set; }

        /// <summary>
        /// Reads or sets the size of image packets transmitted by the camera. The default is the value that was automatically determined, and will vary based on the camera used and network configuration. In most cases, the packetSize value should not be changed from the default. Ideally, the automatically determined value will be 8000 or larger. A smaller value may indicate that jumbo frames are disabled on the network adapter, or that a switch in the network does not support jumbo frames. The packetSize function controls the GevSCPSPacketSize feature of the camera.
        /// <value>Impacts the size of image packets transmitted by the camera.</value>
        /// <event cref="Cognex.VisionPro.ICogChangedEvent.Changed">Fires when this property changes. The following state flag may be affected: SfPacketSize</event>
        /// <exception cref="T:System.ArgumentOutOfRangeException">If the supplied value is less than 1 or greater than PacketSizeMax.</exception>
        /// </summary>
        [CogDocValue("Impacts the size of image packets transmitted by the camera.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The following state flag may be affected: SfPacketSize")]
        [CogDocSummary("Reads or sets the size of image packets transmitted by the camera. The default is the value that was automatically determined, and will vary based on the camera used and network configuration. In most cases, the packetSize value should not be changed from the default. Ideally, the automatically determined value will be 8000 or larger. A smaller value may indicate that jumbo frames are disabled on the network adapter, or that a switch in the network does not support jumbo frames. The packetSize function controls the GevSCPSPacketSize feature of the camera.")]
        [CogDocException("T:System.ArgumentOutOfRangeException", "If the supplied value is less than 1 or greater than PacketSizeMax.")]
        int PacketSize { get; set; }

        /// <summary>
        /// Maximum size of image packets transmitted by the camera.
        /// <value>The maximum value can be applied to PacketSize.</value>
        /// </summary>
        [CogDocValue("The maximum value can be applied to PacketSize.")]
        [CogDocSummary("Maximum size of image packets transmitted by the camera.")]
        int PacketSizeMax { get; }

        /// <summary>
        /// Reads or sets the latency level of the GigE Vision performance driver. The valid range is 0 (lowest latency) to 3 (lowest CPU). Smaller values reduce acquisition latency and may improve reliability at the expense of higher CPU usage. Default value is 3.
        /// <value>Changing the acquisition latency level may improve reliability of the acquisition.</value>
        /// <event cref="Cognex.VisionPro.ICogChangedEvent.Changed">Fires when this property changes. The following state flag may be affected: SfLatencyLevel</event>
        /// <exception cref="T:System.ArgumentOutOfRangeException">If the supplied value is less than 0 or greater than 3.</exception>
        /// </summary>
        [CogDocValue("Changing the acquisition latency level may improve reliability of the acquisition.")]
        [CogDocEvent("E:Cognex.VisionPro.ICogChangedEvent.Changed", "Fires when this property changes. The following state flag may be affected: SfLatencyLevel")]
        [CogDocSummary("Reads or sets the latency level of the GigE Vision performance driver. The valid range is 0 (lowest latency) to 3 (lowest CPU). Smaller values reduce acquisition latency and may improve reliability at the expense of higher CPU usage. Default value is 3.")]
        [CogDocException("T:System.ArgumentOutOfRangeException", "If the supplied value is less than 0 or greater than 3.")]
        int LatencyLevel { get; set; }
    }

    /// <summary>
    /// Interface for accessing number of GenTL Buffers.
    /// 
    /// </summary>
    /// <remarks><include file="CognexGenTL.merged.xml" path="//interface[@name=&quot;ICogAcqGenTLBuffers&quot;]/CONTENT/*" /></remarks>
    [CogDocRemarks("<include file='CognexGenTL.merged.xml' path='//interface[@name=\"ICogAcqGenTLBuffers\"]/CONTENT' />")]
    [CogDocSummary("Interface for accessing number of GenTL Buffers. ")]
    public interface ICogAcqGenTLBuffers
    {
        /// <summary>
        /// Gets or sets the number of GenTL Buffers. The value ranges from 1 to 128.
        /// </summary>
        /// <value>Number of GenTL Buffers</value>
        /// <remarks><include file="CognexGenTL.merged.xml" path="//interface[@name=&quot;ICogAcqGenTLBuffers&quot;]/function[@vbname=&quot;NumGenTLBuffers&quot;]/CONTENT/*" /></remarks>
        [CogDocValue("Number of GenTL Buffers")]
        [CogDocRemarks("This will get or set the number of GenTL buffers, Valid values range between 1 and 128, inclusive.")]
        [CogDocSummary("Gets or sets the number of GenTL Buffers. The value ranges from 1 to 128.")]
        int NumGenTLBuffers { get; set; }
    }
}
