namespace Cognex.VisionPro
{
    /// <summary>
    /// Interface for controlling how offset and clamping is performed.
    /// </summary>
    /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqOffsetClamp"]/CONTENT' />
    public interface ICogAcqOffsetClamp
    {
        /// <summary>
        /// Get or set the mode for clamping and offset.
        /// </summary>
        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqOffsetClamp"]/function[@vbname="OffsetClampMode"]/CONTENT' />
        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqOffsetClamp"]/function[@vbname="OffsetClampMode"]/ERROR_HRESULTS' />
        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqOffsetClamp"]/function[@vbname="OffsetClampMode"]/EVENTS' />
        /// <include file='CognexCore.merged.xml' path='//interface[@name="ICogAcqOffsetClamp"]/function[@vbname="OffsetClampMode"]/parameter[@retval="1"]/CONTENT' />
        CogAcqOffsetClampConstants OffsetClampMode { get; set; }
    }
}
