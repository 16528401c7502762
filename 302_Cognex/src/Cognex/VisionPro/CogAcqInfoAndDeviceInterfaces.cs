namespace Cognex.VisionPro
{
    using Cognex.VisionPro.Implementation.Internal;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Provides information about a completed acquisition.
    /// 
    /// </summary>
    [CogDocSummary("Provides information about a completed acquisition.")]
    public interface ICogAcqInfo
    {
        /// <summary>
        /// The ticket of an outstanding acquisition.
        /// </summary>
        [CogDocSummary("The ticket of an outstanding acquisition.")]
        int RequestedTicket { get; set; }

        /// <summary>
        /// The actual ticket of the completed acquisition.
        /// </summary>
        [CogDocSummary("The actual ticket of the completed acquisition.")]
        int Ticket { get; set; }

        /// <summary>
        /// The trigger sequence number of the completed acquisition.
        /// </summary>
        [CogDocSummary("The trigger sequence number of the completed acquisition.")]
        int TriggerNumber { get; set; }

        /// <summary>
        /// The timestamp associated with the acquired image.
        /// </summary>
        [CogDocSummary("The timestamp associated with the acquired image.")]
        long TimeStamp { get; set; }
    }

    /// <summary>
    /// Interface used to control lighting for an acquisition.
    /// 
    /// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/CONTENT' />")]
    [CogDocSummary("Interface used to control lighting for an acquisition.")]
    public interface ICogAcqLight
    {
        /// <summary>
        /// Reads or sets whether the light is enabled.
        /// 
        /// </summary>
        /// <value>true to turn the light on, false to turn the light off.</value>
        /// <remarks><include file="CognexCore.merged.xml" path="//interface[@name=&quot;ICogAcqLight&quot;]/function[@vbname=&quot;LightEnabled&quot;]/CONTENT/*" /></remarks>
        [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"LightEnabled\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"LightEnabled\"]/CONTENT' />")]
        [CogDocSummary("Reads or sets whether the light is enabled.")]
        [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"LightEnabled\"]/EVENTS' />")]
        [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"LightEnabled\"]/ERROR_HRESULTS' />")]
        bool LightEnabled
        {
            // The getter's return is marshaled as a one-byte value. Zero reads as false and any
            // nonzero byte reads as true. Without this attribute, unmanaged code would use the
            // default bool layout for the boundary it crosses. That is four bytes (Win32 BOOL) for
            // platform calls and two bytes (VARIANT_BOOL, with true as -1) for COM, so the two
            // sides would disagree on the size of the value.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            // The setter parameter uses the same one-byte layout as the getter's return. Keep the
            // two attributes matching. If only one were removed, a value written through the
            // setter and read back through the getter would cross the boundary in different
            // widths.
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        /// <summary>
        /// Reads or sets the light power.
        /// 
        /// </summary>
        /// <value>The light power.</value>
        /// <remarks><include file="CognexCore.merged.xml" path="//interface[@name=&quot;ICogAcqLight&quot;]/function[@vbname=&quot;LightPower&quot;]/CONTENT/*" /></remarks>
        [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"LightPower\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"LightPower\"]/CONTENT' />")]
        [CogDocSummary("Reads or sets the light power.")]
        [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"LightPower\"]/EVENTS' />")]
        [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"LightPower\"]/ERROR_HRESULTS' />")]
        double LightPower { get; set; }

        /// <summary>
        /// Reads or sets the bright field power ratio.
        /// 
        /// </summary>
        /// <value>The light brightfield power ratio.</value>
        /// <remarks><include file="CognexCore.merged.xml" path="//interface[@name=&quot;ICogAcqLight&quot;]/function[@vbname=&quot;LightBrightFieldPowerRatio&quot;]/CONTENT/*" /></remarks>
        [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"LightBrightFieldPowerRatio\"]/EVENTS' />")]
        [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"LightBrightFieldPowerRatio\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"LightBrightFieldPowerRatio\"]/CONTENT' />")]
        [CogDocSummary("Reads or sets the bright field power ratio.")]
        [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"LightBrightFieldPowerRatio\"]/ERROR_HRESULTS' />")]
        double LightBrightFieldPowerRatio { get; set; }

        /// <summary>
        /// Reads or sets the delay in milliseconds between setting the light power and performing the image capture.
        /// 
        /// </summary>
        /// <value>The light delay in milliseconds.</value>
        /// <remarks><include file="CognexCore.merged.xml" path="//interface[@name=&quot;ICogAcqLight&quot;]/function[@vbname=&quot;LightDelay&quot;]/CONTENT/*" /></remarks>
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"LightDelay\"]/CONTENT' />")]
        [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"LightDelay\"]/ERROR_HRESULTS' />")]
        [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"LightDelay\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"LightDelay\"]/EVENTS' />")]
        [CogDocSummary("Reads or sets the delay in milliseconds between setting the light power and performing the image capture.")]
        double LightDelay { get; set; }

        /// <summary>
        /// Reads or sets whether the auxiliary light is enabled.
        /// 
        /// </summary>
        /// <value>true to turn the auxiliary light on, false to turn the auxiliary light off.</value>
        /// <remarks><include file="CognexCore.merged.xml" path="//interface[@name=&quot;ICogAcqLight&quot;]/function[@vbname=&quot;AuxLightEnabled&quot;]/CONTENT/*" /></remarks>
        [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"AuxLightEnabled\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"AuxLightEnabled\"]/CONTENT' />")]
        [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"AuxLightEnabled\"]/EVENTS' />")]
        [CogDocSummary("Reads or sets whether the auxiliary light is enabled.")]
        [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"AuxLightEnabled\"]/ERROR_HRESULTS' />")]
        bool AuxLightEnabled
        {
            // The auxiliary switch uses the same one-byte return layout as LightEnabled. Keep both
            // lights marshaled alike so an implementer can handle both switches with the same bool
            // type.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            // The setter parameter matches the getter's one-byte layout. Removing just this
            // attribute would let the enabled state be written in one width and read back in
            // another.
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }

        /// <summary>
        /// Reads or sets the auxiliary port number.
        /// 
        /// </summary>
        /// <value>The auxiliary light port number.</value>
        /// <remarks><include file="CognexCore.merged.xml" path="//interface[@name=&quot;ICogAcqLight&quot;]/function[@vbname=&quot;AuxLightPort&quot;]/CONTENT/*" /></remarks>
        [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"AuxLightPort\"]/ERROR_HRESULTS' />")]
        [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"AuxLightPort\"]/EVENTS' />")]
        [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"AuxLightPort\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"AuxLightPort\"]/CONTENT' />")]
        [CogDocSummary("Reads or sets the auxiliary port number.")]
        int AuxLightPort { get; set; }

        /// <summary>
        /// Reads or sets the power on the auxiliary port.
        /// 
        /// </summary>
        /// <value>The auxiliary light power.</value>
        /// <remarks><include file="CognexCore.merged.xml" path="//interface[@name=&quot;ICogAcqLight&quot;]/function[@vbname=&quot;AuxLightPower&quot;]/CONTENT/*" /></remarks>
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"AuxLightPower\"]/CONTENT' />")]
        [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"AuxLightPower\"]/ERROR_HRESULTS' />")]
        [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"AuxLightPower\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [CogDocSummary("Reads or sets the power on the auxiliary port.")]
        [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"AuxLightPower\"]/EVENTS' />")]
        double AuxLightPower { get; set; }

        /// <summary>
        /// Reads or sets the bright field power ratio on the auxiliary port.
        /// 
        /// </summary>
        /// <value>The auxiliary light brightfield power ratio.</value>
        /// <remarks><include file="CognexCore.merged.xml" path="//interface[@name=&quot;ICogAcqLight&quot;]/function[@vbname=&quot;AuxLightBrightFieldPowerRatio&quot;]/CONTENT/*" /></remarks>
        [CogDocSummary("Reads or sets the bright field power ratio on the auxiliary port.")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"AuxLightBrightFieldPowerRatio\"]/CONTENT' />")]
        [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"AuxLightBrightFieldPowerRatio\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"AuxLightBrightFieldPowerRatio\"]/ERROR_HRESULTS' />")]
        [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqLight\"]/function[@vbname=\"AuxLightBrightFieldPowerRatio\"]/EVENTS' />")]
        double AuxLightBrightFieldPowerRatio { get; set; }
    }

    /// <summary>
    /// Interface which provides adjustment of horizontal timing.
    /// 
    /// </summary>
    [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqHorizontalAdjustment\"]/CONTENT' />")]
    [CogDocSummary("Interface which provides adjustment of horizontal timing.")]
    public interface ICogAcqHorizontalAdjustment
    {
        /// <summary>
        /// Reads or sets the horizontal adjustment value in pixels.
        /// <value><include file="CognexCore.merged.xml" path="//interface[@name=&quot;ICogAcqHorizontalAdjustment&quot;]/function[@vbname=&quot;HorizontalAdjustment&quot;]/parameter[@retval=&quot;1&quot;]/CONTENT/*" /></value>
        /// <remarks><include file="CognexCore.merged.xml" path="//interface[@name=&quot;ICogAcqHorizontalAdjustment&quot;]/function[@vbname=&quot;HorizontalAdjustment&quot;]/CONTENT/*" /></remarks>
        /// </summary>
        [CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqHorizontalAdjustment\"]/function[@vbname=\"HorizontalAdjustment\"]/EVENTS' />")]
        [CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqHorizontalAdjustment\"]/function[@vbname=\"HorizontalAdjustment\"]/CONTENT' />")]
        [CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqHorizontalAdjustment\"]/function[@vbname=\"HorizontalAdjustment\"]/parameter[@retval=\"1\"]/CONTENT' />")]
        [CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogAcqHorizontalAdjustment\"]/function[@vbname=\"HorizontalAdjustment\"]/ERROR_HRESULTS' />")]
        [CogDocSummary("Reads or sets the horizontal adjustment value in pixels.")]
        double HorizontalAdjustment { get; set; }
    }

    /// <summary>
    /// Interface for Hardware Image Pool.
    /// 
    /// </summary>
    [CogDocSummary("Interface for Hardware Image Pool.")]
    public interface ICogAcqHardwareImagePool
    {
        /// <summary>
        /// Get or set number of images in the pool.  A larger value provides more reliable acquisition, but uses more memory.  You will only be able to set the value if CustomHardwareImagePool is set true.
        /// </summary>
        [CogDocSummary("Get or set number of images in the pool.  A larger value provides more reliable acquisition, but uses more memory.  You will only be able to set the value if CustomHardwareImagePool is set true.")]
        int HardwareImagePool { get; set; }

        /// <summary>
        /// Get the recommended number of images in the pool.  Note that the recommended value may change when the region of interest changes.
        /// </summary>
        [CogDocSummary("Get the recommended number of images in the pool.  Note that the recommended value may change when the region of interest changes.")]
        int RecommendedHardwareImagePool { get; }

        /// <summary>
        /// When False (the default), HardwareImagePool will always be the same as RecommendedHardwareImagePool.  When True, you can set HardwareImagePool to a specific value.  Normally, you would only set CustomHardwareImagePool to True if you are acquiring very large images and the recommended setting requires too much memory.
        /// </summary>
        [CogDocSummary("When False (the default), HardwareImagePool will always be the same as RecommendedHardwareImagePool.  When True, you can set HardwareImagePool to a specific value.  Normally, you would only set CustomHardwareImagePool to True if you are acquiring very large images and the recommended setting requires too much memory.")]
        bool UseCustomHardwareImagePool
        {
            // The getter's return is marshaled as a single byte, the same as the lighting
            // switches. Callers can read this flag before writing HardwareImagePool to learn
            // whether a write will be accepted or the pool size is still tied to
            // RecommendedHardwareImagePool.
            [return: MarshalAs(UnmanagedType.U1)]
            get;
            // The setter parameter is also one byte wide. Set this flag to true before writing
            // HardwareImagePool, because the pool size can only be changed while it is true.
            // Setting it back to false ties the pool to the recommended count again, and that
            // count can move whenever the region of interest changes.
            [param: MarshalAs(UnmanagedType.U1)]
            set;
        }
    }
}
